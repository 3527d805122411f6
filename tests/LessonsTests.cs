using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fenmelor.Forms;
using Fenmelor.Forms.FlagsEditor;
using Fenmelor.Forms.LessonSync;
using Fenmelor.FrameworkExtensions;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Administration.Flags;
using Fenmelor.Model.Api.WebUntis;
using Fenmelor.Model.Xml;
using Fenmelor.Services.Administration;
using Fenmelor.Services.Administration.LessonSync;
using Fenmelor.Services.Environment;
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
		public void FlagsEditorGeneratesTheAdminLessonsFromTheTimetableLessonsAndPurgesThem()
		{
			string settings = Path.GetTempFileName();
			Program.OpenSettings(settings);
			// The flag's tasks run 017's lesson converter (found through the environment service) over the program's data and services.
			EnvironmentService.Instance = new CEnvironmentService();
			Program.OpenSchoolData(new string[0]);
			Program.ConnectServices();
			FeatureFlags.AdminModelEnableLessons = false;
			using (var mainFrame = Program.CreateMainFrame())
			try
			{
				mainFrame.Show();
				WindowManager.Default.GetWindow("AdminLessons").Show();
				WindowManager.Default.GetWindow("FlagsEditor").Show();
				var editor = mainFrame.MdiChildren.OfType<FlagsEditorForm>().Single();
				var box = editor.FlagsPanel.Controls.OfType<CheckBox>().Single(b => ((PropertyInfo)b.Tag).Name == nameof(FeatureFlags.AdminModelEnableLessons));
				Action<bool> switchTo = value =>
				{
					box.Checked = value;
					for (var until = DateTime.Now.AddSeconds(30); !box.Enabled && DateTime.Now < until;)
						Application.DoEvents();
				};
				var grid = mainFrame.MdiChildren.OfType<SimpleGridForm>().Single().Grid;
				Func<IEnumerable<Lesson>> shown = () => Enumerable.Range(1, grid.Rows - 1).Select(r => grid.GetRowData(r)).OfType<Lesson>();

				switchTo(true);
				Assert.True(FeatureFlags.AdminModelEnableLessons);
				Assert.Equal(FlagsEditorWindow.DataSourceReloadRequiredText, editor.Status.Text);
				var ttLessons = TTHorizonService.Instance.GetAllHorizons().SelectMany(h => TTLessonService.Instance.GetLessonsByHorizon(h)).ToList();
				Assert.All(ttLessons, l => Assert.Equal(l.Subject.Name, l.Lesson.Subject.Name));
				Assert.Contains(_service.GetTeacherAssignmentsByLesson(ttLessons[0].Lesson), a => a.Teacher.Name == ttLessons[0].Teacher.Name);
				Assert.Equal(_service.GetAllLessons().OrderBy(l => l.Id), shown().OrderBy(l => l.Id));
				Assert.NotEmpty(shown());

				switchTo(false);
				Assert.False(FeatureFlags.AdminModelEnableLessons);
				Assert.Empty(_service.GetAllLessons());
				Assert.Empty(shown());
			}
			finally
			{
				WindowManager.Default.FlushWindows();
				File.Delete(settings);
			}
		}

		[Fact]
		public void FlagChangeFindsNoMissingTaskAndOnlyThePromptsOfThatChange()
		{
			var flag = typeof(TestFlags).GetProperty(nameof(TestFlags.Flag));
			Assert.Equal("Missing", Assert.Throws<TaskMethodNotFoundError>(() => AsyncTask.ForFlagChange(flag, true)).MethodName);
			Assert.Equal(7, UserPrompt.ForFlagChange(flag, false).Single().Text);
			Assert.Empty(UserPrompt.ForFlagChange(flag, true));
		}
	}
}
