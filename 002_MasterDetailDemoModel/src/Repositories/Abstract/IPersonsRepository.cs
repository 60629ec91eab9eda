/*
 * Contract that exposes a read-only sequence of persons.
 */
using System.Collections.Generic;
using MasterDetailDemo.Model.Entities;

namespace MasterDetailDemo.Model.Repositories.Abstract
{
    public interface IPersonsRepository
    {
        IEnumerable<Person> Persons { get; }
    }
}
