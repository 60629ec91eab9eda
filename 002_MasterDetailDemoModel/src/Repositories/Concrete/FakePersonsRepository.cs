/*
 * Generates ten sample persons on each read, each with its own fake car repository.
 */
using System;
using System.Collections.Generic;
using MasterDetailDemo.Model.Repositories.Abstract;
using MasterDetailDemo.Model.Entities;

namespace MasterDetailDemo.Model.Repositories.Concrete
{
    public class FakePersonsRepository : IPersonsRepository
    {
        public IEnumerable<Person> Persons
        {
            get 
            {
                // The list is rebuilt on every get, and all persons share one birth date and are
                // smokers. For example, i = 2 yields FirstName2 LastName2 with ten cars.
                var list = new List<Person>();
                for (int i = 1; i <= 10; i++)
                {
                    list.Add(new Person { ID = i, FirstName = "FirstName" + i, LastName = "LastName" + i, BirthDate = DateTime.ParseExact("11111990", "MMddyyyy", null), IsSmoker = true,
                        CarsOwned = new FakeCarsRepository()
                    });
                }

                return list;
            }
        }
    }
}
