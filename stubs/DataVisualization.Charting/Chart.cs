// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's assembly throws on
// Series.Add and ChartAreas.Add): a chart control holding chart areas, series and data points,
// drawing column, area, line and pie series plainly. Written from the calls the project makes; only
// those members.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A chart control that keeps chart areas, series and points in collections that repaint the
    /// chart whenever items are added or cleared, and paints column, area and pie series itself.
    /// Each chart area gets an equal horizontal band of the control, left of a fixed-width legend
    /// strip, and its axes map values to pixels through their scale view. A mouse drag across a
    /// plot zooms the x axis to the dragged range and raises AxisViewChanged. Pixel positions, hit
    /// tests and zoom all use the same plot rectangle, so layout changes reach all three together.
    /// </summary>
    public enum ChartElementType { Nothing, DataPoint, PlottingArea, Gridlines }
    public enum DateTimeIntervalType { Auto, Days, Months }
    public enum SeriesChartType { Column, Area, Pie }
    public enum ChartValueType { Auto, Date, DateTime }
    public enum GradientStyle { None, TopBottom }
    public enum ChartDashStyle { NotSet }
    public enum ScrollBarButtonStyles { SmallScroll }
    public enum LabelAutoFitStyles { None }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    [Flags] public enum AreaAlignmentOrientations { None = 0, All = 3 }
    public enum PointSortOrder { Ascending, Descending }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
        internal Chart Chart { get; set; }
    }

    /// <summary>Chart elements by position or by name; adding one hands it to the chart.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart _chart;
        internal ChartNamedElementCollection(Chart chart) { _chart = chart; }

        public T this[string name]
        {
            get
            {
                var item = this.FirstOrDefault(e => e.Name == name);
                if (item == null) throw new ArgumentException("No chart element named '" + name + "'.");
                return item;
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.Chart = _chart;
            base.InsertItem(index, item);
            _chart.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _chart.Invalidate();
        }
    }

    public class DataPoint
    {
        public DataPoint() { YValues = new double[1]; }
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues = new[] { yValue }; }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
        /// <summary>A pie segment's colour (the palette's when empty) and the text drawn on it.</summary>
        public Color Color { get; set; }
        public string Label { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series _series;
        internal DataPointCollection(Series series) { _series = series; }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            _series.Chart?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _series.Chart?.Invalidate();
        }
    }

    public class Series : ChartNamedElement
    {
        public Series() { Points = new DataPointCollection(this); }

        public DataPointCollection Points { get; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public string LegendText { get; set; }
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartValueType XValueType { get; set; }
        public Color LabelForeColor { get; set; } = Color.Black;
        public int ShadowOffset { get; set; }

        /// <summary>Orders the points by "X" or by "Y" (their first Y value).</summary>
        public void Sort(PointSortOrder order, string sortBy)
        {
            Func<DataPoint, double> key = p => sortBy == "X" ? p.XValue : p.YValues[0];
            var sorted = (order == PointSortOrder.Ascending ? Points.OrderBy(key) : Points.OrderByDescending(key)).ToList();
            Points.Clear();
            foreach (var p in sorted) Points.Add(p);
        }
    }

    public class Legend : ChartNamedElement
    {
        public bool Enabled { get; set; } = true;
    }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class Grid
    {
        public DateTimeIntervalType IntervalType { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public Color LineColor { get; set; } = Color.Black;
    }

    public class TickMark : Grid
    {
    }

    public class LabelStyle
    {
        public double Interval { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
    }

    public class AxisScrollBar
    {
        public Color BackColor { get; set; }
        public Color ButtonColor { get; set; }
        public Color LineColor { get; set; }
        public double Size { get; set; }
        public ScrollBarButtonStyles ButtonStyle { get; set; }
    }

    /// <summary>The part of an axis shown: all of it, or a zoomed window that can be scrolled.</summary>
    public class AxisScaleView
    {
        private readonly Axis _axis;
        internal AxisScaleView(Axis axis) { _axis = axis; }

        public double MinSize { get; set; } = double.NaN;
        public DateTimeIntervalType MinSizeType { get; set; }
        public DateTimeIntervalType SizeType { get; set; }
        public DateTimeIntervalType SmallScrollMinSizeType { get; set; }
        public DateTimeIntervalType SmallScrollSizeType { get; set; }

        /// <summary>Start of the zoomed window; NaN when not zoomed.</summary>
        public double Position { get; set; } = double.NaN;
        /// <summary>Width of the zoomed window; NaN when not zoomed.</summary>
        public double Size { get; set; } = double.NaN;

        public double ViewMinimum => double.IsNaN(Position) ? _axis.RangeMinimum : Position;
        public double ViewMaximum => double.IsNaN(Size) ? _axis.RangeMaximum : ViewMinimum + Size;

        public void Zoom(double viewStart, double viewEnd)
        {
            Position = Math.Min(viewStart, viewEnd);
            Size = Math.Abs(viewEnd - viewStart);
            _axis.Area?.Chart?.Invalidate();
        }

        /// <summary>
        /// Unlike the library, where the second argument of this overload is a view size measured
        /// in units of viewType, this stub ignores viewType and treats the second argument as the
        /// end of the view.
        /// </summary>
        public void Zoom(double viewStart, double viewEnd, DateTimeIntervalType viewType) => Zoom(viewStart, viewEnd);

        public void ZoomReset()
        {
            Position = Size = double.NaN;
            _axis.Area?.Chart?.Invalidate();
        }

        public void Scroll(double newPosition)
        {
            if (double.IsNaN(Size)) return;
            Position = newPosition;
            _axis.Area?.Chart?.Invalidate();
        }
    }

    public class Axis
    {
        private readonly bool _isX;

        internal Axis(ChartArea area, bool isX)
        {
            Area = area;
            _isX = isX;
            ScaleView = new AxisScaleView(this);
        }

        internal ChartArea Area { get; }

        /// <summary>Set ends of the axis; NaN lets the data decide.</summary>
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public DateTimeIntervalType IntervalType { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public bool IsMarginVisible { get; set; } = true;
        public LabelAutoFitStyles LabelAutoFitStyle { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        public ChartDashStyle LineDashStyle { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public AxisScaleView ScaleView { get; }

        private IEnumerable<double> Values => Area.SeriesOf().SelectMany(s => s.Points).Select(p => _isX ? p.XValue : p.YValues[0]);

        /// <summary>The axis ends when not zoomed: Minimum and Maximum, or the data's range (y from 0; x with a margin of 1).</summary>
        internal double RangeMinimum
        {
            get
            {
                // Unlike the library, which rounds automatic axis ends out to its label intervals,
                // this stub uses the raw data range. For example, y values 3 and 17 give a y axis
                // from 0 to 17. x values 2 and 5 with margins on give an x axis from 1 to 6.
                if (!double.IsNaN(Minimum)) return Minimum;
                double min = Values.DefaultIfEmpty(0).Min();
                return _isX ? min - (IsMarginVisible ? 1 : 0) : Math.Min(0, min);
            }
        }

        internal double RangeMaximum => !double.IsNaN(Maximum) ? Maximum : Values.DefaultIfEmpty(1).Max() + (_isX && IsMarginVisible ? 1 : 0);

        /// <summary>The pixel (in the chart) at which a value of this axis is drawn.</summary>
        public double ValueToPixelPosition(double axisValue)
        {
            var plot = Area.PlotRectangle();
            double min = ScaleView.ViewMinimum, span = ScaleView.ViewMaximum - min;
            if (span <= 0) span = 1;
            return _isX ? plot.Left + (axisValue - min) / span * plot.Width : plot.Bottom - (axisValue - min) / span * plot.Height;
        }

        internal double PixelPositionToValue(double position)
        {
            var plot = Area.PlotRectangle();
            double min = ScaleView.ViewMinimum, span = ScaleView.ViewMaximum - min;
            return _isX ? min + (position - plot.Left) / Math.Max(1, plot.Width) * span : min + (plot.Bottom - position) / Math.Max(1, plot.Height) * span;
        }
    }

    public class Cursor
    {
        public Color SelectionColor { get; set; } = Color.LightGray;
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
            AxisX2 = new Axis(this, true);
        }

        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public Axis AxisX2 { get; }
        public AreaAlignmentOrientations AlignmentOrientation { get; set; }
        public string AlignWithChartArea { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
        public Cursor CursorX { get; } = new Cursor();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();
        public bool IsSameFontSizeForAllAxes { get; set; }

        internal IEnumerable<Series> SeriesOf() =>
            Chart == null ? Enumerable.Empty<Series>() : Chart.Series.Where(s => s.ChartArea == Name || s.ChartArea == null && Chart.ChartAreas.IndexOf(this) == 0);

        /// <summary>The area's share of the chart: areas stack top to bottom, left of the legend.</summary>
        internal Rectangle Bounds()
        {
            var client = Chart.ClientRectangle;
            if (Chart.Legends.Any(l => l.Enabled) && Chart.Series.Count > 0) client.Width -= Chart.LegendWidth;
            int n = Math.Max(1, Chart.ChartAreas.Count), i = Math.Max(0, Chart.ChartAreas.IndexOf(this));
            return new Rectangle(client.X, client.Y + client.Height * i / n, client.Width, client.Height / n);
        }

        /// <summary>Where the series are drawn: InnerPlotPosition (in percent of the area) or the area less room for labels.</summary>
        internal Rectangle PlotRectangle()
        {
            var a = Bounds();
            if (!InnerPlotPosition.Auto)
                return Rectangle.Round(new RectangleF(a.X + a.Width * InnerPlotPosition.X / 100, a.Y + a.Height * InnerPlotPosition.Y / 100,
                    a.Width * InnerPlotPosition.Width / 100, a.Height * InnerPlotPosition.Height / 100));
            return Rectangle.FromLTRB(a.Left + 45, a.Top + 8, Math.Max(a.Left + 46, a.Right - 10), Math.Max(a.Top + 9, a.Bottom - 22));
        }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public int PointIndex { get; internal set; } = -1;
        public object Object { get; internal set; }
    }

    public class ViewEventArgs : EventArgs
    {
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple, Color.Goldenrod };
        internal const int LegendWidth = 120;
        private ChartArea _selecting;
        private int _selectFrom, _selectTo;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Series = new ChartNamedElementCollection<Series>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
        }

        /// <summary>Raised when the user zooms an axis by selecting a range with the mouse.</summary>
        public event EventHandler<ViewEventArgs> AxisViewChanged;

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
        public ChartNamedElementCollection<Series> Series { get; }
        public ChartNamedElementCollection<Legend> Legends { get; }
        public Color BackSecondaryColor { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>The data point (of a column, or nearest in x within a few pixels), else the plotting area, under (x, y).</summary>
        public HitTestResult HitTest(int x, int y)
        {
            var result = new HitTestResult();
            foreach (var area in ChartAreas)
            {
                var pie = area.SeriesOf().FirstOrDefault(s => s.ChartType == SeriesChartType.Pie);
                if (pie != null)
                {
                    var r = PieRectangle(area);
                    double dx = x - (r.X + r.Width / 2.0), dy = y - (r.Y + r.Height / 2.0);
                    if (dx * dx + dy * dy > r.Width * r.Width / 4.0) continue;
                    double angle = (Math.Atan2(dy, dx) * 180 / Math.PI + 450) % 360;
                    var sweeps = PieSweeps(pie);
                    double start = 0;
                    for (int i = 0; i < sweeps.Length; start += sweeps[i++])
                        if (angle < start + sweeps[i]) return new HitTestResult { ChartElementType = ChartElementType.DataPoint, PointIndex = i, Object = pie.Points[i] };
                    continue;
                }
                var plot = area.PlotRectangle();
                if (!plot.Contains(x, y)) continue;
                result.ChartElementType = ChartElementType.PlottingArea;
                foreach (var s in area.SeriesOf())
                {
                    for (int i = 0; i < s.Points.Count; i++)
                    {
                        var r = PointRectangle(area, s, i);
                        // Unlike the library, which tests the region that was actually drawn for a
                        // point, this stub compares only x for points that are not columns. For
                        // those points, any y inside the plot is a hit when x is within 3 pixels
                        // of the point.
                        if (x >= r.Left - 3 && x <= r.Right + 3 && (s.ChartType != SeriesChartType.Column || y >= r.Top))
                        {
                            result.ChartElementType = ChartElementType.DataPoint;
                            result.PointIndex = i;
                            result.Object = s.Points[i];
                            return result;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>A column's bar, or for other types a zero-width mark at the point.</summary>
        private static Rectangle PointRectangle(ChartArea area, Series s, int index)
        {
            var p = s.Points[index];
            int x = (int)area.AxisX.ValueToPixelPosition(p.XValue), y = (int)area.AxisY.ValueToPixelPosition(p.YValues[0]);
            int bottom = (int)area.AxisY.ValueToPixelPosition(Math.Max(0, area.AxisY.ScaleView.ViewMinimum));
            if (s.ChartType != SeriesChartType.Column) return new Rectangle(x, y, 0, 0);
            int w = Math.Max(2, (int)(area.AxisX.ValueToPixelPosition(area.AxisX.ScaleView.ViewMinimum + 1) - area.AxisX.ValueToPixelPosition(area.AxisX.ScaleView.ViewMinimum)) * 8 / 10);
            return Rectangle.FromLTRB(x - w / 2, Math.Min(y, bottom), x + w / 2, Math.Max(y, bottom));
        }

        /// <summary>The circle of an area's pie: the largest square in the area, less a margin.</summary>
        private static Rectangle PieRectangle(ChartArea area)
        {
            var a = area.Bounds();
            int d = Math.Max(1, Math.Min(a.Width, a.Height) - 16);
            return new Rectangle(a.X + (a.Width - d) / 2, a.Y + (a.Height - d) / 2, d, d);
        }

        /// <summary>Each point's share of the circle in degrees, clockwise from the top.</summary>
        private static double[] PieSweeps(Series s)
        {
            double total = s.Points.Sum(p => Math.Max(0, p.YValues[0]));
            return s.Points.Select(p => total > 0 ? Math.Max(0, p.YValues[0]) / total * 360 : 0).ToArray();
        }

        private void DrawPie(Graphics g, ChartArea area, Series s)
        {
            var r = PieRectangle(area);
            var sweeps = PieSweeps(s);
            if (s.ShadowOffset > 0)
                using (var shadow = new SolidBrush(Color.FromArgb(80, Color.Black))) g.FillEllipse(shadow, r.X + s.ShadowOffset, r.Y + s.ShadowOffset, r.Width, r.Height);
            double start = -90;
            for (int i = 0; i < sweeps.Length; start += sweeps[i++])
            {
                if (sweeps[i] <= 0) continue;
                using (var b = new SolidBrush(s.Points[i].Color.IsEmpty ? Palette[i % Palette.Length] : s.Points[i].Color)) g.FillPie(b, r, (float)start, (float)sweeps[i]);
                if (string.IsNullOrEmpty(s.Points[i].Label)) continue;
                double middle = (start + sweeps[i] / 2) * Math.PI / 180;
                var size = g.MeasureString(s.Points[i].Label, Font);
                float x = (float)(r.X + r.Width / 2.0 + Math.Cos(middle) * r.Width / 3), y = (float)(r.Y + r.Height / 2.0 + Math.Sin(middle) * r.Height / 3);
                using (var text = new SolidBrush(s.LabelForeColor)) g.DrawString(s.Points[i].Label, Font, text, x - size.Width / 2, y - size.Height / 2);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            using (var b = new SolidBrush(BackColor.A == 0 ? Parent?.BackColor ?? SystemColors.Control : BackColor)) g.FillRectangle(b, ClientRectangle);
            int colour = 0;
            foreach (var area in ChartAreas) DrawArea(g, area, ref colour);
            if (Legends.Any(l => l.Enabled)) DrawLegend(g);
            base.OnPaint(e);
        }

        private Color ColorOf(Series s) => s.Color.IsEmpty ? Palette[Math.Max(0, Series.IndexOf(s)) % Palette.Length] : s.Color;

        private void DrawArea(Graphics g, ChartArea area, ref int colour)
        {
            var pie = area.SeriesOf().FirstOrDefault(s => s.ChartType == SeriesChartType.Pie);
            if (pie != null)
            {
                DrawPie(g, area, pie);
                return;
            }
            var plot = area.PlotRectangle();
            if (plot.Width <= 0 || plot.Height <= 0) return;
            var second = area.BackGradientStyle == GradientStyle.TopBottom && !area.BackSecondaryColor.IsEmpty ? area.BackSecondaryColor : area.BackColor;
            using (var b = new LinearGradientBrush(plot, area.BackColor, second, 90f)) g.FillRectangle(b, plot);
            var state = g.Save();
            g.SetClip(plot);
            foreach (var s in area.SeriesOf()) DrawSeries(g, area, s);
            if (_selecting == area)
                using (var b = new SolidBrush(Color.FromArgb(100, area.CursorX.SelectionColor)))
                    g.FillRectangle(b, Rectangle.FromLTRB(Math.Min(_selectFrom, _selectTo), plot.Top, Math.Max(_selectFrom, _selectTo), plot.Bottom));
            g.Restore(state);
            DrawAxes(g, area, plot);
        }

        private void DrawSeries(Graphics g, ChartArea area, Series s)
        {
            if (s.Points.Count == 0) return;
            var color = ColorOf(s);
            using (var brush = new SolidBrush(color))
            using (var pen = new Pen(s.BorderColor.IsEmpty ? color : s.BorderColor, Math.Max(1, s.BorderWidth)))
            {
                if (s.ChartType == SeriesChartType.Column)
                {
                    for (int i = 0; i < s.Points.Count; i++)
                    {
                        var r = PointRectangle(area, s, i);
                        g.FillRectangle(brush, r);
                        g.DrawRectangle(pen, r);
                    }
                    return;
                }
                var points = s.Points.OrderBy(p => p.XValue)
                    .Select(p => new PointF((float)area.AxisX.ValueToPixelPosition(p.XValue), (float)area.AxisY.ValueToPixelPosition(p.YValues[0]))).ToList();
                float baseY = (float)area.AxisY.ValueToPixelPosition(Math.Max(0, area.AxisY.ScaleView.ViewMinimum));
                points.Insert(0, new PointF(points[0].X, baseY));
                points.Add(new PointF(points[points.Count - 1].X, baseY));
                g.FillPolygon(brush, points.ToArray());
                g.DrawLines(pen, points.ToArray());
            }
        }

        private void DrawAxes(Graphics g, ChartArea area, Rectangle plot)
        {
            using (var grid = new Pen(area.AxisY.MajorGrid.LineColor))
            using (var xLine = new Pen(area.AxisX.LineColor))
            using (var yLine = new Pen(area.AxisY.LineColor))
            using (var text = new SolidBrush(ForeColor))
            {
                bool dates = area.SeriesOf().Any(s => s.XValueType != ChartValueType.Auto);
                // Unlike the library, which places labels and gridlines by Interval, IntervalType
                // and the LabelStyle settings, this stub ignores them all. Each axis gets five
                // labels at fixed quarters of the plot, and four gridlines, since the bottom line
                // is skipped.
                for (int i = 0; i <= 4; i++)
                {
                    int y = plot.Bottom - plot.Height * i / 4;
                    double v = area.AxisY.PixelPositionToValue(y);
                    if (i > 0) g.DrawLine(grid, plot.Left, y, plot.Right, y);
                    g.DrawString(v.ToString("0.#"), Font, text, plot.Left - 42, y - Font.Height / 2);
                    int x = plot.Left + plot.Width * i / 4;
                    double xv = area.AxisX.PixelPositionToValue(x);
                    string label = dates ? DateTime.FromOADate(Math.Max(-657434, Math.Min(2958465, xv))).ToShortDateString() : xv.ToString("0.#");
                    g.DrawString(label, Font, text, x - g.MeasureString(label, Font).Width / 2, plot.Bottom + 3);
                }
                g.DrawLine(xLine, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                g.DrawLine(yLine, plot.Left, plot.Top, plot.Left, plot.Bottom);
            }
        }

        private void DrawLegend(Graphics g)
        {
            int x = ClientSize.Width - LegendWidth + 6, y = 8;
            using (var text = new SolidBrush(ForeColor))
            {
                // Unlike the library, which shows a series only in the legend named by its Legend
                // property, this stub lists every series in one column at the right. It ignores
                // Series.Legend and how many legends are defined.
                foreach (var s in Series)
                {
                    using (var b = new SolidBrush(ColorOf(s))) g.FillRectangle(b, x, y + 2, 12, 10);
                    g.DrawString(s.LegendText ?? s.Name, Font, text, new RectangleF(x + 16, y, LegendWidth - 24, Font.Height));
                    y += Font.Height + 4;
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _selecting = ChartAreas.FirstOrDefault(a => a.CursorX.IsUserSelectionEnabled && a.PlotRectangle().Contains(e.Location));
            _selectFrom = _selectTo = e.X;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_selecting == null) return;
            _selectTo = e.X;
            Invalidate();
        }

        /// <summary>A range selected with the mouse zooms the x axis to it.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var area = _selecting;
            _selecting = null;
            if (area == null || Math.Abs(e.X - _selectFrom) < 3) return;
            var axis = area.AxisX;
            double from = axis.PixelPositionToValue(Math.Min(_selectFrom, e.X)), to = axis.PixelPositionToValue(Math.Max(_selectFrom, e.X));
            if (!double.IsNaN(axis.ScaleView.MinSize)) to = Math.Max(to, from + axis.ScaleView.MinSize);
            axis.ScaleView.Zoom(from, to);
            AxisViewChanged?.Invoke(this, new ViewEventArgs());
        }
    }
}
