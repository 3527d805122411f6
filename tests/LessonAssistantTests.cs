using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Forms.Controls;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.MFC.Services;
using Fenmelor.NativeCore;
using Fenmelor.Services.Environment;
using Fenmelor.Services.Timetabling;
using Fenmelor.Window;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>The lesson assistant, the reductions view and the teacher values page, opened as the start registers them, over a document made for the run.</summary>
	[Collection("MainFrame")]
	public class LessonAssistantTests : IDisposable
	{
		// Ann (qualified in MA) and Bob (in DE) with reductions; two lines with the question-mark teacher (MA, PH) and one
		// with no teacher (DE), which the assistant does not count as a lesson without teacher.
		private const string Document = @"<document xmlns=""https://untis.at/untis/UntisXmlDocument"" version=""1.0"" date=""20250901"" time=""120000"">
<general><schoolyearbegindate>20250915</schoolyearbegindate><schoolyearenddate>20260710</schoolyearenddate><termbegindate>20250915</termbegindate><termenddate>20260710</termenddate><termname>Year</termname></general>
<subjects><subject id=""SU_MA""/><subject id=""SU_DE""/><subject id=""SU_PH""/></subjects>
<teachers><teacher id=""TR_Ann""><teacher_qualifications><teacher_qualification subject=""SU_MA""/></teacher_qualifications></teacher>
<teacher id=""TR_Bob""><teacher_qualifications><teacher_qualification subject=""SU_DE""/></teacher_qualifications></teacher><teacher id=""TR_Cid""/><teacher id=""TR_?""/></teachers>
<classes><class id=""CL_1a""/><class id=""CL_1b""/></classes>
<lessons><lesson id=""LS_1""><periods>4</periods><lesson_teacher id=""TR_Ann""/><lesson_subject id=""SU_MA""/><lesson_classes id=""CL_1a""/></lesson>
<lesson id=""LS_2""><periods>3</periods><lesson_teacher id=""TR_Bob""/><lesson_subject id=""SU_DE""/><lesson_classes id=""CL_1b""/></lesson>
<lesson id=""LS_3""><periods>2</periods><lesson_teacher id=""TR_?""/><lesson_subject id=""SU_MA""/><lesson_classes id=""CL_1b""/></lesson>
<lesson id=""LS_4""><periods>1</periods><lesson_teacher id=""TR_?""/><lesson_subject id=""SU_PH""/><lesson_classes id=""CL_1a""/></lesson>
<lesson id=""LS_5""><periods>2</periods><lesson_subject id=""SU_DE""/><lesson_classes id=""CL_1a""/></lesson></lessons>
<reductions><reduction id=""RD_1""><reduction_teacher>TR_Ann</reduction_teacher><value>1.0</value><reduction_reason>RR_Lab</reduction_reason></reduction>
<reduction id=""RD_2""><reduction_teacher>TR_Bob</reduction_teacher><value>0.5</value><reduction_reason>RR_Lab</reduction_reason></reduction></reductions>
<reduction_reasons><reduction_reason id=""RR_Lab""/></reduction_reasons>
</document>";

		private readonly string settings = Path.GetTempFileName();
		private readonly MainFrame mainFrame;

		public LessonAssistantTests()
		{
			string file = Path.GetTempFileName();
			File.WriteAllText(file, Document);
			EnvironmentService.Instance = new CEnvironmentService();
			Program.OpenSettings(settings);
			Program.OpenSchoolData(new[] { file });
			File.Delete(file);
			Program.ConnectServices();
			WindowManager.Default.FlushWindows();
			Program.RegisterWindows();
			mainFrame = Program.CreateMainFrame();
			mainFrame.Show();
		}

		public void Dispose()
		{
			WindowManager.Default.FlushWindows();
			mainFrame.Dispose();
			File.Delete(settings);
		}

		private T Show<T>(string window) where T : Control
		{
			WindowManager.Default.GetWindow(window).Show();
			return mainFrame.MdiChildren.Single(frame => frame.Text == window).Controls.OfType<T>().Single();
		}

		private static string Value(decimal value) => value.ToString("F2");

		private static decimal Target(string teacher) => TTTeacherService.Instance.GetTeacherByName(teacher).WeeklyTarget.Amount;

		// What the user's typing, leaving and clicking raise on the control.
		private static void Raise(Control control, string method, EventArgs e) =>
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

		private static void TypeTarget(PropertyPageLehrerWerte page, string target)
		{
			page.gpEdit_SollWoche_Value.Text = target;
			Raise(page.gpEdit_SollWoche_Value, "OnLostFocus", EventArgs.Empty);
		}

		[Fact]
		public void ValuesPageShowsTheFirstTeachersValuesAndATargetTypedChangesTheRecordTheDifferenceAndTheAssistant()
		{
			var assistant = Show<LessonAssistantView>("LessonAssistant");
			var page = Show<PropertyPageLehrerWerte>("TeacherValues");
			Assert.Equal(new[] { Value(4), Value(1), Value(0), Value(5), Value(5) },
				new[] { page.gpStatic_Unterrichtswert_Value.Text, page.gpStatic_Anrechnungen_Value.Text, page.gpEdit_SollWoche_Value.Text, page.gpStatic_IstWoche_Value.Text, page.gpStatic_Differenz_Value.Text });
			Assert.Equal(0, assistant.UnterSoll);

			TypeTarget(page, "6");
			Assert.Equal(6m, Target("Ann"));
			Assert.Equal(Value(-1), page.gpStatic_Differenz_Value.Text);
			Assert.Equal("83", page.gpStatic_ProzentVomSoll_Value.Text);
			Assert.Equal(1, assistant.UnterSoll);
			TypeTarget(page, "six");
			Assert.Equal(Value(6), page.gpEdit_SollWoche_Value.Text); // no number: the record keeps its target

			// 5 periods typed in the lesson matrix for Ann's MA lesson (1a: row 2, column 3): she reaches her target.
			var matrix = Show<UntMatrix>("LessonMatrix");
			var matrixGrid = (UntisSimpleGrid)matrix.Controls.Find("matrixGrid", true)[0];
			var lessonGrid = (UntisSimpleGrid)matrix.Controls.Find("untGrid", true)[0];
			matrixGrid.Row = 2;
			matrixGrid.Col = 3;
			lessonGrid.StartEditing(1, UntGridColumns.WeeklyPeriods);
			lessonGrid.SetEditText("5");
			lessonGrid.FinishEditing();
			Assert.Equal(new[] { 0, 1 }, new[] { assistant.UnterSoll, assistant.SollErfuellt });
			Assert.Equal(Value(5), page.gpStatic_Unterrichtswert_Value.Text);
		}

		[Fact]
		public void ReductionsViewShowsTheValuesOfTheTeacherSelectedInTheTeachersMasterData()
		{
			Show<UntisSimpleGridC1Flex>("MasterDataTeachers").ClassicGrid.Row = 2;
			var reductions = Show<ReductionForm>("Reductions");
			Assert.Equal(new[] { Value(3), Value(0), Value(3.5m), Value(3.5m) }, new[] { reductions.LessonValueText, reductions.TargetValueText, reductions.TotalValueText, reductions.TotalDifferenceText });
			Assert.EndsWith(Value(0.5m), reductions.TotalReductionText);

			// A lesson of 2 periods typed for Bob's empty cell of the lesson matrix (1a: row 2, column 4), given 4, then
			// deleted there: the view follows each at once, and the assistant counts the lesson made (two of six lessons
			// with the question-mark teacher) and its deletion (two of five).
			var assistant = Show<LessonAssistantView>("LessonAssistant");
			var matrix = Show<UntMatrix>("LessonMatrix");
			var matrixGrid = (UntisSimpleGrid)matrix.Controls.Find("matrixGrid", true)[0];
			var lessonGrid = (UntisSimpleGrid)matrix.Controls.Find("untGrid", true)[0];
			matrixGrid.Row = 2;
			matrixGrid.Col = 4;
			foreach (var (periods, value) in new[] { ("2", 5), ("4", 7) })
			{
				lessonGrid.StartEditing(1, UntGridColumns.WeeklyPeriods);
				lessonGrid.SetEditText(periods);
				lessonGrid.FinishEditing();
				Assert.Equal(Value(value), reductions.LessonValueText);
			}
			Assert.Equal(34, assistant.UntOhneLehrerPercent);
			ILesson lesson = ((UntMatrixCellData)matrixGrid[2, 4]).Lessons.Single();
			lesson.Context.DestroyEntity(lesson);
			Assert.Equal(Value(3), reductions.LessonValueText);
			Assert.Equal(40, assistant.UntOhneLehrerPercent);
		}

		[Fact]
		public unsafe void AssistantCountsTheTeachersAgainstTheirTargetsAndOpensASectionsWindows()
		{
			foreach (var (name, target) in new[] { ("Ann", 6000), ("Bob", 3000) })
				*Module1.GetLehrerWertFeld((CLe*)Fenmelor.MFC.DataModel.NativeElementList.GetByName(Module1.GetElementDaten('L', CEnvironmentService.MainDatenArt), name, p => true, p => p), LehrerWert.SollWoche) = target;
			var view = Show<LessonAssistantView>("LessonAssistant");
			// Five lessons, two with the question-mark teacher; Ann (5 of 6) under her target, Bob (3.5 of 3) over his; Ann
			// could take the MA line (2 periods), nobody the PH line.
			Assert.Equal(new[] { 40, 4, 1, 50, 1, 1, 2, 1, 2, 1, 1 }, new[] { view.UntOhneLehrerPercent, view.Lehrer, view.SollErfuellt, view.SollErfuelltPercent, view.UnterSoll, view.UeberSoll,
				view.AnrechnungenCount, view.LehrerVorschlagFaecher, view.LehrerVorschlagStunden, view.Unterrichtsvorschlag, view.FachEngpaesse });
			Assert.Equal(1.5, view.AnrechnungenTotal);
			using (var controller = new LessonAssistantController(new LessonAssistantCalculationEngine(ObjectContext.NativeWrappers)))
				Assert.Equal("PH", controller.GetSubjectShortageSubjects().Single().Name); // the subject of the shortage counted

			var reductions = (LinkLabel)view.Controls.Find(LessonAssistantSection.ANRECHNUNGEN.ToString(), true).Single();
			Raise(reductions, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(reductions.Links[0]));
			Assert.Equal(new[] { "LessonAssistant", "MasterDataTeachers", "Reductions" }, mainFrame.MdiChildren.Select(frame => frame.Text).OrderBy(name => name));
		}
	}
}
