/*
 * Data access contract for corridors: list all, find by name, create from a name, update and
 * delete.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTCorridorDao
    {
        IReadOnlyList<ITTCorridor> GetAll();
        ITTCorridor GetByName(string name);
        ITTCorridor Create(string name);
        void Update(ITTCorridor corridor);
        void Delete(ITTCorridor corridor);
    }
}
