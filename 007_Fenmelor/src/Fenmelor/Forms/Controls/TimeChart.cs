/*
 * A Windows Forms user control that plots four date-based series as area charts between a start
 * date and an end date chosen in two date pickers. Callers pass a Series array whose entries 0 to
 * 3 fillChart copies into chart1's series planmaessig, ausserplan, nichtgehalten and
 * allevorkommnisse, each only while its enable flag is set; the four context-menu items mirror
 * those flags. The pickers' ValueChanged handlers do nothing until the host sets initDone, then
 * set the X-axis bounds and raise TimeRangeChanged only while allowTimeRangeChangedEvent is true,
 * which the DropDown and CloseUp handlers switch around the calendar popup. The lock button keeps
 * the span between the dates fixed, so moving one picker shifts the other. The mouse wheel changes
 * a whole-day zoom counter, and hovering a data point shows an HTML tooltip with the values of
 * every enabled series at that point.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Resources;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;


namespace Fenmelor.Forms.Controls
{
    public partial class TimeChart : UserControl
    {

        #region Member
        /// <summary>
        /// Last array handed to fillChart; entries 0 to 3 feed the four named chart series, and the
        /// enable setters and menu handlers redraw from it.
        /// </summary>
        protected Series[] m_series;
		/// <summary>
		/// Zoom counter changed by the mouse wheel in whole days, and overwritten from the view
		/// size by chart1_AxisViewChanged; InitializeComponent starts it at 1.
		/// </summary>
		protected Int32 m_timeChartScale;
        protected Boolean m_locked;
        /// <summary>
        /// Span of end minus start, recorded by an unlocked date change; while locked, each picker
        /// handler moves the other picker by this span. It stays zero until such a change happens,
        /// so locking before that keeps both pickers on the same value.
        /// </summary>
        protected TimeSpan m_difference;
        /// <summary>
        /// Amount added to or taken from timeChartScale per wheel event; InitializeComponent sets
        /// 1.
        /// </summary>
        protected Int32 m_zoomFactor;
        /// <summary>
        /// Gate for raising TimeRangeChanged, and for any work in dateTimePicker2_ValueChanged; it
        /// starts false and dateTimePicker_CloseUp sets it true only while it runs.
        /// </summary>
        protected Boolean m_allowTimeRangeChangedEvent;
        /// <summary>
        /// Visibility flags of the four series (green, orange, red, blue in menu order);
        /// InitializeComponent sets all four true.
        /// </summary>
        protected Boolean m_enableGreen;
        protected Boolean m_enableOrange;
        protected Boolean m_enableRed;
        protected Boolean m_enableBlue;
        /// <summary>
        /// Must be set true by the host before either ValueChanged handler changes the axis or
        /// raises any event.
        /// </summary>
        protected Boolean m_initDone;

        /// <summary>
        /// True while that picker's calendar is dropped down, so its ValueChanged handler skips the
        /// changes made while browsing the calendar.
        /// </summary>
        private bool dateTimePicker1Open;
        private bool dateTimePicker2Open;
        /// <summary>
        /// Last accepted wheel zoom counter, restored when a wheel step reaches the whole range or
        /// a one-day view.
        /// </summary>
        private int oldTimeChartScale;
        /// <summary>
        /// Picker values captured at DropDown, compared at CloseUp to decide whether a change
        /// happened while the calendar was open.
        /// </summary>
        private DateTime oldStart;
        private DateTime oldEnd;

    	/// <summary>
    	/// Set to placeholder names in the constructor and replaced with the label text given to
    	/// setMenuItem1Text through setMenuItem4Text.
    	/// </summary>
    	private string toolStripItemIdentifier1;
    	private string toolStripItemIdentifier2;
    	private string toolStripItemIdentifier3;
    	private string toolStripItemIdentifier4;

        #endregion

        #region Properties
        /// <summary>
        /// Plain accessor; assigning it does not redraw, fillChart both stores and draws.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Series[] series
		{
			set{ m_series=value; }
			get { return m_series; }
		}
		public Int32 timeChartScale
		{
			set{ m_timeChartScale=value; }
			get { return m_timeChartScale; }
		}
        /// <summary>
        /// Assigning this does not change the button image; setLockedButton does both,
        /// button1_Click also raises LockButtonClicked.
        /// </summary>
        public Boolean locked
        {
            set { m_locked = value; }
            get { return m_locked; }
        }
        public TimeSpan difference
        {
            set { m_difference = value; }
            get { return m_difference; }
        }
        public Int32 zoomFactor
        {
            set { m_zoomFactor = value; }
            get { return m_zoomFactor; }
        }
        public Boolean allowTimeRangeChangedEvent
        {
            set { m_allowTimeRangeChangedEvent = value; }
            get { return m_allowTimeRangeChangedEvent; }
        }
        /// <summary>
        /// Stores the flag, mirrors it on the menu check and redraws from the stored series.
        /// Changing the menu check can raise its CheckedChanged handler, which assigns this
        /// property again with the same value; with no series stored yet the redraw does nothing.
        /// </summary>
        public Boolean enableGreen
        {
            set { m_enableGreen = value; fachPlanmäßigGehaltenToolStripMenuItem.Checked = value; this.fillChart(series); }
            get { return m_enableGreen; }
        }
        public Boolean enableOrange
        {
            set { m_enableOrange = value; fachAußerPlanToolStripMenuItem.Checked = value; this.fillChart(series); }
            get { return m_enableOrange; }
        }
        public Boolean enableRed
        {
            set { m_enableRed = value; fachNichtGehaltenToolStripMenuItem.Checked = value; this.fillChart(series); }
            get { return m_enableRed; }
        }
        public Boolean enableBlue
        {
            set { m_enableBlue = value; alleVorkommnisseToolStripMenuItem.Checked = value; this.fillChart(series); }
            get { return m_enableBlue; }
        }
        /// <summary>
        /// Host sets this once the control is ready; until then date changes only move the pickers
        /// themselves.
        /// </summary>
        public Boolean initDone
        {
            set { m_initDone = value; }
            get { return m_initDone; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised with the start and end picker values after a date change that both ValueChanged
        /// handlers let through.
        /// </summary>
        public delegate void TimeRangeChangedEventHandler(Object sender, TimeRangeChangedEventArgs e);
        public event TimeRangeChangedEventHandler TimeRangeChanged;
        /// <summary>
        /// Raised by button1_Click with the lock state as it is after the toggle.
        /// </summary>
        public delegate void LockButtonClickedEventHandler(Object sender, LockButtonClickedEventArgs e);
        public event LockButtonClickedEventHandler LockButtonClicked;
        #endregion

        #region Initialization
        /// <summary>
        /// InitializeComponent sets the enable flags while no series is stored, so the redraws
        /// those setters trigger return without touching the chart.
        /// </summary>
        public TimeChart()
		{
			InitializeComponent();
        	this.toolStripItemIdentifier1 = "series1";
			this.toolStripItemIdentifier2 = "series2";
			this.toolStripItemIdentifier3 = "series3";
			this.toolStripItemIdentifier4 = "series4";
		}
        #endregion

        #region ContextMenu
        /// <summary>
        /// The four CheckedChanged handlers route a menu check change into the matching enable
        /// property, which redraws the chart.
        /// </summary>
        private void fachPlanmäßigGehaltenToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            enableGreen = fachPlanmäßigGehaltenToolStripMenuItem.Checked;
        }

        private void fachAußerPlanToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            enableOrange = fachAußerPlanToolStripMenuItem.Checked;
        }

        private void fachNichtGehaltenToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            enableRed = fachNichtGehaltenToolStripMenuItem.Checked;
        }

        private void alleVorkommnisseToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            enableBlue = alleVorkommnisseToolStripMenuItem.Checked;
        }
        #endregion

        #region ChartAdaption
        /// <summary>
        /// Stores the array and redraws. If both pickers hold an identical DateTime it draws the
        /// one-day band; otherwise each enabled series gets all points of ser[0] to ser[3] in order
        /// and each disabled one is left empty. The array needs at least four entries; with null,
        /// only the stored array is cleared and the chart keeps its points.
        /// </summary>
        public void fillChart(Series[] ser)
		{
			this.series = ser;
			if (this.series != null)
			{
				// Equals compares the full DateTime, time of day included, so values on the same
				// day with different times take the multi-day path.
				if(this.dateTimePicker1.Value.Equals(this.dateTimePicker2.Value))
				{
					fillChartOneDay(ser, this.dateTimePicker1.Value);
				}
				else
				{
					#region planmäßig
					if (this.enableGreen)
					{
						this.chart1.Series["planmaessig"].Points.Clear();
						for (Int32 i = 0; i < ser[0].Points.Count; i++)
						{
							this.chart1.Series["planmaessig"].Points.Add(ser[0].Points[i]);
						}
					}
					else
					{
						this.chart1.Series["planmaessig"].Points.Clear();
					}
					#endregion

					#region außerhalb des planmäßigen Stundenplans
					if (this.enableOrange)
					{
						this.chart1.Series["ausserplan"].Points.Clear();
						for (Int32 i = 0; i < ser[1].Points.Count; i++)
						{
							this.chart1.Series["ausserplan"].Points.Add(ser[1].Points[i]);
						}
					}
					else
					{
						this.chart1.Series["ausserplan"].Points.Clear();
					}
					#endregion

					#region nicht gehalten
					if (this.enableRed)
					{
						this.chart1.Series["nichtgehalten"].Points.Clear();
						for (Int32 i = 0; i < ser[2].Points.Count; i++)
						{
							this.chart1.Series["nichtgehalten"].Points.Add(ser[2].Points[i]);
						}
					}
					else
					{
						this.chart1.Series["nichtgehalten"].Points.Clear();
					}
					#endregion

					#region blau=alle Vorkommnisse
					if (this.enableBlue)
					{
						this.chart1.Series["allevorkommnisse"].Points.Clear();
						for (Int32 i = 0; i < ser[3].Points.Count; i++)
						{
							this.chart1.Series["allevorkommnisse"].Points.Add(ser[3].Points[i]);
						}
					}
					else
					{
						this.chart1.Series["allevorkommnisse"].Points.Clear();
					}
					#endregion
				}
			}
		}

        /// <summary>
        /// Draws each enabled series as a flat band from 00:00 to 01:00 of the given day, at the Y
        /// value of the point whose X equals day in ser[0]. If no X matches, pos stays 0 and the
        /// first points are used. The same index is read from ser[1] to ser[3], so all four arrays
        /// must be aligned by index and hold at least pos + 1 points.
        /// </summary>
        public void fillChartOneDay(Series[] ser, DateTime day)
        {
            // In OLE Automation dates the one-hour window spans 1/24 of a day, about 0.0417.
            DateTime start = new DateTime(day.Year, day.Month, day.Day, 0, 0, 0);
            DateTime end = new DateTime(day.Year, day.Month, day.Day, 1, 0, 0);
            if (this.series != null)
            {
                int pos = 0;
                // Exact match against day.ToOADate(), so a day with a time part matches only a
                // point stored with that same time.
                for(int i = 0; i < ser[0].Points.Count; i++)
                {
                    DataPoint dp = ser[0].Points[i];
                    if (dp.XValue == day.ToOADate())
                    {
                        pos = i;
                        break;
                    }
                }
                #region planmäßig
                if (this.enableGreen)
                {
					this.chart1.Series["planmaessig"].Points.Clear();
                    this.chart1.Series["planmaessig"].Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(start.ToOADate(), ser[0].Points[pos].YValues[0]));
                    this.chart1.Series["planmaessig"].Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(end.ToOADate(), ser[0].Points[pos].YValues[0]));
				}
				else
				{
                    this.chart1.Series["planmaessig"].Points.Clear();
				}
				#endregion

				#region außerhalb des planmäßigen Stundenplans
				if (this.enableOrange)
				{
                    this.chart1.Series["ausserplan"].Points.Clear();
					this.chart1.Series["ausserplan"].Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(start.ToOADate(), ser[1].Points[pos].YValues[0]));
					this.chart1.Series["ausserplan"].Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(end.ToOADate(), ser[1].Points[pos].YValues[0]));
				}
				else
				{
					this.chart1.Series["ausserplan"].Points.Clear();
				}
				#endregion

				#region nicht gehalten
				if (this.enableRed)
				{
                    this.chart1.Series["nichtgehalten"].Points.Clear();
					this.chart1.Series["nichtgehalten"].Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(start.ToOADate(), ser[2].Points[pos].YValues[0]));
					this.chart1.Series["nichtgehalten"].Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(end.ToOADate(), ser[2].Points[pos].YValues[0]));
				}
				else
				{
					this.chart1.Series["nichtgehalten"].Points.Clear();
				}
				#endregion

				#region blau=alle Vorkommnisse
				if (this.enableBlue)
				{
                    this.chart1.Series["allevorkommnisse"].Points.Clear();
					this.chart1.Series["allevorkommnisse"].Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(start.ToOADate(), ser[3].Points[pos].YValues[0]));
					this.chart1.Series["allevorkommnisse"].Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(end.ToOADate(), ser[3].Points[pos].YValues[0]));
				}
				else
				{
					this.chart1.Series["allevorkommnisse"].Points.Clear();
				}
                #endregion

                // Fixes the axis to the one-hour window; the multi-day path of fillChart leaves
                // Minimum and Maximum unchanged, so the picker handlers are what set them again.
                this.chart1.ChartAreas[0].AxisX.Minimum = start.ToOADate();
                this.chart1.ChartAreas[0].AxisX.Maximum = end.ToOADate();
                this.chart1.ChartAreas[0].AxisX.ScaleView.Zoom(start.ToOADate(), end.ToOADate());
                this.chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            }
        }

        /// <summary>
        /// Uses semi-transparent light blue with alpha 120 for both border and fill.
        /// </summary>
        public void addColumnChart(Series ser)
        {
            Color borderColor = Color.FromArgb(120, 155, 155, 255);
            Color columnColor = Color.FromArgb(120, 200, 200, 255);
            this.addColumnChart(ser, borderColor, columnColor);
        }

        /// <summary>
        /// Styles the series as day-based columns, sorts its points by X descending and appends it
        /// after the four named series. fillChart and the tooltip only touch the named series and
        /// indexes 0 to 3, so points here are not redrawn or shown by them.
        /// </summary>
        public void addColumnChart(Series ser, Color borderCol, Color columnCol)
        {
            ser.ChartType = SeriesChartType.Column;
            ser.BorderWidth = 2;
            ser.Color = columnCol;
            ser.BorderColor = borderCol;
            ser.XValueType = ChartValueType.Date;
            ser.Sort(PointSortOrder.Descending, "X");
            this.chart1.Series.Add(ser);
            this.chart1.ChartAreas[0].AxisX.IsMarginVisible = false;
            this.chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
            this.chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
        }

        /// <summary>
        /// Counts by enumerating the chart's series, which gives the same value as Series.Count.
        /// </summary>
        private int numberOfSeries()
        {
            int z = 0;
            foreach (Series ser in chart1.Series)
            {
                z++;
            }
            return z;
        }
        #endregion

        #region Getter and Setter
        
        /// <summary>
        /// Assigning Value raises ValueChanged when it differs, so the axis update, lock handling
        /// and event rules of dateTimePicker1_ValueChanged apply; a value outside MinDate and
        /// MaxDate makes the picker throw.
        /// </summary>
        public void setStart(DateTime datetime) {
            this.dateTimePicker1.Value = datetime;
        }

        public DateTime getStart() {
            return this.dateTimePicker1.Value;
        }

        public void setEnd(DateTime datetime) {
            this.dateTimePicker2.Value = datetime;
        }

        public DateTime getEnd()
        {
            return this.dateTimePicker2.Value;
        }

        /// <summary>
        /// Both pickers share one allowed range; MinDate is assigned before MaxDate on each picker,
        /// so a new minimum above the picker's current maximum fails on the first assignment.
        /// </summary>
        public void setBarriers(DateTime minDate, DateTime maxDate)
        {
            this.dateTimePicker1.MinDate = minDate;
            this.dateTimePicker1.MaxDate = maxDate;
            this.dateTimePicker2.MinDate = minDate;
            this.dateTimePicker2.MaxDate = maxDate;
        }

        /// <summary>
        /// Start is set first. When initDone is true its handler runs before the end is set:
        /// unlocked, a start not before the current end copies start into the end picker; locked,
        /// the end moves to start plus difference. setEnd then overwrites the end, but
        /// dateTimePicker2_ValueChanged only acts while allowTimeRangeChangedEvent is true.
        /// </summary>
        public void setTimeRange(DateTime start,DateTime end){
            this.setStart(start);
            this.setEnd(end);
        }

        /// <summary>
        /// Setting this changes how many days each wheel event moves timeChartScale.
        /// </summary>
        public void setZoomFactor(Int32 faktor)
        {
            this.zoomFactor = faktor;
        }

        public Int32 getZoomFactor()
        {
            return this.zoomFactor;
        }

        #endregion

        #region Events of TimeChart
        /// <summary>
        /// Blocks TimeRangeChanged while a calendar is open and records both values so CloseUp can
        /// tell whether anything changed.
        /// </summary>
        private void dateTimePicker_DropDown(object sender, EventArgs e)
        {
            allowTimeRangeChangedEvent = false;
            Console.WriteLine("TimeRangeEvents are forbidden");
            oldStart = this.dateTimePicker1.Value;
            oldEnd = this.dateTimePicker2.Value;
            Console.WriteLine("oldStart: " + oldStart.ToString());
            Console.WriteLine("oldEnd: " + oldEnd.ToString());
            // Any sender other than dateTimePicker1 counts as dateTimePicker2.
            if (sender == dateTimePicker1)
            {
                dateTimePicker1Open = true;
            }
            else 
            {
                dateTimePicker2Open = true;
            }
        }

        /// <summary>
        /// While the calendar was open the ValueChanged handler skipped its work, so this replays
        /// it once. The open flag is cleared first so the replayed handler does not skip again, and
        /// the event gate is open only during the replay.
        /// </summary>
        private void dateTimePicker_CloseUp(object sender, EventArgs e)
        {
            allowTimeRangeChangedEvent = true;
            Console.WriteLine("TimeRangeEvents are allowed");
            if (sender == dateTimePicker1)
            {
                dateTimePicker1Open = false;
            }
            else
            {
                dateTimePicker2Open = false;
            }
            // The replay runs if either picker differs from its DropDown value, since dropping one
            // picker can also have moved the other through the lock or ordering rules.
            if (!(oldStart.Equals(this.dateTimePicker1.Value)) || !(oldEnd.Equals(this.dateTimePicker2.Value)))
            {
                if (sender == dateTimePicker1)
                {
                    dateTimePicker1_ValueChanged(sender, e);
                }
                else
                {
                    dateTimePicker2_ValueChanged(sender, e);
                }
            }
            // Closed again so later programmatic or keyboard changes do not raise
            // TimeRangeChanged.
            allowTimeRangeChangedEvent = false;
        }

        /// <summary>
        /// Runs only when initDone and allowTimeRangeChangedEvent are both true, so outside a
        /// CloseUp replay an end change does nothing here. Unlocked, a start earlier than the end
        /// moves only the axis maximum; otherwise the start is pulled to the end and both bounds
        /// are set. Locked, the start follows at end minus difference: with a span of 7 days,
        /// moving the end from day 10 to day 12 sets the start to day 5. Exceptions are printed and
        /// swallowed, leaving any steps already done in place.
        /// </summary>
        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            if (initDone && allowTimeRangeChangedEvent)
            {
                if (!dateTimePicker2Open)
                {
                    if (!locked)
                    {
                        try
                        {
                            if (dateTimePicker1.Value < dateTimePicker2.Value)
                            {
                                this.chart1.ChartAreas[0].AxisX.Maximum = dateTimePicker2.Value.ToOADate();
                            }
                            else
                            {
                                // Assigning the start picker here raises
                                // dateTimePicker1_ValueChanged within this call, which runs since
                                // initDone is true.
                                dateTimePicker1.Value = this.dateTimePicker2.Value;
                                this.chart1.ChartAreas[0].AxisX.Minimum = dateTimePicker1.Value.ToOADate();
                                this.chart1.ChartAreas[0].AxisX.Maximum = dateTimePicker2.Value.ToOADate();
                            }
                            // Sets the view to the whole range between the new axis bounds.
                            this.chart1.ChartAreas[0].AxisX.ScaleView.Zoom(this.chart1.ChartAreas[0].AxisX.Minimum, this.chart1.ChartAreas[0].AxisX.Maximum);
                            // Records the span a later lock will keep.
                            this.difference = dateTimePicker2.Value.Subtract(dateTimePicker1.Value);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.StackTrace);
                        }
                    }
                    else
                    {
                        try
                        {
                            // Scroll position is saved before the bounds change and restored after
                            // the zoom, so the visible window keeps its place.
                            Double posi = this.chart1.ChartAreas[0].AxisX.ScaleView.Position;
                            dateTimePicker1.Value = dateTimePicker2.Value.Subtract(this.difference);
                            this.chart1.ChartAreas[0].AxisX.Minimum = dateTimePicker1.Value.ToOADate();
                            this.chart1.ChartAreas[0].AxisX.Maximum = dateTimePicker2.Value.ToOADate();
                            this.chart1.ChartAreas[0].AxisX.ScaleView.Zoom(this.chart1.ChartAreas[0].AxisX.Minimum, this.chart1.ChartAreas[0].AxisX.Maximum);
                            this.chart1.ChartAreas[0].AxisX.ScaleView.Scroll(posi);
                        }
                        catch (Exception ex) 
                        {
                            Console.WriteLine(ex.StackTrace);
                        }
                    }

                    // Event arguments read the pickers after all adjustments, so listeners see the
                    // corrected pair.
                    if (allowTimeRangeChangedEvent)
                    {
                        TimeRangeChangedEventArgs args = new TimeRangeChangedEventArgs(this.dateTimePicker1.Value, this.dateTimePicker2.Value);
                        if (TimeRangeChanged != null)
                        {
                            TimeRangeChanged(this, args);
                            Console.WriteLine("TimeRangeChanged");
                        }
                    }
                }
                // Runs even while the calendar is open, after any zoom done above.
                this.chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            }
        }

        /// <summary>
        /// Unlike the end-date handler, this one runs whenever initDone is true, including
        /// programmatic and keyboard changes; only the event is gated by
        /// allowTimeRangeChangedEvent. Unlocked, a start earlier than the end moves only the axis
        /// minimum; otherwise the end is set equal to the start.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            if (initDone)
            {
                if (!dateTimePicker1Open)
                {
                    if (!locked)
                    {
                        try
                        {
                            if (dateTimePicker1.Value < dateTimePicker2.Value)
                            {
                                this.chart1.ChartAreas[0].AxisX.Minimum = dateTimePicker1.Value.ToOADate();
                            }
                            else
                            {
                                // Setting the end picker raises dateTimePicker2_ValueChanged,
                                // which only acts while allowTimeRangeChangedEvent is true.
                                dateTimePicker2.Value = this.dateTimePicker1.Value;
                                this.chart1.ChartAreas[0].AxisX.Minimum = dateTimePicker1.Value.ToOADate();
                                this.chart1.ChartAreas[0].AxisX.Maximum = dateTimePicker2.Value.ToOADate();
                            }
                            this.chart1.ChartAreas[0].AxisX.ScaleView.Zoom(this.chart1.ChartAreas[0].AxisX.Minimum, this.chart1.ChartAreas[0].AxisX.Maximum);
                            this.difference = dateTimePicker2.Value.Subtract(dateTimePicker1.Value);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.StackTrace);
                        }
                    }
                    else
                    {
                        try
                        {
                            Double posi = this.chart1.ChartAreas[0].AxisX.ScaleView.Position;
                            // Locked mode keeps the span: with difference 7 days, moving the start
                            // to day 3 sets the end to day 10.
                            dateTimePicker2.Value = dateTimePicker1.Value.Add(this.difference);
                            this.chart1.ChartAreas[0].AxisX.Minimum = dateTimePicker1.Value.ToOADate();
                            this.chart1.ChartAreas[0].AxisX.Maximum = dateTimePicker2.Value.ToOADate();
                            this.chart1.ChartAreas[0].AxisX.ScaleView.Zoom(this.chart1.ChartAreas[0].AxisX.Minimum, this.chart1.ChartAreas[0].AxisX.Maximum);
                            this.chart1.ChartAreas[0].AxisX.ScaleView.Scroll(posi);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex.StackTrace);
                        }
                    }

                    if (allowTimeRangeChangedEvent)
                    {
                        TimeRangeChangedEventArgs args = new TimeRangeChangedEventArgs(this.dateTimePicker1.Value, this.dateTimePicker2.Value);
                        if (TimeRangeChanged != null)
                        {
                            TimeRangeChanged(this, args);
                            Console.WriteLine("TimeRangeChanged");
                        }
                    }
                }
                this.chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            }
        }

        /// <summary>
        /// with the help of this function you are able to get the nearest DataPoint when you are hoovering forward a DataPoint 
        /// in a BarSeries. (without this function you have to hoover exactly above the datapoint to get the part of the line)
        /// </summary>
        /// <param name="e">MouseEventArgs for calculating the position</param>
        /// <param name="result">HittestResult for calculating</param>
        /// <returns>the index of the nearest DataPoint</returns>
        private Int32 GetNearestPointIndex(MouseEventArgs e, HitTestResult result)
        {
            // The hit test reports point i under the cursor; this compares the cursor X with the
            // pixel midpoint between point i and point i - 1, taking i - 1 from the first
            // non-empty of chart series 0 to 3. Example: point i at 200 px and i - 1 at 100 px
            // give a midpoint of 150, so a cursor at 140 returns i - 1 and at 160 returns i. Index
            // 0 is returned unchanged. The caller only calls this for data-point hits.
            int finalPointIndex = result.PointIndex;
            if (result.PointIndex > 0)
            {
                DataPoint point = result.Object as DataPoint;
                double pixelX = this.chart1.ChartAreas[0].AxisX.ValueToPixelPosition(point.XValue);
                DataPoint nearestPoint;
                if (this.chart1.Series[0].Points.Count > 0)
                {
                    nearestPoint = this.chart1.Series[0].Points[result.PointIndex - 1];
                }
                else if (this.chart1.Series[1].Points.Count > 0)
                {
                    nearestPoint = this.chart1.Series[1].Points[result.PointIndex - 1];
                }
                else if (this.chart1.Series[2].Points.Count > 0)
                {
                    nearestPoint = this.chart1.Series[2].Points[result.PointIndex - 1];
                }
                else if (this.chart1.Series[3].Points.Count > 0)
                {
                    nearestPoint = this.chart1.Series[3].Points[result.PointIndex - 1];
                }
                else
                {
                    return finalPointIndex;
                }
                double nearestPixelX = this.chart1.ChartAreas[0].AxisX.ValueToPixelPosition(nearestPoint.XValue);
                double MiddlePointOfBoth = nearestPixelX + ((pixelX - nearestPixelX) / 2);
                if (e.X < MiddlePointOfBoth)
                {
                    finalPointIndex = result.PointIndex - 1;
                }
            }
            return finalPointIndex;
        }

        /// <summary>
        /// Sets the cursor over the plot, then builds or clears the tooltip depending on whether a
        /// data point was hit.
        /// </summary>
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            var hit = this.chart1.HitTest(e.X, e.Y);
            if (hit.ChartElementType == ChartElementType.PlottingArea || hit.ChartElementType == ChartElementType.DataPoint || hit.ChartElementType == ChartElementType.Gridlines)
			{
				try
				{
                    // Builds the cursor from a resource through CursorConverter; if that throws, a
                    // cross cursor is used.
                    this.chart1.Cursor = (System.Windows.Forms.Cursor)new CursorConverter().ConvertFrom(ValbeRaResource.TimeChartCursor);
				}
				catch (Exception)
				{
                    this.chart1.Cursor = Cursors.Cross;
				}
                // Gives the chart focus, since Windows Forms sends wheel events to the focused
                // control and chart1_MouseWheel needs them.
                this.chart1.Select();
			}
			else
			{
                this.chart1.Cursor = Cursors.Default;
            }      

            string res = "";
            if (hit.ChartElementType == ChartElementType.DataPoint)			
            {
                DataPoint dp = new DataPoint();
                // The returned index is read from every enabled series, so they must hold at least
                // that many points.
                int num = GetNearestPointIndex(e, hit);
                // The header and the point for the date come from the first enabled series in menu
                // order; with none enabled the date comes from an empty new point and no header is
                // written.
                if (enableGreen)
                {
                    dp = this.chart1.Series["planmaessig"].Points[num];
                    res = "<html><head>";
					res = res + "<title>";
					res = res + "</title>";
					res = res + "</head><body>";
                }
                else if (enableOrange)
                {
                    dp = this.chart1.Series["ausserplan"].Points[num];
                    res = "<html><head>";
					res = res + "<title>";
					res = res + "</title>";
					res = res + "</head><body>";
                }
                else if (enableRed)
                {
                    dp = this.chart1.Series["nichtgehalten"].Points[num];
                    res = "<html><head>";
					res = res + "<title>";
					res = res + "</title>";
					res = res + "</head><body>";
                }
                else if (enableBlue)
                {
                    dp = this.chart1.Series["allevorkommnisse"].Points[num];
                    res = "<html><head>";
					res = res + "<title>";
					res = res + "</title>";
					res = res + "</head><body>";
                }
                // Takes the first ten characters of the current culture's default DateTime string,
                // which covers the date for a ten-character format such as dd.MM.yyyy.
                res = res + "<em>" + DateTime.FromOADate(dp.XValue).ToString().Substring(0, 10) + "</em><BLOCKQUOTE>";
                #region green
                // One colored line per enabled series, each showing its Y value followed by the
                // menu item's text as label.
                if (enableGreen)
                {
                    dp = this.chart1.Series["planmaessig"].Points[num];
                    res = res + "<span style='color:green'>" + dp.YValues[0] + " " + fachPlanmäßigGehaltenToolStripMenuItem.Text + "</span><br>";
                }
                #endregion
                #region orange
                if (enableOrange)
                {
                    dp = this.chart1.Series["ausserplan"].Points[num];
                    res = res + "<span style='color:darkorange'>" + dp.YValues[0] + " " + fachAußerPlanToolStripMenuItem.Text + "</span><br>";
                }
                #endregion
                #region red
                if (enableRed)
                {
                    dp = this.chart1.Series["nichtgehalten"].Points[num];
                    res = res + "<span style='color:red'>" + dp.YValues[0] + " " + fachNichtGehaltenToolStripMenuItem.Text + "</span><br>";
                }
                #endregion
                #region blue
                if (enableBlue)
                {
                    dp = this.chart1.Series["allevorkommnisse"].Points[num];
                    // The blue total line is set off from the others by a horizontal rule.
                    res = res + "<hr />" + "<span style='color:blue'>" + dp.YValues[0] + " " + alleVorkommnisseToolStripMenuItem.Text + "</span><br>";
                }
                #endregion
                this.c1SuperTooltip1.SetToolTip(this.chart1, res);
                this.c1SuperTooltip1.Active = true;
            }
            else
            {
                // Clearing the text as well keeps a stale tooltip from showing when it is
                // activated again.
                this.c1SuperTooltip1.Active = false;
                this.c1SuperTooltip1.SetToolTip(this.chart1, "");
            }
        }

        #region menuEntries from TimeChart
        /// <summary>
        /// One label sets the menu text, which the tooltip also shows, and the legend text of
        /// series 0; the legend is disabled in InitializeComponent, so that text is not drawn
        /// unless it is enabled. Items 2 to 4 map to series 1 to 3.
        /// </summary>
        public void setMenuItem1Text(String text)
        {
            this.fachPlanmäßigGehaltenToolStripMenuItem.Text = text;
			this.toolStripItemIdentifier1 = text;
            this.chart1.Series[0].LegendText = text;
        }

        public void setMenuItem2Text(String text)
        {
            this.fachAußerPlanToolStripMenuItem.Text = text;
			this.toolStripItemIdentifier2 = text;
            this.chart1.Series[1].LegendText = text;
        }

        public void setMenuItem3Text(String text)
        {
            this.fachNichtGehaltenToolStripMenuItem.Text = text;
			this.toolStripItemIdentifier3 = text;
            this.chart1.Series[2].LegendText = text;
        }

        public void setMenuItem4Text(String text)
        {
            this.alleVorkommnisseToolStripMenuItem.Text = text;
			this.toolStripItemIdentifier4 = text;
            this.chart1.Series[3].LegendText = text;
        }

        /// <summary>
        /// The argument is ignored; the four getters return the menu item's current text.
        /// </summary>
        public String getMenuItem1Text(String text)
        {
            return this.fachPlanmäßigGehaltenToolStripMenuItem.Text;
        }

        public String getMenuItem2Text(String text)
        {
            return this.fachAußerPlanToolStripMenuItem.Text;
        }

        public String getMenuItem3Text(String text)
        {
            return this.fachNichtGehaltenToolStripMenuItem.Text;
        }

        public String getMenuItem4Text(String text)
        {
            return this.alleVorkommnisseToolStripMenuItem.Text;
        }

        #endregion

        /// <summary>
        /// label1 sits above the start picker and label2 above the end picker.
        /// </summary>
        public void setVonDatumText(String text)
        {
            this.label1.Text = text;
        }

        public void setBisDatumText(String text)
        {
            this.label2.Text = text;
        }

        /// <summary>
        /// Does nothing when both pickers hold the same value, the one-day view. The counter moves
        /// by zoomFactor in the direction of the wheel: with zoomFactor 1 and a counter of 3, a
        /// Delta of +120 gives 4 and -240 gives 2, since only the sign of Delta counts. Axis bounds
        /// are truncated to whole OLE days. If the resulting view equals the whole truncated range,
        /// or is one day wide, the step is undone by restoring oldTimeChartScale.
        /// </summary>
        private void chart1_MouseWheel(object sender, MouseEventArgs e)
		{
			if (!this.dateTimePicker1.Value.Equals(this.dateTimePicker2.Value))
			{
                var minimum = (int)this.chart1.ChartAreas[0].AxisX.Minimum;
                var maximum = (int)this.chart1.ChartAreas[0].AxisX.Maximum;

                var startPos = (int)this.chart1.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                var endPos = (int)this.chart1.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
                
                // Guards the sign computation against a zero Delta, which would divide by zero.
                if (Math.Abs(e.Delta) != 0)
                {
                    this.timeChartScale += (zoomFactor * (e.Delta / Math.Abs(e.Delta)));
                }
                this.chart1.ChartAreas[0].AxisX.ScaleView.Zoom(minimum + this.timeChartScale, maximum - this.timeChartScale, DateTimeIntervalType.Days);
                startPos = (int)this.chart1.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
                endPos = (int)this.chart1.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
                
                // A view that still covers the whole range restores the previous counter and zooms
                // back to the full range.
                if (minimum == startPos && maximum == endPos)
                {
                    this.timeChartScale = this.oldTimeChartScale;
                    this.chart1.ChartAreas[0].AxisX.ScaleView.Zoom(minimum + this.timeChartScale, maximum - this.timeChartScale, DateTimeIntervalType.Days);
                    this.chart1.ChartAreas[0].AxisX.ScaleView.Zoom(minimum, maximum, DateTimeIntervalType.Days);
                }
                else
                {
                    // A one-day view returns before the counter is saved, so the next wheel event
                    // starts from the restored value.
                    if ((int)this.chart1.ChartAreas[0].AxisX.ScaleView.Size == 1)
                    {
                        this.timeChartScale = this.oldTimeChartScale;
                        return;
                    }
                }
                this.oldTimeChartScale = this.timeChartScale;
            }
		}
		/// <summary>
		/// Overwrites the wheel counter from the view size after the user zooms or scrolls: a view
		/// 10 wide gives 17.
		/// </summary>
		public void chart1_AxisViewChanged(object sender, System.Windows.Forms.DataVisualization.Charting.ViewEventArgs e)
		{
            this.timeChartScale = 27 - (int)this.chart1.ChartAreas[0].AxisX.ScaleView.Size;
		}

        /// <summary>
        /// Toggles the lock and its image, then reports the new state; the span kept while locked
        /// is the last one recorded by an unlocked date change.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (locked)
            {
                this.button1.Image = ValbeRaResource.unlocked;
                locked = false;
            }
            else
            {
                this.button1.Image = ValbeRaResource.locked;
                locked = true;
            }
            LockButtonClickedEventArgs args = new LockButtonClickedEventArgs(locked);
            if (LockButtonClicked != null)
            {
                LockButtonClicked(this, args);
            }
        }

        private void TimeChart_Load(object sender, EventArgs e)
        {

        }

        private void TimeChart_MouseClick(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region main contextMenuStrip in TimeChart
        /// <summary>
        /// The four Click handlers flip the check, which reaches the enable property through
        /// CheckedChanged and redraws; the fillChart call here redraws again with the same flags.
        /// </summary>
        private void fachPlanmäßigGehaltenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.fachPlanmäßigGehaltenToolStripMenuItem.Checked)
            {
                this.fachPlanmäßigGehaltenToolStripMenuItem.Checked = false;
            }
            else
            {
                this.fachPlanmäßigGehaltenToolStripMenuItem.Checked = true;
            }
            this.fillChart(this.series);
        }

        private void fachAußerPlanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.fachAußerPlanToolStripMenuItem.Checked)
            {
                this.fachAußerPlanToolStripMenuItem.Checked = false;
            }
            else
            {
                this.fachAußerPlanToolStripMenuItem.Checked = true;
            }
            this.fillChart(this.series);
        }

        private void fachNichtGehaltenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.fachNichtGehaltenToolStripMenuItem.Checked)
            {
                this.fachNichtGehaltenToolStripMenuItem.Checked = false;
            }
            else
            {
                this.fachNichtGehaltenToolStripMenuItem.Checked = true;
            }
            this.fillChart(this.series);
        }

        private void alleVorkommnisseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.alleVorkommnisseToolStripMenuItem.Checked)
            {
                this.alleVorkommnisseToolStripMenuItem.Checked = false;
            }
            else
            {
                this.alleVorkommnisseToolStripMenuItem.Checked = true;
            }
            this.fillChart(this.series);
        }

        /// <summary>
        /// Sets the lock and its image without raising LockButtonClicked.
        /// </summary>
        public void setLockedButton(Boolean value)
        {
            this.locked = value;
            if (this.locked)
            {
                this.button1.Image = ValbeRaResource.locked;
            }
            else
            {
                this.button1.Image = ValbeRaResource.unlocked;
            }
        }

        /// <summary>
        /// The scrollbar line uses the background color as well as the background itself.
        /// </summary>
        public void setColors(System.Drawing.Color background, System.Drawing.Color buttoncolor)
        {
            this.chart1.ChartAreas["ChartArea1"].AxisX.ScrollBar.BackColor = background;
            this.chart1.ChartAreas["ChartArea1"].AxisX.ScrollBar.ButtonColor = buttoncolor;
            this.chart1.ChartAreas["ChartArea1"].AxisX.ScrollBar.LineColor = background;
        }
        #endregion
    }
}
