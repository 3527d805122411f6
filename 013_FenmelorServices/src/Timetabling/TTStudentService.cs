/*
 * Gives singleton access to students and student groups through two injected DAOs, plus a check of
 * a student's lessons against a candidate set. Lookups and class filtering read from the DAOs,
 * while deletions and group creation write through them and then post an entity notification. The
 * conflict check also reads TTLessonService.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;

namespace Fenmelor.Services.Timetabling
{
	public sealed class TTStudentService : ITTStudentService
	{
		private ITTStudentDao _studentDao;
		private ITTStudentGroupDao _studentGroupDao;
		private static TTStudentService _instance;

		/// <summary>
		/// Both StudentDao and StudentGroupDao must be assigned before use.
		/// </summary>
		public ITTStudentDao StudentDao
		{
			set { _studentDao = value; }
		}

		public ITTStudentGroupDao StudentGroupDao
		{
			set { _studentGroupDao = value; }
		}

		public static TTStudentService Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new TTStudentService();
				}
				return _instance;
			}
		}
		public ITTStudent GetStudentByName(string name)
		{
			return _studentDao.GetByName(name);
		}

		public IReadOnlyList<ITTStudent> GetAllStudents()
		{
			return _studentDao.GetAll();
		}

		/// <summary>
		/// Filters all students in memory by class equality and returns a materialized list.
		/// </summary>
		public IEnumerable<ITTStudent> GetStudentsByClass(ITTClass aClass)
		{
			return _studentDao.GetAll().Where(s => s.Class.Equals(aClass)).ToList();
		}

		public void DeleteStudent(ITTStudent student)
		{
			_studentDao.Delete(student);
			NotificationCenter.Instance.EntityNotifications.Post(student, CausingAction.Deleted, this);
		}

		public ITTStudentGroup GetStudentGroupByName(string name)
		{
			return _studentGroupDao.GetByName(name);
		}

		public IReadOnlyList<ITTStudentGroup> GetAllStudentGroups()
		{
			return _studentGroupDao.GetAll();
		}

		public void DeleteStudentGroup(ITTStudentGroup studentGroup)
		{
			_studentGroupDao.Delete(studentGroup);
			NotificationCenter.Instance.EntityNotifications.Post(studentGroup, CausingAction.Deleted, this);
		}

		/// <summary>
		/// Counts how many of the given lessons equal one of the student's scheduling units, and
		/// more than one counts as a conflict. With units {A, B}, lessons {A, B, C} match 2 and
		/// return true, while {A, C} match 1 and return false.
		/// </summary>
		public bool HasConflictsInLessonAssignment(ITTStudent student, IEnumerable<ITTLesson> ttLessons)
		{
			var ttLessonsOfStudent = TTLessonService.Instance.GetSchedulingUnitByStudent(student);
			if (ttLessons.Where(l => ttLessonsOfStudent.Any(x=>x.Equals(l))).Count() > 1)
				return true;
			return false;
		}

		public ITTStudentGroup CreateStudentGroup(ITTStudentGroup studentGroup)
		{
			var e = _studentGroupDao.Create(studentGroup);
			NotificationCenter.Instance.EntityNotifications.Post(e, CausingAction.New, this);
			return e;
		}
	}
}
