/*
 * Plain data holder for one car: an integer ID, a first registration date, and make and model
 * strings. Each is a get/set property over its own private field, with no checks.
 */
using System;

namespace MasterDetailDemo.Model.Entities
{
    public class Car
    {
        private int _id;
        private DateTime _firstRegDate;
        private string _make;
        private string _model;

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public DateTime FirstRegDate
        {
            get { return _firstRegDate; }
            set { _firstRegDate = value; }
        }

        public string Make
        {
            get { return _make; }
            set { _make = value; }
        }

        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }

    }
}
