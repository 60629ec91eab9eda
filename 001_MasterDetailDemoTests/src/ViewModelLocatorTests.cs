using System;
using System.Linq;
using NUnit.Framework;

using MasterDetailDemo.ViewModel;
using MasterDetailDemo.Model.Entities;

namespace MasterDetailDemo.Tests
{
    /// <summary>
    /// Goes through the program's own joining: the locator reads the WPF program's App.config,
    /// which binds the XML repository to the data file shipped beside the program.
    /// </summary>
    [TestFixture]
    public class ViewModelLocatorTests
    {
        #region Public methods

        [Test]
        public void Main_Holds_Persons_And_Cars_Of_Shipped_File()
        {
            // The configured file path is relative, as when the program starts from its own folder.
            string currentDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TestContext.CurrentContext.TestDirectory;
            try
            {
                MainViewModel mainVM = new ViewModelLocator().Main;

                Assert.AreEqual(4, mainVM.Persons.Count);
                Person mary = mainVM.Persons.Single(x => x.LastName == "Brown");
                Assert.AreEqual(new DateTime(1990, 11, 11), mary.BirthDate);
                Assert.AreEqual("Dacia Logan", string.Join(";", mary.CarsOwned.Cars.Select(x => x.Make + " " + x.Model)));
                Assert.AreEqual(new DateTime(2010, 4, 20), mary.CarsOwned.Cars.Single().FirstRegDate);
            }
            finally
            {
                ViewModelLocator.Cleanup();
                Environment.CurrentDirectory = currentDirectory;
            }
        }

        #endregion
    }
}
