/*
 * Describes a column header as seen by the main view model: its selectable filters and whether its
 * popup is open.
 */
using System.Collections.ObjectModel;

namespace MasterDetailDemo.ViewModel.AbstractLocators
{
    public interface IColumnHeaderLocator
    {
        ObservableCollection<IFilterLocator> Filters { get; } 
        bool IsHeaderPopupOpen { get; set; }
    }
}
