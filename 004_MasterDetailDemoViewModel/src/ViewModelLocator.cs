/*
  In App.xaml:
  <Application.Resources>
      <vm:ViewModelLocator xmlns:vm="clr-namespace:MasterDetailDemo.ViewModel"
                           x:Key="Locator" />
  </Application.Resources>
  
  In the View:
  DataContext="{Binding Source={StaticResource Locator}, Path=ViewModelName}"

  You can also use Blend to do all this with the tool's support.
  See http://www.galasoft.ch/mvvm
*/

using Castle.Core.Resource;
using Castle.Windsor;
using Castle.Windsor.Configuration.Interpreters;

using MasterDetailDemo.Model.Repositories.Concrete;
using MasterDetailDemo.Model.Repositories.Abstract;

using MasterDetailDemo.ViewModel.Factories;
using MasterDetailDemo.ViewModel.Helpers.Concrete;

namespace MasterDetailDemo.ViewModel
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            // Every locator instance shares one static main view model; a second locator reuses
            // the first one's instance.
            CreateMain();
        }

        /// <summary>
        /// Gets the Main property.
        /// </summary>
        public static MainViewModel MainStatic
        {
            get
            {
                // Builds the view model on demand after ClearMain has reset it.
                if (_main == null)
                {
                    CreateMain();
                }

                return _main;
            }
        }

        /// <summary>
        /// Gets the Main property.
        /// </summary>
        public MainViewModel Main
        {
            get
            {
                return MainStatic;
            }
        }

        /// <summary>
        /// Provides a deterministic way to delete the Main property.
        /// </summary>
        public static void ClearMain()
        {
            // Throws if called when no view model exists, for example calling ClearMain twice in a
            // row.
            _main.Cleanup();
            _main = null;
        }

        /// <summary>
        /// Provides a deterministic way to create the Main property.
        /// </summary>
        public static void CreateMain()
        {
            if (_main == null)
            {
                IPersonsRepository personsRepository;

                // The designer gets a fixed sample repository so that no configuration file or
                // container is needed at design time.
                if (GalaSoft.MvvmLight.ViewModelBase.IsInDesignModeStatic)
                {
                    personsRepository = new FakePersonsRepository();
                }
                else
                {
                    // Reads the "castle" section of the application configuration; the repository
                    // type bound to IPersonsRepository comes from there.
                    var resource = new ConfigResource("castle");
                    var interpreter = new XmlInterpreter(resource);
                    var container = new WindsorContainer(interpreter);
                    // as yields null if the resolved object is not an IPersonsRepository, and the
                    // constructor then fails when it reads Persons.
                    personsRepository = container.Resolve(typeof(IPersonsRepository)) as IPersonsRepository;
                }

                _main = new MainViewModel(personsRepository, new MainViewModelEvents(), new ColumnHeaderFactory());

            }
        }

        private static MainViewModel _main;

        /// <summary>
        /// Cleans up all the resources.
        /// </summary>
        public static void Cleanup()
        {
            ClearMain();
        }
    }
}
