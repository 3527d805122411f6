using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Administration;
using Fenmelor.Notification;
using Fenmelor.Services.Timetabling;
using Fenmelor.Model.Timetabling;
using NodaTime;
using Serilog;
using Fenmelor.FrameworkExtensions.Collections.Generic;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.FrameworkExtensions.Range;

namespace Fenmelor.Services.Administration {
	/// <summary>
	/// Singleton service whose collaborators are injected through setter-only properties. Every
	/// create, update or delete it performs posts an entity notification on NotificationCenter.
	/// </summary>
	public sealed class LessonService : ILessonService {
		private ILessonDao _lessonDao;
		private ILessonTeacherAssignmentDao _lessonTeacherAssignmentDao;
		private ITeacherService _teacherService;
		private IClassService _classService;
		private ISubjectService _subjectService;
		private IStudentGroupService _studentGroupService;
		private ITTHorizonService _ttHorizonService;
		private ITTLessonService _ttLessonService;
		#region Singleton Pattern
		private static LessonService _instance = null;
		/// <summary>
		/// The instance is created empty. Every setter below must be called before any method that
		/// uses the matching collaborator; otherwise that field is still null and the call throws
		/// NullReferenceException.
		/// </summary>
		public static LessonService Instance {
			get {
				if (_instance == null) {
					_instance = new LessonService();
				}
				return _instance;
			}
		}
		#endregion


		#region Static fields
		private static ILogger _log = Serilog.Log.Logger;
		#endregion


		#region Properties
		public ILessonDao LessonDao { set { _lessonDao = value; } }
		public ILessonTeacherAssignmentDao LessonTeacherAssignmentDao { set { _lessonTeacherAssignmentDao = value; } }
		public ITeacherService TeacherService { set { _teacherService = value; } }
		public IClassService ClassService { set { _classService = value; } }
		public ISubjectService SubjectService { set { _subjectService = value; } }
		public IStudentGroupService StudentGroupService { set { _studentGroupService = value; } }
		public ITTHorizonService TTHorizonService { set { _ttHorizonService = value; } }
		public ITTLessonService TTLessonService { set { _ttLessonService = value; } }
		#endregion


		//###########################################################################
		#region Public member functions

		public IEnumerable<Lesson> GetAllLessons() {
			return _lessonDao.GetAll();
		}

		public IEnumerable<LessonTeacherAssignment> GetTeacherAssignmentsByLesson(Lesson lesson) {
			return _lessonTeacherAssignmentDao.GetAssignmentsByLesson(lesson);
		}

		public IEnumerable<LessonTeacherAssignment> GetTeacherAssignmentsByLessonAndDate(Lesson lesson, LocalDate date) {
			return GetTeacherAssignmentsByLesson(lesson)
				.Where(a => a.DateRange.Contains(date));
		}

		public IEnumerable<LessonTeacherAssignment> GetAllTeacherAssignments() {
			return _lessonTeacherAssignmentDao.GetAll();
		}

		public LessonTeacherAssignment CreateTeacherAssignment(LessonTeacherAssignment assignment) {
			LessonTeacherAssignment result = _lessonTeacherAssignmentDao.Create(assignment);
			NotificationCenter.Instance.EntityNotifications.Post(result, CausingAction.New, this);
			return result;
		}

		/// <summary>
		/// Sucht nach einem ADMINISTRATION-Unterricht passend zu einem TIMETABLING-Unterricht.
		/// Zuerst wird versucht, über den Identity-Hash den Unterricht zu finden. 
		/// Findet der Hash keinen Unterricht oder einen ohne die gleiche Identität wie der TIMETABLING-Unterricht,
		/// wird unter allen Unterrichten nach einem mit gleicher Identität gesucht.
		/// </summary>
		/// <returns>Gefundener ADMINISTRATION-Unterricht oder <code>null</code>.</returns>
		/// <param name="ttLesson">TIMETABLING-Unterricht.</param>
		public Lesson FindSuitableLessonForTTLesson(ITTLesson ttLesson) {
			// Without a subject no identity can be compared, so this returns null instead of
			// throwing. CreateLessonForTTLesson rejects the same case with an exception.
			if (ttLesson.Subject == null) {
				return null;
			}

			int hash = ttLesson.IdentityHash();
			Lesson lesson = _lessonDao.GetByIdentityHash(hash);
			// check if found lesson really has same identity
			if (lesson == null || !ttLesson.IdentityEquals(lesson)) {
				lesson = _lessonDao.GetAll().Where(ls => ttLesson.IdentityEquals(ls)).FirstOrDefault();
			}

			_log.Debug("Found suitable lesson {Lesson}", lesson);
			return lesson;
		}

