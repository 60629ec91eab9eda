/*
 * Code-behind for the main window that turns clicks on grid column headers into calls of an
 * attached SortCommand, passing the clicked column's binding path. Closing the window runs the
 * view-model locator's cleanup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using MasterDetailDemo.ViewModel;

namespace MasterDetailDemo.View
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Registered as attached so XAML can set it on the window; ListView_Click reads it only
        /// from this window.
        /// </summary>
        public static readonly DependencyProperty SortCommandProperty =
            DependencyProperty.RegisterAttached(
                "SortCommand",
                typeof (ICommand),
                typeof (MainWindow));

        public static ICommand GetSortCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(SortCommandProperty);
        }

        public static void SetSortCommand(
            DependencyObject obj,
            ICommand value)
        {
            obj.SetValue(SortCommandProperty, value);
        }    

        public MainWindow()
        {
            InitializeComponent();
            Closing += (s, e) => ViewModelLocator.Cleanup();
        }

        private void ListView_Click(object sender, RoutedEventArgs e)
        {
            // Clicks that start at a toggle button are ignored; only other sources go on to the
            // header check.
            var eventSource = e.OriginalSource as ToggleButton;

            if (eventSource == null)
            {
                var headerClicked = e.OriginalSource as GridViewColumnHeader;

                if (headerClicked == null || headerClicked.Column == null)
                {
                    return;
                }

                var binding = headerClicked.Column.DisplayMemberBinding as Binding;

                if (binding == null || binding.Path == null)
                {
                    return;
                }

                var command = GetSortCommand(this);

                if (command != null)
                {
                    // A column bound with Path=Name sends "Name" as the parameter; nothing happens
                    // when no command is set.
                    command.Execute(binding.Path.Path);
                }
            }
        }
    }
}
