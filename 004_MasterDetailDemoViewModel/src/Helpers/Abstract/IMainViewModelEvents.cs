/*
 * Lets header and filter view models notify the main view model without referencing it, through
 * two raise-and-subscribe pairs.
 */
using MasterDetailDemo.ViewModel.AbstractLocators;

using System;
        
namespace MasterDetailDemo.ViewModel.Helpers.Abstract
{
    public interface IMainViewModelEvents
    {
        event Action ColumnHeaderFiltersChanged; 
        void RaiseColumnHeaderFiltersChanged();
        event Action<IColumnHeaderLocator> IsHeaderPopupOpenChanged;
        void RaiseIsHeaderPopupOpenChanged(IColumnHeaderLocator columnHeaderVM);
    }
}
