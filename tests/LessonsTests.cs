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
using Fenmelor.Services.Administration;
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
			EnvironmentService.Instance = new CEnvironmentService();
			Program.OpenSchoolData(new string[0]);
			Program.ConnectServices();
			WindowManager.Default.FlushWindows();
			Program.RegisterWindows();
			LessonMemoryDao.GetDao(CEnvironmentService.MainDatenArt).Clear();
			LessonTeacherAssignmentMemoryDao.GetDao(CEnvironmentService.MainDatenArt).Clear();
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

		[Fact]
		public void SyncWindowListsTheDifferencesWithTheRemoteLessonsAndAppliesTheChosenAction()
		{
			string school = Path.GetTempFileName(), settings = Path.GetTempFileName();
			Program.OpenSettings(settings);
			File.WriteAllText(school, DataTests.Document.Replace("</lessons>", @"<lesson id=""LS_3""><periods>2</periods><lesson_teacher id=""TR_Ann""/><lesson_subject id=""SU_DE""/><lesson_classes id=""CL_1a""/></lesson>
<lesson id=""LS_4""><periods>4</periods><lesson_teacher id=""TR_Bob""/><lesson_subject id=""SU_MA""/><lesson_classes id=""CL_1b CL_1a""/></lesson></lessons>"));
			// Opening the data with the flag on generates the administration lessons; MA's classes in either order make one lesson.
			FeatureFlags.AdminModelEnableLessons = true;
			Program.OpenSchoolData(new[] { school });
			Program.ConnectServices();
			var local = _service.GetAllLessons().OrderBy(l => l.Id).ToList(); // MA Ann Bob, DE Bob, DE Ann
			// The web service's lessons: the first as it is, the second with other periods, a new one, one with a subject the school lacks.
			File.WriteAllLines(school + ".remote-lessons.txt", new[] { "# id\tsubject\tclasses\tteachers\tfirst\tlast", $"{local[0].Id}\tMA\t1a,1b\tAnn:4,Bob:4\t20250915\t20260710",
				$"{local[1].Id}\tDE\t1b\tBob:2\t20250915\t20260710", "900\tMA\t1a\tBob:1\t20250915\t20260710", "901\tPH\t1a\tAnn:1\t20250915\t20260710" });
			try
			{
				using (var mainFrame = Program.CreateMainFrame())
				{
					mainFrame.Show();
					WindowManager.Default.GetWindow("LessonSync").Show();
					var view = mainFrame.MdiChildren.Single().Controls.OfType<LessonSyncView>().Single();
					Func<string> statuses = () => string.Join(", ", Enumerable.Range(1, view.Grid.Rows - 1).Select(r => view.Grid[r, 3]));
					Assert.Equal("Equal, Changed, New, Local only", statuses());
					new LessonSyncController(new LessonSyncControllerParams()).Dispose(); // a controller let go before its Init

					foreach (int row in new[] { 2, 3, 4 })
					{
						view.Grid.Row = row;
						view.ActionStrip.Items.Cast<System.Windows.Forms.ToolStripItem>().Single().PerformClick();
					}
					Assert.Equal("Equal, Equal, Equal, Deleted", statuses());
					Assert.Null(_service.GetLessonById(local[2].Id));
					Assert.Equal(2m, _service.GetTeacherAssignmentsByLesson(local[1]).Single().WeeklyPeriods);

					// The export payload: each assignment's real periods and value from the timetable lessons the actions made.
					var payload = LessonSyncService.Instance.GetLocalLessonDataForWebUntis(new LocalDate(2025, 9, 15)).OrderBy(c => c.Lesson.Id);
					Assert.Equal(new[] { "MA Ann 4 4", "MA Bob 4 4", "DE Bob 2 2", "MA Bob 1 1" }, payload.SelectMany(c => c.TeacherAssignments.Select(a =>
						$"{c.Lesson.Subject.Name} {a.Teacher.Name} {c.HamburgRealValues[a].HamburgRealPeriods.Amount} {c.HamburgRealValues[a].HamburgRealValue.Amount}")));
				}
			}
			finally
			{
				FeatureFlags.AdminModelEnableLessons = false;
				File.Delete(school + ".remote-lessons.txt");
				File.Delete(school);
				File.Delete(settings);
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
