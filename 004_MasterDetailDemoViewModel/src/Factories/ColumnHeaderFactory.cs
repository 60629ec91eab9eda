/*
 * Creates column header view models for the main view model, returning them only through the
 * IColumnHeaderLocator interface.
 */
using MasterDetailDemo.ViewModel.AbstractLocators;
using MasterDetailDemo.ViewModel.Helpers.Abstract;

using System.Collections.Generic;

namespace MasterDetailDemo.ViewModel.Factories
{
    public class ColumnHeaderFactory
    {
        /// <summary>
        /// Virtual so a derived factory can supply other header implementations, for example in
        /// tests.
        /// </summary>
        public virtual IColumnHeaderLocator Create(IMainViewModelEvents mainVMEvents, string headerText, string propertyName, List<string> filterTexts)
        {
            return new ColumnHeaderViewModel(mainVMEvents, headerText, propertyName, filterTexts);
        }
    }
}
