/*
 * Plain data holder for one person. Its component-model attributes let binding-aware UI show the
 * name, birth date and smoker fields with their descriptions, and leave out ID and the car list.
 */
using System;
using System.ComponentModel;
using MasterDetailDemo.Model.Repositories.Abstract;

namespace MasterDetailDemo.Model.Entities
{
    public class Person
    {
        private int _id;
        private string _firstName;
        private string _lastName;
        private DateTime _birthDate;
        private bool _isSmoker;

        /// <summary>
        /// Each person keeps its own cars repository rather than a car list, so the detail cars
        /// come from whichever ICarsRepository was assigned; it stays null until set.
        /// </summary>
        private ICarsRepository _carsOwned;


        [Bindable(false)]
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        [Description("First name")]
        [Bindable(true)]
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        [Bindable(true)]
        [Description("Last name")]
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        [Bindable(true)]
        [Description("Birthdate")]
        public DateTime BirthDate
        {
            get { return _birthDate; }
            set { _birthDate = value; }
        }

        [Bindable(true)]
        [Description("Does smoke")]
        public bool IsSmoker
        {
            get { return _isSmoker; }
            set { _isSmoker = value; }
        }

        [Bindable(false)]
        public ICarsRepository CarsOwned
        {
            get { return _carsOwned; }
            set { _carsOwned = value; }
        }

    }
}
