/*
 * Declares lookup by name, listing and deletion for both rooms and room groups, plus listing the
 * rooms of a department under a chosen department relation.
 */
using Fenmelor.Model.Timetabling;
using System.Collections.Generic;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTRoomService
    {
        ITTRoom GetRoom(string name);
        IReadOnlyList<ITTRoom> GetAllRooms();
        void DeleteRoom(ITTRoom room);

        ITTRoomGroup GetRoomGroup(string name);
        IReadOnlyList<ITTRoomGroup> GetAllRoomGroups();
        void DeleteRoomGroup(ITTRoomGroup roomGroup);

        IEnumerable<ITTRoom> GetRoomsByDepartment(ITTDepartment department, RoomDepartmentRelation relation);
    }
}
