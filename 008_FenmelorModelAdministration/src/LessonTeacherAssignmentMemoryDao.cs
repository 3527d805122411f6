/*
 * Keeps lesson teacher assignments in memory, grouped into one set per lesson Id, with ids handed
 * out from a running counter and one instance per int key from GetDao. Create, Update and the
 * getters copy assignments through Clone, while Insert stores the given object and pushes the
 * counter past its Id. Lookups by lesson go straight to one set; lookups by Id scan every set.
 * Every instance method locks on the DAO, and the lock can be re-entered when Create calls
 * GetAssignmentById and Insert.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.FrameworkExtensions.Profile;

namespace Fenmelor.Model.Administration
{
	public sealed class LessonTeacherAssignmentMemoryDao : ILessonTeacherAssignmentDao
	{
		#region Data

		/// <summary>
		/// Key is the lesson Id; each set holds that lesson's assignments, equal by assignment Id.
		/// </summary>
		private Dictionary<int, HashSet<LessonTeacherAssignment>> _teacherAssignments = new Dictionary<int, HashSet<LessonTeacherAssignment>>();
		/// <summary>
		/// Always one above the highest Id inserted or created since the last Clear.
		/// </summary>
		private int _nextFreeId = 1;
		private static Dictionary<int, LessonTeacherAssignmentMemoryDao> _daoRegister = new Dictionary<int, LessonTeacherAssignmentMemoryDao>();

		#endregion

		#region ILessonTeacherAssignmentDao members

		public void Insert(LessonTeacherAssignment assignment)
		{
			lock (this)
			{
				GetAssignmentsForLessonId(assignment.Lesson.Id).Add(assignment);
				// Inserting Id 7 while the counter is 3 moves it to 8, so Create never hands out 7
				// afterwards.
				if(assignment.Id >= _nextFreeId)
				{
					_nextFreeId = assignment.Id + 1;
				}
			}
		}

		public void Clear()
		{
			lock (this)
			{
				_teacherAssignments.Clear();
				_nextFreeId = 1;
			}
		}

		public LessonTeacherAssignment Create(LessonTeacherAssignment assignment)
		{
			lock (this)
			{
				// An Id of zero or below, or one already used anywhere, gets the next counter
				// value.
				if(assignment.Id <= 0 || GetAssignmentById(assignment.Id) != null)
				{
					assignment.Id = _nextFreeId++;
				}
				// The stored object is a clone; the caller keeps the original with its new Id.
				Insert(Clone(assignment));
				return assignment;
			}
		}

		public void Delete(LessonTeacherAssignment assignment)
		{
			lock (this)
			{
				// Only the set of the assignment's lesson is searched, so the assignment must
				// carry the same lesson Id it was stored under or the exception is thrown.
				HashSet<LessonTeacherAssignment> assignments = GetAssignmentsForLessonId(assignment.Lesson.Id);
				LessonTeacherAssignment found = assignments.Where(a => a.Id.Equals(assignment.Id)).FirstOrDefault();
				if (found == null)
				{
					throw new LessonTeacherAssignmentNotFoundException();
				}
				assignments.Remove(found);
			}
		}

		public IEnumerable<LessonTeacherAssignment> GetAssignmentsByLesson(Lesson lesson)
		{
			lock (this)
			{
				// Copies are returned; a lesson with no assignments yields an empty list and also
				// gets an empty set registered.
				return GetAssignmentsForLessonId(lesson.Id).Select(asmt => Clone(asmt)).ToList();
			}
		}

		public IEnumerable<LessonTeacherAssignment> GetAll()
		{
			lock (this)
			{
				// The HashSet collapses copies sharing an Id, so an Id stored under two lessons
				// appears once.
				return new HashSet<LessonTeacherAssignment>(_teacherAssignments.SelectMany(lessonItem => lessonItem.Value).Select(asmt => Clone(asmt))).ToList();
			}
		}

		public LessonTeacherAssignment GetAssignmentById(int assignmentId)
		{
			lock (this)
			{
				var asmt = _teacherAssignments.SelectMany(p => p.Value).Where(asmt2 => asmt2.Id == assignmentId).FirstOrDefault();
				// Clone returns null when no assignment has that Id.
				return Clone(asmt);
			}
		}

		public void Update(LessonTeacherAssignment assignment)
		{
			lock (this)
			{
				HashSet<LessonTeacherAssignment> assignments = GetAssignmentsForLessonId(assignment.Lesson.Id);
				LessonTeacherAssignment found = assignments.Where(a => a.Id.Equals(assignment.Id)).FirstOrDefault();
				if (found == null)
				{
					throw new LessonTeacherAssignmentNotFoundException();
				}
				// The old entry is removed first because the set treats equal Ids as the same
				// item, so Add would otherwise keep the old object.
				assignments.Remove(found);
				assignments.Add(Clone(assignment));
			}
		}

		#endregion

		#region Static/Singleton

		public static LessonTeacherAssignmentMemoryDao GetDao(int DatenArt)
		{
			if (_daoRegister.ContainsKey(DatenArt))
			{
				return _daoRegister[DatenArt];
			}
			var instance = new LessonTeacherAssignmentMemoryDao();
			_daoRegister[DatenArt] = instance;
			return instance;
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// Creates and registers an empty set on a miss, so even read calls add an entry for an
		/// unknown lesson.
		/// </summary>
		private HashSet<LessonTeacherAssignment> GetAssignmentsForLessonId(int lessonId)
		{
			if (_teacherAssignments.ContainsKey(lessonId))
			{
				return _teacherAssignments[lessonId];
			}
			var assignments = new HashSet<LessonTeacherAssignment>();
			_teacherAssignments[lessonId] = assignments;
			return assignments;
		}

		private LessonTeacherAssignment Clone(LessonTeacherAssignment assignment)
		{
			if (assignment == null)
			{
				return null;
			}

			// Lesson and Teacher are shared with the original; only the date range is copied.
			return new LessonTeacherAssignment
				   {
					   Id = assignment.Id,
					   DateRange = new Fenmelor.FrameworkExtensions.Time.DateRange(assignment.DateRange),
					   Lesson = assignment.Lesson,
					   Teacher = assignment.Teacher,
					   WeeklyPeriods = assignment.WeeklyPeriods,
					   YearlyPeriods = assignment.YearlyPeriods,
				   };
		}

		#endregion
	}
}
