using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using C1.Win.C1FlexGrid;
using Fenmelor.Forms.UntisGrid;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// A pie of one series, a segment per point (for the statistics: a point per absence reason,
    /// in the order of the short and long names passed with it), with a legend grid below it or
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
        private readonly C1FlexGridControl legend = new C1FlexGridControl { Dock = DockStyle.Bottom, Height = 110 };
        private string[] m_shortNames = new string[0];

        /// <summary>
        /// Colour of the percentages written on the segments.
        /// </summary>
        public Color pieLabelColor { get; set; } = Color.Black;

        public PieChart()
        {
            legend.c1FlexGridClassic1.Cols = 7;
            legend.c1FlexGridClassic1.FixedCols = 0;
            legend.c1FlexGridClassic1.Rows = 1;
            legend.c1FlexGridClassic1.AllowEditing = false;
            legend.c1FlexGridClassic1.Styles.EmptyArea.BackColor = SystemColors.Window;
            int[] widths = { 40, 55, 20, 80, 10, 150, 60 };
            for (int i = 0; i < widths.Length; i++)
                legend.c1FlexGridClassic1.ColumnCollection[i].Width = widths[i];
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
            chart1.ChartAreas.Clear();
            legend.c1FlexGridClassic1.Rows = 1;
            if (series == null)
                return;
            chart1.ChartAreas.Add(new ChartArea { Name = "pie" });
            series.ChartType = SeriesChartType.Pie;
            series.ChartArea = "pie";
            series.LabelForeColor = pieLabelColor;
            double total = series.Points.Sum(p => p.YValues[0]);
            legend.c1FlexGridClassic1.Rows = series.Points.Count + 1;
            for (int i = 0; i < series.Points.Count; i++)
            {
                DataPoint point = series.Points[i];
                point.Color = Palette[i % Palette.Length];
                point.Label = total > 0 ? (point.YValues[0] / total).ToString("P1") : "";
                legend[i + 1, 0] = point.YValues[0].ToString();
                legend[i + 1, 1] = point.Label;
                legend[i + 1, 3] = NameAt(m_shortNames, i);
                legend[i + 1, 5] = NameAt(longNames, i);
                CellStyle colour = legend.c1FlexGridClassic1.Styles.Add("segment" + i);
                colour.BackColor = point.Color;
                legend.c1FlexGridClassic1.SetCellStyle(i + 1, 2, colour);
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

        /// <summary>
        /// The legend's alternate rows and its header row take the two colours.
        /// </summary>
        public void setColors(Color alternateRowColor, Color headerColor)
        {
            legend.SetAlternateRowColor(alternateRowColor);
            legend.c1FlexGridClassic1.Styles.Fixed.BackColor = headerColor;
        }

        /// <summary>
        /// Puts the legend right of the pie instead of below it.
        /// </summary>
        public void putLegendRight()
        {
            legend.Dock = DockStyle.Right;
            legend.Width = 420;
        }

        public void setColumn1Header(string text) { legend[0, 0] = text; }
        public void setColumn2Header(string text) { legend[0, 1] = text; }
        public void setColumn3Header(string text) { legend[0, 2] = text; }
        public void setColumn4Header(string text) { legend[0, 3] = text; }
        public void setColumn5Header(string text) { legend[0, 4] = text; }
        public void setColumn6Header(string text) { legend[0, 5] = text; }
        public void setColumn7Header(string text) { legend[0, 6] = text; }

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
