using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// A pie of one series, a segment per point (for the statistics: a point per absence reason,
    /// in the order of the short and long names passed with it), with a legend table below it or
    /// right of it. Its seven columns: the value (#), its share (%), the segment colour, the short
    /// name, an empty column, the long name, an empty column. A click on a segment raises
    /// PieSegmentClicked with the segment's short name.
    /// </summary>
    public class PieChart : UserControl
    {
        public delegate void PieSegmentClickedEventHandler(object sender, PieSegmentClickedEventArgs e);
        public event PieSegmentClickedEventHandler PieSegmentClicked;

        private static readonly Color[] Palette = { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple, Color.Goldenrod, Color.CadetBlue, Color.Peru };

        public Chart chart1 = new Chart { Dock = DockStyle.Fill };
        private readonly ListView legend = new ListView { View = View.Details, Dock = DockStyle.Bottom, Height = 110, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
        private string[] m_shortNames = new string[0];

        /// <summary>
        /// Colour of the percentages written on the segments.
        /// </summary>
        public Color pieLabelColor { get; set; } = Color.Black;

        public PieChart()
        {
            foreach (int width in new[] { 40, 55, 20, 80, 10, 150, 60 })
                legend.Columns.Add("", width);
            chart1.ChartAreas.Add(new ChartArea { Name = "pie" });
            chart1.MouseClick += chart1_MouseClick;
            Controls.Add(chart1);
            Controls.Add(legend);
        }

        public void fillPieChart(Series series)
        {
            fillPieChart(series, null, null);
        }

        public void fillPieChart(Series series, string[] shortNames)
        {
            fillPieChart(series, shortNames, null);
        }

        /// <summary>
        /// Shows the series (nothing when it is null); point i is named shortNames[i] and
        /// longNames[i] where given.
        /// </summary>
        public void fillPieChart(Series series, string[] shortNames, string[] longNames)
        {
            m_shortNames = shortNames ?? new string[0];
            chart1.Series.Clear();
            legend.Items.Clear();
            if (series == null)
                return;
            series.ChartType = SeriesChartType.Pie;
            series.ChartArea = "pie";
            series.LabelForeColor = pieLabelColor;
            double total = series.Points.Sum(p => p.YValues[0]);
            for (int i = 0; i < series.Points.Count; i++)
            {
                DataPoint point = series.Points[i];
                point.Color = Palette[i % Palette.Length];
                string share = total > 0 ? (point.YValues[0] / total).ToString("P1") : "";
                point.Label = point.YValues[0] > 0 ? share : "";
                ListViewItem row = new ListViewItem(new[] { point.YValues[0].ToString(), share, "", NameAt(m_shortNames, i), "", NameAt(longNames, i), "" });
                row.UseItemStyleForSubItems = false;
                row.SubItems[2].BackColor = point.Color;
                legend.Items.Add(row);
            }
            chart1.Series.Add(series);
        }

        private static string NameAt(string[] names, int index)
        {
            return names != null && index < names.Length ? names[index] : "";
        }

        /// <summary>
        /// Gives the pie a shadow.
        /// </summary>
        public void setShadow()
        {
            foreach (Series series in chart1.Series)
                series.ShadowOffset = 3;
        }

        public void setColors(Color backColor, Color foreColor)
        {
            BackColor = chart1.BackColor = legend.BackColor = backColor;
            ForeColor = chart1.ForeColor = legend.ForeColor = foreColor;
        }

        /// <summary>
        /// Puts the legend table right of the pie instead of below it.
        /// </summary>
        public void putLegendRight()
        {
            legend.Dock = DockStyle.Right;
            legend.Width = 420;
        }

        public void setColumn1Header(string text) { legend.Columns[0].Text = text; }
        public void setColumn2Header(string text) { legend.Columns[1].Text = text; }
        public void setColumn3Header(string text) { legend.Columns[2].Text = text; }
        public void setColumn4Header(string text) { legend.Columns[3].Text = text; }
        public void setColumn5Header(string text) { legend.Columns[4].Text = text; }
        public void setColumn6Header(string text) { legend.Columns[5].Text = text; }
        public void setColumn7Header(string text) { legend.Columns[6].Text = text; }

        private void chart1_MouseClick(object sender, MouseEventArgs e)
        {
            HitTestResult hit = chart1.HitTest(e.X, e.Y);
            if (hit.ChartElementType != ChartElementType.DataPoint || PieSegmentClicked == null)
                return;
            PieSegmentClickedEventArgs args = new PieSegmentClickedEventArgs();
            args.str = new[] { NameAt(m_shortNames, hit.PointIndex) };
            PieSegmentClicked(this, args);
        }
    }
}
