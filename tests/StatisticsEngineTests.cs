using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.MFC.Window;
using Fenmelor.VtrStatistik;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>Part 017: the substitution statistics window, over the substitutions file beside the school document.</summary>
	[Collection("MainFrame")] // opens the school data into the native store, as DataTests do
	public class StatisticsEngineTests
	{
		private const string School = @"<document xmlns=""https://untis.at/untis/UntisXmlDocument""><general><schoolyearbegindate>20250901</schoolyearbegindate><schoolyearenddate>20260630</schoolyearenddate><termbegindate>20250901</termbegindate><termenddate>20260630</termenddate></general><timeperiods>{0}</timeperiods></document>";

		// Mo 1.9. period 1, Tu 2.9. period 2 (cancelled), We 3.9. kind 14 (neither), Fr 5.9. period 1 (held in another subject),
		// a line naming an absence the file lacks (skipped), Mo 8.9. period 2.
		private static readonly string[] Substitutions =
		{
			"reason\tKRX\tKrank", "absence\t71\tSTA\t20250901\t20250908\tKRX",
			"substitution\t1\t2\t20250901\t1\tSTA\tSTB\tSTM\t\tS1X,S2X\t71", "substitution\t2\t6\t20250902\t2\tSTA\t\tSTM\t\tS1X\t71",
			"substitution\t3\t14\t20250903\t2\tSTA\tSTB\tSTM\t\tS1X\t71", "substitution\t4\t3\t20250905\t1\tSTA\tSTB\tSTM\tR1\tS1X\t71\tSTN",
			"substitution\t6\t2\t20250905\t2\tSTA\tSTB\tSTM\t\tS1X\t99", "substitution\t5\t2\t20250908\t2\tSTA\tSTB\tSTM\t\tS1X\t",
		};

		private static void Pick(DateTimePicker picker, DateTime value)
		{
			foreach (string step in new[] { "OnDropDown", null, "OnCloseUp" })
			{
				if (step == null) picker.Value = value;
				else picker.GetType().GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(picker, new object[] { EventArgs.Empty });
			}
		}

		private static double[] Week(C1.Win.C1FlexGrid.Classic.C1FlexGridClassic grid) =>
			new[] { (1, 2), (2, 3), (2, 4), (1, 6), (2, 2) }.Select(cell => ((Percentage)grid[cell.Item1, cell.Item2]).AbsValue).ToArray();

		private static int Row(C1FlexGridControl grid, string name) =>
			Enumerable.Range(1, grid.c1FlexGridClassic1.Rows - 1).Single(row => name.Equals(grid[row, 0]));

		// A row of a count grid from column 1 on, or the row's subject stack (held in the subject, in another, cancelled).
		private static object[] Counts(C1FlexGridControl grid, string name) => Enumerable.Range(1, 4).Select(col => grid[Row(grid, name), col]).ToArray();

		private static double[] Stack(C1FlexGridControl grid, int row) => ((DoubleStack)grid[row, 2]).Values;

		private static string[] Names(C1FlexGridControl grid) =>
			Enumerable.Range(1, grid.c1FlexGridClassic1.Rows - 1).Select(row => grid[row, 0] + " " + grid[row, 1]).ToArray();

		[Fact]
		public unsafe void WindowCountsTheTeachersAndClassesSubstitutionsAndCancellationsInTheTimeRange()
		{
			string school = Path.GetTempFileName();
			File.WriteAllText(school, string.Format(School, string.Concat(from day in Enumerable.Range(1, 5) from period in new[] { 1, 2 } select $"<timeperiod id=\"T{day}{period}\"><day>{day}</day><period>{period}</period><starttime>{700 + period * 100}</starttime><endtime>{745 + period * 100}</endtime></timeperiod>")));
			File.WriteAllLines(school + ".substitutions.txt", Substitutions);
			Program.OpenSchoolData(new[] { school });
			Services.Environment.EnvironmentService.Instance = new MFC.Services.CEnvironmentService();
			File.Delete(school + ".substitutions.txt");
			File.Delete(school);
			var statistics = new CCoverSchedulingStatistics { Name = "CoverSchedulingStatistics" };
			try
			{
				statistics.Show();
				var window = Application.OpenForms.Cast<Form>().Single(frame => frame.Text == statistics.Name).Controls.OfType<VtrStatistikTotalWindow>().Single();
				var teacher = window.vtrStatistikLehrerView1;
				var schoolClass = window.vtrStatistikKlassenView1;
				var main = window.vtrStatistikMainView1;

				// The overview: per teacher absences, their school days, cancellations and substitutions; per class its stack;
				// the weekday distribution and the time chart's series (held in the subject, in another, cancelled, all) of all.
				Assert.True(main.Visible);
				Assert.Equal(new object[] { 1, 6, 1, 3 }, Counts(main.stundenGrid, "STA"));
				Assert.Equal(new object[] { 0, 0, 0, 3 }, Counts(main.stundenGrid, "STB"));
				Assert.Equal(new double[] { 2, 1, 1 }, Stack(main.fachstundenGrid, Row(main.fachstundenGrid, "S1X")));
				Assert.Equal(new double[] { 1, 0, 0 }, Stack(main.fachstundenGrid, Row(main.fachstundenGrid, "S2X")));
				Assert.Equal(new double[] { 1, 1, 0, 1, 1 }, Week(main.wochentagsverteilungGrid.c1FlexGridClassic1));
				Assert.Equal(new double[] { 2, 1, 1, 4 }, main.timeSeries.Select(series => series.Points.Sum(point => point.YValues[0])));
				Assert.Equal(new DateTime(2025, 9, 2).ToOADate(), main.timeSeries[2].Points.Single(point => point.YValues[0] > 0).XValue);

				// A click on a teacher's name opens the teacher's view: STB substitutes in S1X and S2X.
				var names = main.stundenGrid.c1FlexGridClassic1;
				var cell = names.GetCellRect(Row(main.stundenGrid, "STB"), 0);
				typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(names, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0) });
				Assert.True(teacher.Visible);
				Assert.Equal("STB", teacher.comboBox1.Text);
				Assert.Contains("(3)", teacher.GetTabControlTab2Text());
				Assert.Equal(new[] { "S1X STM", "S2X STM", "S1X STN" }, Names(teacher.fachvertretungenGrid));

				// Choosing a class opens the class's view.
				schoolClass.comboBox1.SelectedItem = "S2X";
				Assert.True(schoolClass.Visible);
				Assert.Equal(new[] { "STM STA" }, Names(schoolClass.fachvertretungenGrid));
				teacher.comboBox1.SelectedItem = "STA";
				schoolClass.comboBox1.SelectedItem = "S1X";
				Assert.Equal(new double[] { 2, 0, 1 }, Stack(teacher.fachvertretungenGrid, 1));
				Assert.Equal(new double[] { 0, 1, 0 }, Stack(teacher.fachvertretungenGrid, 3));
				Assert.Equal(new[] { "STM STA", "STN STA" }, Names(schoolClass.fachvertretungenGrid));
				Assert.Equal(new double[] { 2, 0, 1 }, Stack(schoolClass.fachvertretungenGrid, 1));

				// The whole school year: kind 14 counts as neither, the weekday grid is [period, day] from row 1, column 2.
				Assert.Contains("(1)", teacher.GetTabControlTab1Text());
				Assert.Contains("(3)", teacher.GetTabControlTab2Text());
				Assert.Equal(new double[] { 1, 1, 0, 1, 1 }, Week(teacher.wochentagsverteilungGrid.c1FlexGridClassic1));
				Assert.Equal(0.25, ((Percentage)schoolClass.wochentagsverteilungGrid.c1FlexGridClassic1[2, 3]).Value);

				// From Tuesday to Friday: both ends are in the range, the Mondays before and after are not.
				Pick(teacher.timeChart1.dateTimePicker1, new DateTime(2025, 9, 2));
				Pick(teacher.timeChart1.dateTimePicker2, new DateTime(2025, 9, 5));
				Assert.Contains("(1)", teacher.GetTabControlTab2Text());
				Assert.Contains("(1)", schoolClass.GetTabControlTab1Text());
				Assert.Contains("(1)", schoolClass.GetTabControlTab2Text());
				Assert.Equal(new double[] { 0, 1, 0, 1, 0 }, Week(teacher.wochentagsverteilungGrid.c1FlexGridClassic1));
				Assert.Equal(0.5, ((Percentage)schoolClass.wochentagsverteilungGrid.c1FlexGridClassic1[2, 3]).Value);
				Assert.Equal(new object[] { 1, 4, 1, 1 }, Counts(main.stundenGrid, "STA"));

				// A start picked unchanged in one view still follows a start picked in another view.
				Pick(teacher.timeChart1.dateTimePicker1, teacher.timeChart1.dateTimePicker1.Value);
				Pick(main.timeChart1.dateTimePicker1, new DateTime(2025, 9, 1));
				Assert.Equal(new DateTime(2025, 9, 1).ToOADate(), teacher.timeChart1.chart1.ChartAreas[0].AxisX.Minimum);
			}
			finally
			{
				statistics.Close();
				Module1.pDaten->m_bVtrModus = 0;
			}
		}
	}
}
