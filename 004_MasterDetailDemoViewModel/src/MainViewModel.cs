/*
 * Exposes a list of persons with column filtering and sorting. The constructor reflects over
 * Person to pick bindable properties and builds one header per property. Each header's filter
 * choices are the distinct string values that property takes across the repository. Filter toggles
 * and popup openings come back through the shared events object. Filtering always rebuilds the
 * list from the full repository, while sorting reorders only the currently shown persons.
 */
using MasterDetailDemo.Model.Entities;
using MasterDetailDemo.Model.Repositories.Abstract;
using MasterDetailDemo.ViewModel.AbstractLocators;
using MasterDetailDemo.ViewModel.Factories;
using MasterDetailDemo.ViewModel.Helpers.Abstract;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace MasterDetailDemo.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Only the properties marked bindable, in reflection order; filtering checks exactly
        /// these.
        /// </summary>
        private List<PropertyInfo> _propertyInfos;
        private IPersonsRepository _personRepository;

        private ObservableCollection<Person> _persons;

        private ListSortDirection _sortDirection;
        private string _sortBy;


        public ObservableCollection<Person> Persons
        {
            get { return _persons; }
        }

        public Dictionary<string, IColumnHeaderLocator> ColumnHeaders
        {
            get;
            private set;
        }

        public ListSortDirection SortDirection
        {
            get { return _sortDirection; }
            private set
            {
                _sortDirection = value;
                RaisePropertyChanged("SortDirection");
            }
        }

        public string SortBy
        {
            get { return _sortBy; }
            private set
            {
                _sortBy = value;
                RaisePropertyChanged("SortBy");
            }
        }

        public RelayCommand<string> SortCommand
        {
            get;
            private set;
        }        

        public MainViewModel(IPersonsRepository personRepository, IMainViewModelEvents mainVMEvents, ColumnHeaderFactory chFactory)
        {
            _personRepository = personRepository;
            mainVMEvents.ColumnHeaderFiltersChanged += OnColumnHeaderFiltersChanged;
            mainVMEvents.IsHeaderPopupOpenChanged += OnIsHeaderPopupOpenChanged;

            // Starts as a copy of the repository's persons, so clearing or reordering this
            // collection leaves the repository untouched.
            _persons = new ObservableCollection<Person>(_personRepository.Persons);
            ColumnHeaders = new Dictionary<string, IColumnHeaderLocator>();

            _propertyInfos = new List<PropertyInfo>();

            SortCommand = new RelayCommand<string>(Sort);

            foreach (PropertyInfo propertyInfo in new Person().GetType().GetProperties())
            {
                var attributes = TypeDescriptor.GetProperties(new Person())[propertyInfo.Name].Attributes;

                var bindableAttribute = attributes[typeof(BindableAttribute)] as BindableAttribute;
                // Properties without BindableAttribute, or with Bindable false, get no column
                // header and never take part in filtering.
                if (bindableAttribute != null && bindableAttribute.Bindable)
                {
                    var description = attributes[typeof(DescriptionAttribute)] as DescriptionAttribute;
                    _propertyInfos.Add(propertyInfo);

                    List<string> filterTexts = new List<string>();
                    foreach (Person person in _personRepository.Persons)
                    {                       
                        var value = propertyInfo.GetValue(person, null).ToString();
                        // Keeps distinct string forms in first-seen order; for example, values
                        // "Rome", "Paris", "Rome" give two filters, "Rome" then "Paris".
                        if (!filterTexts.Contains(value)) filterTexts.Add(value);
                    }

                    var cVM = chFactory.Create(mainVMEvents, description.Description, propertyInfo.Name, filterTexts);

                    ColumnHeaders.Add(propertyInfo.Name, cVM);
                }
            }
        }

        /// <summary>
        /// Runs on every filter toggle. It clears the shown list in place and refills it from the
        /// repository in repository order, so any earlier sort is lost.
        /// </summary>
        private void OnColumnHeaderFiltersChanged()
        {
            _persons.Clear();

            foreach (Person person in _personRepository.Persons)
            {
                bool isShown = true;
                foreach (PropertyInfo propertyInfo in _propertyInfos)
                {
                    var value = propertyInfo.GetValue(person, null).ToString();
                    // A column with no active filters does not restrict rows. Otherwise the row's
                    // string value must match one of the active filters. Example: City active
                    // {"Paris","Rome"} and Age with none active; a person with City "Oslo" is
                    // hidden, while a person with City "Rome" is shown at any age.
                    if (!ColumnHeaders[propertyInfo.Name].Filters.Where(x => x.IsActive).Select(x => x.FilterText).Contains(value) && ColumnHeaders[propertyInfo.Name].Filters.Where(x => x.IsActive).Count() > 0)
                    {
                        isShown = false;
                        break;
                    }
                }

                if (isShown) _persons.Add(person);
            }
        }

         /// <summary>
         /// Only an opening triggers this. Closing the others sets false, which raises nothing, so
         /// there is no recursion.
         /// </summary>
         private void OnIsHeaderPopupOpenChanged(IColumnHeaderLocator columnHeaderVM)
        {
            if (columnHeaderVM.IsHeaderPopupOpen)
                Array.ForEach(ColumnHeaders.Values.Where(x => x != columnHeaderVM).ToArray(), x => x.IsHeaderPopupOpen = false);         
        }

        private void Sort(string sortBy)
        {
            // Toggles direction on the same column and resets to ascending on a new one. Example:
            // Sort("Name") gives ascending, a second call gives descending, a third gives
            // ascending again, and a later Sort("Age") gives ascending.
            if (SortBy == sortBy && SortDirection == ListSortDirection.Ascending)
                SortDirection = ListSortDirection.Descending;
            else
                SortDirection = ListSortDirection.Ascending;

            SortBy = sortBy;

            if (SortDirection == ListSortDirection.Ascending)
            {
                // Sorts only the persons currently shown, so active filters are kept. The property
                // is looked up by name on each element.
                _persons = new ObservableCollection<Person>(_persons.OrderBy(x => x.GetType().GetProperty(SortBy).GetValue(x, null)));
            }
            else
            {
                _persons = new ObservableCollection<Person>(_persons.OrderByDescending(x => x.GetType().GetProperty(SortBy).GetValue(x, null)));
            }

            // The field now points to a new collection rather than a changed one, so this
            // notification is what makes bindings pick up the sorted list.
            RaisePropertyChanged("Persons");

        }
    }
}
