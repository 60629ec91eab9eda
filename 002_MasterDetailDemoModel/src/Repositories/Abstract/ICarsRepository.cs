/*
 * Contract for a collection of cars that can be read and appended to.
 */
using System.Collections.Generic;
using MasterDetailDemo.Model.Entities;

namespace MasterDetailDemo.Model.Repositories.Abstract
{
    public interface ICarsRepository
    {
        IEnumerable<Car> Cars { get; }

        void AddCar(Car car);
    }
}
