using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.Services;
using Fenmelor.Services.Environment;
using Fenmelor.Notification;
using Fenmelor.Services.Administration;
using Fenmelor.Services.Administration.LessonSync;
using Fenmelor.Services.Timetabling;
using NodaTime;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>The services over the demo sample, wired by the start.</summary>
	[Collection("MainFrame")] // LessonService.Instance is shared with LessonsTests
	public class ServicesTests
	{
		private readonly LessonMemoryDao _lessons = LessonMemoryDao.GetDao(CEnvironmentService.MainDatenArt);
		private readonly LessonTeacherAssignmentMemoryDao _assignments = LessonTeacherAssignmentMemoryDao.GetDao(CEnvironmentService.MainDatenArt);
		private readonly LessonService _service = LessonService.Instance;

		public ServicesTests()
		{
			EnvironmentService.Instance = new CEnvironmentService();
			Program.OpenSchoolData(new string[0]);
			Program.ConnectServices();
			_lessons.Clear();
			_assignments.Clear();
		}

		/// <summary>Creates the admin lesson of the first horizon's timetable lesson and links the lessons of both horizons to it.</summary>
		private Lesson CreateLinkedLesson(int ttLessonId)
		{
			var lesson = _service.CreateLessonForTTLesson(TTLessonService.Instance.GetLessonById(ttLessonId), new FrameworkExtensions.Time.DateRange(new LocalDate(2025, 9, 15), new LocalDate(2026, 7, 10)));
			foreach (ITTHorizon horizon in TTHorizonService.Instance.GetAllHorizons())
			{
				var ttLesson = TTLessonService.Instance.GetLessonByIdAndHorizon(ttLessonId, horizon);
				ttLesson.Lesson = lesson;
				TTLessonService.Instance.UpdateLesson(ttLesson);
			}
			return lesson;
		}

		private static string Describe(IEnumerable<LessonTeacherAssignment> assignments)
		{
			return string.Join("; ", assignments.OrderBy(a => a.DateRange.Start).Select(a => a.ToString()));
		}

		[Fact]
		public void LookupsFindMasterDataAndUnknownNamesThrow()
		{
			Assert.Equal(3, ClassService.Instance.GetAllClasss().Count());
			Assert.Equal("Curie", TeacherService.Instance.GetTeacherByName("Curie").Name);
			Assert.Null(SubjectService.Instance.GetSubjectByName("Latin"));
			Assert.Equal("2. Semester", TTHorizonService.Instance.GetHorizonByDate(new LocalDate(2026, 3, 1)).Name);
			TTHorizonService.Instance.ActivateHorizon(TTHorizonService.Instance.GetHorizonByName("2. Semester"));
			Assert.Equal(7, TTLessonService.Instance.GetAllLessons().Count());

			var range = new FrameworkExtensions.Time.DateRange(new LocalDate(2025, 9, 15), new LocalDate(2026, 7, 10));
			Assert.Equal("Latin", Assert.Throws<SubjectNotFoundException>(() => _service.CreateLessonForTTLesson(new TTLesson { Subject = new TTSubject { Name = "Latin" } }, range)).SubjectName);
			Assert.Equal("9z", Assert.Throws<ClassNotFoundException>(() => _service.CreateLessonForTTLesson(new TTLesson { Subject = new TTSubject { Name = "MA" }, Classes = { new TTClass { Name = "9z" } } }, range)).ClassName);
			CreateLinkedLesson(1);
			Assert.Throws<LessonIdentityException>(() => _service.CreateLessonForTTLesson(TTLessonService.Instance.GetLessonById(1), range));
		}

		[Fact]
		public void RebuildMergesTouchingEqualRangesAndSplitsChangedOnes()
		{
			var mathematics = CreateLinkedLesson(1);
			var german = CreateLinkedLesson(2);
			_service.RebuildTeacherAssignments(mathematics);
			_service.RebuildTeacherAssignments(german);
			Assert.Equal("Ander: 2025-09-15 - 2026-07-10; WP: 4; YP: 0", Describe(_service.GetTeacherAssignmentsByLesson(mathematics)));
			Assert.Equal("Berg: 2025-09-15 - 2026-02-01; WP: 4; YP: 0; Berg: 2026-02-02 - 2026-07-10; WP: 3; YP: 0", Describe(_service.GetTeacherAssignmentsByLesson(german)));

			var first = TTLessonService.Instance.GetLessonByIdAndHorizon(1, TTHorizonService.Instance.GetAllHorizons().First());
			first.LuxembourgAccounting = new LuxembourgAccountingData { UseOfficialSchoolStart = true };
			var luxembourg = _service.BuildLuxembourgAccountingInformation(mathematics).ToList();
			Assert.Equal(new[] { 1, 2 }, luxembourg.Select(a => a.Id));
			Assert.Equal("Ander: 2025-09-15 - 2026-02-01; WP: 4; YP: 0; Ander: 2026-02-02 - 2026-07-10; WP: 4; YP: 0", Describe(luxembourg));

			TTTeacherService.Instance.DeleteTeacher(TTTeacherService.Instance.GetTeacherByName("Berg"));
			Assert.Equal("Berg", Assert.Throws<TeacherNotFoundException>(() => _service.RebuildTeacherAssignments(german)).TeacherName);
		}

		[Fact]
		public void DeleteLessonUnlinksTimetableLessonsAndPostsTheDeletions()
		{
			var german = CreateLinkedLesson(2);
			_service.RebuildTeacherAssignments(german);
			var posted = new List<string>();
			using (NotificationCenter.Instance.EntityNotifications.WithAction(CausingAction.Deleted).Subscribe(n => posted.Add(n.Entity.GetType().Name)))
			{
				_service.DeleteLesson(german);
			}
			Assert.Null(_lessons.GetById(german.Id));
			Assert.Empty(_assignments.GetAll());
			Assert.Empty(TTLessonService.Instance.GetLessonsByAdminLesson(german));
			Assert.Equal(new[] { "LessonTeacherAssignment", "LessonTeacherAssignment", "Lesson" }, posted);
		}

		[Fact]
		public unsafe void EntityNotificationsPostedWithoutEntitiesReachTheSubscribersAsTheNextOnesDo()
		{
			// An empty entity notice, as the native side posts one, and the notice after it both reach a subscriber.
			var lesson = CreateLinkedLesson(1);
			var posted = new List<int>();
			using (NotificationCenter.Instance.EntityNotifications.Subscribe(n => posted.Add(n.Entities.Count)))
			{
				Util.Notification.Post(new IEntity[0], CausingAction.Altered, null);
				Util.Notification.Post(lesson, CausingAction.Altered, null);
			}
			Assert.Equal(new[] { 0, 1 }, posted);
		}

		[Fact]
		public void SyncDifferencesOfferActionsByKind()
		{
			Func<int, string, Lesson> lesson = (id, subject) => new Lesson { Id = id, Subject = ModelTests.E(subject), Classes = { ModelTests.E("1a") }, DateRange = ModelTests.Days(1, 31) };
			Func<Lesson, decimal, LessonTeacherAssignment> assignment = (l, periods) => new LessonTeacherAssignment { Id = l.Id * 10, Lesson = l, Teacher = ModelTests.E("Ander"), DateRange = ModelTests.Days(1, 31), WeeklyPeriods = periods };
			Lesson same = lesson(1, "MA"), changed = lesson(2, "DE"), localOnly = lesson(3, "EN");
			_lessons.Insert(localOnly);
			var local = new Dictionary<Lesson, List<LessonTeacherAssignment>> { { same, new List<LessonTeacherAssignment> { assignment(same, 4) } }, { changed, new List<LessonTeacherAssignment> { assignment(changed, 4) } }, { localOnly, new List<LessonTeacherAssignment>() } };
			var remoteChanged = new LessonTeacherAssignment { Lesson = changed, Teacher = ModelTests.E("Ander"), DateRange = ModelTests.Days(1, 31), WeeklyPeriods = 3 };
			var remote = new Dictionary<Lesson, List<LessonTeacherAssignment>> { { lesson(1, "MA"), new List<LessonTeacherAssignment> { assignment(same, 4) } }, { lesson(2, "DE"), new List<LessonTeacherAssignment> { remoteChanged } }, { lesson(4, "PH"), new List<LessonTeacherAssignment>() } };

			var sync = LessonSyncService.Instance;
			sync.LessonService = _service;
			sync.TTLessonService = TTLessonService.Instance;
			var differences = sync.CreateDifferenceSet(local, remote).ToList();
			Assert.Equal(new[] { 0, 1, 2, 3 }, differences.Select(d => d.Id));
			Assert.True(differences[0].Equal);
			Assert.Null(differences[0].DefaultActionOrNull);
			Assert.Equal(ActionType.ChangeLocal, differences[1].DefaultActionOrNull.Type);
			Assert.Equal(20, remoteChanged.Id);
			Assert.Equal(ActionType.TakeRemote, differences[2].DefaultActionOrNull.Type);
			Assert.Null(differences[2].LocalLesson);
			Assert.Same(localOnly, differences[3].LocalLesson);
			Assert.Equal(ActionType.DeleteLocal, differences[3].DefaultActionOrNull.Type);

			sync.ApplySyncAction(differences[3].DefaultActionOrNull);
			Assert.Null(_lessons.GetById(3));
			Assert.True(sync.UpdateDifference(differences[3]).Deleted);
		}
	}
}
