using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Fenmelor.DataModel;
using Fenmelor.Forms;
using Fenmelor.Forms.Controls;
using Fenmelor.MFC.Services;
using Fenmelor.NativeCore;
using Fenmelor.Model.Timetabling;
using Fenmelor.Services.Administration;
using Fenmelor.Services.Environment;
using Fenmelor.Services.Timetabling;
using Fenmelor.Util;
using Fenmelor.Window;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>The services over 017's DAOs on the native store, filled by the start from a school document made for the run.</summary>
	[Collection("MainFrame")] // the services are shared with LessonsTests and ServicesTests
	public class DataTests
	{
		internal const string Document = @"<document xmlns=""https://untis.at/untis/UntisXmlDocument"" version=""1.0"" date=""20250901"" time=""120000"">
<general><schoolyearbegindate>20250915</schoolyearbegindate><schoolyearenddate>20260710</schoolyearenddate><termbegindate>20250915</termbegindate><termenddate>20260710</termenddate><termname>Year</termname></general>
<rooms><room id=""RM_R1""><longname>Room 1</longname></room></rooms>
<subjects><subject id=""SU_MA""/><subject id=""SU_DE""/></subjects>
<teachers><teacher id=""TR_Ann""/><teacher id=""TR_Bob""/></teachers>
<classes><class id=""CL_1a""/><class id=""CL_1b""/></classes>
<lessons><lesson id=""LS_1""><periods>4</periods><lesson_teacher id=""TR_Ann""/><lesson_subject id=""SU_MA""/><lesson_classes id=""CL_1a CL_1b""/></lesson>
<lesson id=""LS_2""><periods>3</periods><lesson_teacher id=""TR_Bob""/><lesson_subject id=""SU_DE""/><lesson_classes id=""CL_1b""/></lesson></lessons>
</document>";

		public DataTests()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, Document);
			EnvironmentService.Instance = new CEnvironmentService();
			Program.OpenSchoolData(new[] { file });
			File.Delete(file);
			Program.ConnectServices();
		}

		private static string Names<T>(System.Collections.Generic.IEnumerable<T> items, Func<T, string> name) => string.Join(" ", items.Select(name));

		[Fact]
		public void ServicesAnswerFromTheDocumentAndSeeChangesMadeThroughTheWrappers()
		{
			Assert.Equal("Ann Bob", Names(TeacherService.Instance.GetAllTeachers(), t => t.Name));
			Assert.Equal("1a 1b", Names(ClassService.Instance.GetAllClasss(), c => c.Name));
			Assert.Equal("MA DE", Names(SubjectService.Instance.GetAllSubjects(), s => s.Name));
			Assert.Equal("Room 1", RoomService.Instance.GetAllRooms().Single().LongName);
			var lessons = TTLessonService.Instance;
			Assert.Equal("MA DE", Names(lessons.GetLessonsByClass(TTClassService.Instance.GetClassByName("1b")), l => l.Subject.Name));
			ITTLesson german = lessons.GetLessonsByTeacher(TTTeacherService.Instance.GetTeacherByName("Bob")).Single();
			Assert.Equal(3m, german.SchedulingUnit.WeeklyPeriods);
			Assert.Equal(3m, TTAccountingService.Instance.GetTotalLessonValueForTeacher(german.Teacher, null).Amount);

			german.Text1 = "Lab";
			german.SchedulingUnit.BackColor = Color.Red;
			Assert.Equal("Lab", lessons.GetLessonById(german.Id).Text1);
			Assert.Equal(Color.Red.ToArgb(), lessons.GetLessonById(german.Id).SchedulingUnit.BackColor.Value.ToArgb());
			TTTeacherService.Instance.DeleteTeacher(TTTeacherService.Instance.GetTeacherByName("Ann"));
			Assert.Equal("Bob", Names(TeacherService.Instance.GetAllTeachers(), t => t.Name));
		}

		[Fact]
		public unsafe void AChangePostedByAServiceReachesTheCallbacksRegisteredForItsKind()
		{
			var target = (CUntVorschlag*)NativeHeap.Alloc(4);
			int calls = 0;
			EntityCallbackRegistry.RegisterCallback(typeof(ITTLesson), target, p => calls++);
			ITTLesson lesson = TTLessonService.Instance.GetAllLessons().First();
			TTLessonService.Instance.UpdateLesson(lesson);
			Assert.Equal(1, calls);
			Assert.Same(lesson, EntityCallbackRegistry.s_currentEntityNotification.Entity);
			EntityCallbackRegistry.UnregisterAllCallbacks(target);
			TTLessonService.Instance.UpdateLesson(lesson);
			Assert.Equal(1, calls);
		}

		[Fact]
		public void LessonMatrixWindowShowsTheDocumentsLessonsPerClassAndTeacher()
		{
			string settings = Path.GetTempFileName();
			Program.OpenSettings(settings);
			Program.RegisterWindows();
			using (var mainFrame = Program.CreateMainFrame())
			try
			{
				mainFrame.Show();
				WindowManager.Default.GetWindow("LessonMatrix").Show();
				var matrix = mainFrame.MdiChildren.Single().Controls.OfType<UntMatrix>().Single();
				IElement[] classes = ObjectContext.NativeWrappers.GetOrderedElements<IClass>().ToArray(), teachers = ObjectContext.NativeWrappers.GetOrderedElements<ITeacher>().ToArray();
				var print = new UntMatrixPrintInfo(matrix, classes.ToList(), teachers.ToList());
				Assert.Equal(new[] { "1a", "1b" }, new[] { print.GetRowElement(2).Name, print.GetRowElement(3).Name });
				Assert.Equal(new[] { "MA (4)" }, print.GetCellPrintRows(2, 2));
				Assert.Equal(new[] { "MA (4)" }, print.GetCellPrintRows(3, 2));
				Assert.Equal(new[] { "DE (3)" }, print.GetCellPrintRows(3, 3));
				Assert.Equal(0, print.GetLessonCount(2, 3));
			}
			finally
			{
				WindowManager.Default.FlushWindows();
				File.Delete(settings);
			}
		}

		[Fact]
		public void SearchBoxOfADialogFindsTheDocumentsTeachersInTheObjectContext()
		{
			using (var dialog = new DynamicElementSelectionDialog())
			{
				dialog.AddElementSelection<ITeacher>("Teachers", "Lehrer", false);
				var box = (CooleComboBox)dialog.Controls.Find("Teachers", true).Single();
				dialog.Show();
				box.DropDown();
				box.ComboBoxText = "b";
				Assert.Equal(new[] { "Bob" }, box.Controller.QueryItems.Select(i => i.Name));
			}
		}
	}
}
