/*
 * Holds view models for one grid column header and the filter choices shown in its popup. Both
 * kinds forward user actions to a shared IMainViewModelEvents object rather than to the main view
 * model directly. Opening a header's popup raises IsHeaderPopupOpenChanged with that header.
 * Toggling a filter raises ColumnHeaderFiltersChanged so that listeners can recompute the visible
 * rows.
 */
using MasterDetailDemo.ViewModel.AbstractLocators;
using MasterDetailDemo.ViewModel.Helpers.Abstract;
using GalaSoft.MvvmLight;

using System.Collections.Generic;
using System.Collections.ObjectModel;
        
namespace MasterDetailDemo.ViewModel
{
    public class ColumnHeaderViewModel : ViewModelBase, IColumnHeaderLocator
    {
        #region Private Members

        /// <summary>
        /// Shared with every filter of this header, so both header and filter notifications reach
        /// the same listeners.
        /// </summary>
        private IMainViewModelEvents _mainVMEvents;

        #endregion


        #region Public Properties

        public string HeaderText
        {
            get;
            private set;
        }

        public string PropertyName
        {
            get;
            private set;
        }

        public ObservableCollection<IFilterLocator> Filters
        {
            get;
            private set;
        }

        /// <summary>
        /// Setting this to false never raises the shared event, so closing other popups from a
        /// listener cannot start another round of notifications.
        /// </summary>
        public bool IsHeaderPopupOpen
        {
            get { return _isHeaderPopupOpen; }
            set
            {
                _isHeaderPopupOpen = value;
                RaisePropertyChanged("IsHeaderPopupOpen");

                if (_isHeaderPopupOpen) _mainVMEvents.RaiseIsHeaderPopupOpenChanged(this);
            }
        }

        #endregion

        private bool _isHeaderPopupOpen;


        /// <summary>
        /// Builds one FilterViewModel per entry of filterTexts, in the given order; duplicates in
        /// the list would give duplicate filters.
        /// </summary>
        public ColumnHeaderViewModel(IMainViewModelEvents mainVMEvents, string headerText, string propertyName, List<string> filterTexts)
        {
            _mainVMEvents = mainVMEvents;

            this.HeaderText = headerText;
            this.PropertyName = propertyName;

            Filters = new ObservableCollection<IFilterLocator>();
            // Set through the field so construction raises neither PropertyChanged nor the shared
            // event.
            _isHeaderPopupOpen = false;

            FilterViewModel filter;
            foreach (string filterText in filterTexts)
            {
                filter = new FilterViewModel(mainVMEvents, filterText);
                Filters.Add(filter);
            }
        }
    }

     public class FilterViewModel : ViewModelBase, IFilterLocator
    {
        #region Private Members

        private IMainViewModelEvents _mainVMEvents;        

        #endregion

        #region Public Properties

        public string FilterText
        {
            get;
            private set;
        }

        /// <summary>
        /// Every set, including one that does not change the value, raises the shared
        /// filter-changed event, so listeners recompute on each toggle.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                _isActive = value;
                RaisePropertyChanged("IsActive");

                _mainVMEvents.RaiseColumnHeaderFiltersChanged();
            }
        }       

        #endregion

        private bool _isActive;

        public FilterViewModel(IMainViewModelEvents mainVMEvents, string filterText)
        {
            _mainVMEvents = mainVMEvents;

            FilterText = filterText;
            // The field is used instead of the property so that building the filter list fires no
            // filter-changed events.
            _isActive = false;
        }

      
    }
}
