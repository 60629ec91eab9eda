/*
 * Describes one selectable filter value and whether it is currently switched on.
 */
namespace MasterDetailDemo.ViewModel.AbstractLocators
{
    public interface IFilterLocator
    {
        string FilterText { get; }
        bool IsActive { set; get; }
    }
}
