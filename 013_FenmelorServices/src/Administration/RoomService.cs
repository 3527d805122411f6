/*
 * Rooms are read by name or all at once through a shared, lazily created instance that forwards to
 * an injected DAO. This service has no create operation.
 */
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Exceptions;
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Services.Administration
{
    public sealed class RoomService : IRoomService
    {
        private static RoomService _instance;
        private IRoomDao _roomDao;
        /// <summary>
        /// Write-only, and must be set before GetRoom or GetAllRooms runs, since both dereference
        /// the field.
        /// </summary>
        public IRoomDao RoomDao { set { _roomDao = value; } }

        public static RoomService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RoomService();
                }
                return _instance;
            }
        }

        public IRoom GetRoom(string name)
        {
            return _roomDao.GetByName(name);
        }

        public IEnumerable<IRoom> GetAllRooms()
        {
            return _roomDao.GetAll();
        }
    }
}
