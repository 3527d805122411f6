/*
 * Hosts three statistics views (overall, per teacher, per class), a report settings panel and a
 * navigation bar in one docked area, and keeps them in step. The setter methods and properties
 * pass each piece of data to the views that use it. A time range or lock change on any view's time
 * chart is copied to all three charts, and the range change is then raised once to outside
 * listeners. Clicks on name cells in the overall view's grids select the matching teacher or class
 * and switch views. Two checkable context-menu items raise a filter event that EventsSuspended can
 * silence while the code sets the checkmarks itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Windows.Forms.DataVisualization.Charting;
using Fenmelor.Forms.Controls;
using Fenmelor.Reports;
using Fenmelor.VtrStatistik.Events;
using Fenmelor.Lingua;
namespace Fenmelor.VtrStatistik
{
    public class VtrStatistikTotalWindow : UserControl
    {
        public Boolean currentlyChangingListCheckBox;
        /// <summary>
        /// Snapshot of which views were visible before the report page was opened, so leaving the
        /// report page can restore it. The setView methods also write these, so a later return from
        /// the report page shows the view chosen last.
        /// </summary>
        public Boolean oldMainViewVisibility;
        public Boolean oldKlassenViewVisibility;
        public Boolean oldLehrerViewVisibility;

        /// <summary>
        /// Backing value for startDate; setStart below does not write it.
        /// </summary>
        protected DateTime m_startDate;
        private ContextMenuStrip contextMenuStrip1;
        protected DateTime m_endDate;

        /// <summary>
        /// Handler signatures for the events this control raises toward its host.
        /// </summary>
        public delegate void TimeRangeChangedEventHandler(
            object sender,
            TimeRangeChangedEventArgs e);

        public delegate void LehrerChangedEventHandler(
            object sender,
            LehrerChangedEventArgs e);

        public delegate void KlasseChangedEventHandler(
            object sender,
            KlasseChangedEventArgs e);
        public delegate void AbsenceReasonFilterEventHandler(
            object sender,
            AbsenceReasonFilterEventArgs e);
        public delegate void WochentagsverteilungFilterEventHandler(
            object sender,
            WochentagsverteilungFilterEventArgs e);
        public delegate void VtrListeTabChangedEventHandler(
            object sender,
            VtrListeTabChangedEventArgs e);

        /// <summary>
        /// TimeRangeChanged is raised with this control as sender. The teacher, class and absence
        /// reason events keep the sender of the view that raised them. The filter event uses the
        /// menu item as sender, and the tab event uses the tab control.
        /// </summary>
        public event TimeRangeChangedEventHandler TimeRangeChanged;
        public event LehrerChangedEventHandler LehrerChanged;
        public event KlasseChangedEventHandler KlasseChanged;
        public event AbsenceReasonFilterEventHandler AbsenceReasonFilter;
        public event WochentagsverteilungFilterEventHandler WochentagsverteilungFilterChanged;
        public event VtrListeTabChangedEventHandler VtrListeTabChanged;

        private ToolStripMenuItem entfallToolStripMenuItem;
        private ToolStripMenuItem vtrToolStripMenuItem;

        /// <summary>
        /// Set through Theme; read back by the Theme setter itself for every color it hands out.
        /// </summary>
        private VtrStatistikTheme m_CTheme;

        public VtrStatistikTheme Theme
        {
            get
            {
                return m_CTheme;
            }
            // Pushes the theme's colors to every child control, so all children must already exist
            // and the value must not be null, because its color members are read here.
            // InitializeComponent assigns it only after the children are constructed.
            set
            {
                m_CTheme = value;
                this.vtrStatistikMainView1.SetColors(this.Theme);
                this.vtrStatistikKlassenView1.SetColors(this.Theme);
                this.vtrStatistikLehrerView1.SetColors(this.Theme);
                this.reportSettingsPanel1.setColors(this.Theme.CBackColor);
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
            // Moves the start of all three time charts and then redraws every chart once.
            set
            {
                this.m_startDate = value;
                this.vtrStatistikLehrerView1.timeChart1.setStart(value);
                this.vtrStatistikKlassenView1.timeChart1.setStart(value);
                this.vtrStatistikMainView1.timeChart1.setStart(value);
                updateCharts();
            }
        }

        public DateTime endDate
        {
            get
            {
                return this.m_endDate;
            }
            // Same as the start setter: all three charts get the new end before one updateCharts
            // call.
            set
            {
                this.m_endDate = value;
                this.vtrStatistikLehrerView1.timeChart1.setEnd(value);
                this.vtrStatistikKlassenView1.timeChart1.setEnd(value);
                this.vtrStatistikMainView1.timeChart1.setEnd(value);
                updateCharts();
            }
        }

        /// <summary>
        /// Write-only; the same format string goes to all three views.
        /// </summary>
        public String DateFormat
        {
            set
            {
                this.vtrStatistikLehrerView1.DateFormat = value;
                this.vtrStatistikKlassenView1.DateFormat = value;
                this.vtrStatistikMainView1.DateFormat = value;
            }
        }
        /// <summary>
        /// Set to true only by the setToolStripMenuItemCheckmark methods, so that checkmarks set in
        /// code do not raise WochentagsverteilungFilterChanged.
        /// </summary>
        public Boolean EventsSuspended { get; set; }
        /// <summary>
        /// InitializeComponent must run first, because it creates the views whose events are hooked
        /// here. Only the main view's visibility snapshot starts as true, so leaving the report
        /// page before any view switch shows the overall view.
        /// </summary>
        public VtrStatistikTotalWindow()
        {
            InitializeComponent();
            this.vtrStatistikMainView1.AbsenceReasonFilter += new
                VtrStatistikMainView.AbsenceReasonFilterEventHandler
                (OnAbsenceReasonChanged);

            this.vtrStatistikLehrerView1.tabControl1.SelectedIndexChanged += new EventHandler(OnSelectedTabChanged);
            this.vtrStatistikKlassenView1.tabControl1.SelectedIndexChanged += new EventHandler(OnSelectedTabChanged);
            this.currentlyChangingListCheckBox = false;
            this.oldMainViewVisibility = true;
        }

        /// <summary>
        /// Index 1 is the report page. It hides all three views and shows the settings panel. Any
        /// other index hides the panel and restores the saved visibility. The snapshot is taken
        /// every time index 1 is handled, so two index-1 selections in a row would record all three
        /// views as hidden.
        /// </summary>
        private void vtrStatistikNavigationButtons1_NavigationButtonsSelectionChanged(object sender, NavigationButtonsSelectionChangedEventArgs e)
        {
            if (e.tabPageIndex == 1)
            {
                //Berichte
                this.oldMainViewVisibility = this.vtrStatistikMainView1.Visible;
                this.oldLehrerViewVisibility = this.vtrStatistikLehrerView1.Visible;
                this.oldKlassenViewVisibility = this.vtrStatistikKlassenView1.Visible;
                this.vtrStatistikKlassenView1.Visible = false;
                this.vtrStatistikLehrerView1.Visible = false;
                this.vtrStatistikMainView1.Visible = false;
                // The report panel starts with the range currently shown in the overall view's two
                // date pickers.
                reportSettingsPanel1.setTimeRange(this.vtrStatistikMainView1.timeChart1.dateTimePicker1.Value, this.vtrStatistikMainView1.timeChart1.dateTimePicker2.Value);
                reportSettingsPanel1.Visible = true;
                // Keeps the 30-pixel navigation bar above the docked controls that fill the same
                // area.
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
        /// Applies the lock state to all three charts, including the one that raised the click.
        /// </summary>
        private void timeChart_LockButtonClicked(
            Object sender,
            LockButtonClickedEventArgs e)
        {
            this.vtrStatistikMainView1.timeChart1.setLockedButton(e.locked);
            this.vtrStatistikKlassenView1.timeChart1.setLockedButton(e.locked);
            this.vtrStatistikLehrerView1.timeChart1.setLockedButton(e.locked);
        }

        /// <summary>
        /// All three charts feed this handler. Their allowTimeRangeChangedEvent flags are cleared
        /// while the range is written to each chart, which keeps those writes from coming back
        /// here. The saved values are then restored instead of true, so a chart that was blocked
        /// before stays blocked.
        /// </summary>
        private void timeChart_TimeRangeChanged(
            Object sender,
            TimeRangeChangedEventArgs e)
        {
            bool b1 = this.vtrStatistikMainView1.timeChart1.allowTimeRangeChangedEvent;
            bool b2 = this.vtrStatistikKlassenView1.timeChart1.allowTimeRangeChangedEvent;
            bool b3 = this.vtrStatistikLehrerView1.timeChart1.allowTimeRangeChangedEvent;

            this.vtrStatistikMainView1.timeChart1.allowTimeRangeChangedEvent = false;
            this.vtrStatistikKlassenView1.timeChart1.allowTimeRangeChangedEvent = false;
            this.vtrStatistikLehrerView1.timeChart1.allowTimeRangeChangedEvent = false;
            this.vtrStatistikMainView1.timeChart1.setTimeRange(e.startDate, e.endDate);
            this.vtrStatistikKlassenView1.timeChart1.setTimeRange(e.startDate, e.endDate);
            this.vtrStatistikLehrerView1.timeChart1.setTimeRange(e.startDate, e.endDate);
            this.vtrStatistikMainView1.timeChart1.allowTimeRangeChangedEvent = b1;
            this.vtrStatistikKlassenView1.timeChart1.allowTimeRangeChangedEvent = b2;
            this.vtrStatistikLehrerView1.timeChart1.allowTimeRangeChangedEvent = b3;

            // Raised once per user change, with this control as sender rather than the chart.
            if (TimeRangeChanged != null)
                TimeRangeChanged(this, e);
        }

        /// <summary>
        /// Gives the class (column 0) and teacher (column 1) cells a link look: a hand cursor and
        /// an underlined font. Row 0 is the header and is skipped. The style is named after the
        /// cell's text, so a cell reading "5a" gets a style named "5a". Cells with the same text
        /// that use that style change together.
        /// </summary>
        private void fachstundenGrid_MouseEnterCell(object sender, RowColEventArgs e)
        {
            if (e.Col == 0 && e.Row > 0)
            {
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Cursor = Cursors.Hand;
                String StyleName = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles.Add(StyleName);
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[StyleName].Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline);
                CellRange cellrange = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, 0);
                cellrange.Style = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[StyleName];
            }
            // An empty teacher cell gets no style and no underline, but the hand cursor set on the
            // line above stays.
            if (e.Col == 1 && e.Row > 0)
            {
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Cursor = Cursors.Hand;
                String StyleName = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                if (StyleName == "")
                    return;
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles.Add(StyleName);
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[StyleName].Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline);
                CellRange cellrange = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, 1);
                cellrange.Style = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[StyleName];
            }
        }

        /// <summary>
        /// Undoes the hover look on the same text-named style: default cursor and a regular font of
        /// the same size.
        /// </summary>
        private void fachstundenGrid_MouseLeaveCell(object sender, RowColEventArgs e)
        {
            if (e.Col == 0 && e.Row > 0)
            {
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Cursor = Cursors.Default;
                String StyleName = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles.Add(StyleName);
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[StyleName].Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
                CellRange cellrange = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, 0);
                cellrange.Style = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[StyleName];
            }
            if (e.Col == 1 && e.Row > 0)
            {
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Cursor = Cursors.Default;
                String StyleName = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                if (StyleName == "")
                    return;
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles.Add(StyleName);
                this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[StyleName].Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
                CellRange cellrange = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, 1);
                cellrange.Style = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.Styles[StyleName];
            }
        }
        /// <summary>
        /// Only column 0 of this grid gets the link look; these are the names stundenGrid_Click
        /// looks up among the teachers.
        /// </summary>
        private void stundenGrid_MouseEnterCell(object sender, RowColEventArgs e)
        {
            if (e.Col == 0 && e.Row > 0)
            {
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Cursor = Cursors.Hand;
                String StyleName = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles.Add(StyleName);
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles[StyleName].Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline);
                CellRange cellrange = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, e.Col);
                cellrange.Style = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles[StyleName];
            }
        }

        private void stundenGrid_MouseLeaveCell(object sender, RowColEventArgs e)
        {
            if (e.Col == 0 && e.Row > 0)
            {
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Cursor = Cursors.Default;
                String StyleName = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1[e.Row, e.Col].ToString();
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles.Add(StyleName);
                this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles[StyleName].Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
                CellRange cellrange = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.GetCellRange(e.Row, e.Col);
                cellrange.Style = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.Styles[StyleName];
            }
        }

        /// <summary>
        /// Maps the click point to a grid cell. For column 0 below the header, the cell text is
        /// searched for in the teacher view's combo box.
        /// </summary>
        private void stundenGrid_Click(object sender, MouseEventArgs e)
        {
            HitTestInfo info = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);
            if (info.Type.Equals(HitTestTypeEnum.Cell) || info.Type.Equals(HitTestTypeEnum.ColumnHeader))
            {
                if (info.Column == 0 && info.Row > 0)
                {
                    String s = this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.GetData(info.Row, 0).ToString();
                    int index;
                    // Linear search comparing the cell string with each item by Equals. If no item
                    // matches, index ends equal to Count and nothing happens.
                    for (index = 0; index < vtrStatistikLehrerView1.comboBox1.Items.Count; index++)
                        if (s.Equals(vtrStatistikLehrerView1.comboBox1.Items[index]))
                            break;
                    if (index >= vtrStatistikLehrerView1.comboBox1.Items.Count)
                        return;

                    // This compares object references. If a different item is selected, only the
                    // selection changes here and no view is switched in this method. If the
                    // teacher is already selected, setting it again would change nothing, so the
                    // teacher view is shown directly.
                    if (vtrStatistikLehrerView1.comboBox1.SelectedItem != vtrStatistikLehrerView1.comboBox1.Items[index])
                    {
                        vtrStatistikLehrerView1.comboBox1.SelectedItem = vtrStatistikLehrerView1.comboBox1.Items[index];
                    }
                    else
                        this.setViewTeacher();
                }
            }
        }

        /// <summary>
        /// Only logs right clicks. The context menu itself opens through the ContextMenuStrip that
        /// InitializeComponent assigns to all three grids.
        /// </summary>
        private void wochentagsverteilungGrid_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Console.WriteLine("RIGHT");
            }
        }

        /// <summary>
        /// Column 0 holds classes and column 1 holds teachers. A class match is selected in the
        /// class view, which is then always shown. A teacher match follows the same rule as
        /// stundenGrid_Click. An unknown name in either column changes nothing.
        /// </summary>
        private void fachstundenGrid_Click(object sender, MouseEventArgs e)
        {
            HitTestInfo info = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);
            if (info.Type.Equals(HitTestTypeEnum.Cell) || info.Type.Equals(HitTestTypeEnum.ColumnHeader))
            {
                if (info.Column == 0 && info.Row > 0)
                {
                    String klasse = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetData(info.Row, 0).ToString();
                    int index;
                    for (index = 0; index < vtrStatistikKlassenView1.comboBox1.Items.Count; index++)
                        if (klasse.Equals(vtrStatistikKlassenView1.comboBox1.Items[index]))
                            break;
                    if (index >= vtrStatistikKlassenView1.comboBox1.Items.Count)
                        return;
                    vtrStatistikKlassenView1.comboBox1.SelectedItem = vtrStatistikKlassenView1.comboBox1.Items[index];
                    setViewClasses();
                }
                if (info.Column == 1 && info.Row > 0)
                {
                    String lehrer = this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.GetData(info.Row, 1).ToString();
                    int index;
                    for (index = 0; index < vtrStatistikLehrerView1.comboBox1.Items.Count; index++)
                        if (lehrer.Equals(vtrStatistikLehrerView1.comboBox1.Items[index]) ||
                            index >= vtrStatistikLehrerView1.comboBox1.Items.Count)
                            break;
                    if (index < vtrStatistikLehrerView1.comboBox1.Items.Count)
                        if (vtrStatistikLehrerView1.comboBox1.SelectedItem != vtrStatistikLehrerView1.comboBox1.Items[index])
                        {
                            vtrStatistikLehrerView1.comboBox1.SelectedItem = vtrStatistikLehrerView1.comboBox1.Items[index];
                        }
                        else
                            this.setViewTeacher();
                }
            }
        }

        /// <summary>
        /// The same label in the teacher and class views returns to the overall view. The overall
        /// view's charts are refreshed first.
        /// </summary>
        private void label7_Click(object sender, MouseEventArgs e)
        {
            this.vtrStatistikMainView1.updateCharts();
            this.setViewMain();
        }

        /// <summary>
        /// Double clicks are hooked up but have no effect; the single-click handlers do the
        /// navigation.
        /// </summary>
        private void fachstundenGrid_DoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void stundenGrid_DoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Passes the teacher view's change on to the host with the view as sender. Events whose
        /// sender is this control are not passed on.
        /// </summary>
        private void OnLehrerChanged(object sender, LehrerChangedEventArgs e)
        {
            if (sender == this)
                return;
            if (LehrerChanged != null)
                LehrerChanged(sender, e);
        }

        private void OnKlasseChanged(object sender, KlasseChangedEventArgs e)
        {
            if (sender == this)
                return;
            if (KlasseChanged != null)
                KlasseChanged(sender, e);
        }


        /// <summary>
        /// Subscribed to this control's own filter event in InitializeComponent. From then on the
        /// event always has at least this subscriber, so its null checks always pass.
        /// </summary>
        private void OnWochentagsverteilungFilterChanged(object sender, WochentagsverteilungFilterEventArgs e)
        {
        }


        /// <summary>
        /// Shows only the overall view and sizes its columns, initColumnSize before
        /// adaptColumnSize. The snapshot is updated as well, so leaving the report page returns
        /// here.
        /// </summary>
        public void setViewMain()
        {
            vtrStatistikKlassenView1.Visible = false;
            vtrStatistikLehrerView1.Visible = false;
            vtrStatistikMainView1.Visible = true;
            vtrStatistikMainView1.initColumnSize();
            vtrStatistikMainView1.adaptColumnSize();
            this.oldMainViewVisibility = true;
            this.oldLehrerViewVisibility = false;
            this.oldKlassenViewVisibility = false;
        }
        /// <summary>
        /// Same pattern as setViewMain, for the teacher view.
        /// </summary>
        public void setViewTeacher()
        {
            vtrStatistikKlassenView1.Visible = false;
            vtrStatistikLehrerView1.Visible = true;
            vtrStatistikMainView1.Visible = false;
            vtrStatistikLehrerView1.initColumnSize();
            vtrStatistikLehrerView1.adaptColumnSize();
            this.oldLehrerViewVisibility = true;
            this.oldKlassenViewVisibility = false;
            this.oldMainViewVisibility = false;
        }
        /// <summary>
        /// Same pattern as setViewMain, for the class view.
        /// </summary>
        public void setViewClasses()
        {
            vtrStatistikKlassenView1.Visible = true;
            vtrStatistikLehrerView1.Visible = false;
            vtrStatistikMainView1.Visible = false;
            vtrStatistikKlassenView1.initColumnSize();
            vtrStatistikKlassenView1.adaptColumnSize();
            this.oldKlassenViewVisibility = true;
            this.oldMainViewVisibility = false;
            this.oldLehrerViewVisibility = false;
        }
        /// <summary>
        /// Goes through each view's own startDate rather than this control's startDate property. It
        /// neither stores the value here nor calls updateCharts.
        /// </summary>
        public void setStart(DateTime start)
        {
            vtrStatistikKlassenView1.startDate = start;
            vtrStatistikLehrerView1.startDate = start;
            vtrStatistikMainView1.startDate = start;
        }

        public void setEnd(DateTime end)
        {
            vtrStatistikKlassenView1.endDate = end;
            vtrStatistikLehrerView1.endDate = end;
            vtrStatistikMainView1.endDate = end;
        }

        /// <summary>
        /// Start is applied before end. Each step reaches all three views.
        /// </summary>
        public void setTimeRange(DateTime start, DateTime end)
        {
            setStart(start);
            setEnd(end);
        }
        /// <summary>
        /// Short names go to the views and to the report panel's absence reasons. Long names go
        /// only to the views.
        /// </summary>
        public void setPieStrings(String[] kurz, String[] lang)
        {
            vtrStatistikKlassenView1.pieStrings = kurz;
            vtrStatistikLehrerView1.pieStrings = kurz;
            vtrStatistikMainView1.pieStrings = kurz;
            reportSettingsPanel1.setAbsenceReasons(kurz);
            vtrStatistikKlassenView1.pieStringsLang = lang;
            vtrStatistikLehrerView1.pieStringsLang = lang;
            vtrStatistikMainView1.pieStringsLang = lang;
        }
        /// <summary>
        /// The class view does not receive the teacher list.
        /// </summary>
        public void setTeacher(String[] teacher)
        {
            vtrStatistikMainView1.setTeacher(teacher);
            vtrStatistikLehrerView1.setTeacher(teacher);
            reportSettingsPanel1.setTeacher(teacher);
        }
        /// <summary>
        /// Only the overall view receives kv. The teacher view gets no class list.
        /// </summary>
        public void setClasses(String[] classes, String[] kv)
        {
            vtrStatistikMainView1.setClasses(classes, kv);
            vtrStatistikKlassenView1.setClasses(classes);
            reportSettingsPanel1.setClasses(classes);
        }
        /// <summary>
        /// The same three arrays go to all three views.
        /// </summary>
        public void setZeitraster(String[] zeit, String[] tage, int[] stunr)
        {
            vtrStatistikMainView1.setZeitraster(zeit, tage, stunr);
            vtrStatistikLehrerView1.setZeitraster(zeit, tage, stunr);
            vtrStatistikKlassenView1.setZeitraster(zeit, tage, stunr);
        }
        /// <summary>
        /// All three views are marked as initialized before any column sizes are adapted.
        /// </summary>
        public void setInitDone()
        {
            vtrStatistikMainView1.setInitDone();
            vtrStatistikKlassenView1.setInitDone();
            vtrStatistikLehrerView1.setInitDone();
            vtrStatistikMainView1.adaptColumnSize();
            vtrStatistikKlassenView1.adaptColumnSize();
            vtrStatistikLehrerView1.adaptColumnSize();
        }
        /// <summary>
        /// Checks the visible view in the order overall, teacher, class. It returns false when no
        /// view is visible, as while the report page is shown.
        /// </summary>
        public Boolean IsActiveViewInitDone()
        {
            if (vtrStatistikMainView1.Visible == true)
                return vtrStatistikMainView1.initDone;
            else if (vtrStatistikLehrerView1.Visible == true)
                return vtrStatistikLehrerView1.initDone;
            else if (vtrStatistikKlassenView1.Visible == true)
                return vtrStatistikKlassenView1.initDone;

            return false;
        }
        /// <summary>
        /// The overall view takes a single Series. The class and teacher views take tables. The
        /// teacher argument comes first in the list but is assigned last.
        /// </summary>
        public void setPieHashTable(
            Series stMain,
            Hashtable htTeacher,
            Hashtable htClasses)
        {
            vtrStatistikMainView1.pieSeries = stMain;
            vtrStatistikKlassenView1.pieHashTable = htClasses;
            vtrStatistikLehrerView1.pieHashTable = htTeacher;
        }

        /// <summary>
        /// Same split as setPieHashTable, except that the overall view takes an array of Series.
        /// </summary>
        public void setTimeHashTable(
            Series[] sMain,
            Hashtable htTeacher,
            Hashtable htClasses)
        {
            vtrStatistikMainView1.timeSeries = sMain;
            vtrStatistikKlassenView1.timeHashTable = htClasses;
            vtrStatistikLehrerView1.timeHashTable = htTeacher;
        }

        /// <summary>
        /// The overall view gets nothing here. The class view's target field has a different name
        /// from the teacher view's.
        /// </summary>
        public void setFachstundenHashTable(
            Hashtable htTeacher,
            Hashtable htClasses)
        {
            vtrStatistikKlassenView1.fachvertretungenHashTable = htClasses;
            vtrStatistikLehrerView1.fachstundenHashTable = htTeacher;
        }

        /// <summary>
        /// The arguments list classes first and teachers second. Each view gets two tables, and the
        /// overall view gets none.
        /// </summary>
        public void setVertretungenHashTable(
            Hashtable classesGehalteneVtr,
            Hashtable classesVerursachteVtr,
            Hashtable teacherGehalteneVtr,
            Hashtable teacherVerursachteVtr)
        {
            vtrStatistikLehrerView1.verursachteVtrHashTable = teacherVerursachteVtr;
            vtrStatistikLehrerView1.gehalteneVtrHashTable = teacherGehalteneVtr;
            vtrStatistikKlassenView1.gehalteneVertretungenHashTable = classesGehalteneVtr;
            vtrStatistikKlassenView1.verursachteVertretungenHashTable = classesVerursachteVtr;
        }

        /// <summary>
        /// Redraws the teacher, class and overall views in that order.
        /// </summary>
        public void updateCharts()
        {
            this.vtrStatistikLehrerView1.updateCharts();
            this.vtrStatistikKlassenView1.updateCharts();
            this.vtrStatistikMainView1.updateCharts();


        }

        /// <summary>
        /// The same date limits go to the three charts and to the report panel.
        /// </summary>
        public void setBarriers(DateTime minDate, DateTime maxDate)
        {
            this.vtrStatistikKlassenView1.timeChart1.setBarriers(minDate, maxDate);
            this.vtrStatistikLehrerView1.timeChart1.setBarriers(minDate, maxDate);
            this.vtrStatistikMainView1.timeChart1.setBarriers(minDate, maxDate);
            this.reportSettingsPanel1.setBarriers(minDate, maxDate);
        }
        /// <summary>
        /// Public because the constructor and InitializeComponent subscribe it to the
        /// AbsenceReasonFilter event of all three views. It forwards with the view as sender unless
        /// the sender is this control.
        /// </summary>
        public void OnAbsenceReasonChanged(
            object sender,
            AbsenceReasonFilterEventArgs e)
        {
            if (sender == this)
            {
                return;
            }
            if (AbsenceReasonFilter != null)
            {
                AbsenceReasonFilter(sender, e);
            }
        }

        /// <summary>
        /// Hooked to MouseDown and flips Checked by hand. Each flip raises CheckedChanged, which
        /// leads to entfallToolStripMenuItem_CheckedChanged.
        /// </summary>
        private void entfallToolStripMenuItem_Click(object sender, MouseEventArgs e)
        {
            if (this.entfallToolStripMenuItem.Checked == true)
                this.entfallToolStripMenuItem.Checked = false;
            else
                this.entfallToolStripMenuItem.Checked = true;
        }

        private void vtrToolStripMenuItem_Click(object sender, MouseEventArgs e)
        {
            if (this.vtrToolStripMenuItem.Checked == true)
                this.vtrToolStripMenuItem.Checked = false;
            else
                this.vtrToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// Runs on every check and uncheck. The args mark only which item changed, not whether it
        /// is now checked. The event is raised only when the visible view has finished
        /// initializing, so no event goes out while the report page hides all views.
        /// </summary>
        private void entfallToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (EventsSuspended)
                return;
            WochentagsverteilungFilterEventArgs args = new WochentagsverteilungFilterEventArgs();
            args.bEntfallChecked = true;
            args.bVtrChecked = false;

            if (WochentagsverteilungFilterChanged != null && IsActiveViewInitDone() == true)
                WochentagsverteilungFilterChanged(sender, args);
        }

        /// <summary>
        /// Same as the Entfall handler, but it does not check IsActiveViewInitDone.
        /// </summary>
        private void vtrToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (EventsSuspended)
                return;
            WochentagsverteilungFilterEventArgs args = new WochentagsverteilungFilterEventArgs();
            args.bEntfallChecked = false;
            args.bVtrChecked = true;

            if (WochentagsverteilungFilterChanged != null)
                WochentagsverteilungFilterChanged(sender, args);
        }

        /// <summary>
        /// Wired to the tab controls of the teacher and class views. Tab index 0 maps to
        /// EntfallsTab and any other index maps to VertretungenTab.
        /// </summary>
        private void OnSelectedTabChanged(object sender, EventArgs e)
        {
            TabControlGP tabControl = sender as TabControlGP;
            if (tabControl == null)
                return;

            VtrListeTabChangedEventArgs args = new VtrListeTabChangedEventArgs();
            if (tabControl.SelectedIndex == 0)
                args.Tab = VtrListeTabEnum.EntfallsTab;
            else
                args.Tab = VtrListeTabEnum.VertretungenTab;

            if (VtrListeTabChanged != null)
                VtrListeTabChanged(sender, args);
        }

        /// <summary>
        /// Replaces the localized texts set in InitializeComponent.
        /// </summary>
        public void SetToolStripMenuItemNames(string sEntfallToolStripMenuItem, string sVtrToolStripMenuItem)
        {
            entfallToolStripMenuItem.Text = sEntfallToolStripMenuItem;
            vtrToolStripMenuItem.Text = sVtrToolStripMenuItem;
        }

        public void SetToolStripMenuItemColor(Color entfallToolStripMenuItemColor, Color vtrToolStripMenuItemColor)
        {
            entfallToolStripMenuItem.ForeColor = entfallToolStripMenuItemColor;
            vtrToolStripMenuItem.ForeColor = vtrToolStripMenuItemColor;
        }

        /// <summary>
        /// Sets the checkmark without raising the filter event. The flag is then reset to false,
        /// not to its earlier value.
        /// </summary>
        public void setToolStripMenuItemCheckmarkEntfall(Boolean bCheck)
        {
            EventsSuspended = true;
            this.entfallToolStripMenuItem.Checked = bCheck;
            EventsSuspended = false;
        }

        public void setToolStripMenuItemCheckmarkVtr(Boolean bCheck)
        {
            EventsSuspended = true;
            this.vtrToolStripMenuItem.Checked = bCheck;
            EventsSuspended = false;
        }

        /// <summary>
        /// Checks the teacher view first, then the class view. When neither is visible, including
        /// while the report page is shown, the result is MainView.
        /// </summary>
        public VtrStatistikViewEnum GetActiveView()
        {
            if (this.vtrStatistikLehrerView1.Visible == true)
                return VtrStatistikViewEnum.LehrerView;
            else if (this.vtrStatistikKlassenView1.Visible == true)
                return VtrStatistikViewEnum.KlassenView;
            else
                return VtrStatistikViewEnum.MainView;
        }

        /// <summary>
        /// The overall view has no tab control in this code, so EntfallsTab stands as its answer.
        /// </summary>
        public VtrListeTabEnum GetActiveViewSelectedTab()
        {
            if (GetActiveView() == VtrStatistikViewEnum.LehrerView)
                return this.vtrStatistikLehrerView1.GetSelectedTab();
            else if (GetActiveView() == VtrStatistikViewEnum.KlassenView)
                return this.vtrStatistikKlassenView1.GetSelectedTab();
            else
                return VtrListeTabEnum.EntfallsTab;
        }


        /// <summary>
        /// Releases the components container when disposing. The base call then disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates the children before the Theme assignment, because the Theme setter colors them
        /// right away. All three views dock to fill the same area, and the visible one is chosen in
        /// code. The report panel is hidden at first. One context menu is shared by the three
        /// weekday-distribution grids. Event handlers are attached after ResumeLayout, once every
        /// child exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.vtrStatistikLehrerView1 = new Fenmelor.VtrStatistik.VtrStatistikLehrerView();
            this.vtrStatistikKlassenView1 = new Fenmelor.VtrStatistik.VtrStatistikKlassenView();
            this.vtrStatistikMainView1 = new Fenmelor.VtrStatistik.VtrStatistikMainView();
            this.reportSettingsPanel1 = new Fenmelor.Reports.ReportSettingsPanel();
            this.vtrStatistikNavigationButtons1 = new Fenmelor.VtrStatistik.VtrStatistikNavigationButtons();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
            this.vtrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.entfallToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // Theme
            // 
            this.Theme = new Fenmelor.VtrStatistik.VtrStatistikTheme();
            // 
            // vtrStatistikLehrerView1
            // 
            this.vtrStatistikLehrerView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vtrStatistikLehrerView1.initDone = false;
            this.vtrStatistikLehrerView1.Location = new System.Drawing.Point(0, 0);
            this.vtrStatistikLehrerView1.Name = "vtrStatistikLehrerView1";
            this.vtrStatistikLehrerView1.Size = new System.Drawing.Size(1342, 910);
            this.vtrStatistikLehrerView1.TabIndex = 1;
            this.vtrStatistikLehrerView1.wochentagsverteilungGrid.c1FlexGridClassic1.ContextMenuStrip = this.contextMenuStrip1;
            // 
            // vtrStatistikKlassenView1
            // 
            this.vtrStatistikKlassenView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vtrStatistikKlassenView1.initDone = false;
            this.vtrStatistikKlassenView1.Location = new System.Drawing.Point(0, 0);
            this.vtrStatistikKlassenView1.Name = "vtrStatistikKlassenView1";
            this.vtrStatistikKlassenView1.Size = new System.Drawing.Size(1342, 910);
            this.vtrStatistikKlassenView1.TabIndex = 2;
            this.vtrStatistikKlassenView1.wochentagsverteilungGrid.c1FlexGridClassic1.ContextMenuStrip = this.contextMenuStrip1;
            // 
            // vtrStatistikMainView1
            // 
            this.vtrStatistikMainView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vtrStatistikMainView1.initDone = false;
            this.vtrStatistikMainView1.Location = new System.Drawing.Point(0, 0);
            this.vtrStatistikMainView1.Name = "vtrStatistikMainView1";
            this.vtrStatistikMainView1.Size = new System.Drawing.Size(1342, 910);
            this.vtrStatistikMainView1.TabIndex = 4;
            this.vtrStatistikMainView1.wochentagsverteilungGrid.c1FlexGridClassic1.ContextMenuStrip = this.contextMenuStrip1;
            // 
            // reportSettingsPanel1
            // 
            this.reportSettingsPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportSettingsPanel1.Location = new System.Drawing.Point(0, 0);
            this.reportSettingsPanel1.Name = "reportSettingsPanel1";
            this.reportSettingsPanel1.Size = new System.Drawing.Size(1342, 910);
            this.reportSettingsPanel1.TabIndex = 5;
            this.reportSettingsPanel1.Visible = false;
            // 
            // vtrStatistikNavigationButtons1
            // 
            this.vtrStatistikNavigationButtons1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vtrStatistikNavigationButtons1.Location = new System.Drawing.Point(0, 0);
            this.vtrStatistikNavigationButtons1.Name = "vtrStatistikNavigationButtons1";
            this.vtrStatistikNavigationButtons1.Size = new System.Drawing.Size(1342, 30);
            this.vtrStatistikNavigationButtons1.TabIndex = 3;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.entfallToolStripMenuItem,
            this.vtrToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowCheckMargin = true;
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // vtrToolStripMenuItem
            // 
            this.vtrToolStripMenuItem.ForeColor = System.Drawing.Color.DarkRed;
            this.vtrToolStripMenuItem.Name = "fachAußerPlanToolStripMenuItem";
            this.vtrToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.vtrToolStripMenuItem.Text = LingNet.Instance.Txt(22270, 4);
            this.vtrToolStripMenuItem.ForeColor = System.Drawing.Color.Brown;
            this.vtrToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.vtrToolStripMenuItem_Click);
            // 
            // entfallToolStripMenuItem
            // 
            this.entfallToolStripMenuItem.ForeColor = System.Drawing.Color.DarkRed;
            this.entfallToolStripMenuItem.Name = "fachAußerPlanToolStripMenuItem";
            this.entfallToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.entfallToolStripMenuItem.Text = LingNet.Instance.Txt(22272, 2);
            this.entfallToolStripMenuItem.MouseDown += new System.Windows.Forms.MouseEventHandler(this.entfallToolStripMenuItem_Click);
            this.entfallToolStripMenuItem.ForeColor = System.Drawing.Color.Brown;
            // 
            // VtrStatistikTotalWindow
            // 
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

            this.vtrStatistikMainView1.timeChart1.TimeRangeChanged +=
                new Fenmelor.Forms.Controls.TimeChart.TimeRangeChangedEventHandler(timeChart_TimeRangeChanged);
            this.vtrStatistikLehrerView1.timeChart1.TimeRangeChanged +=
                new Fenmelor.Forms.Controls.TimeChart.TimeRangeChangedEventHandler(timeChart_TimeRangeChanged);
            this.vtrStatistikKlassenView1.timeChart1.TimeRangeChanged +=
                new Fenmelor.Forms.Controls.TimeChart.TimeRangeChangedEventHandler(timeChart_TimeRangeChanged);
            this.vtrStatistikMainView1.timeChart1.LockButtonClicked +=
                new Fenmelor.Forms.Controls.TimeChart.LockButtonClickedEventHandler(timeChart_LockButtonClicked);
            this.vtrStatistikLehrerView1.timeChart1.LockButtonClicked +=
                new Fenmelor.Forms.Controls.TimeChart.LockButtonClickedEventHandler(timeChart_LockButtonClicked);
            this.vtrStatistikKlassenView1.timeChart1.LockButtonClicked +=
                new Fenmelor.Forms.Controls.TimeChart.LockButtonClickedEventHandler(timeChart_LockButtonClicked);
            this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.MouseEnterCell +=
                new C1.Win.C1FlexGrid.RowColEventHandler(fachstundenGrid_MouseEnterCell);
            this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.MouseEnterCell +=
                new C1.Win.C1FlexGrid.RowColEventHandler(stundenGrid_MouseEnterCell);
            this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.MouseLeaveCell +=
                new C1.Win.C1FlexGrid.RowColEventHandler(fachstundenGrid_MouseLeaveCell);
            this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.MouseLeaveCell +=
                new C1.Win.C1FlexGrid.RowColEventHandler(stundenGrid_MouseLeaveCell);
            this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.MouseDoubleClick +=
                new MouseEventHandler(fachstundenGrid_DoubleClick);
            this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.MouseDoubleClick +=
                new MouseEventHandler(stundenGrid_DoubleClick);
            this.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1.MouseClick +=
                new MouseEventHandler(fachstundenGrid_Click);
            this.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1.MouseClick +=
                new MouseEventHandler(stundenGrid_Click);
            this.vtrStatistikLehrerView1.label7.MouseClick +=
                new MouseEventHandler(label7_Click);
            this.vtrStatistikKlassenView1.label7.MouseClick +=
                new MouseEventHandler(label7_Click);
            this.vtrStatistikLehrerView1.LehrerChanged +=
                new VtrStatistikLehrerView.LehrerChangedEventHandler(OnLehrerChanged);
            this.vtrStatistikKlassenView1.KlasseChanged +=
                new VtrStatistikKlassenView.KlasseChangedEventHandler(OnKlasseChanged);
            this.WochentagsverteilungFilterChanged +=
                new WochentagsverteilungFilterEventHandler(OnWochentagsverteilungFilterChanged);
            this.vtrStatistikLehrerView1.AbsenceReasonFilter +=
                new VtrStatistikLehrerView.AbsenceReasonFilterEventHandler
                (OnAbsenceReasonChanged);
            this.vtrStatistikKlassenView1.AbsenceReasonFilter +=
                new VtrStatistikKlassenView.AbsenceReasonFilterEventHandler
                (OnAbsenceReasonChanged);


            this.vtrStatistikNavigationButtons1.NavigationButtonsSelectionChanged += new VtrStatistikNavigationButtons.NavigationButtonsSelectionChangedEventHandler(vtrStatistikNavigationButtons1_NavigationButtonsSelectionChanged);



            this.vtrStatistikKlassenView1.wochentagsverteilungGrid.c1FlexGridClassic1.MouseClick += new MouseEventHandler(wochentagsverteilungGrid_Click);
            this.vtrStatistikLehrerView1.wochentagsverteilungGrid.c1FlexGridClassic1.MouseClick += new MouseEventHandler(wochentagsverteilungGrid_Click);
            this.vtrStatistikMainView1.wochentagsverteilungGrid.c1FlexGridClassic1.MouseClick += new MouseEventHandler(wochentagsverteilungGrid_Click);

            this.vtrToolStripMenuItem.CheckedChanged += new EventHandler(vtrToolStripMenuItem_CheckedChanged);
            this.entfallToolStripMenuItem.CheckedChanged += new EventHandler(entfallToolStripMenuItem_CheckedChanged);
        }

        /// <summary>
        /// The child controls are public so the host can reach their members directly. They are
        /// created in InitializeComponent.
        /// </summary>
        private IContainer components;
        public VtrStatistikLehrerView vtrStatistikLehrerView1;
        public VtrStatistikKlassenView vtrStatistikKlassenView1;
        public VtrStatistikMainView vtrStatistikMainView1;
        public VtrStatistikNavigationButtons vtrStatistikNavigationButtons1;
        public Fenmelor.Reports.ReportSettingsPanel reportSettingsPanel1;

    }
}