		public Lesson CreateLesson(Lesson lesson) {
			Lesson result = _lessonDao.Create(lesson);
			NotificationCenter.Instance.EntityNotifications.Post(result, CausingAction.New, this);
			return result;
		}

		public void DeleteLesson(Lesson lesson) {
			// The timetable lessons are unlinked first, then the assignments and the lesson are
			// deleted. A notification follows each delete, so no timetable lesson is left pointing
			// at a deleted lesson.
			IEnumerable<ITTLesson> ttLessons = _ttLessonService.GetLessonsByAdminLesson(lesson);
			foreach (var ttLesson in ttLessons) {
				ttLesson.Lesson = null;
				_ttLessonService.UpdateLesson(ttLesson);
			}

			IEnumerable<LessonTeacherAssignment> assignments = _lessonTeacherAssignmentDao.GetAssignmentsByLesson(lesson);
			foreach (LessonTeacherAssignment assignment in assignments) {
				_lessonTeacherAssignmentDao.Delete(assignment);
				NotificationCenter.Instance.EntityNotifications.Post(assignment, CausingAction.Deleted, this);
			}

			_lessonDao.Delete(lesson);
			NotificationCenter.Instance.EntityNotifications.Post(lesson, CausingAction.Deleted, this);
		}

		public void DeleteLessonAndTimetableLessons(Lesson lesson) {
			// The timetable lessons of the lesson are removed first. DeleteLesson then only
			// unlinks whatever still references it.
			_ttLessonService.DeleteLessonsOfAdminLesson(lesson);
			DeleteLesson(lesson);
		}

		public void DeleteLessons(IEnumerable<Lesson> lessons) {
			foreach (var lesson in lessons) {
				DeleteLesson(lesson);
			}
		}

		public IEnumerable<Lesson> DeleteLessonsBySubject(ISubject subject) {
			// GetLessonsBySubject returns a materialised list. Deleting therefore does not alter
			// the sequence being iterated, and the returned list still holds the deleted lessons.
			IEnumerable<Lesson> lessons = GetLessonsBySubject(subject);
			DeleteLessons(lessons);
			return lessons;
		}

		/// <summary>
		/// Erzeugt einen Unterricht in der Administrationsdatenbank für einen gegebenen Unterricht in der
		/// Stundenplandatenbank. Der Unterricht wird für den angegebenen Zeitraum angelegt.
		/// Es darf aber noch keinen Unterricht mit der gleichen Identität geben.
		/// </summary>
		/// <exception cref="LessonIdentityException">Falls es bereits einen Unterricht mit der gleichen Identität
		/// gibt. </exception>
		public Lesson CreateLessonForTTLesson(ITTLesson ttLesson, DateRange dateRange) {
			if (ttLesson.Subject == null) {
				throw new ArgumentException("Cannot create lesson without subject.");
			}

			// The duplicate check runs before any lookup. The thrown exception carries the
			// existing lesson.
			Lesson lesson = FindSuitableLessonForTTLesson(ttLesson);
			if (lesson != null) {
				throw new LessonIdentityException("Cannot create a new lesson with the same identity as an existing lesson.") { Lesson = lesson };
			}

			// The subject is matched by name only.
			ISubject subject = _subjectService.GetSubjectByName(ttLesson.Subject.Name);
			if (subject == null) {
				throw new SubjectNotFoundException(ttLesson.Subject.Name);
			}

			// Throws ClassNotFoundException for the first unknown class. Because this runs before
			// the student group step, a missing class or subject never leaves a newly created
			// group behind.
			IEnumerable<IClass> classes = GetClassesForTTClasses(ttLesson.Classes);

			IStudentGroup studentGroup = null;
			if (ttLesson.StudentGroup != null) {
				studentGroup = _studentGroupService.GetStudentGroupByName(ttLesson.StudentGroup.Name);
				if (studentGroup == null) {
					// Unlike subject and classes, an unknown student group is created instead of
					// failing.
					var newStudentGroup = new StudentGroup() { Name = ttLesson.StudentGroup.Name };
					studentGroup = _studentGroupService.CreateStudentGroup(newStudentGroup);
				}
			}

			lesson = new Lesson() {
				Classes = new HashSet<IClass>(classes),
				StudentGroup = studentGroup,
				Subject = subject,
				DateRange = new DateRange(dateRange)
			};

			lesson = _lessonDao.Create(lesson);

			_log.Debug("Creating lesson {Lesson}", lesson);

			// The notification is posted only when the DAO returned a lesson.
			if (lesson != null) {
				NotificationCenter.Instance.EntityNotifications.Post(lesson, CausingAction.New, this);
			}

			return lesson;
		}

