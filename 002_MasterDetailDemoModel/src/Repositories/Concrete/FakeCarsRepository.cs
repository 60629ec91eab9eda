/*
 * Generates ten fixed sample cars on each read and rejects any additions.
 */
using System;
using System.Collections.Generic;
using MasterDetailDemo.Model.Entities;
using MasterDetailDemo.Model.Repositories.Abstract;

namespace MasterDetailDemo.Model.Repositories.Concrete
{
    public class FakeCarsRepository : ICarsRepository
    {
        public IEnumerable<Car> Cars
        {
            get 
            {
                // A fresh list is built on every get, so edits to returned cars never persist. IDs
                // run from 1 to 10; for example, i = 3 gives Make3 and Model3.
                var list = new List<Car>();
                for (int i = 1; i <= 10; i++)
                {
                    list.Add(new Car { ID = i, FirstRegDate = DateTime.ParseExact("11112001", "MMddyyyy", null), Make = "Make" + i, Model = "Model" + i });
                }

                return list;
            }
        }

        #region ICarsRepository Members


        public void AddCar(Car car)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
