/*
 * Gives singleton access to rooms and room groups through two injected DAOs, one per entity type.
 * Lookups go straight to the matching DAO, and deletions call the DAO and then post a Deleted
 * notification with this service as sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;

namespace Fenmelor.Services.Timetabling
{
	public sealed class TTRoomService : ITTRoomService
	{
		private ITTRoomDao _roomDao;
		private ITTRoomGroupDao _roomGroupDao;
		private static TTRoomService _instance;

		/// <summary>
		/// Both RoomDao and RoomGroupDao must be assigned before use, since the room methods and
		/// the group methods each call their own DAO.
		/// </summary>
		public ITTRoomDao RoomDao
		{
			set { _roomDao = value; }
		}

		public ITTRoomGroupDao RoomGroupDao
		{
			set { _roomGroupDao = value; }
		}

		public static TTRoomService Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new TTRoomService();
				}
				return _instance;
			}
		}

		public ITTRoom GetRoom(string name)
		{
			return _roomDao.GetByName(name);
		}

		public IReadOnlyList<ITTRoom> GetAllRooms()
		{
			return _roomDao.GetAll();
		}

		public void DeleteRoom(ITTRoom room)
		{
			_roomDao.Delete(room);
			NotificationCenter.Instance.EntityNotifications.Post(room, CausingAction.Deleted, this);
		}

		public ITTRoomGroup GetRoomGroup(string name)
		{
			return _roomGroupDao.GetByName(name);
		}

		public IReadOnlyList<ITTRoomGroup> GetAllRoomGroups()
		{
			return _roomGroupDao.GetAll();
		}

		public void DeleteRoomGroup(ITTRoomGroup roomGroup)
		{
			_roomGroupDao.Delete(roomGroup);
			NotificationCenter.Instance.EntityNotifications.Post(roomGroup, CausingAction.Deleted, this);
		}

		/// <summary>
		/// A null department returns all rooms unfiltered. A room counts as departmentless when
		/// Departments is null or empty. For rooms R1 {D}, R2 {} and R3 {E} and department D,
		/// DeparmentOnly gives [R1], IncludeDepartmentless gives [R1, R2], and any other relation
		/// gives nothing.
		/// </summary>
		public IEnumerable<ITTRoom> GetRoomsByDepartment(ITTDepartment department, RoomDepartmentRelation relation)
		{
			var rooms = _roomDao.GetAll();

			if (department == null)
				return rooms;

			var deptRL = rooms.Where(r => r.Departments != null).Where(r => r.Departments.Contains(department));
			var noDeptRL = rooms.Where(r => r.Departments == null || r.Departments.Count() == 0);
			if (relation.Equals(RoomDepartmentRelation.DeparmentOnly))
				return deptRL.ToList();
			if (relation.Equals(RoomDepartmentRelation.IncludeDepartmentless))
				return deptRL.Concat(noDeptRL).ToList();
			return Enumerable.Empty<ITTRoom>();

		}
	}
}
