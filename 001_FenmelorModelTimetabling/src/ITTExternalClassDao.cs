/*
 * Data access contract for external classes: list all, find by name, create from a name, update
 * and delete.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTExternalClassDao
    {
        IReadOnlyList<ITTExternalClass> GetAll();
        ITTExternalClass GetByName(string name);
        ITTExternalClass Create(string name);
        void Update(ITTExternalClass room);
        void Delete(ITTExternalClass room);
    }
}
