/*
 * Combines a teacher view, a class view, a main statistics view, a report-settings panel and a
 * navigation bar into one control that shows one of them at a time. Callers push the shared data
 * (date range, names, time grid, hash tables, theme) through the setters, and each setter fans it
 * out to the child views; setInitDone is called once that data is in place. Events from the
 * children (time range, lock button, teacher or class change, absence-reason filter, tab change,
 * grid clicks) either update the other children or are raised again from this control's own
 * events. The old*Visibility flags remember the last chosen view so that it can be restored after
 * the report panel, and EventsSuspended keeps programmatic checkmark changes from raising the
 * weekday filter event.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ValbeRa.Events;

namespace ValbeRa
{
    public class VtrStatistikTotalWindow : UserControl
    {
        /// <summary>
        /// Invocation list behind TimeRangeChanged; null while nobody has subscribed.
        /// timeChart_TimeRangeChanged raises it.
        /// </summary>
        private VtrStatistikTotalWindow.TimeRangeChangedEventHandler timeRangeChangedHandler;

        /// <summary>
        /// Invocation list behind LehrerChanged; OnLehrerChanged raises it when the teacher view
        /// reports a change.
        /// </summary>
        private VtrStatistikTotalWindow.LehrerChangedEventHandler lehrerChangedHandler;

        /// <summary>
        /// Invocation list behind KlasseChanged; OnKlasseChanged raises it when the class view
        /// reports a change.
        /// </summary>
        private VtrStatistikTotalWindow.KlasseChangedEventHandler klasseChangedHandler;

        /// <summary>
        /// Invocation list behind AbsenceReasonFilter; OnAbsenceReasonChanged raises it for the
        /// filter events of all three views.
        /// </summary>
        private VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler absenceReasonFilterHandler;

        /// <summary>
        /// Invocation list behind WochentagsverteilungFilterChanged. InitializeComponent subscribes
        /// OnWochentagsverteilungFilterChanged to this control's own event, so the field is not
        /// null after construction unless that handler is removed again.
        /// </summary>
        private VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler wochentagsverteilungFilterHandler;

        /// <summary>
        /// Invocation list behind VtrListeTabChanged; OnSelectedTabChanged raises it when a tab in
        /// the teacher or class view changes.
        /// </summary>
        private VtrStatistikTotalWindow.VtrListeTabChangedEventHandler vtrListeTabChangedHandler;

        public bool currentlyChangingListCheckBox = false;

        /// <summary>
        /// Together with the two flags below, records which view was visible before the report
        /// panel was shown, so that leaving the report tab restores it. The setView* methods also
        /// write all three flags, so the restore goes back to the view chosen most recently.
        /// </summary>
        public bool oldMainViewVisibility = true;

        public bool oldKlassenViewVisibility = false;

        public bool oldLehrerViewVisibility = false;

        /// <summary>
        /// Written only by the startDate property; setStart and setTimeRange leave it unchanged and
        /// set the views' own startDate instead.
        /// </summary>
        protected DateTime m_startDate;

        /// <summary>
        /// One context menu shared by the weekday-distribution grids of all three views, so its two
        /// checkmarks are the same whichever view is shown.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

        protected DateTime m_endDate;

        private System.Windows.Forms.ToolStripMenuItem entfallToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem vtrToolStripMenuItem;

        /// <summary>
        /// Backing field for Theme. The setter reads it back through the getter, so it must hold
        /// the new value before the children are coloured.
        /// </summary>
        private VtrStatistikTheme m_CTheme;

        private IContainer components = null;
        
        /// <summary>
        /// The children are public fields, so code outside this class can reach them and their
        /// inner controls directly. The three views are all docked to fill the control at the same
        /// position, so only the visibility flags decide which one is seen.
        /// </summary>
        public VtrStatistikLehrerView vtrStatistikLehrerView1;

        public VtrStatistikKlassenView vtrStatistikKlassenView1;

        public VtrStatistikMainView vtrStatistikMainView1;

        public ReportSettingsPanel reportSettingsPanel1;

        public VtrStatistikNavigationButtons vtrStatistikNavigationButtons1;

        /// <summary>
        /// Raised after a time range change on any of the three time charts has been copied to the
        /// other two.
        /// </summary>
        public event VtrStatistikTotalWindow.TimeRangeChangedEventHandler TimeRangeChanged
        {
            add
            {
                VtrStatistikTotalWindow.TimeRangeChangedEventHandler timeRangeChangedEventHandler = this.timeRangeChangedHandler;
                VtrStatistikTotalWindow.TimeRangeChangedEventHandler timeRangeChangedEventHandler2;
                // Lock-free add: take a snapshot of the list, build the combined list from it, and
                // store it only if the field still holds the snapshot. Otherwise retry, so a
                // concurrent add or remove on another thread cannot be lost.
                do
                {
                    timeRangeChangedEventHandler2 = timeRangeChangedEventHandler;
                    // Combining with a null snapshot returns the new handler by itself, which is
                    // how the first subscriber is added.
                    VtrStatistikTotalWindow.TimeRangeChangedEventHandler value2 = (VtrStatistikTotalWindow.TimeRangeChangedEventHandler)Delegate.Combine(timeRangeChangedEventHandler2, value);
                    // CompareExchange returns the value it actually found. If that differs from
                    // the snapshot, another thread changed the field in between, and the loop runs
                    // again starting from that newer list.
                    timeRangeChangedEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.TimeRangeChangedEventHandler>(ref this.timeRangeChangedHandler, value2, timeRangeChangedEventHandler2);
                }
                while((object)timeRangeChangedEventHandler != (object)timeRangeChangedEventHandler2);
            }
            remove
            {
                VtrStatistikTotalWindow.TimeRangeChangedEventHandler timeRangeChangedEventHandler = this.timeRangeChangedHandler;
                VtrStatistikTotalWindow.TimeRangeChangedEventHandler timeRangeChangedEventHandler2;
                // Same retry loop as in add, but building the new list with Delegate.Remove.
                do
                {
                    timeRangeChangedEventHandler2 = timeRangeChangedEventHandler;
                    // Delegate.Remove drops the last occurrence of the handler and returns the
                    // list unchanged if it is not present. Removing the only subscriber gives
                    // null, which the raising code checks for.
                    VtrStatistikTotalWindow.TimeRangeChangedEventHandler value2 = (VtrStatistikTotalWindow.TimeRangeChangedEventHandler)Delegate.Remove(timeRangeChangedEventHandler2, value);
                    timeRangeChangedEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.TimeRangeChangedEventHandler>(ref this.timeRangeChangedHandler, value2, timeRangeChangedEventHandler2);
                }
                while((object)timeRangeChangedEventHandler != (object)timeRangeChangedEventHandler2);
            }
        }

        /// <summary>
        /// Same lock-free add and remove pattern as TimeRangeChanged. The arguments come unchanged
        /// from the teacher view, and the sender stays the teacher view.
        /// </summary>
        public event VtrStatistikTotalWindow.LehrerChangedEventHandler LehrerChanged
        {
            add
            {
                VtrStatistikTotalWindow.LehrerChangedEventHandler lehrerChangedEventHandler = this.lehrerChangedHandler;
                VtrStatistikTotalWindow.LehrerChangedEventHandler lehrerChangedEventHandler2;
                do
                {
                    lehrerChangedEventHandler2 = lehrerChangedEventHandler;
                    VtrStatistikTotalWindow.LehrerChangedEventHandler value2 = (VtrStatistikTotalWindow.LehrerChangedEventHandler)Delegate.Combine(lehrerChangedEventHandler2, value);
                    lehrerChangedEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.LehrerChangedEventHandler>(ref this.lehrerChangedHandler, value2, lehrerChangedEventHandler2);
                }
                while((object)lehrerChangedEventHandler != (object)lehrerChangedEventHandler2);
            }
            remove
            {
                VtrStatistikTotalWindow.LehrerChangedEventHandler lehrerChangedEventHandler = this.lehrerChangedHandler;
                VtrStatistikTotalWindow.LehrerChangedEventHandler lehrerChangedEventHandler2;
                do
                {
                    lehrerChangedEventHandler2 = lehrerChangedEventHandler;
                    VtrStatistikTotalWindow.LehrerChangedEventHandler value2 = (VtrStatistikTotalWindow.LehrerChangedEventHandler)Delegate.Remove(lehrerChangedEventHandler2, value);
                    lehrerChangedEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.LehrerChangedEventHandler>(ref this.lehrerChangedHandler, value2, lehrerChangedEventHandler2);
                }
                while((object)lehrerChangedEventHandler != (object)lehrerChangedEventHandler2);
            }
        }

        /// <summary>
        /// Same lock-free add and remove pattern as TimeRangeChanged. It passes on the class view's
        /// KlasseChanged with that view as the sender.
        /// </summary>
        public event VtrStatistikTotalWindow.KlasseChangedEventHandler KlasseChanged
        {
            add
            {
                VtrStatistikTotalWindow.KlasseChangedEventHandler klasseChangedEventHandler = this.klasseChangedHandler;
                VtrStatistikTotalWindow.KlasseChangedEventHandler klasseChangedEventHandler2;
                do
                {
                    klasseChangedEventHandler2 = klasseChangedEventHandler;
                    VtrStatistikTotalWindow.KlasseChangedEventHandler value2 = (VtrStatistikTotalWindow.KlasseChangedEventHandler)Delegate.Combine(klasseChangedEventHandler2, value);
                    klasseChangedEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.KlasseChangedEventHandler>(ref this.klasseChangedHandler, value2, klasseChangedEventHandler2);
                }
                while((object)klasseChangedEventHandler != (object)klasseChangedEventHandler2);
            }
            remove
            {
                VtrStatistikTotalWindow.KlasseChangedEventHandler klasseChangedEventHandler = this.klasseChangedHandler;
                VtrStatistikTotalWindow.KlasseChangedEventHandler klasseChangedEventHandler2;
                do
                {
                    klasseChangedEventHandler2 = klasseChangedEventHandler;
                    VtrStatistikTotalWindow.KlasseChangedEventHandler value2 = (VtrStatistikTotalWindow.KlasseChangedEventHandler)Delegate.Remove(klasseChangedEventHandler2, value);
                    klasseChangedEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.KlasseChangedEventHandler>(ref this.klasseChangedHandler, value2, klasseChangedEventHandler2);
                }
                while((object)klasseChangedEventHandler != (object)klasseChangedEventHandler2);
            }
        }

        /// <summary>
        /// Same lock-free add and remove pattern as TimeRangeChanged. It passes on absence-reason
        /// filter events from the main, teacher and class views.
        /// </summary>
        public event VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler AbsenceReasonFilter
        {
            add
            {
                VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler absenceReasonFilterEventHandler = this.absenceReasonFilterHandler;
                VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler absenceReasonFilterEventHandler2;
                do
                {
                    absenceReasonFilterEventHandler2 = absenceReasonFilterEventHandler;
                    VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler value2 = (VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler)Delegate.Combine(absenceReasonFilterEventHandler2, value);
                    absenceReasonFilterEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler>(ref this.absenceReasonFilterHandler, value2, absenceReasonFilterEventHandler2);
                }
                while((object)absenceReasonFilterEventHandler != (object)absenceReasonFilterEventHandler2);
            }
            remove
            {
                VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler absenceReasonFilterEventHandler = this.absenceReasonFilterHandler;
                VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler absenceReasonFilterEventHandler2;
                do
                {
                    absenceReasonFilterEventHandler2 = absenceReasonFilterEventHandler;
                    VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler value2 = (VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler)Delegate.Remove(absenceReasonFilterEventHandler2, value);
                    absenceReasonFilterEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.AbsenceReasonFilterEventHandler>(ref this.absenceReasonFilterHandler, value2, absenceReasonFilterEventHandler2);
                }
                while((object)absenceReasonFilterEventHandler != (object)absenceReasonFilterEventHandler2);
            }
        }

        /// <summary>
        /// Same lock-free add and remove pattern as TimeRangeChanged. Raised when one of the two
        /// context-menu items changes its checkmark.
        /// </summary>
        public event VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler WochentagsverteilungFilterChanged
        {
            add
            {
                VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler wochentagsverteilungFilterEventHandler = this.wochentagsverteilungFilterHandler;
                VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler wochentagsverteilungFilterEventHandler2;
                do
                {
                    wochentagsverteilungFilterEventHandler2 = wochentagsverteilungFilterEventHandler;
                    VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler value2 = (VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler)Delegate.Combine(wochentagsverteilungFilterEventHandler2, value);
                    wochentagsverteilungFilterEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler>(ref this.wochentagsverteilungFilterHandler, value2, wochentagsverteilungFilterEventHandler2);
                }
                while((object)wochentagsverteilungFilterEventHandler != (object)wochentagsverteilungFilterEventHandler2);
            }
            remove
            {
                VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler wochentagsverteilungFilterEventHandler = this.wochentagsverteilungFilterHandler;
                VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler wochentagsverteilungFilterEventHandler2;
                do
                {
                    wochentagsverteilungFilterEventHandler2 = wochentagsverteilungFilterEventHandler;
                    VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler value2 = (VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler)Delegate.Remove(wochentagsverteilungFilterEventHandler2, value);
                    wochentagsverteilungFilterEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler>(ref this.wochentagsverteilungFilterHandler, value2, wochentagsverteilungFilterEventHandler2);
                }
                while((object)wochentagsverteilungFilterEventHandler != (object)wochentagsverteilungFilterEventHandler2);
            }
        }

        /// <summary>
        /// Same lock-free add and remove pattern as TimeRangeChanged. Raised when the tab control
        /// inside the teacher or class view switches tabs.
        /// </summary>
        public event VtrStatistikTotalWindow.VtrListeTabChangedEventHandler VtrListeTabChanged
        {
            add
            {
                VtrStatistikTotalWindow.VtrListeTabChangedEventHandler vtrListeTabChangedEventHandler = this.vtrListeTabChangedHandler;
                VtrStatistikTotalWindow.VtrListeTabChangedEventHandler vtrListeTabChangedEventHandler2;
                do
                {
                    vtrListeTabChangedEventHandler2 = vtrListeTabChangedEventHandler;
                    VtrStatistikTotalWindow.VtrListeTabChangedEventHandler value2 = (VtrStatistikTotalWindow.VtrListeTabChangedEventHandler)Delegate.Combine(vtrListeTabChangedEventHandler2, value);
                    vtrListeTabChangedEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.VtrListeTabChangedEventHandler>(ref this.vtrListeTabChangedHandler, value2, vtrListeTabChangedEventHandler2);
                }
                while((object)vtrListeTabChangedEventHandler != (object)vtrListeTabChangedEventHandler2);
            }
            remove
            {
                VtrStatistikTotalWindow.VtrListeTabChangedEventHandler vtrListeTabChangedEventHandler = this.vtrListeTabChangedHandler;
                VtrStatistikTotalWindow.VtrListeTabChangedEventHandler vtrListeTabChangedEventHandler2;
                do
                {
                    vtrListeTabChangedEventHandler2 = vtrListeTabChangedEventHandler;
                    VtrStatistikTotalWindow.VtrListeTabChangedEventHandler value2 = (VtrStatistikTotalWindow.VtrListeTabChangedEventHandler)Delegate.Remove(vtrListeTabChangedEventHandler2, value);
                    vtrListeTabChangedEventHandler = System.Threading.Interlocked.CompareExchange<VtrStatistikTotalWindow.VtrListeTabChangedEventHandler>(ref this.vtrListeTabChangedHandler, value2, vtrListeTabChangedEventHandler2);
                }
                while((object)vtrListeTabChangedEventHandler != (object)vtrListeTabChangedEventHandler2);
            }
        }

        public VtrStatistikTheme Theme
        {
            get
            {
                return this.m_CTheme;
            }
            // Every child is dereferenced here, so the setter must only run after they are
            // constructed, as InitializeComponent ensures. A null theme throws at the latest when
            // CBackColor is read.
            set
            {
                this.m_CTheme = value;
                this.vtrStatistikMainView1.SetColors(this.Theme);
                this.vtrStatistikKlassenView1.SetColors(this.Theme);
                this.vtrStatistikLehrerView1.SetColors(this.Theme);
                this.reportSettingsPanel1.setColors(this.Theme.CBackColor);
                // The navigation bar takes three colours: background, text and the colour of the
                // selected tab.
                this.vtrStatistikNavigationButtons1.setColors(this.Theme.CBackColor, this.Theme.CForeColor, this.Theme.CSelectedTabColor);
                this.BackColor = this.Theme.CBackColor;
                this.vtrStatistikNavigationButtons1.BackColor = this.Theme.CBackColor;
                this.vtrStatistikNavigationButtons1.ForeColor = this.Theme.CForeColor;
            }
        }

        public DateTime startDate
        {
            get
            {
                return this.m_startDate;
            }
            // Each set moves the start of all three time charts and then redraws every view.
            // Setting startDate and then endDate therefore redraws everything twice.
            set
            {
                this.m_startDate = value;

                this.vtrStatistikLehrerView1.timeChart1.setStart(value);
                this.vtrStatistikKlassenView1.timeChart1.setStart(value);
                this.vtrStatistikMainView1.timeChart1.setStart(value);
                this.updateCharts();
            }
        }

        public DateTime endDate
        {
            get
            {
                return this.m_endDate;
            }
            // Mirrors startDate: updates the end of all three time charts, then redraws every
            // view.
            set
            {
                this.m_endDate = value;
                this.vtrStatistikLehrerView1.timeChart1.setEnd(value);
                this.vtrStatistikKlassenView1.timeChart1.setEnd(value);
                this.vtrStatistikMainView1.timeChart1.setEnd(value);
                this.updateCharts();
            }
        }

        /// <summary>
        /// Write-only; the format is not kept here but handed straight to the three views.
        /// </summary>
        public string DateFormat
        {
            set
            {
                this.vtrStatistikLehrerView1.DateFormat = value;
                this.vtrStatistikKlassenView1.DateFormat = value;
                this.vtrStatistikMainView1.DateFormat = value;
            }
        }

        /// <summary>
        /// While true, both CheckedChanged handlers of the context menu return without raising
        /// WochentagsverteilungFilterChanged.
        /// </summary>
        public bool EventsSuspended { get; set; }

        /// <summary>
        /// Child events can only be wired after InitializeComponent has created the children. Here
        /// the main view's absence filter is wired, along with the tab controls of the teacher and
        /// class views. All other wiring happens at the end of InitializeComponent.
        /// </summary>
        public VtrStatistikTotalWindow()
        {
            this.InitializeComponent();
            this.vtrStatistikMainView1.AbsenceReasonFilter += new VtrStatistikMainView.AbsenceReasonFilterEventHandler(this.OnAbsenceReasonChanged);
            this.vtrStatistikLehrerView1.tabControl1.SelectedIndexChanged += new System.EventHandler(this.OnSelectedTabChanged);
            this.vtrStatistikKlassenView1.tabControl1.SelectedIndexChanged += new System.EventHandler(this.OnSelectedTabChanged);
            this.currentlyChangingListCheckBox = false;
            this.oldMainViewVisibility = true;
        }

        /// <summary>
        /// Tab index 1 opens the report panel: the current view visibility is saved, all three
        /// views are hidden, and the panel is filled and shown. Any other index hides the panel and
        /// restores the saved visibility.
        /// </summary>
        private void vtrStatistikNavigationButtons1_NavigationButtonsSelectionChanged(object sender, NavigationButtonsSelectionChangedEventArgs e)
        {
            if (e.tabPageIndex == 1)
            {
                this.oldMainViewVisibility = this.vtrStatistikMainView1.Visible;
                this.oldLehrerViewVisibility = this.vtrStatistikLehrerView1.Visible;
                this.oldKlassenViewVisibility = this.vtrStatistikKlassenView1.Visible;

                this.vtrStatistikKlassenView1.Visible = false;
                this.vtrStatistikLehrerView1.Visible = false;
                this.vtrStatistikMainView1.Visible = false;

                // The report range is read from the main view's date pickers.
                // timeChart_TimeRangeChanged keeps all three charts on the same range, so those
                // pickers match the other views.
                this.reportSettingsPanel1.setTimeRange(this.vtrStatistikMainView1.timeChart1.dateTimePicker1.Value, this.vtrStatistikMainView1.timeChart1.dateTimePicker2.Value);
                this.reportSettingsPanel1.Visible = true;
                // The navigation bar sits at the origin of the same area that the fill-docked
                // panel and views cover. Bringing it to the front keeps it drawn above whichever
                // of them is visible.
                this.vtrStatistikNavigationButtons1.BringToFront();
            }
            else
            {
                this.reportSettingsPanel1.Visible = false;
                this.vtrStatistikMainView1.Visible = this.oldMainViewVisibility;
                this.vtrStatistikLehrerView1.Visible = this.oldLehrerViewVisibility;
                this.vtrStatistikKlassenView1.Visible = this.oldKlassenViewVisibility;
                this.vtrStatistikNavigationButtons1.BringToFront();
            }
        }


        /// <summary>
        /// A lock toggle on any one time chart is mirrored onto all three, so their lock state
        /// stays the same.
        /// </summary>
        private void timeChart_LockButtonClicked(object sender, LockButtonClickedEventArgs e)
        {
            this.vtrStatistikMainView1.timeChart1.setLockedButton(e.locked);
            this.vtrStatistikKlassenView1.timeChart1.setLockedButton(e.locked);
            this.vtrStatistikLehrerView1.timeChart1.setLockedButton(e.locked);
        }

        /// <summary>
        /// Copies the new range to all three charts, including the chart that raised the event.
        /// Each chart's allowTimeRangeChangedEvent flag is saved first and cleared during the copy.
        /// Afterwards it is restored to its saved value rather than set to true, so a chart that
        /// had it off stays off.
        /// </summary>
        private void timeChart_TimeRangeChanged(object sender, TimeRangeChangedEventArgs e)
        {
            bool allowTimeRangeChangedEvent = this.vtrStatistikMainView1.timeChart1.allowTimeRangeChangedEvent;
            bool allowTimeRangeChangedEvent2 = this.vtrStatistikKlassenView1.timeChart1.allowTimeRangeChangedEvent;
            bool allowTimeRangeChangedEvent3 = this.vtrStatistikLehrerView1.timeChart1.allowTimeRangeChangedEvent;
            this.vtrStatistikMainView1.timeChart1.allowTimeRangeChangedEvent = false;
            this.vtrStatistikKlassenView1.timeChart1.allowTimeRangeChangedEvent = false;
            this.vtrStatistikLehrerView1.timeChart1.allowTimeRangeChangedEvent = false;
            this.vtrStatistikMainView1.timeChart1.setTimeRange(e.startDate, e.endDate);
            this.vtrStatistikKlassenView1.timeChart1.setTimeRange(e.startDate, e.endDate);
            this.vtrStatistikLehrerView1.timeChart1.setTimeRange(e.startDate, e.endDate);
            this.vtrStatistikMainView1.timeChart1.allowTimeRangeChangedEvent = allowTimeRangeChangedEvent;
            this.vtrStatistikKlassenView1.timeChart1.allowTimeRangeChangedEvent = allowTimeRangeChangedEvent2;
            this.vtrStatistikLehrerView1.timeChart1.allowTimeRangeChangedEvent = allowTimeRangeChangedEvent3;
            // The original arguments go out with this control as the sender.
            if (this.timeRangeChangedHandler != null)
            {
                this.timeRangeChangedHandler(this, e);
            }
        }

        /// <summary>
        /// Hover effect for the first two data columns; row 0 is skipped. A named style is looked
        /// up by the cell's text, given an underlined font and applied to that one cell. Because
        /// the style name is the cell text, cells with the same text share one style object.
        /// </summary>
        private void fachstundenGrid_MouseEnterCell(object sender, RowColEventArgs e)
        {
            if (e.Col == 0 && e.Row > 0)
            {
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Cursor = Cursors.Hand;
                string text = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles.Add(text);
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[text].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Underline);
                CellRange cellRange = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, 0);
                cellRange.Style = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[text];
            }
            // In column 1 an empty cell gets no style, but the hand cursor has already been set by
            // the line above the check.
            if (e.Col == 1 && e.Row > 0)
            {
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Cursor = Cursors.Hand;
                string text2 = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                if (text2 == "")
                {
                    return;
                }
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles.Add(text2);
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[text2].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Underline);
                CellRange cellRange2 = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, 1);
                cellRange2.Style = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[text2];
            }
        }

        /// <summary>
        /// Undoes the hover effect by switching the same text-named style back to a regular font.
        /// Other cells that share the style name are affected as well.
        /// </summary>
        private void fachstundenGrid_MouseLeaveCell(object sender, RowColEventArgs e)
        {
            if (e.Col == 0 && e.Row > 0)
            {
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Cursor = Cursors.Default;
                string text = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles.Add(text);
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[text].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular);
                CellRange cellRange = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, 0);
                cellRange.Style = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[text];
            }
            if (e.Col == 1 && e.Row > 0)
            {
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Cursor = Cursors.Default;
                string text2 = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                if (text2 == "")
                {
                    return;
                }
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles.Add(text2);
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[text2].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular);
                CellRange cellRange2 = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, 1);
                cellRange2.Style = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[text2];
            }
        }

        /// <summary>
        /// The hour grid only reacts in column 0 below the header row, and it uses the same
        /// text-named style approach as the subject-hours grid.
        /// </summary>
        private void stundenGrid_MouseEnterCell(object sender, RowColEventArgs e)
        {
            if (e.Col == 0 && e.Row > 0)
            {
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Cursor = Cursors.Hand;
                string text = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles.Add(text);
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles[text].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Underline);
                CellRange cellRange = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, e.Col);
                cellRange.Style = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles[text];
            }
        }

        /// <summary>
        /// Counterpart of stundenGrid_MouseEnterCell; restores the default cursor and a regular
        /// font.
        /// </summary>
        private void stundenGrid_MouseLeaveCell(object sender, RowColEventArgs e)
        {
            if (e.Col == 0 && e.Row > 0)
            {
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Cursor = Cursors.Default;
                string text = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles.Add(text);
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles[text].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular);
                CellRange cellRange = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, e.Col);
                cellRange.Style = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles[text];
            }
        }

        /// <summary>
        /// Clicking a name in column 0 of the hour grid looks it up in the teacher view's combo
        /// box. Example: with 5 items and a match at index 2, i is 2. If item 2 is already
        /// selected, the teacher view is shown here; otherwise it is only selected and the method
        /// returns. If nothing matches, i ends at 5 and nothing happens.
        /// </summary>
        private void stundenGrid_Click(object sender, MouseEventArgs e)
        {
            HitTestInfo hitTestInfo = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);
            // Both normal and fixed cells count, so a click on a fixed column 0 is handled as
            // well.
            if (hitTestInfo.Type.Equals(HitTestTypeEnum.Cell) || hitTestInfo.Type.Equals(HitTestTypeEnum.FixedCells))
            {
                if (hitTestInfo.Column == 0 && hitTestInfo.Row > 0)
                {
                    string o = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.GetData(hitTestInfo.Row, 0).ToString();
                    int i;
                    for (i = 0; i < this.vtrStatistikLehrerView1.comboBox1.Items.Count; i++)
                    {
                        // The match uses string Equals, so it only succeeds for combo items that
                        // are strings with exactly the same text.
                        if (o.Equals(this.vtrStatistikLehrerView1.comboBox1.Items[i]))
                        {
                            break;
                        }
                    }
                    if (i >= this.vtrStatistikLehrerView1.comboBox1.Items.Count)
                    {
                        return;
                    }
                    // This compares object references, so it tests whether that exact item
                    // instance is the selected one.
                    if (this.vtrStatistikLehrerView1.comboBox1.SelectedItem != this.vtrStatistikLehrerView1.comboBox1.Items[i])
                    {
                        this.vtrStatistikLehrerView1.comboBox1.SelectedItem = this.vtrStatistikLehrerView1.comboBox1.Items[i];
                        return;
                    }
                    this.setViewTeacher();
                }
            }
        }

        /// <summary>
        /// Only logs right-clicks. The context menu opens through the ContextMenuStrip assigned to
        /// these grids in InitializeComponent, not through this handler.
        /// </summary>
        private void wochentagsverteilungGrid_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Console.WriteLine("RIGHT");
            }
        }

        /// <summary>
        /// Column 0 of the subject-hours grid leads to the class view, and column 1 leads to the
        /// teacher view. In both cases the cell text is matched against the items of the matching
        /// combo box. Rows at 0 or above, and clicks outside cells, are ignored.
        /// </summary>
        private void fachstundenGrid_Click(object sender, MouseEventArgs e)
        {
            HitTestInfo hitTestInfo = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);
            if (hitTestInfo.Type.Equals(HitTestTypeEnum.Cell) || hitTestInfo.Type.Equals(HitTestTypeEnum.FixedCells))
            {
                if (hitTestInfo.Column == 0 && hitTestInfo.Row > 0)
                {
                    string o = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetData(hitTestInfo.Row, 0).ToString();
                    int i;
                    for (i = 0; i < this.vtrStatistikKlassenView1.comboBox1.Items.Count; i++)
                    {
                        if (o.Equals(this.vtrStatistikKlassenView1.comboBox1.Items[i]))
                        {
                            break;
                        }
                    }
                    if (i >= this.vtrStatistikKlassenView1.comboBox1.Items.Count)
                    {
                        return;
                    }
                    // For any match the class view is switched to here, whether or not the selection
                    // changed.
                    this.vtrStatistikKlassenView1.comboBox1.SelectedItem = this.vtrStatistikKlassenView1.comboBox1.Items[i];
                    this.setViewClasses();
                }
                if (hitTestInfo.Column == 1 && hitTestInfo.Row > 0)
                {
                    string o = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetData(hitTestInfo.Row, 1).ToString();
                    int i;
                    for (i = 0; i < this.vtrStatistikLehrerView1.comboBox1.Items.Count; i++)
                    {
                        if (o.Equals(this.vtrStatistikLehrerView1.comboBox1.Items[i]) || i >= this.vtrStatistikLehrerView1.comboBox1.Items.Count)
                        {
                            break;
                        }
                    }
                    // Same handling as in stundenGrid_Click: if the match is not yet selected it
                    // is only selected; if it already is, the teacher view is shown directly.
                    if (i < this.vtrStatistikLehrerView1.comboBox1.Items.Count)
                    {
                        if (this.vtrStatistikLehrerView1.comboBox1.SelectedItem != this.vtrStatistikLehrerView1.comboBox1.Items[i])
                        {
                            this.vtrStatistikLehrerView1.comboBox1.SelectedItem = this.vtrStatistikLehrerView1.comboBox1.Items[i];
                            return;
                        }
                        this.setViewTeacher();
                    }
                }
            }
        }

        /// <summary>
        /// Wired to label7 of both the teacher view and the class view. It refreshes the main
        /// view's charts before switching to it.
        /// </summary>
        private void label7_Click(object sender, MouseEventArgs e)
        {
            this.vtrStatistikMainView1.updateCharts();
            this.setViewMain();
        }

        private void fachstundenGrid_DoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void stundenGrid_DoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Events whose sender is this control are dropped. Others are passed on with their
        /// original sender, so subscribers see the teacher view as the source.
        /// </summary>
        private void OnLehrerChanged(object sender, LehrerChangedEventArgs e)
        {
            if ((object)sender == this)
            {
                return;
            }
            if (this.lehrerChangedHandler != null)
            {
                this.lehrerChangedHandler(sender, e);
            }
        }

        /// <summary>
        /// Same self-sender guard and pass-on as OnLehrerChanged, here for the class view.
        /// </summary>
        private void OnKlasseChanged(object sender, KlasseChangedEventArgs e)
        {
            if ((object)sender == this)
            {
                return;
            }
            if (this.klasseChangedHandler != null)
            {
                this.klasseChangedHandler(sender, e);
            }
        }

        private void OnWochentagsverteilungFilterChanged(object sender, WochentagsverteilungFilterEventArgs e)
        {
        }

        /// <summary>
        /// Shows only the main view and recomputes its column widths: initColumnSize first, then
        /// adaptColumnSize. It also records the main view as the one to restore after the report
        /// panel.
        /// </summary>
        public void setViewMain()
        {
            this.vtrStatistikKlassenView1.Visible = false;
            this.vtrStatistikLehrerView1.Visible = false;
            this.vtrStatistikMainView1.Visible = true;
            this.vtrStatistikMainView1.initColumnSize();
            this.vtrStatistikMainView1.adaptColumnSize();
            this.oldMainViewVisibility = true;
            this.oldLehrerViewVisibility = false;
            this.oldKlassenViewVisibility = false;
        }



        /// <summary>
        /// Shows only the teacher view, recomputes its columns in the same order, and records it as
        /// the view to restore.
        /// </summary>
        public void setViewTeacher()
        {
            this.vtrStatistikKlassenView1.Visible = false;
            this.vtrStatistikLehrerView1.Visible = true;
            this.vtrStatistikMainView1.Visible = false;
            this.vtrStatistikLehrerView1.initColumnSize();
            this.vtrStatistikLehrerView1.adaptColumnSize();
            this.oldLehrerViewVisibility = true;
            this.oldKlassenViewVisibility = false;
            this.oldMainViewVisibility = false;
        }

        /// <summary>
        /// Shows only the class view, recomputes its columns in the same order, and records it as
        /// the view to restore.
        /// </summary>
        public void setViewClasses()
        {
            this.vtrStatistikKlassenView1.Visible = true;
            this.vtrStatistikLehrerView1.Visible = false;
            this.vtrStatistikMainView1.Visible = false;
            this.vtrStatistikKlassenView1.initColumnSize();
            this.vtrStatistikKlassenView1.adaptColumnSize();
            this.oldKlassenViewVisibility = true;
            this.oldMainViewVisibility = false;
            this.oldLehrerViewVisibility = false;
        }

        /// <summary>
        /// Sets each view's own startDate. This does not touch m_startDate and does not call
        /// updateCharts, unlike the startDate property.
        /// </summary>
        public void setStart(DateTime start)
        {
            this.vtrStatistikKlassenView1.startDate = start;
            this.vtrStatistikLehrerView1.startDate = start;
            this.vtrStatistikMainView1.startDate = start;
        }

        /// <summary>
        /// Counterpart of setStart for the end date; m_endDate is left unchanged.
        /// </summary>
        public void setEnd(DateTime end)
        {
            this.vtrStatistikKlassenView1.endDate = end;
            this.vtrStatistikLehrerView1.endDate = end;
            this.vtrStatistikMainView1.endDate = end;
        }

        /// <summary>
        /// Sets the start on every view before the end.
        /// </summary>
        public void setTimeRange(DateTime start, DateTime end)
        {
            this.setStart(start);
            this.setEnd(end);
        }

        /// <summary>
        /// The short names go to all three views and to the report panel's absence-reason list,
        /// while the long names go only to the views. The same array instances are assigned to
        /// every view.
        /// </summary>
        public void setPieStrings(string[] kurz, string[] lang)
        {
            this.vtrStatistikKlassenView1.pieStrings = kurz;
            this.vtrStatistikLehrerView1.pieStrings = kurz;
            this.vtrStatistikMainView1.pieStrings = kurz;
            this.reportSettingsPanel1.setAbsenceReasons(kurz);
            this.vtrStatistikKlassenView1.pieStringsLang = lang;
            this.vtrStatistikLehrerView1.pieStringsLang = lang;
            this.vtrStatistikMainView1.pieStringsLang = lang;
        }

        /// <summary>
        /// The class view does not receive the teacher list.
        /// </summary>
        public void setTeacher(string[] teacher)
        {
            this.vtrStatistikMainView1.setTeacher(teacher);
            this.vtrStatistikLehrerView1.setTeacher(teacher);
            this.reportSettingsPanel1.setTeacher(teacher);
        }

        /// <summary>
        /// Only the main view receives the kv array; the class view and the report panel get just
        /// the class names.
        /// </summary>
        public void setClasses(string[] classes, string[] kv)
        {
            this.vtrStatistikMainView1.setClasses(classes, kv);
            this.vtrStatistikKlassenView1.setClasses(classes);
            this.reportSettingsPanel1.setClasses(classes);
        }

        /// <summary>
        /// The same three arrays are handed to all three views.
        /// </summary>
        public void setZeitraster(string[] zeit, string[] tage, int[] stunr)
        {
            this.vtrStatistikMainView1.setZeitraster(zeit, tage, stunr);
            this.vtrStatistikLehrerView1.setZeitraster(zeit, tage, stunr);
            this.vtrStatistikKlassenView1.setZeitraster(zeit, tage, stunr);
        }

        /// <summary>
        /// To be called once the data setters have run. Each view is marked done before its column
        /// widths are adapted. IsActiveViewInitDone later reads each view's initDone.
        /// </summary>
        public void setInitDone()
        {
            this.vtrStatistikMainView1.setInitDone();
            this.vtrStatistikKlassenView1.setInitDone();
            this.vtrStatistikLehrerView1.setInitDone();
            this.vtrStatistikMainView1.adaptColumnSize();
            this.vtrStatistikKlassenView1.adaptColumnSize();
            this.vtrStatistikLehrerView1.adaptColumnSize();
        }

        /// <summary>
        /// The first visible view found, in the order main, teacher, class, decides the result. If
        /// none is visible, for example while the report panel is shown, the result is false.
        /// </summary>
        public bool IsActiveViewInitDone()
        {
            if (this.vtrStatistikMainView1.Visible)
            {
                return this.vtrStatistikMainView1.initDone;
            }
            if (this.vtrStatistikLehrerView1.Visible)
            {
                return this.vtrStatistikLehrerView1.initDone;
            }
            return this.vtrStatistikKlassenView1.Visible && this.vtrStatistikKlassenView1.initDone;
        }

        /// <summary>
        /// The main view gets a single Series. The class and teacher views get hash tables, with
        /// the class table passed first in the assignments despite the parameter order.
        /// </summary>
        public void setPieHashTable(Series stMain, Hashtable htTeacher, Hashtable htClasses)
        {
            this.vtrStatistikMainView1.pieSeries = stMain;
            this.vtrStatistikKlassenView1.pieHashTable = htClasses;
            this.vtrStatistikLehrerView1.pieHashTable = htTeacher;
        }

        /// <summary>
        /// Same split as setPieHashTable, but the main view gets an array of Series for its time
        /// chart.
        /// </summary>
        public void setTimeHashTable(Series[] sMain, Hashtable htTeacher, Hashtable htClasses)
        {
            this.vtrStatistikMainView1.timeSeries = sMain;
            this.vtrStatistikKlassenView1.timeHashTable = htClasses;
            this.vtrStatistikLehrerView1.timeHashTable = htTeacher;
        }

        /// <summary>
        /// The main view takes no part; the class view gets its table under the name
        /// fachvertretungenHashTable.
        /// </summary>
        public void setFachstundenHashTable(Hashtable htTeacher, Hashtable htClasses)
        {
            this.vtrStatistikKlassenView1.fachvertretungenHashTable = htClasses;
            this.vtrStatistikLehrerView1.fachstundenHashTable = htTeacher;
        }

        /// <summary>
        /// Each view receives one table of substitutions held and one of substitutions caused,
        /// matching the parameter names.
        /// </summary>
        public void setVertretungenHashTable(Hashtable classesGehalteneVtr, Hashtable classesVerursachteVtr, Hashtable teacherGehalteneVtr, Hashtable teacherVerursachteVtr)
        {
            this.vtrStatistikLehrerView1.verursachteVtrHashTable = teacherVerursachteVtr;
            this.vtrStatistikLehrerView1.gehalteneVtrHashTable = teacherGehalteneVtr;
            this.vtrStatistikKlassenView1.gehalteneVertretungenHashTable = classesGehalteneVtr;
            this.vtrStatistikKlassenView1.verursachteVertretungenHashTable = classesVerursachteVtr;
        }

        /// <summary>
        /// Redraws the teacher view, then the class view, then the main view.
        /// </summary>
        public void updateCharts()
        {
            this.vtrStatistikLehrerView1.updateCharts();
            this.vtrStatistikKlassenView1.updateCharts();
            this.vtrStatistikMainView1.updateCharts();
        }

        /// <summary>
        /// Sets the same minimum and maximum date on all three time charts and on the report panel.
        /// </summary>
        public void setBarriers(DateTime minDate, DateTime maxDate)
        {
            this.vtrStatistikKlassenView1.timeChart1.setBarriers(minDate, maxDate);
            this.vtrStatistikLehrerView1.timeChart1.setBarriers(minDate, maxDate);
            this.vtrStatistikMainView1.timeChart1.setBarriers(minDate, maxDate);
            this.reportSettingsPanel1.setBarriers(minDate, maxDate);
        }

        /// <summary>
        /// Public so that the constructor can wire it to the main view and InitializeComponent can
        /// wire it to the other two views. It uses the same self-sender guard as OnLehrerChanged.
        /// </summary>
        public void OnAbsenceReasonChanged(object sender, AbsenceReasonFilterEventArgs e)
        {
            if ((object)sender == this)
            {
                return;
            }
            if (this.absenceReasonFilterHandler != null)
            {
                this.absenceReasonFilterHandler(sender, e);
            }
        }

        /// <summary>
        /// Runs on MouseDown and flips the checkmark by hand; CheckOnClick is not set in
        /// InitializeComponent. Changing Checked fires CheckedChanged, which raises the filter
        /// event.
        /// </summary>
        private void entfallToolStripMenuItem_Click(object sender, MouseEventArgs e)
        {
            if (this.entfallToolStripMenuItem.Checked)
            {
                this.entfallToolStripMenuItem.Checked = false;
                return;
            }
            this.entfallToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// Same manual toggle as entfallToolStripMenuItem_Click, for the second menu item.
        /// </summary>
        private void vtrToolStripMenuItem_Click(object sender, MouseEventArgs e)
        {
            if (this.vtrToolStripMenuItem.Checked)
            {
                this.vtrToolStripMenuItem.Checked = false;
                return;
            }
            this.vtrToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// The arguments name the item whose mark changed (Entfall true, Vtr false), not its new
        /// state, so checking and unchecking send the same arguments. The event is only raised
        /// while the visible view has finished init.
        /// </summary>
        private void entfallToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (this.EventsSuspended)
            {
                return;
            }
            WochentagsverteilungFilterEventArgs wochentagsverteilungFilterEventArgs = new WochentagsverteilungFilterEventArgs();
            wochentagsverteilungFilterEventArgs.bEntfallChecked = true;
            wochentagsverteilungFilterEventArgs.bVtrChecked = false;
            if (this.wochentagsverteilungFilterHandler != null && this.IsActiveViewInitDone())
            {
                this.wochentagsverteilungFilterHandler(sender, wochentagsverteilungFilterEventArgs);
            }
        }

        /// <summary>
        /// Mirror of the Entfall handler with the flags swapped: Entfall false, Vtr true.
        /// </summary>
        private void vtrToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (this.EventsSuspended)
            {
                return;
            }
            WochentagsverteilungFilterEventArgs wochentagsverteilungFilterEventArgs = new WochentagsverteilungFilterEventArgs();
            wochentagsverteilungFilterEventArgs.bEntfallChecked = false;
            wochentagsverteilungFilterEventArgs.bVtrChecked = true;
            if (this.wochentagsverteilungFilterHandler != null)
            {
                this.wochentagsverteilungFilterHandler(sender, wochentagsverteilungFilterEventArgs);
            }
        }

        /// <summary>
        /// Senders that are not TabControlGP are ignored. Index 0 maps to EntfallsTab and every
        /// other index maps to VertretungenTab, including -1. The tab control is passed on as the
        /// sender.
        /// </summary>
        private void OnSelectedTabChanged(object sender, EventArgs e)
        {
            TabControlGP tabControlGP = sender as TabControlGP;
            if (tabControlGP == null)
            {
                return;
            }
            VtrListeTabChangedEventArgs vtrListeTabChangedEventArgs = new VtrListeTabChangedEventArgs();
            int selectedIndex = tabControlGP.SelectedIndex;
            if (selectedIndex == 0)
            {
                vtrListeTabChangedEventArgs.Tab = VtrListeTabEnum.EntfallsTab;
            }
            else
            {
                vtrListeTabChangedEventArgs.Tab = VtrListeTabEnum.VertretungenTab;
            }
            if (this.vtrListeTabChangedHandler != null)
            {
                this.vtrListeTabChangedHandler(sender, vtrListeTabChangedEventArgs);
            }
        }

        /// <summary>
        /// Replaces the text the two menu items get in InitializeComponent.
        /// </summary>
        public void SetToolStripMenuItemNames(string sEntfallToolStripMenuItem, string sVtrToolStripMenuItem)
        {
            this.entfallToolStripMenuItem.Text = sEntfallToolStripMenuItem;
            this.vtrToolStripMenuItem.Text = sVtrToolStripMenuItem;
        }

        /// <summary>
        /// Replaces the DarkRed text colour set in InitializeComponent.
        /// </summary>
        public void SetToolStripMenuItemColor(Color entfallToolStripMenuItemColor, Color vtrToolStripMenuItemColor)
        {
            this.entfallToolStripMenuItem.ForeColor = entfallToolStripMenuItemColor;
            this.vtrToolStripMenuItem.ForeColor = vtrToolStripMenuItemColor;
        }

        /// <summary>
        /// Changes the mark with EventsSuspended set, so the CheckedChanged handler returns without
        /// raising the filter event. The flag is reset to false afterwards, whatever it was before
        /// the call.
        /// </summary>
        public void setToolStripMenuItemCheckmarkEntfall(bool bCheck)
        {
            this.EventsSuspended = true;
            this.entfallToolStripMenuItem.Checked = bCheck;
            this.EventsSuspended = false;
        }

        public void setToolStripMenuItemCheckmarkVtr(bool bCheck)
        {
            this.EventsSuspended = true;
            this.vtrToolStripMenuItem.Checked = bCheck;
            this.EventsSuspended = false;
        }

        /// <summary>
        /// Checks the teacher view first, then the class view, and otherwise returns MainView. It
        /// also returns MainView while all three are hidden behind the report panel.
        /// </summary>
        public VtrStatistikViewEnum GetActiveView()
        {
            if (this.vtrStatistikLehrerView1.Visible)
            {
                return VtrStatistikViewEnum.LehrerView;
            }
            if (this.vtrStatistikKlassenView1.Visible)
            {
                return VtrStatistikViewEnum.KlassenView;
            }
            return VtrStatistikViewEnum.MainView;
        }

        /// <summary>
        /// The main view has no tab selection of its own here, so it always reports EntfallsTab.
        /// </summary>
        public VtrListeTabEnum GetActiveViewSelectedTab()
        {
            if (this.GetActiveView() == VtrStatistikViewEnum.LehrerView)
            {
                return this.vtrStatistikLehrerView1.GetSelectedTab();
            }
            if (this.GetActiveView() == VtrStatistikViewEnum.KlassenView)
            {
                return this.vtrStatistikKlassenView1.GetSelectedTab();
            }
            return VtrListeTabEnum.EntfallsTab;
        }

        /// <summary>
        /// Disposes the component container only when disposing explicitly and when it exists;
        /// child controls are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the children first, because the Theme setter right after the construction calls
        /// into all of them. The three views share one size and are docked to fill. Controls are
        /// added with the report panel first, then the navigation bar, then the views. All child
        /// events are wired only after ResumeLayout, ending with the CheckedChanged handlers of
        /// both menu items.
        /// </summary>
        private void InitializeComponent()
        {
            this.vtrStatistikLehrerView1 = new ValbeRa.VtrStatistikLehrerView();
            this.vtrStatistikKlassenView1 = new ValbeRa.VtrStatistikKlassenView();
            this.vtrStatistikMainView1 = new ValbeRa.VtrStatistikMainView();
            this.reportSettingsPanel1 = new ValbeRa.ReportSettingsPanel();
            this.vtrStatistikNavigationButtons1 = new ValbeRa.VtrStatistikNavigationButtons();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
            this.vtrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.entfallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            this.Theme = new ValbeRa.VtrStatistikTheme();
            this.vtrStatistikLehrerView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vtrStatistikLehrerView1.initDone = false;
            this.vtrStatistikLehrerView1.Location = new System.Drawing.Point(0, 0);
            this.vtrStatistikLehrerView1.Name = "vtrStatistikLehrerView1";
            this.vtrStatistikLehrerView1.Size = new System.Drawing.Size(1342, 910);
            this.vtrStatistikLehrerView1.TabIndex = 1;
            ((System.Windows.Forms.Control)(this.vtrStatistikLehrerView1.wochentagsverteilungGrid.c1FlexGridClassic1)).ContextMenuStrip = this.contextMenuStrip1;
            this.vtrStatistikKlassenView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vtrStatistikKlassenView1.initDone = false;
            this.vtrStatistikKlassenView1.Location = new System.Drawing.Point(0, 0);
            this.vtrStatistikKlassenView1.Name = "vtrStatistikKlassenView1";
            this.vtrStatistikKlassenView1.Size = new System.Drawing.Size(1342, 910);
            this.vtrStatistikKlassenView1.TabIndex = 2;
            ((System.Windows.Forms.Control)(this.vtrStatistikKlassenView1.wochentagsverteilungGrid.c1FlexGridClassic1)).ContextMenuStrip = this.contextMenuStrip1;
            this.vtrStatistikMainView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vtrStatistikMainView1.initDone = false;
            this.vtrStatistikMainView1.Location = new System.Drawing.Point(0, 0);
            this.vtrStatistikMainView1.Name = "vtrStatistikMainView1";
            this.vtrStatistikMainView1.Size = new System.Drawing.Size(1342, 910);
            this.vtrStatistikMainView1.TabIndex = 4;
            ((System.Windows.Forms.Control)(this.vtrStatistikMainView1.wochentagsverteilungGrid.c1FlexGridClassic1)).ContextMenuStrip = this.contextMenuStrip1;
            this.entfallToolStripMenuItem.ForeColor = System.Drawing.Color.DarkRed;
            this.entfallToolStripMenuItem.Name = "fachAußerPlanToolStripMenuItem";
            this.entfallToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.entfallToolStripMenuItem.Text = "#SET";
            this.entfallToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.entfallToolStripMenuItem_Click);
            this.vtrToolStripMenuItem.ForeColor = System.Drawing.Color.DarkRed;
            this.vtrToolStripMenuItem.Name = "fachAußerPlanToolStripMenuItem";
            this.vtrToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.vtrToolStripMenuItem.Text = "#SET";
            this.vtrToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vtrToolStripMenuItem_Click);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.entfallToolStripMenuItem,
            this.vtrToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowCheckMargin = true;
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            this.reportSettingsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportSettingsPanel1.Location = new System.Drawing.Point(0, 0);
            this.reportSettingsPanel1.Name = "reportSettingsPanel1";
            this.reportSettingsPanel1.Size = new System.Drawing.Size(1342, 910);
            this.reportSettingsPanel1.TabIndex = 5;
            this.reportSettingsPanel1.Visible = false;
            this.vtrStatistikNavigationButtons1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vtrStatistikNavigationButtons1.Location = new System.Drawing.Point(0, 0);
            this.vtrStatistikNavigationButtons1.Name = "vtrStatistikNavigationButtons1";
            this.vtrStatistikNavigationButtons1.Size = new System.Drawing.Size(1342, 30);
            this.vtrStatistikNavigationButtons1.TabIndex = 3;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportSettingsPanel1);
            this.Controls.Add(this.vtrStatistikNavigationButtons1);
            this.Controls.Add(this.vtrStatistikLehrerView1);
            this.Controls.Add(this.vtrStatistikKlassenView1);
            this.Controls.Add(this.vtrStatistikMainView1);
            this.Name = "VtrStatistikTotalWindow";
            this.Size = new System.Drawing.Size(1342, 910);
            this.ResumeLayout(false);
            this.vtrStatistikMainView1.timeChart1.TimeRangeChanged += new TimeChart.TimeRangeChangedEventHandler(this.timeChart_TimeRangeChanged);
            this.vtrStatistikLehrerView1.timeChart1.TimeRangeChanged += new TimeChart.TimeRangeChangedEventHandler(this.timeChart_TimeRangeChanged);
            this.vtrStatistikKlassenView1.timeChart1.TimeRangeChanged += new TimeChart.TimeRangeChangedEventHandler(this.timeChart_TimeRangeChanged);
            this.vtrStatistikMainView1.timeChart1.LockButtonClicked += new TimeChart.LockButtonClickedEventHandler(this.timeChart_LockButtonClicked);
            this.vtrStatistikLehrerView1.timeChart1.LockButtonClicked += new TimeChart.LockButtonClickedEventHandler(this.timeChart_LockButtonClicked);
            this.vtrStatistikKlassenView1.timeChart1.LockButtonClicked += new TimeChart.LockButtonClickedEventHandler(this.timeChart_LockButtonClicked);
            this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.MouseEnterCell += new RowColEventHandler(this.fachstundenGrid_MouseEnterCell);
            this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.MouseEnterCell += new RowColEventHandler(this.stundenGrid_MouseEnterCell);
            this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.MouseLeaveCell += new RowColEventHandler(this.fachstundenGrid_MouseLeaveCell);
            this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.MouseLeaveCell += new RowColEventHandler(this.stundenGrid_MouseLeaveCell);
            this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.MouseDoubleClick += new MouseEventHandler(this.fachstundenGrid_DoubleClick);
            this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.MouseDoubleClick += new MouseEventHandler(this.stundenGrid_DoubleClick);
            this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.MouseClick += new MouseEventHandler(this.fachstundenGrid_Click);
            this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.MouseClick += new MouseEventHandler(this.stundenGrid_Click);
            this.vtrStatistikLehrerView1.label7.MouseClick += new MouseEventHandler(this.label7_Click);
            this.vtrStatistikKlassenView1.label7.MouseClick += new MouseEventHandler(this.label7_Click);
            this.vtrStatistikLehrerView1.LehrerChanged += new VtrStatistikLehrerView.LehrerChangedEventHandler(this.OnLehrerChanged);
            this.vtrStatistikKlassenView1.KlasseChanged += new VtrStatistikKlassenView.KlasseChangedEventHandler(this.OnKlasseChanged);
            this.WochentagsverteilungFilterChanged += new VtrStatistikTotalWindow.WochentagsverteilungFilterEventHandler(this.OnWochentagsverteilungFilterChanged);
            this.vtrStatistikLehrerView1.AbsenceReasonFilter += new VtrStatistikLehrerView.AbsenceReasonFilterEventHandler(this.OnAbsenceReasonChanged);
            this.vtrStatistikKlassenView1.AbsenceReasonFilter += new VtrStatistikKlassenView.AbsenceReasonFilterEventHandler(this.OnAbsenceReasonChanged);
            this.vtrStatistikNavigationButtons1.NavigationButtonsSelectionChanged += new VtrStatistikNavigationButtons.NavigationButtonsSelectionChangedEventHandler(this.vtrStatistikNavigationButtons1_NavigationButtonsSelectionChanged);
            this.vtrStatistikKlassenView1.wochentagsverteilungGrid.c1FlexGridClassic1.MouseClick += new MouseEventHandler(this.wochentagsverteilungGrid_Click);
            this.vtrStatistikLehrerView1.wochentagsverteilungGrid.c1FlexGridClassic1.MouseClick += new MouseEventHandler(this.wochentagsverteilungGrid_Click);
            this.vtrStatistikMainView1.wochentagsverteilungGrid.c1FlexGridClassic1.MouseClick += new MouseEventHandler(this.wochentagsverteilungGrid_Click);
            this.vtrToolStripMenuItem.CheckedChanged += new EventHandler(this.vtrToolStripMenuItem_CheckedChanged);
            this.entfallToolStripMenuItem.CheckedChanged += new EventHandler(this.entfallToolStripMenuItem_CheckedChanged);
        }

        /// <summary>
        /// Delegate types for this control's six public events; each one takes the sender and the
        /// matching event-args type.
        /// </summary>
        public delegate void AbsenceReasonFilterEventHandler(object sender, AbsenceReasonFilterEventArgs e);

        public delegate void KlasseChangedEventHandler(object sender, KlasseChangedEventArgs e);

        public delegate void LehrerChangedEventHandler(object sender, LehrerChangedEventArgs e);

        public delegate void TimeRangeChangedEventHandler(object sender, TimeRangeChangedEventArgs e);

        public delegate void VtrListeTabChangedEventHandler(object sender, VtrListeTabChangedEventArgs e);

        public delegate void WochentagsverteilungFilterEventHandler(object sender, WochentagsverteilungFilterEventArgs e);
    }
}
