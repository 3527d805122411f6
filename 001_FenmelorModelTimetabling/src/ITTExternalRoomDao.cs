/*
 * Data access contract for external rooms: list all, find by name, create from a name, update and
 * delete.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTExternalRoomDao
    {
        IReadOnlyList<ITTExternalRoom> GetAll();
        ITTExternalRoom GetByName(string name);
        ITTExternalRoom Create(string name);
        void Update(ITTExternalRoom room);
        void Delete(ITTExternalRoom room);
    }
}
