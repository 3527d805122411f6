using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.VtrStatistik;
using Xunit;

namespace Fenmelor.Tests
{
	/// <summary>Part 007: the substitution statistics window as 017 creates and fills it.</summary>
	public class StatisticsTests
	{
		private static Series Points(params double[] values)
		{
			var series = new Series();
			foreach (var v in values) series.Points.Add(new DataPoint(series.Points.Count, v));
			return series;
		}

		// The time charts' four series (as planned, outside the plan, not held, all) over the days from a date.
		private static Series[] Days(DateTime from, params double[] values) =>
			Enumerable.Range(0, 4).Select(s => { var series = Points(values); foreach (var p in series.Points) p.XValue = from.AddDays(p.XValue).ToOADate(); return series; }).ToArray();

		// What the user's mouse would raise on the control.
		private static void Raise(Control control, string method, EventArgs e) =>
			control.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { e });

		[Fact]
		public void StatisticsWindowShowsTheFiguresItIsGivenAndReportsTheTimeRange()
		{
			using (var form = new Form { ClientSize = new Size(1342, 910) })
			{
				var window = new VtrStatistikTotalWindow { Dock = DockStyle.Fill };
				form.Controls.Add(window);
				form.Show();
				DateTime from = new DateTime(2024, 9, 2), to = new DateTime(2024, 9, 13);
				window.setBarriers(from, to.AddDays(60));
				window.setTimeRange(from, to);
				window.setTeacher(new[] { "MEI", "HUB" });
				window.setClasses(new[] { "1a", "2b" }, new[] { "MEI", "HUB" });
				window.setZeitraster(new[] { "8:00", "8:50" }, new[] { "Mo", "Di", "Mi" }, new[] { 1, 2 });
				window.setPieStrings(new[] { "KR", "FB" }, new[] { "Krank", "Fortbildung" });
				window.setPieHashTable(Points(3, 1), new Hashtable { { "HUB", Points(2, 6) } }, new Hashtable { { "2b", Points(1, 1) } });
				window.setTimeHashTable(Days(from, 1, 2), new Hashtable { { "HUB", Days(from, 0, 3) } }, new Hashtable { { "2b", Days(from, 4, 1) } });
				window.setFachstundenHashTable(new Hashtable { { "HUB", new[,] { { "M", "4" }, { "D", "2" } } } }, new Hashtable { { "2b", new[,] { { "E", "3" } } } });
				var held = new object[,] { { from, 2, "HUB", "M", "MEI", "1a", "R1", "KR" } };
				window.setVertretungenHashTable(new Hashtable { { "2b", held } }, new Hashtable { { "2b", held } }, new Hashtable(), new Hashtable());
				window.setInitDone();
				string teacher = null;
				window.LehrerChanged += (s, e) => teacher = e.Lehrer;
				window.vtrStatistikLehrerView1.selectItem(1);
				window.vtrStatistikKlassenView1.comboBox1.SelectedIndex = 1;
				window.updateCharts();
				// The weekday distribution as 017 writes it: result [period, day] into the grid from row 1, column 2.
				var week = new Percentage[,] { { new Percentage(0.25), new Percentage(0), new Percentage(0.5) }, { new Percentage(0.125), new Percentage(0), new Percentage(0.125) } };
				var teacherGrid = window.vtrStatistikLehrerView1.wochentagsverteilungGrid.c1FlexGridClassic1;
				for (int r = 0; r < 2; r++) for (int c = 0; c < 3; c++) teacherGrid[r + 1, c + 2] = week[r, c];

				window.setViewTeacher();
				Assert.Equal("HUB", teacher);
				Assert.Equal(new[] { "2", "8:50", "Mo", "Mi" }, new[] { teacherGrid.get_TextMatrix(2, 0), teacherGrid.get_TextMatrix(2, 1), teacherGrid.get_TextMatrix(0, 2), teacherGrid.get_TextMatrix(0, 4) });
				var subjects = window.vtrStatistikLehrerView1.fachvertretungenGrid.c1FlexGridClassic1;
				Assert.Equal(new[] { "M", "D" }, new[] { subjects[1, 0], subjects[2, 0] });
				var pie = window.vtrStatistikLehrerView1.pieChart1.chart1.Series.Single();
				Assert.Equal(new[] { 0.25.ToString("P1"), 0.75.ToString("P1") }, pie.Points.Select(p => p.Label));

				window.setViewClasses();
				var classHeld = window.vtrStatistikKlassenView1.gehalteneVertretungenGrid.c1FlexGridClassic1;
				Assert.Equal(new object[] { "HUB", "M", "KR" }, new[] { classHeld[1, 2], classHeld[1, 3], classHeld[1, 7] });
				// A click on the pie just right of its top lands in the first segment and filters by its absence reason.
				string[] reason = null;
				window.AbsenceReasonFilter += (s, e) => reason = e.AbsenceReason;
				var chart = window.vtrStatistikKlassenView1.pieChart1.chart1;
				Raise(chart, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, chart.Width / 2 + 5, chart.Height / 2 - Math.Min(chart.Width, chart.Height) / 4, 0));
				Assert.Equal(new[] { "KR" }, reason);

				((Button)window.vtrStatistikNavigationButtons1.Controls[1]).PerformClick();
				Assert.True(window.reportSettingsPanel1.Visible);
				Assert.False(window.vtrStatistikKlassenView1.Visible);
				Assert.Equal(to, window.reportSettingsPanel1.GetReportRequiredEventArgs(Reports.ReportRequiredEventArgs.KindOfRequest.DRUCK).endDate);
				((Button)window.vtrStatistikNavigationButtons1.Controls[0]).PerformClick();
				Assert.True(window.vtrStatistikKlassenView1.Visible);

				DateTime start = DateTime.MinValue;
				window.TimeRangeChanged += (s, e) => start = e.startDate;
				// The user picks a start in the time chart's calendar: it drops down, the value changes, it closes.
				var picker = window.vtrStatistikKlassenView1.timeChart1.dateTimePicker1;
				Raise(picker, "OnDropDown", EventArgs.Empty);
				picker.Value = from.AddDays(3);
				Raise(picker, "OnCloseUp", EventArgs.Empty);
				Assert.Equal(from.AddDays(3), start);
				Assert.Equal(from.AddDays(3), window.vtrStatistikMainView1.timeChart1.dateTimePicker1.Value);
			}
		}
	}
}
