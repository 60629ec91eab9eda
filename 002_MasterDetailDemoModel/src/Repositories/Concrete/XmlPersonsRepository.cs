/*
 * Reads every person from an XML file once, in the constructor, and then serves that fixed list.
 * Each person element becomes a Person whose CarsOwned is a new XmlCarsRepository filled from its
 * carsOwned children. Any missing or malformed element throws and aborts the load.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using MasterDetailDemo.Model.Entities;
using MasterDetailDemo.Model.Repositories.Abstract;

namespace MasterDetailDemo.Model.Repositories.Concrete
{
    public class XmlPersonsRepository : IPersonsRepository
    {
        private List<Person> _persons;

        #region IPersonsRepository Members

        public IEnumerable<Person> Persons
        {
            get
            {
                return _persons;
            }
        }

        #endregion

        public XmlPersonsRepository(string filePath)
        {
            _persons = new List<Person>();

            // Throws if the file is absent or not well-formed; the root element's name is not
            // checked.
            var xDoc = XDocument.Load(filePath);

            foreach (var xPerson in xDoc.Root.Elements("person"))
            {
                var p = new Person();

                p.CarsOwned = new XmlCarsRepository();
                foreach (var xCar in xPerson.Element("carsOwned").Elements("car"))
                {
                    p.CarsOwned.AddCar(new Car { ID = Int32.Parse(xCar.Attribute("id").Value), FirstRegDate = DateTime.ParseExact(xCar.Element("firstRegDate").Value, "MMddyyyy", null), Make = xCar.Element("make").Value, Model = xCar.Element("model").Value });
                }

                p.ID = Int32.Parse(xPerson.Attribute("id").Value);
                p.FirstName = xPerson.Element("firstName").Value;
                p.LastName = xPerson.Element("lastName").Value;
                // Birth and registration dates must be eight digits in MMddyyyy order, and
                // isSmoker accepts true or false in any letter case.
                p.BirthDate = DateTime.ParseExact(xPerson.Element("birthDate").Value, "MMddyyyy", null);
                p.IsSmoker = Boolean.Parse(xPerson.Element("isSmoker").Value);
                
                _persons.Add(p);
            }
        }
    }
}
