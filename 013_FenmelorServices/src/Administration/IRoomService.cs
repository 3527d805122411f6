/*
 * Declares read-only room access: lookup by name and a full listing.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Services.Administration
{
    public interface IRoomService
    {
        IRoom GetRoom(string name);
        IEnumerable<IRoom> GetAllRooms();
    }
}
