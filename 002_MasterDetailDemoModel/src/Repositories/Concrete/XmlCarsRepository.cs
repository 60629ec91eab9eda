/*
 * In-memory car list filled only through AddCar; it reads no XML itself and is filled by the XML
 * persons loader.
 */
using System.Collections.Generic;
using MasterDetailDemo.Model.Entities;
using MasterDetailDemo.Model.Repositories.Abstract;

namespace MasterDetailDemo.Model.Repositories.Concrete
{
    public class XmlCarsRepository : ICarsRepository
    {
        private List<Car> _cars;

        #region ICarsRepository Members

        public IEnumerable<Car> Cars
        {
            get
            {
                // Returns the internal list itself, not a copy.
                return _cars;
            }
        }

        #endregion


        public XmlCarsRepository()
        {
            _cars = new List<Car>();
        }

        #region ICarsRepository Members


        public void AddCar(Car car)
        {
            // Null and duplicate cars are stored as given.
            _cars.Add(car);
        }

        #endregion
    }
}
