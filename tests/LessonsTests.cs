using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fenmelor.Forms;
using Fenmelor.Forms.FlagsEditor;
using Fenmelor.Forms.LessonSync;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Administration.Flags;
using Fenmelor.Model.Api.WebUntis;
using Fenmelor.Model.Xml;
using Fenmelor.Services.Administration;
using Fenmelor.Services.Administration.LessonSync;
using Fenmelor.Services.Timetabling;
using Fenmelor.Window;
using NodaTime;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>The lesson window, the lesson synchronisation and the flag tasks over the lesson service as the start wires it.</summary>
	[Collection("MainFrame")]
	public class LessonsTests
	{
		private readonly LessonService _service = LessonService.Instance;

		public LessonsTests()
		{
			TTLessonService.Instance.TTLessonDao = XmlDataSource.OpenSampleFile(SampleFile.Demo).GetTTLessonDao();
			_service.TTLessonService = TTLessonService.Instance;
			WindowManager.Default.FlushWindows();
			Program.RegisterWindows();
			LessonMemoryDao.GetDao(0).Clear();
			LessonTeacherAssignmentMemoryDao.GetDao(0).Clear();
		}

		private Lesson CreateLesson(string subject, params string[] teachers)
		{
			var lesson = _service.CreateLesson(new Lesson { Subject = ModelTests.E(subject), Classes = { ModelTests.E("1a") }, DateRange = ModelTests.Days(1, 31) });
			foreach (var teacher in teachers)
				_service.CreateTeacherAssignment(new LessonTeacherAssignment { Lesson = lesson, Teacher = ModelTests.E(teacher), DateRange = ModelTests.Days(1, 31), WeeklyPeriods = 2 });
			return lesson;
		}

		[Fact]
		public void LessonWindowListsLessonsWithTheirAssignmentsAndDropsADeletedLesson()
		{
			var mathematics = CreateLesson("MA", "Ander", "Berg");
			CreateLesson("DE", "Curie");
			using (var mainFrame = Program.CreateMainFrame())
			{
				mainFrame.Show();
				var window = WindowManager.Default.GetWindow("AdminLessons");
				window.Show();
				var grid = mainFrame.MdiChildren.OfType<SimpleGridForm>().Single().Grid;
				Func<string> shown = () => string.Join(" ", Enumerable.Range(1, grid.Rows - 1).Select(r => grid[r, 5] ?? grid[r, 1].ToString().Split(':')[0]));
				Assert.Equal("MA Ander Berg DE Curie", shown());
				Assert.Equal(new[] { 0, 1, 1, 0, 1 }, Enumerable.Range(1, grid.Rows - 1).Select(r => grid.BaseGrid.Rows[r].Node.Level));

				_service.DeleteLesson(mathematics);
				Assert.Equal("DE Curie", shown());
				window.Close();
			}
		}

		/// <summary>The sync service with the program's lessons as its local data (their export data needs 017's school and timetable data).</summary>
		private sealed class ProgramLessonsSync : ILessonSyncService
		{
			private readonly LessonSyncService _sync = LessonSyncService.Instance;
			public ProgramLessonsSync() { _sync.LessonService = LessonService.Instance; _sync.TTLessonService = TTLessonService.Instance; }
			public IEnumerable<LessonDifference> CreateDifferenceSet(Dictionary<Lesson, List<LessonTeacherAssignment>> local, Dictionary<Lesson, List<LessonTeacherAssignment>> remote) => _sync.CreateDifferenceSet(local, remote);
			public LessonDifference UpdateDifference(LessonDifference difference) => _sync.UpdateDifference(difference);
			public void ApplySyncAction(ISyncAction action) => _sync.ApplySyncAction(action);
			public List<LessonSerializationCompound> GetLocalLessonDataForWebUntis(LocalDate startDate, GetLocalLessonDataForWebUntisOptions options) =>
				LessonService.Instance.GetAllLessons().Select(l => new LessonSerializationCompound { Lesson = l, TeacherAssignments = LessonService.Instance.GetTeacherAssignmentsByLesson(l).ToList() }).ToList();
		}

		[Fact]
		public void SyncViewShowsTheDifferencesAndAppliesTheChosenAction()
		{
			var mathematics = CreateLesson("MA", "Ander");
			var german = CreateLesson("DE", "Berg");
			var english = CreateLesson("EN");
			var remote = new Dictionary<Lesson, List<LessonTeacherAssignment>>
			{
				{ mathematics, _service.GetTeacherAssignmentsByLesson(mathematics).ToList() },
				{ new Lesson { Id = 99, Subject = ModelTests.E("PH"), DateRange = ModelTests.Days(1, 31) }, new List<LessonTeacherAssignment>() }
			};
			var view = new LessonSyncView();
			using (var controller = new LessonSyncController(new LessonSyncControllerParams { LessonSyncService = new ProgramLessonsSync(), LessonService = _service, View = view, RemoteLessons = remote }))
			{
				view.Controller = controller;
				controller.Init();
				Func<string> statuses = () => string.Join(", ", Enumerable.Range(1, view.Grid.Rows - 1).Select(r => view.Grid[r, 3]));
				Assert.Equal("Equal, New, Local only, Local only", statuses());

				view.Grid.Row = 3;
				view.ActionStrip.Items.Cast<System.Windows.Forms.ToolStripItem>().Single().PerformClick();
				Assert.Null(_service.GetLessonById(german.Id));
				Assert.Equal("Equal, New, Deleted, Local only", statuses());

				_service.DeleteLesson(english); // elsewhere in the program
				Assert.Equal("Equal, New, Deleted, Deleted", statuses());
			}
		}

		private static class TestFlags
		{
			[AsyncTask("Missing", FlagStateTransition.OnChange)]
			[UserPrompt(7, FlagStateTransition.OnDeactivate)]
			public static bool Flag { get; set; }
		}

		[Fact]
		public async Task FlagChangeRunsTheTasksItsAttributesName()
		{
			var adminLessons = typeof(FeatureFlags).GetProperty(nameof(FeatureFlags.AdminModelEnableLessons));
			var generate = AsyncTask.ForFlagChange(adminLessons, true).Single();
			Assert.Single(AsyncTask.ForFlagChange(adminLessons, false));
			// The task looks the lesson converter up in the assembly of the environment service (017's), which is not set here.
			var error = await Assert.ThrowsAsync<NullReferenceException>(() => generate.TheTask(new Progress<TaskProgress>()));
			Assert.Contains("GenerateAdminLessons", error.StackTrace);

			var flag = typeof(TestFlags).GetProperty(nameof(TestFlags.Flag));
			Assert.Equal("Missing", Assert.Throws<TaskMethodNotFoundError>(() => AsyncTask.ForFlagChange(flag, true)).MethodName);
			Assert.Equal(7, UserPrompt.ForFlagChange(flag, false).Single().Text);
			Assert.Empty(UserPrompt.ForFlagChange(flag, true));
		}
	}
}
