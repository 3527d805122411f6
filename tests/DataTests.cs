using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Fenmelor.DataModel;
using Fenmelor.Forms;
using Fenmelor.Forms.Controls;
using Fenmelor.MFC.Notification;
using Fenmelor.MFC.Services;
using Fenmelor.NativeCore;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;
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

		public DataTests() => Start(Document);

		/// <summary>Starts on the document as the program does: opens it and connects the services.</summary>
		internal static void Start(string document)
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, document);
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
			// The lesson's value for a class: 1b takes part, 1a has no share.
			Assert.Equal(new[] { 3m, 0m }, new[] { "1b", "1a" }.Select(name => TTAccountingService.Instance.GetLessonValueForClass(german, TTClassService.Instance.GetClassByName(name), null).Amount));

			german.Text1 = "Lab";
			german.SchedulingUnit.BackColor = Color.Red;
			Assert.Equal("Lab", lessons.GetLessonById(german.Id).Text1);
			Assert.Equal(Color.Red.ToArgb(), lessons.GetLessonById(german.Id).SchedulingUnit.BackColor.Value.ToArgb());
			// 2.5 periods a week, then 3: the lesson has 3, no half period left over.
			german.SchedulingUnit.WeeklyPeriods = 2.5m;
			german.SchedulingUnit.WeeklyPeriods = 3;
			Assert.Equal(3m, lessons.GetLessonById(german.Id).SchedulingUnit.WeeklyPeriods);
			german.SchedulingUnit.Ignored = true;
			Assert.True(lessons.GetLessonById(german.Id).SchedulingUnit.Ignored);
			TTTeacherService.Instance.DeleteTeacher(TTTeacherService.Instance.GetTeacherByName("Ann"));
			Assert.Equal("Bob", Names(TeacherService.Instance.GetAllTeachers(), t => t.Name));

			// A student of the document leaves the object context when it is destroyed.
			Start(Document.Replace("</classes>", @"</classes><students><student id=""ST_Kim""><surname>Kim</surname><student_class id=""CL_1a""/></student></students>"));
			IStudent kim = ObjectContext.NativeWrappers.GetSchedulableResources<IStudent>().Single();
			Assert.True(ObjectContext.NativeWrappers.DestroyEntity(kim));
			Assert.Empty(ObjectContext.NativeWrappers.GetSchedulableResources<IStudent>());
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
		public unsafe void ElementChangesMadeThroughTheServicesReachTheNativeChangeNoticesSubscribers()
		{
			var changes = new System.Collections.Generic.List<string>();
			EntityChangedEventHandler handler = (sender, e) => changes.Add(e.Action + " " + ((IElement)e.Entity).Name);
			NotificationUtil.SubscribeTeacherNotifications(handler);
			NotificationUtil.SubscribeClassNotifications(handler);
			try
			{
				var created = (INativeWrapper)TeacherService.Instance.CreateTeacher(ModelTests.E("Cy"));
				TTClassService.Instance.DeleteClass(TTClassService.Instance.GetClassByName("1a"));
				Assert.Equal(new[] { "New Cy", "Deleted 1a" }, changes);
				Assert.Equal(created.GetNativeAddress(), (IntPtr)NotificationUtil.GetLatestTeacher(CausingAction.New));
			}
			finally
			{
				NotificationCenter.Instance.UnsubscribeEntityNotifications(handler, typeof(ITeacher));
				NotificationCenter.Instance.UnsubscribeEntityNotifications(handler, typeof(IClass));
			}
		}

		[Fact]
		public void LessonMatrixWindowShowsTheDocumentsLessonsMakesTheLessonTypedIntoAnEmptyCellDeletesItAndSearchesTheElements()
		{
			// A second lesson in 1a/Ann's cell (DE), and a third of 40 periods a year (MA).
			Start(Document.Replace("</lessons>",
				@"<lesson id=""LS_3""><periods>2</periods><lesson_teacher id=""TR_Ann""/><lesson_subject id=""SU_DE""/><lesson_classes id=""CL_1a""/></lesson>
<lesson id=""LS_4""><yearly_periods>40</yearly_periods><lesson_teacher id=""TR_Ann""/><lesson_subject id=""SU_MA""/><lesson_classes id=""CL_1a""/></lesson></lessons>"));
			string settings = Path.GetTempFileName();
			Program.OpenSettings(settings);
			Program.RegisterWindows();
			using (var mainFrame = Program.CreateMainFrame())
			try
			{
				mainFrame.Show();
				WindowManager.Default.GetWindow("LessonMatrix").Show();
				var matrix = mainFrame.MdiChildren.Single().Controls.OfType<UntMatrix>().Single();
				var matrixGrid = (Forms.UntisGrid.UntisSimpleGrid)matrix.Controls.Find("matrixGrid", true)[0];
				var lessonGrid = (Forms.UntisGrid.UntisSimpleGrid)matrix.Controls.Find("untGrid", true)[0];
				void TypePeriods(string periods)
				{
					lessonGrid.StartEditing(1, UntGridColumns.WeeklyPeriods);
					lessonGrid.SetEditText(periods);
					lessonGrid.FinishEditing();
				}
				var print = new UntMatrixPrintInfo(matrix, ObjectContext.NativeWrappers.GetOrderedElements<IClass>().ToList<IElement>(), ObjectContext.NativeWrappers.GetOrderedElements<ITeacher>().ToList<IElement>());
				// The document's lessons: classes down, teachers across, each cell naming the subject with its periods.
				Assert.Equal(new[] { "1a", "1b" }, new[] { print.GetRowElement(2).Name, print.GetRowElement(3).Name });
				Assert.Equal(new[] { "MA (4)" }, print.GetCellPrintRows(3, 2));
				Assert.Equal(new[] { "DE (3)" }, print.GetCellPrintRows(3, 3));
				Assert.Equal(0, print.GetLessonCount(2, 3));
				// 1a/Ann holds two lessons: its cell shows their image alone, the other cells their texts.
				var cells = ((Forms.UntisGrid.UntisSimpleGridC1Flex)matrixGrid).BaseGrid;
				Assert.Equal(new[] { C1.Win.C1FlexGrid.DisplayEnum.ImageOnly, C1.Win.C1FlexGrid.DisplayEnum.Overlay },
					new[] { cells.GetCellRange(2, 2).StyleDisplay.Display, cells.GetCellRange(3, 3).StyleDisplay.Display });
				// The yearly lesson there has its 40 periods a year, as the cell's lesson and as the object context's lesson.
				ILesson yearly = ((UntMatrixCellData)matrixGrid[2, 2]).Lessons.Single(l => l.Type == LessonType.YearlyPeriods);
				ISchedulingUnit unit = ObjectContext.NativeWrappers.SchedulableFactories.OfType<ISchedulingUnit>().Single(u => u.Type == LessonType.YearlyPeriods);
				Assert.Equal(new[] { 40, 40 }, new[] { yearly.YearlyPeriods, unit.YearlyPeriods });
				// Ignored in planning, set through either wrapper of the lesson, reads back through the other.
				yearly.Ignored = true;
				Assert.True(unit.Ignored);
				unit.Ignored = false;
				Assert.False(yearly.Ignored);

				// 2 periods typed for the empty cell 1a/Bob (row 2, column 3).
				matrixGrid.Row = 2;
				matrixGrid.Col = 3;
				TypePeriods("2");
				Assert.Equal(new[] { "??? (2.00)" }, print.GetCellPrintRows(2, 3));
				Assert.Equal(new[] { "10", "5" }, print.GetSumRowColInfo().SumRow); // per teacher: Bob 3 + 2
				Assert.Equal(new[] { "8", "7" }, print.GetSumRowColInfo().SumCol); // per class
				TypePeriods("4"); // the lesson made takes other periods: its cell shows them
				Assert.Equal(new[] { "??? (4.00)" }, print.GetCellPrintRows(2, 3));
				ITTTeacher bob = TTTeacherService.Instance.GetTeacherByName("Bob");
				ITTLesson created = TTLessonService.Instance.GetLessonsByTeacher(bob).Single(l => l.SchedulingUnit.WeeklyPeriods == 4);
				Assert.Equal("1a", created.Classes.Single().Name);

				// Deleted as the matrix deletes it once the user confirms.
				ILesson lesson = ((UntMatrixCellData)matrixGrid[2, 3]).Lessons.Single();
				Assert.True(lesson.Context.DestroyEntity(lesson));
				matrix.UpdateView();
				Assert.Equal(0, print.GetLessonCount(2, 3));
				Assert.Equal("DE", TTLessonService.Instance.GetLessonsByTeacher(bob).Single().Subject.Name);

				// 5 periods typed for Bob's lesson in 1b (row 3, column 3): the cell and both sums on screen follow.
				matrixGrid.Row = 3;
				matrixGrid.Col = 3;
				TypePeriods("5");
				Assert.Equal(new[] { "10", "5" }, new[] { $"{matrixGrid[1, 2]}", $"{matrixGrid[1, 3]}" }); // per teacher
				Assert.Equal(new[] { "6", "9" }, new[] { $"{matrixGrid[2, 1]}", $"{matrixGrid[3, 1]}" }); // per class
				Assert.Equal(new[] { "DE (5)" }, print.GetCellPrintRows(3, 3));
				TypePeriods("300"); // above 255: refused, the row shows the lesson's periods again
				Assert.Equal("5", $"{lessonGrid[1, UntGridColumns.WeeklyPeriods]}");
				var couplingGrid = (Forms.UntisGrid.UntisSimpleGrid)matrix.Controls.Find("koppGrid", true)[0];
				Assert.Equal("", $"{couplingGrid[1, 9]}"); // the line gives no value factor: 1, shown as nothing

				var search = (JalleRia)matrix.Controls.Find("jalleRia1", true)[0];
				search.OpenComboBox();
				search.ComboBoxText = "1";
				Assert.Equal(new[] { "1a", "1b" }, search.Form.FoundEntries.Select(entry => search.Form.GetIElement(entry).Name));

				// The teacher chooser, as a mouse press on the header opens it: OK with Ann alone shows her column only.
				matrixGrid.StartEditing(0, 1);
				var chooser = (GpC1DropDownControl)matrix.Controls.Find("gpC1DropDown", true)[0];
				chooser.OpenDropDown();
				var form = (ElementSelectionDropDownForm)chooser.DropDownForm;
				Assert.Equal(new[] { "Ann", "Bob" }, form.Elements[Lingua.LingNet.Instance.Txt(1052, 2)].Elements.Select(t => t.Name));
				form.Elements[Lingua.LingNet.Instance.Txt(1052, 2)].Visibility["Bob"] = false;
				form.elementSelectionForm1.c1Button1.PerformClick();
				Assert.Equal(3, matrixGrid.Cols);
				Assert.Equal("Ann", print.GetColumnElement(2).Name);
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
