/*
 * Plain event hub: each Raise method invokes its event only when there are subscribers.
 */
using MasterDetailDemo.ViewModel.AbstractLocators;
using MasterDetailDemo.ViewModel.Helpers.Abstract;

using System;

namespace MasterDetailDemo.ViewModel.Helpers.Concrete
{
    public class MainViewModelEvents : IMainViewModelEvents
    {
        public event Action ColumnHeaderFiltersChanged;
        public event Action<IColumnHeaderLocator> IsHeaderPopupOpenChanged;

        public virtual void  RaiseColumnHeaderFiltersChanged()
        {
            // The null check skips the call when no handler is attached; without it, raising with
            // no subscribers would throw.
            if (ColumnHeaderFiltersChanged != null) ColumnHeaderFiltersChanged();
        }

        /// <summary>
        /// Passes along the header whose popup opened, so handlers can tell it apart from the rest.
        /// </summary>
        public virtual void RaiseIsHeaderPopupOpenChanged(IColumnHeaderLocator columnHeaderVM)
        {
            if (IsHeaderPopupOpenChanged != null) IsHeaderPopupOpenChanged(columnHeaderVM);
        }
    }
}