		public Lesson GetLessonById(int id) {
			return _lessonDao.GetById(id);
		}

		public IEnumerable<Lesson> GetLessonsByStudent(IStudent student) {
			return _lessonDao.GetAll().Where(l => l.StudentGroup != null && l.StudentGroup.Students.Contains(student)).ToList();
		}

		public IEnumerable<Lesson> GetLessonsBySubject(ISubject subject) {
			// Subject must not be null. Lessons whose Subject is null never match.
			return _lessonDao.GetAll().Where(l => subject.Equals(l.Subject)).ToList();
		}

		/// <summary>
		/// Returns the first lesson with given subject and student group. 
		/// </summary>
		/// <returns>The first lesson with given subject and student group. 
		/// If no lesson is found <code>null</code> is returned.
		/// If either subject or studentGroup is <code>null</code> <code>null</code> is returned.</returns>
		/// <param name="subject">Subject.</param>
		/// <param name="studentGroup">Student group.</param>
		public Lesson FindFirstLessonWithSubjectAndStudentGroup(ISubject subject, IStudentGroup studentGroup) {
			if (subject == null || studentGroup == null) {
				return null;
			}

			return GetLessonsBySubject(subject)
				.Where(l => studentGroup.Equals(l.StudentGroup))
				.FirstOrDefault();
		}

		/// <summary>
		/// Returns the first lesson with given subject and given classes. 
		/// The sequence of classes is ignored.
		/// </summary>
		/// <returns>The first lesson with given subject and given classes.
		/// If no lesson is found <code>null</code> is returned.
		/// If either subject or classes is <code>null</code> <code>null</code> is returned.</returns>
		public Lesson FindFirstLessonWithSubjectAndClasses(ISubject subject, IEnumerable<IClass> classes) {
			if (subject == null || classes == null) {
				return null;
			}

			return GetLessonsBySubject(subject)
				.Where(l =>
					classes.Count() == l.Classes.Count()
					&& classes.OrderBy(c => c).SequenceEqual(l.Classes.OrderBy(c => c)))
				.FirstOrDefault();
		}

		public void UpdateLesson(Lesson lesson) {
			_lessonDao.Update(lesson);
			NotificationCenter.Instance.EntityNotifications.Post(lesson, CausingAction.Altered, this);
		}

		public void UpdateLessonClasses(Lesson lesson) {
			// Only lessons with a student group take their classes from the timetable. Other
			// lessons keep their classes unchanged.
			if (lesson.StudentGroup == null) {
				return;
			}

			var ttClasses = _ttLessonService.GetLessonsByAdminLesson(lesson)
				.SelectMany(t => t.Classes)
				.Distinct();

			// With no linked timetable lessons, the class set becomes empty.
			var classes = GetClassesForTTClasses(ttClasses).ToHashSet();
			lesson.Classes = classes;

			UpdateLesson(lesson);
		}

		/// <summary>
		/// All old assignments are deleted before the new ones are created. Notifications are
		/// posted only after every database change has been made.
		/// </summary>
		public void RebuildTeacherAssignments(Lesson lesson) {
			_log.Debug("Rebuilding teacher assignments for lesson {Lesson}", lesson);

			var oldAssignments = _lessonTeacherAssignmentDao.GetAssignmentsByLesson(lesson);

			// First, delete all old assignments.
			oldAssignments.ForEach(ass => _lessonTeacherAssignmentDao.Delete(ass));

			// Build assignments which shall be new
			var newAssignments = BuildTeacherAssignments(lesson, new LessonTeacherAssignmentRangeResolver());

			// Second, create new in data base
			newAssignments.ForEach(ass => {
				_lessonTeacherAssignmentDao.Create(ass);
				_log.Debug("New teacher assignment {LessonTeacherAssignment} for lesson {Lesson}", ass, lesson);
			});


			oldAssignments.ForEach(a => NotificationCenter.Instance.EntityNotifications.Post(a, CausingAction.Deleted, this));
			newAssignments.ForEach(a => NotificationCenter.Instance.EntityNotifications.Post(a, CausingAction.New, this));
			NotificationCenter.Instance.EntityNotifications.Post(lesson, CausingAction.Altered, this);
		}

