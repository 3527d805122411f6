/*
 * Gives singleton access to class lookups and changes, each delegated to an injected class DAO.
 * Create and delete call the DAO first and then post an entity notification, so nothing is posted
 * if the DAO call throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;

namespace Fenmelor.Services.Timetabling
{
	public sealed class TTClassService : ITTClassService
	{
		private static TTClassService _instance;
		private ITTClassDao _classDao;

		/// <summary>
		/// Assign this before use, because every method calls through _classDao.
		/// </summary>
		public ITTClassDao ClassDao
		{
			set { _classDao = value; }
		}

		public static TTClassService Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new TTClassService();
				}
				return _instance;
			}
		}

		public ITTClass GetClassByName(string name)
		{
			return _classDao.GetByName(name);
		}

		public IReadOnlyList<ITTClass> GetAllClasses()
		{
			return _classDao.GetAll();
		}

		/// <summary>
		/// A null department returns every class, whatever the relation. Otherwise, with classes X
		/// (department D), Y (none) and Z (department E) and department D, DeparmentOnly gives [X],
		/// IncludeDepartmentless gives [X, Y], and any other relation gives an empty sequence.
		/// </summary>
		public IEnumerable<ITTClass> GetClassesByDepartment(ITTDepartment department, DepartmentRelation relation)
		{
			if (department == null)
				return GetAllClasses();
			var classes = _classDao.GetAll();
			var depts = classes.Where(c => c.Department != null).Where(c => c.Department.Equals(department));
			var noDepts = classes.Where(c => c.Department == null);
			if (relation.Equals(DepartmentRelation.DeparmentOnly))
				return depts.ToList();
			if (relation.Equals(DepartmentRelation.IncludeDepartmentless))
				return depts.Concat(noDepts).ToList();
			return Enumerable.Empty<ITTClass>();
		}

		public void DeleteClass(ITTClass aClass)
		{
			_classDao.Delete(aClass);
			NotificationCenter.Instance.EntityNotifications.Post(aClass, CausingAction.Deleted, this);
		}

		public ITTClass CreateClass(ITTClass clazz)
		{
			// The notification carries the instance the DAO returns, not the argument.
			var ttClass = _classDao.Create(clazz);
			NotificationCenter.Instance.EntityNotifications.Post(ttClass, CausingAction.New, this);
			return ttClass;
		}
	}
}