		/// <summary>
		/// The result is never stored. Ids are numbered from 1 so the entries can be told apart:
		/// three assignments get the ids 1, 2 and 3.
		/// </summary>
		public IEnumerable<LessonTeacherAssignment> BuildLuxembourgAccountingInformation(Lesson lesson) {
			var newAssignments = BuildTeacherAssignments(lesson, new LuxembourgAccountingTeacherRangeResolver());
			int nextId = 0;
			newAssignments.ForEach(a => a.Id = ++nextId);
			return newAssignments;
		}

		#endregion


		//###########################################################################
		#region Private member functions

		/// <summary>
		/// Searches for administration classes for the given Timetabling classes. If one class cannot be found
		/// <code>ClassNotFoundException</code> is thrown.
		/// </summary>
		/// <returns>The classes for the administration.</returns>
		/// <exception cref="ClassNotFoundException">Thrown if one timetabling class has no corresponding
		/// administration class.</exception>
		private IEnumerable<IClass> GetClassesForTTClasses(IEnumerable<ITTClass> ttClasses) {
			var classes = ttClasses.Select(c => _classService.GetClassByName(c.Name));
			// The first class name with no match throws. Because classes is a deferred Select,
			// each enumeration by the caller repeats the name lookups.
			foreach (var l in ttClasses.Zip(classes).Where(t => t.Item2 == null)) {
				throw new ClassNotFoundException(l.Item1.Name);
			}
			return classes;
		}

		/// <summary>
		/// Hilfsfunktion, die von RebuildTeacherAssignments und
		/// BuildLuxembourgAccountingInformation benutzt wird.
		/// </summary>
		private List<LessonTeacherAssignment> BuildTeacherAssignments(Lesson lesson, IRangeResolver<LessonTeacherAssignmentRange, LocalDate> rangeResolver) {
			var newAssignments = new List<LessonTeacherAssignment>();
			// Timetable lessons of every horizon are pooled, then grouped by teacher. Lessons
			// without a teacher form a group with a null key.
			var ttLessonsGroupedByTeacher = _ttHorizonService.GetAllHorizons()
				.SelectMany(h => _ttLessonService.GetLessonsByAdminLessonAndHorizon(lesson, h))
				.GroupBy(ls => ls.Teacher);
			foreach (var ttLessons in ttLessonsGroupedByTeacher) {
				// Ignore question mark teacher
				if (ttLessons.Key == null || ttLessons.Key.IsQuestionMarkTeacher) {
					continue;
				}
				var teacher = _teacherService.GetTeacherByName(ttLessons.Key.Name);
				// Should never == null since teacher must exist before timetable is updated.
				if (teacher == null) {
					throw new TeacherNotFoundException(ttLessons.Key.Name);
				}

				// There is one collection per teacher, so the resolver only merges ranges
				// belonging to the same teacher.
				var assignments = new RangeCollection<LessonTeacherAssignmentRange, LocalDate>(rangeResolver);

				ttLessons.ForEach(ttLesson => {
					LuxembourgAccountingData luxData = ttLesson.LuxembourgAccounting == null ? new LuxembourgAccountingData() : new LuxembourgAccountingData(ttLesson.LuxembourgAccounting);
					var range = new LessonTeacherAssignmentRange(new LessonTeacherAssignment() {
						DateRange = new DateRange(ttLesson.ValidDateRange),
						Lesson = lesson,
						Teacher = teacher,
						WeeklyPeriods = ttLesson.SchedulingUnit.WeeklyPeriods,
						YearlyPeriods = ttLesson.SchedulingUnit.YearlyPeriods,
						LuxembourgAccounting = luxData
					});
					assignments.Add(range);
				});

				assignments.ForEach(range => {
					newAssignments.Add(range.Assignment);
				});
			}

			return newAssignments;
		}

		#endregion
	}
}
