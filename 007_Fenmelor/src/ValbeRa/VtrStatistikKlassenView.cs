/*
 * Shows substitution statistics for one class: a time chart, a per-subject grid, a weekday/period
 * grid, a pie chart of absence reasons and two tree grids of substitutions on tabs. Callers fill
 * per-class Hashtables and arrays, apply a theme with SetColors and then call setInitDone. From
 * then on, updateCharts picks each table's entry whose key text equals the combo box text and
 * fills the charts and grids from it. Resize lays the parts out as a left column of three parts
 * and a right column of two, and the collapse buttons shrink that layout. Column widths are kept
 * as ratios of the usable grid width so they survive resizing, and row highlighting uses the
 * theme's colours. A class change is announced through KlasseChanged and a pie segment click
 * through AbsenceReasonFilter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Windows.Forms.DataVisualization.Charting;
using ValbeRa.Grid;
using ValbeRa.Events;
using C1.Win.C1FlexGrid.Util;

namespace ValbeRa
{
    /// <summary>
    /// User control that shows substitution statistics for the class chosen in comboBox1. Each
    /// instance of this view keeps its own data, ratios and collapse flags. Layout, highlighting
    /// and chart filling stay inactive until setInitDone.
    /// </summary>
    public class VtrStatistikKlassenView : UserControl
    {
        /// <summary>
        /// Handler shape for KlasseChanged; the arguments carry the chosen class text and the
        /// current start and end dates.
        /// </summary>
        public delegate void KlasseChangedEventHandler(Object sender, KlasseChangedEventArgs e);
        /// <summary>
        /// Handler shape for AbsenceReasonFilter, raised with the clicked pie segment's text and
        /// the Klasse element type.
        /// </summary>
        public delegate void AbsenceReasonFilterEventHandler(Object sender, AbsenceReasonFilterEventArgs e);

        /// <summary>
        /// Backing delegate for KlasseChanged. The custom accessors update it, and
        /// comboBox1_SelectedValueChanged copies it into a local before invoking it.
        /// </summary>
        private KlasseChangedEventHandler Event;
        /// <summary>
        /// Backing delegate for AbsenceReasonFilter, read by OnPieChartSegmentClicked.
        /// </summary>
        private AbsenceReasonFilterEventHandler Event2;

        /// <summary>
        /// Static, so it is shared by all instances of the view. It holds the last class text
        /// announced while a KlasseChanged subscriber existed; GetSelectedKlasse returns it, and it
        /// is an empty string until then.
        /// </summary>
        private static string selectedKlasse = "";

        public TabControlGP tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox comboBox1;
        public System.Windows.Forms.Label label7;
        public TimeChart timeChart1;
        public C1FlexGrid fachvertretungenGrid;
        public C1FlexGrid wochentagsverteilungGrid;
        public PieChart pieChart1;
        public C1FlexGrid verursachteVertretungenGrid;
        public C1FlexGrid gehalteneVertretungenGrid;
        private C1.Win.C1SuperTooltip.C1SuperTooltip c1SuperTooltip1;
        private System.Windows.Forms.Button pieChartButton;
        private System.Windows.Forms.Button vertretungenButton;
        private System.Windows.Forms.Button timeChartButton;
        private System.Windows.Forms.Button fachvertretungenButton;
        private System.Windows.Forms.Button wochentagsverteilungButton;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Adds and removes handlers without a lock. Each pass combines the handler into the value
        /// it read and writes the result with CompareExchange only if the field still holds that
        /// value. If another thread changed the field in between, the loop retries with the newer
        /// delegate, so no subscription is lost.
        /// </summary>
        public event KlasseChangedEventHandler KlasseChanged
        {
            add
            {
                KlasseChangedEventHandler oldEventHandler;
                KlasseChangedEventHandler eventHandlerVar = Event;
                do
                {
                    oldEventHandler = eventHandlerVar;
                    // Delegate.Combine builds a new delegate; the one read from the field is left
                    // unchanged, which keeps the retry comparison meaningful.
                    KlasseChangedEventHandler newEventHandler = (KlasseChangedEventHandler)Delegate.Combine(oldEventHandler, value);
                    // CompareExchange returns the field's value from before the call, and that
                    // value equals oldEventHandler only when the write took place.
                    eventHandlerVar = System.Threading.Interlocked.CompareExchange<KlasseChangedEventHandler>(ref Event, newEventHandler, oldEventHandler);
                }
                while (eventHandlerVar != oldEventHandler);
            }
            remove
            {
                KlasseChangedEventHandler oldEventHandler;
                // A fresh read starts each removal; the loop refreshes it from CompareExchange's
                // result on every retry.
                KlasseChangedEventHandler eventHandlerVar = Event;
                do
                {
                    oldEventHandler = eventHandlerVar;
                    // Delegate.Remove drops the last matching entry. Removing a handler that was
                    // never added returns the same delegate, so the write succeeds and the loop
                    // ends after one pass.
                    KlasseChangedEventHandler removedEventHandler = (KlasseChangedEventHandler)Delegate.Remove(oldEventHandler, value);
                    eventHandlerVar = System.Threading.Interlocked.CompareExchange<KlasseChangedEventHandler>(ref Event, removedEventHandler, oldEventHandler);
                }
                while (eventHandlerVar != oldEventHandler);
            }
        }

        /// <summary>
        /// Same lock-free add and remove loop as KlasseChanged, working on Event2.
        /// </summary>
        public event AbsenceReasonFilterEventHandler AbsenceReasonFilter
        {
            add
            {
                AbsenceReasonFilterEventHandler oldEventHandler;
                AbsenceReasonFilterEventHandler eventHandlerVar = Event2;
                do
                {
                    oldEventHandler = eventHandlerVar;
                    AbsenceReasonFilterEventHandler newEventHandler = (AbsenceReasonFilterEventHandler)Delegate.Combine(oldEventHandler, value);
                    eventHandlerVar = System.Threading.Interlocked.CompareExchange<AbsenceReasonFilterEventHandler>(ref Event2, newEventHandler, oldEventHandler);
                }
                while (eventHandlerVar != oldEventHandler);
            }
            remove
            {
                AbsenceReasonFilterEventHandler oldEventHandler;
                AbsenceReasonFilterEventHandler eventHandlerVar = Event2;
                do
                {
                    oldEventHandler = eventHandlerVar;
                    // Removal retries on contention exactly like the KlasseChanged remove
                    // accessor.
                    AbsenceReasonFilterEventHandler removedEventHandler = (AbsenceReasonFilterEventHandler)Delegate.Remove(oldEventHandler, value);
                    eventHandlerVar = System.Threading.Interlocked.CompareExchange<AbsenceReasonFilterEventHandler>(ref Event2, removedEventHandler, oldEventHandler);
                }
                while (eventHandlerVar != oldEventHandler);
            }
        }

        /// <summary>
        /// Properties, Attribute und Methoden
        /// </summary>
        /// 
        #region Properties, Attribute und Methoden

        private StringAsDateComparer myComparer;

        /// <summary>
        /// These fields belong to each instance of the view: hash tables, ratios, row indices
        /// and collapse flags.
        /// </summary>
        protected int m_oldIndexVerursachteVertretungen;
        /// <summary>
        /// Row index last given the selection style in each tree grid. setRowColorSubTotal repaints
        /// that row with the parent or child colour when the selection moves.
        /// </summary>
        protected int m_oldIndexGehalteneVertretungen;
        /// <summary>
        /// Per-class pie series keyed by class text and compared with comboBox1.Text through
        /// ToString. It is not created in the constructor, so it must be assigned before
        /// updateCharts runs.
        /// </summary>
        protected Hashtable m_pieHashTable;
        /// <summary>
        /// Per-class Series arrays for timeChart1, keyed by class text. Like the pie table, only
        /// the caller creates it.
        /// </summary>
        protected Hashtable m_timeHashTable;
        /// <summary>
        /// Per-class string[,] tables for setfachvertretungen. The constructor creates this table
        /// empty.
        /// </summary>
        protected Hashtable m_fachvertretungenHashTable;
        /// <summary>
        /// Per-class object[,] substitution records for the gehaltene grid, consumed by the flat
        /// fillVtr overload in updateCharts.
        /// </summary>
        protected Hashtable m_gehalteneVertretungenHashTable;
        protected Hashtable m_verursachteVertretungenHashTable;
        /// <summary>
        /// Series last handed to pieSeries; the pieStringsLang setter redraws it with the label
        /// arrays.
        /// </summary>
        protected Series m_pieSeries;
        /// <summary>
        /// Gate for highlighting, chart filling and layout. It is read through initDone, whose
        /// setter also forwards the value to timeChart1.
        /// </summary>
        protected bool m_initDone;
        /// <summary>
        /// Reason labels. fillVtr with allAbsenceReasons false uses this array as the order of the
        /// tree groups, and updateCharts passes it to the pie chart.
        /// </summary>
        protected string[] m_pieStrings;
        protected string[] m_pieStringsLang;
        protected int m_oldIndexfachvertretungen;
        protected int m_oldIndexWochenstunden;
        /// <summary>
        /// Pixel widths computed by initColumnSize, which re-creates the arrays with one entry per
        /// column.
        /// </summary>
        protected int[] m_wochentagsverteilungColumnWidths;
        protected int[] m_fachvertretungenColumnWidths;
        protected int[] m_verursachteVertretungenColumnWidths;
        protected int[] m_gehalteneVertretungenColumnWidths;
        /// <summary>
        /// Width of each column as a fraction of the usable grid width. adaptColumnSize multiplies
        /// these back into pixels, and the ColResize handlers overwrite them after a user drags a
        /// column.
        /// </summary>
        protected double[] m_verursachteVertretungenRatios;
        protected double[] m_gehalteneVertretungenRatios;
        protected double[] m_fachvertretungenRatios;
        protected double[] m_wochentagsverteilungRatios;
        /// <summary>
        /// Expanded state of each section, flipped by that section's button click handler. Resize
        /// counts the true flags per layout column.
        /// </summary>
        protected bool m_timeChartButtonVisible;
        protected bool m_fachvertretungenButtonVisible;
        protected bool m_wochentagsverteilungButtonVisible;
        protected bool m_pieChartButtonVisible;
        protected bool m_vertretungenButtonVisible;

        /// <summary>
        /// Theme saved by SetColors. setRowColorSubTotal reads its row colours, so SetColors has to
        /// run before any highlighting.
        /// </summary>
        private VtrStatistikTheme m_CTheme;
        /// <summary>
        /// Time range shown by timeChart1 and passed along with every KlasseChanged event.
        /// </summary>
        protected DateTime m_startDate;
        protected DateTime m_endDate;

        /// <summary>
        /// Setting it redraws pieChart1 from the stored series with both label arrays, so pieSeries
        /// and pieStrings should be set first.
        /// </summary>
        public string[] pieStringsLang
        {
            get
            {
                return m_pieStringsLang;
            }
            set
            {
                m_pieStringsLang = value;
                pieChart1.fillPieChart(m_pieSeries, m_pieStrings, m_pieStringsLang);
                pieChart1.setShadow();
            }
        }

        /// <summary>
        /// Setting it draws the series without label arrays; a later pieStringsLang assignment
        /// redraws it with labels.
        /// </summary>
        public Series pieSeries
        {
            get
            {
                return m_pieSeries;
            }
            set
            {
                m_pieSeries = value;
                pieChart1.fillPieChart(m_pieSeries);

                pieChart1.setShadow();

            }
        }



        /// <summary>
        /// Private wrappers over the collapse flags. They only read and write the fields and
        /// trigger no layout; the click handlers call Resize themselves.
        /// </summary>
        private bool pieChartButtonVisible
        {
            get
            {
                return m_pieChartButtonVisible;
            }
            set
            {
                m_pieChartButtonVisible = value;
            }
        }
        private bool vertretungenButtonVisible
        {
            get
            {
                return m_vertretungenButtonVisible;
            }
            set
            {
                m_vertretungenButtonVisible = value;
            }
        }
        private bool timeChartButtonVisible
        {
            get
            {
                return m_timeChartButtonVisible;
            }
            set
            {
                m_timeChartButtonVisible = value;
            }
        }
        private bool fachvertretungenButtonVisible
        {
            get
            {
                return m_fachvertretungenButtonVisible;
            }
            set
            {
                m_fachvertretungenButtonVisible = value;
            }
        }
        private bool wochentagsverteilungButtonVisible
        {
            get
            {
                return m_wochentagsverteilungButtonVisible;
            }
            set
            {
                m_wochentagsverteilungButtonVisible = value;
            }
        }

        /// <summary>
        /// Private wrappers over the ratio arrays. The arrays stay null until initColumnSize or
        /// adaptColumnSize allocates them, and the ColResize handlers index them directly.
        /// </summary>
        private double[] verursachteVertretungenRatios
        {
            get
            {
                return m_verursachteVertretungenRatios;
            }
            set
            {
                m_verursachteVertretungenRatios = value;
            }
        }

        private double[] gehalteneVertretungenRatios
        {
            get
            {
                return m_gehalteneVertretungenRatios;
            }
            set
            {
                m_gehalteneVertretungenRatios = value;
            }
        }

        private double[] fachvertretungenRatios
        {
            get
            {
                return m_fachvertretungenRatios;
            }
            set
            {
                m_fachvertretungenRatios = value;
            }
        }

        private double[] wochentagsverteilungRatios
        {
            get
            {
                return m_wochentagsverteilungRatios;
            }
            set
            {
                m_wochentagsverteilungRatios = value;
            }
        }

        /// <summary>
        /// Column widths filled by initColumnSize; setting them here changes no grid.
        /// </summary>
        public int[] wochentagsverteilungColumnWidths
        {
            get
            {
                return m_wochentagsverteilungColumnWidths;
            }
            set
            {
                m_wochentagsverteilungColumnWidths = value;
            }
        }

        public int[] fachvertretungenColumnWidths
        {
            get
            {
                return m_fachvertretungenColumnWidths;
            }
            set
            {
                m_fachvertretungenColumnWidths = value;
            }
        }

        public int[] verursachteVertretungenColumnWidths
        {
            get
            {
                return m_verursachteVertretungenColumnWidths;
            }
            set
            {
                m_verursachteVertretungenColumnWidths = value;
            }
        }
        public int[] gehalteneVertretungenColumnWidths
        {
            get
            {
                return m_gehalteneVertretungenColumnWidths;
            }
            set
            {
                m_gehalteneVertretungenColumnWidths = value;
            }
        }

        /// <summary>
        /// Plain store. New labels take effect at the next updateCharts call or pieStringsLang
        /// assignment.
        /// </summary>
        public string[] pieStrings
        {
            get
            {
                return m_pieStrings;
            }

            set
            {
                m_pieStrings = value;
            }
        }

        /// <summary>
        /// Setting the table draws the first entry whose key text equals comboBox1.Text and leaves
        /// the chart unchanged when no key matches. The value must not be null, because its keys
        /// are enumerated at once.
        /// </summary>
        public Hashtable pieHashTable
        {
            get
            {
                return m_pieHashTable;
            }

            set
            {
                m_pieHashTable = value;
                foreach (Object k in pieHashTable.Keys)
                {
                    string current = comboBox1.Text;
                    // Keys are compared as text, so a key of any type matches when its ToString
                    // equals the combo box text.
                    if (k.ToString().Equals(current))
                    {
                        pieChart1.fillPieChart((Series)pieHashTable[k]);
                        pieChart1.setShadow();
                        break;
                    }
                }
            }
        }

        public Hashtable timeHashTable
        {
            get
            {
                return m_timeHashTable;
            }

            set
            {
                m_timeHashTable = value;
            }
        }

        public Hashtable fachvertretungenHashTable
        {
            get
            {
                return m_fachvertretungenHashTable;
            }

            set
            {
                m_fachvertretungenHashTable = value;
            }
        }

        public Hashtable gehalteneVertretungenHashTable
        {
            get
            {
                return m_gehalteneVertretungenHashTable;
            }

            set
            {
                m_gehalteneVertretungenHashTable = value;
            }
        }

        public Hashtable verursachteVertretungenHashTable
        {
            get
            {
                return m_verursachteVertretungenHashTable;
            }

            set
            {
                m_verursachteVertretungenHashTable = value;
            }
        }

        /// <summary>
        /// The setter mirrors the flag into timeChart1 when that control exists. The constructor
        /// calls it after InitializeComponent, so the chart also starts with false.
        /// </summary>
        public bool initDone
        {
            get
            {
                return m_initDone;
            }

            set
            {
                m_initDone = value;
                if (timeChart1 != null) timeChart1.initDone = value;
            }
        }

        private int oldIndexfachvertretungen
        {
            get
            {
                return m_oldIndexfachvertretungen;
            }

            set
            {
                m_oldIndexfachvertretungen = value;
            }
        }

        private int oldIndexWochenstunden
        {
            get
            {
                return m_oldIndexWochenstunden;
            }

            set
            {
                m_oldIndexWochenstunden = value;
            }
        }

        /// <summary>
        /// Last highlighted row, passed to setRowColorSubTotal as oldIndex and replaced by its
        /// return value. The constructor starts it at 1, the first row below the header.
        /// </summary>
        private int oldIndexVerursachteVertretungen
        {
            get
            {
                return m_oldIndexVerursachteVertretungen;
            }

            set
            {
                m_oldIndexVerursachteVertretungen = value;
            }
        }

        private int oldIndexGehalteneVertretungen
        {
            get
            {
                return m_oldIndexGehalteneVertretungen;
            }

            set
            {
                m_oldIndexGehalteneVertretungen = value;
            }
        }

        /// <summary>
        /// Setting the date also moves timeChart1's start, so timeChart1 must already exist. The
        /// value is read again whenever KlasseChanged fires.
        /// </summary>
        public DateTime startDate
        {
            get
            {
                return m_startDate;
            }
            set
            {
                m_startDate = value;
                timeChart1.setStart(value);
            }
        }

        /// <summary>
        /// Setting the date also moves timeChart1's end; like startDate, it is sent with every
        /// KlasseChanged event.
        /// </summary>
        public DateTime endDate
        {
            get
            {
                return m_endDate;
            }
            set
            {
                m_endDate = value;
                timeChart1.setEnd(value);
            }
        }

        #endregion
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// 

        public string DateFormat { get; set; }
        /// <summary>
        /// Creates the controls, then sets per-instance defaults: highlight indexes at row 1, all
        /// sections expanded, empty tables for the three substitution kinds, no column dragging,
        /// bar rendering for the percentage and stacked grids, and the pie click subscription. The
        /// time and pie tables, ratios, theme and data stay unset until the caller provides them
        /// and calls setInitDone.
        /// </summary>
        public VtrStatistikKlassenView()
        {
            // The flag is cleared before InitializeComponent so that Resize and SelChange do nothing
            // while the grids have no ratio arrays.
            m_initDone = false;
            
            // Must come before every other step, because the grids, charts and tab control used
            // below are created here.
            InitializeComponent();

            myComparer = new StringAsDateComparer();

            oldIndexfachvertretungen = 1;
            oldIndexWochenstunden = 1;
            oldIndexVerursachteVertretungen = 1;
            oldIndexGehalteneVertretungen = 1;

            // Goes through the property so that timeChart1, which now exists, also starts
            // uninitialised.
            initDone = false;

            timeChartButtonVisible = true;
            fachvertretungenButtonVisible = true;
            wochentagsverteilungButtonVisible = true;
            pieChartButtonVisible = true;
            vertretungenButtonVisible = true;


            // The time and pie tables are not created here; they have to be assigned before
            // updateCharts runs.
            verursachteVertretungenHashTable = new Hashtable();
            gehalteneVertretungenHashTable = new Hashtable();
            fachvertretungenHashTable = new Hashtable();

            // With dragging off, column positions stay fixed, which the index-based ratio arrays
            // and fill methods rely on.
            wochentagsverteilungGrid.c1FlexGridClassic1.AllowDragging = AllowDraggingEnum.None;
            fachvertretungenGrid.c1FlexGridClassic1.AllowDragging = AllowDraggingEnum.None;
            verursachteVertretungenGrid.c1FlexGridClassic1.AllowDragging = AllowDraggingEnum.None;
            gehalteneVertretungenGrid.c1FlexGridClassic1.AllowDragging = AllowDraggingEnum.None;


            // The weekday grid draws its percentage cells as brown bars.
            wochentagsverteilungGrid.c1FlexGridClassic1.UseBarsForPercentages = true;
            wochentagsverteilungGrid.c1FlexGridClassic1.BarColor = Color.Brown;

            // The subject grid draws DoubleStack values as stacked bars.
            fachvertretungenGrid.c1FlexGridClassic1.UseBarsForStacks = true;


            // Pie clicks are forwarded as AbsenceReasonFilter events by OnPieChartSegmentClicked.
            pieChart1.PieSegmentClicked += new PieChart.PieSegmentClickedEventHandler(OnPieChartSegmentClicked);

            // Switches the tab control to owner-drawn tabs of fixed size.
            this.tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
        }




        #region grid events

        /// <summary>
        /// Recomputes every column's ratio after a user drag, dividing by the control's full width
        /// rather than the usable width adaptColumnSize uses. Example: a 150 px column in a 900 px
        /// control gives 0.1667. The ratio array must already hold at least one entry per column;
        /// initColumnSize creates it.
        /// </summary>
        private void verursachteVertretungenGrid_ColResize(object sender, RowColEventArgs e)
        {
            for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                verursachteVertretungenRatios[i] = (double)verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / verursachteVertretungenGrid.c1FlexGridClassic1.Width;
            }
        }

        /// <summary>
        /// Same ratio recomputation for the gehaltene grid; its ratio array must exist and match
        /// the column count.
        /// </summary>
        private void gehalteneVertretungenGrid_ColResize(object sender, RowColEventArgs e)
        {
            for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                gehalteneVertretungenRatios[i] = (double)gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / gehalteneVertretungenGrid.c1FlexGridClassic1.Width;
            }
        }

        /// <summary>
        /// Same ratio recomputation for the subject grid. adaptColumnSize does not read these
        /// ratios; it halves the usable width instead.
        /// </summary>
        private void fachvertretungenGrid_ColResize(object sender, RowColEventArgs e)
        {
            for (int i = 0; i < fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                fachvertretungenRatios[i] = (double)fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / fachvertretungenGrid.c1FlexGridClassic1.Width;
            }
        }

        /// <summary>
        /// Runs only after setInitDone. It moves the selection styling from the last highlighted
        /// row to the current selection and stores the returned row as the new last index.
        /// </summary>
        private void verursachteVertretungenGrid_SelChange(object sender, EventArgs e)
        {
            if (initDone == true)
            {
                oldIndexVerursachteVertretungen = setRowColorSubTotal(verursachteVertretungenGrid, oldIndexVerursachteVertretungen);
            }
        }

        /// <summary>
        /// Same ratio recomputation for the weekday grid; adaptColumnSize turns these ratios back
        /// into widths.
        /// </summary>
        private void wochentagsverteilungGrid_ColResize(object sender, RowColEventArgs e)
        {
            for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                wochentagsverteilungRatios[i] = (double)wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width / wochentagsverteilungGrid.c1FlexGridClassic1.Width;
            }
        }

        /// <summary>
        /// After a sort on column 0, each tree node's block of children is re-sorted by myComparer.
        /// Dates held as text then come out in calendar order and stay under their node. A node's
        /// block runs from the row after it up to the next node or the end of the grid.
        /// </summary>
        private void gehalteneVertretungenGrid_AfterSort(object sender, SortColEventArgs e)
        {
            // MouseCol is the column under the mouse when the sort ends. A sort runs the re-sort
            // only when the mouse is over column 0 at that moment.
            if (gehalteneVertretungenGrid.c1FlexGridClassic1.MouseCol == 0)
            {
                for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
                {
                    if (gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode == true)
                    {
                        // Worked example: with nodes at rows 1 and 5 in 9 rows, j walks 2 to 4 for
                        // row 1 and count is 3, so Sort(2, 3) orders rows 2 to 4. For row 5, rows
                        // 6 to 8 are sorted.
                        int j = i + 1;
                        int count = 0;
                        while (j < gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection[j].IsNode == false)
                        {
                            j++;
                            count++;
                        }
                        // myComparer comes from the parameterless constructor, whereas
                        // fillVtrAllAbsences builds its own comparer with DateFormat.
                        gehalteneVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, count, (System.Collections.IComparer)myComparer);
                    }
                }
            }
        }

        /// <summary>
        /// Same child-block re-sort as the gehaltene grid, applied to the verursachte grid.
        /// </summary>
        private void verursachteVertretungenGrid_AfterSort(object sender, SortColEventArgs e)
        {
            if (verursachteVertretungenGrid.c1FlexGridClassic1.MouseCol == 0)
            {
                for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
                {
                    if (verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode == true)
                    {
                        int j = i + 1;
                        int count = 0;
                        while (j < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[j].IsNode == false)
                        {
                            j++;
                            count++;
                        }
                        verursachteVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, count, (System.Collections.IComparer)myComparer);
                    }
                }
            }
        }

        private void fachvertretungenGrid_AfterSort(object sender, SortColEventArgs e)
        {
        }

        private void wochentagsverteilungGrid_AfterSort(object sender, SortColEventArgs e)
        {
        }

        #endregion

        #region public methods

        /// <summary>
        /// Replaces the combo box items with the given class names, in order. The current text is
        /// later matched against table keys, so names should equal those keys' ToString output.
        /// </summary>
        public void setClasses(string[] classes)
        {
            comboBox1.Items.Clear();
            for (int i = 0; i < classes.Length; i++)
            {
                comboBox1.Items.Add(classes[i]);
            }
        }

        /// <summary>
        /// Sizes the subject grid to one header row plus one row per table row and three columns,
        /// then copies columns 0 and 1 of the table. Column 2 is typed as DoubleStack, the type the
        /// tooltip handler casts to, but it is not written here. Example: a 4 x 2 table yields 5
        /// rows, with data in rows 1 to 4.
        /// </summary>
        public void setfachvertretungen(string[,] fachvertretungen)
        {
            // BeginUpdate and EndUpdate suspend repainting while the grid is resized and filled.
            fachvertretungenGrid.c1FlexGridClassic1.BeginUpdate();
            fachvertretungenGrid.c1FlexGridClassic1.Rows = fachvertretungen.GetLength(0) + 1;
            fachvertretungenGrid.c1FlexGridClassic1.Cols = 3;
            fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);
            fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
            fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].DataType = typeof(DoubleStack);

            for (int i = 1; i <= fachvertretungen.GetLength(0); i++)
            {
                fachvertretungenGrid.c1FlexGridClassic1[i, 0] = fachvertretungen[i - 1, 0];
                fachvertretungenGrid.c1FlexGridClassic1[i, 1] = fachvertretungen[i - 1, 1];
            }

            fachvertretungenGrid.c1FlexGridClassic1.EndUpdate();
            fachvertretungenGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        /// <summary>
        /// Out-of-range column numbers are ignored instead of raising an exception.
        /// </summary>
        public void SetFachvertretungenGridColumnName(int Col, string sName)
        {
            if (Col < 0 || Col >= fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count) return;
            fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        /// <summary>
        /// Same range check as the other caption setters, applied to the verursachte grid.
        /// </summary>
        public void SetVerursachteVertretungenGridColumnName(int Col, string sName)
        {
            if (Col < 0 || Col >= verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count) return;
            verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        /// <summary>
        /// Same range check, applied to the weekday grid's captions.
        /// </summary>
        public void SetWochentagsverteilungGridColumnName(int nCol, string sName)
        {
            if (nCol < 0 || nCol >= wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count) return;
            wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[nCol].Caption = sName;
        }

        /// <summary>
        /// Opens the gate and brings the view up to date in the order each step needs. The flag
        /// goes first, since updateCharts and Resize do nothing without it, and updateCharts then
        /// fills the grids. initColumnSize sizes columns from the filled column counts and creates
        /// the ratio arrays. Resize finally lays out the parts and calls adaptColumnSize, which
        /// uses those ratios. The tables and SetColors must be set beforehand.
        /// </summary>
        public void setInitDone()
        {
            this.initDone = true;
            updateCharts();

            //Alle Spaltenbreiten initialisieren
            initColumnSize();
            // Called with null arguments; the handler reads only the control's own size.
            VtrStatistikKlassenView_Resize(null, null);
        }

        /// <summary>
        /// For the class in comboBox1, looks up each table by comparing key text. It fills the time
        /// chart, the pie chart with labels, the subject grid and both substitution trees, then
        /// repaints every row's parent or child colour. A table without a matching key leaves its
        /// part unchanged. Before setInitDone it does nothing.
        /// </summary>
        public void updateCharts()
        {
            if (this.initDone == true)
            {
                string current = this.comboBox1.Text;
                foreach (Object k in timeHashTable.Keys)
                {
                    if (k.ToString().Equals(current))
                    {
                        // The first matching key wins and the loop stops; the entry must be a
                        // Series array.
                        Series[] ss = (Series[])timeHashTable[k];
                        timeChart1.fillChart(ss);
                        break;
                    }
                }


                foreach (Object k in pieHashTable.Keys)
                {
                    if (k.ToString().Equals(current))
                    {
                        Series s = (Series)pieHashTable[k];
                        pieChart1.fillPieChart(s, pieStrings, pieStringsLang);
                        pieChart1.setShadow();
                        break;
                    }
                }

                // These loops do not stop at a match, so every key whose text equals the class
                // refills the grid.
                foreach (Object k in fachvertretungenHashTable.Keys)
                {
                    if (k.ToString().Equals(current))
                    {
                        //Setzen der fachspezifischen Vertretungen
                        setfachvertretungen((string[,])fachvertretungenHashTable[k]);
                    }
                }

                // The gehaltene entry goes through the flat fill, one row per record and no
                // groups. This replaces any tree built by fillVtrGehalten.
                foreach (Object k in gehalteneVertretungenHashTable.Keys)
                {
                    if (k.ToString().Equals(current))
                    {

                        //Setzen der gehaltenen Vertretungen
                        fillVtr(gehalteneVertretungenGrid, (object[,])gehalteneVertretungenHashTable[k]);
                    }
                }

                // The verursachte entry is also filled flat here, replacing a tree built by
                // fillVtrAllAbsences or fillVtrVerursacht.
                foreach (Object k in verursachteVertretungenHashTable.Keys)
                {
                    if (k.ToString().Equals(current))
                    {
                        fillVtr(verursachteVertretungenGrid, (object[,])verursachteVertretungenHashTable[k]);

                    }
                }

                // Passing each row as oldIndex repaints it with the parent colour if it is a
                // subtotal, else the child colour. Because the method returns Selection.r1, the
                // loop leaves the last index at the current selection row.
                for (int i = 1; i < gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
                {
                    oldIndexGehalteneVertretungen = setRowColorSubTotal(gehalteneVertretungenGrid, i);
                }

                for (int i = 1; i < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
                {
                    oldIndexVerursachteVertretungen = setRowColorSubTotal(verursachteVertretungenGrid, i);
                }
            }
        }

        /// <summary>
        /// Copies the records flat into the gehaltene grid from row 1: the date in column 0 as
        /// DateFormat text, and columns 1 to 7 unchanged. Rows are sized to the records plus one
        /// header, so the row-growth check never fires for this count. Column 0 of each record must
        /// be a DateTime.
        /// </summary>
        public void fillVtrList(object[,] arVtr)
        {
            gehalteneVertretungenGrid.c1FlexGridClassic1.BeginUpdate();

            gehalteneVertretungenGrid.c1FlexGridClassic1.Rows = arVtr.GetLength(0) + 1;

            int row = 0;

            for (int i = 0; i < arVtr.GetLength(0); i++)
            {
                gehalteneVertretungenGrid.c1FlexGridClassic1.AllowMerging = AllowMergingEnum.Nodes;
                if (gehalteneVertretungenGrid.c1FlexGridClassic1.Rows <= row + 1) gehalteneVertretungenGrid.c1FlexGridClassic1.Rows += 1;
                fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
                gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);

                // The date is stored as formatted text, which is why sorting by column 0 needs
                // StringAsDateComparer.
                gehalteneVertretungenGrid[row + 1, 0] = ((DateTime)arVtr[i, 0]).ToString(DateFormat);
                gehalteneVertretungenGrid[row + 1, 1] = arVtr[i, 1];
                gehalteneVertretungenGrid[row + 1, 2] = arVtr[i, 2];
                gehalteneVertretungenGrid[row + 1, 3] = arVtr[i, 3];
                gehalteneVertretungenGrid[row + 1, 4] = arVtr[i, 4];
                gehalteneVertretungenGrid[row + 1, 5] = arVtr[i, 5];
                gehalteneVertretungenGrid[row + 1, 6] = arVtr[i, 6];
                gehalteneVertretungenGrid[row + 1, 7] = arVtr[i, 7];

                row++;
            }

            gehalteneVertretungenGrid.c1FlexGridClassic1.EndUpdate();
            gehalteneVertretungenGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        /// <summary>
        /// Flat fill of the verursachte grid, without grouping.
        /// </summary>
        public void fillVtrVerursacht(object[,] vtr)
        {
            fillVtr(verursachteVertretungenGrid, vtr);
        }
        public void fillVtrGehalten(object[,] vtr)
        {
            fillVtr(gehalteneVertretungenGrid, vtr);
        }

        /// <summary>
        /// Wraps the array in a one-entry table and builds the grouped tree with groups ordered by
        /// pieStrings, so pieStrings must be set. Records whose reason is not in pieStrings are
        /// left out of the tree.
        /// </summary>
        public void fillVtrVerursacht(string klasse, object[,] currentArray)
        {
            Hashtable ha = new Hashtable();

            ha.Add(klasse, currentArray);
            fillVtr(verursachteVertretungenGrid, ha, klasse, false);
        }

        public void setVerursachteVertretungenGridColumnName(int Col, string sName)
        {
            if (Col < 0 || Col >= verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count) return;
            verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        public void SetGehalteneVertretungenGridColumnName(int Col, string sName)
        {
            if (Col < 0 || Col >= gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count) return;
            gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        /// <summary>
        /// Groups by every reason found in the data, in order of first appearance, instead of by
        /// pieStrings.
        /// </summary>
        public void fillVtrGehalten(string teacher, object[,] currentArray)
        {

            Hashtable ha = new Hashtable();

            ha.Add(teacher, currentArray);
            fillVtr(gehalteneVertretungenGrid, ha, teacher, true);
        }

        /// <summary>
        /// Sizes the grid to the records plus a header and to nine columns, then writes columns 0
        /// to 7 of each record from row 1; column 8 is left untyped and empty. Column 0 must hold a
        /// DateTime and is stored as DateFormat text. Free merging then joins neighbouring equal
        /// cells in the columns that allow merging.
        /// </summary>
        public void fillVtr(C1FlexGrid grid, object[,] vtr)
        {
            grid.c1FlexGridClassic1.BeginUpdate();

            grid.c1FlexGridClassic1.Rows = vtr.GetLength(0) + 1;
            grid.c1FlexGridClassic1.Cols = 9;

            grid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);
            grid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(int);
            grid.c1FlexGridClassic1.ColumnCollection[2].DataType = typeof(string);
            grid.c1FlexGridClassic1.ColumnCollection[4].DataType = typeof(string);
            grid.c1FlexGridClassic1.ColumnCollection[5].DataType = typeof(string);
            grid.c1FlexGridClassic1.ColumnCollection[6].DataType = typeof(string);
            grid.c1FlexGridClassic1.ColumnCollection[7].DataType = typeof(string);
            grid.c1FlexGridClassic1.ColumnCollection[3].DataType = typeof(string);

            int row = 1;

            for (int i = 0; i < vtr.GetLength(0); i++)
            {
                grid.c1FlexGridClassic1[row, 0] = ((DateTime)vtr[i, 0]).ToString(DateFormat);
                grid.c1FlexGridClassic1[row, 1] = vtr[i, 1];
                grid.c1FlexGridClassic1[row, 2] = vtr[i, 2];
                grid.c1FlexGridClassic1[row, 4] = vtr[i, 4];
                grid.c1FlexGridClassic1[row, 5] = vtr[i, 5];
                grid.c1FlexGridClassic1[row, 6] = vtr[i, 6];
                grid.c1FlexGridClassic1[row, 7] = vtr[i, 7];
                grid.c1FlexGridClassic1[row, 3] = vtr[i, 3];

                row++;
            }

            grid.c1FlexGridClassic1.AllowMerging = AllowMergingEnum.Free;
            grid.c1FlexGridClassic1.MergeCells = C1.Win.C1FlexGrid.Classic.MergeSettings.flexMergeFree;
            grid.c1FlexGridClassic1.EndUpdate();
            grid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        /// <summary>
        /// Builds the verursachte tree grouped by the absence number in column 10. Each distinct
        /// number gets a subtotal row: column 2 shows the reason text from column 9 of its first
        /// record, and column 0 shows the date span. One child row per record follows. Children of
        /// each node are then sorted by date text.
        /// </summary>
        public void fillVtrAllAbsences(object[,] arVtr)
        {
            verursachteVertretungenGrid.c1FlexGridClassic1.BeginUpdate();

            // Clears contents and styles of all rows below the header, so leftovers from a longer
            // previous fill do not remain.
            if (verursachteVertretungenGrid.c1FlexGridClassic1.Rows > 1)
            {
                verursachteVertretungenGrid.c1FlexGridClassic1.Clear(ClearFlags.All, 1, 0, verursachteVertretungenGrid.c1FlexGridClassic1.Rows - 1, verursachteVertretungenGrid.c1FlexGridClassic1.Cols - 1);
            }

            // Records without a number each form their own group, because GetAllAbsenceNr writes
            // distinct negative numbers into the array.
            int[] arReason = GetAllAbsenceNr(arVtr);

            // Sized for the records plus a header; each group adds one subtotal row, grown one at
            // a time below. Example: 3 records in 2 groups start at 4 rows and end at 6.
            verursachteVertretungenGrid.c1FlexGridClassic1.Rows = arVtr.GetLength(0) + 1;

            int row = 0;

            // Outer loop over distinct numbers; the inner loop scans every record, so the work
            // grows with groups times records.
            for (int i = 0; i < arReason.GetLength(0); i++)
            {
                if (verursachteVertretungenGrid.c1FlexGridClassic1.Rows <= row + 1) verursachteVertretungenGrid.c1FlexGridClassic1.Rows += 1;
                // The new row becomes a node. After row++ below, row points at it, so children go
                // to row+1 onward.
                verursachteVertretungenGrid.c1FlexGridClassic1.set_IsSubtotal(row + 1, true);

                int iNode = row;
                row++;

                DateTime max = DateTime.MinValue;
                DateTime min = DateTime.MaxValue;

                bool bAbsenceTypeSet = false;

                for (int j = 0; j < arVtr.GetLength(0); j++)
                {
                    // Direct unboxing: column 10 must hold an int, which GetAllAbsenceNr
                    // guarantees for cells that were null.
                    int AbsNr = (int)arVtr[j, 10];
                    if (AbsNr == arReason[i])
                    {
                        if (bAbsenceTypeSet == false)
                        {
                            verursachteVertretungenGrid[row, 2] = arVtr[j, 9];
                            // Bolds the node row; child rows are set to regular below, so reused
                            // rows lose any earlier bold.
                            verursachteVertretungenGrid.c1FlexGridClassic1.SetCellRangeFontBold(row, 0, row, verursachteVertretungenGrid.c1FlexGridClassic1.Cols - 1, true);
                            bAbsenceTypeSet = true;
                        }

                        verursachteVertretungenGrid.c1FlexGridClassic1.AllowMerging = AllowMergingEnum.Nodes;
                        if (verursachteVertretungenGrid.c1FlexGridClassic1.Rows <= row + 1) verursachteVertretungenGrid.c1FlexGridClassic1.Rows += 1;
                        verursachteVertretungenGrid.c1FlexGridClassic1.set_IsSubtotal(row + 1, false);
                        verursachteVertretungenGrid.c1FlexGridClassic1.SetCellRangeFontBold(row + 1, 0, row + 1, verursachteVertretungenGrid.c1FlexGridClassic1.Cols - 1, false);

                        fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
                        verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);

                        verursachteVertretungenGrid[row + 1, 0] = ((DateTime)arVtr[j, 0]).ToString(DateFormat);
                        verursachteVertretungenGrid[row + 1, 1] = arVtr[j, 1];
                        verursachteVertretungenGrid[row + 1, 2] = arVtr[j, 2];
                        verursachteVertretungenGrid[row + 1, 3] = arVtr[j, 3];
                        verursachteVertretungenGrid[row + 1, 4] = arVtr[j, 4];
                        verursachteVertretungenGrid[row + 1, 5] = arVtr[j, 5];
                        verursachteVertretungenGrid[row + 1, 6] = arVtr[j, 6];
                        verursachteVertretungenGrid[row + 1, 7] = arVtr[j, 7];

                        // Tracks the earliest and latest date of the group for the node's column
                        // 0.
                        if (DateTime.Compare((DateTime)arVtr[j, 0], max) > 0)
                        {
                            max = (DateTime)arVtr[j, 0];
                        }
                        if (DateTime.Compare((DateTime)arVtr[j, 0], min) < 0)
                        {
                            min = (DateTime)arVtr[j, 0];
                        }
                        row++;
                    }

                    // Runs after every record, matched or not, so the node text is rewritten on
                    // each pass and ends with the group's final span. That is one date when all
                    // dates are equal, otherwise "min - max" in DateFormat.
                    if (!max.Equals(min))
                    {
                        verursachteVertretungenGrid[iNode + 1, 0] = min.ToString(DateFormat) + " - " + max.ToString(DateFormat);
                    }
                    else
                    {
                        verursachteVertretungenGrid[iNode + 1, 0] = min.ToString(DateFormat);
                    }
                }
            }

            for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
            {
                if (verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode == true)
                {
                    int j = i + 1;
                    int count = 0;
                    while (j < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[j].IsNode == false)
                    {
                        j++;
                        count++;
                    }
                    // Here the comparer gets DateFormat, so date text in that format sorts
                    // chronologically.
                    verursachteVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, count, (System.Collections.IComparer)new StringAsDateComparer(DateFormat));
                }
            }

            // Tree expand buttons go in column 0.
            verursachteVertretungenGrid.SetExpandButtonColumn(0);

            verursachteVertretungenGrid.c1FlexGridClassic1.EndUpdate();
            verursachteVertretungenGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        /// <summary>
        /// Builds a grouped tree in the given grid from the table entry for klasse. Each reason
        /// that occurs in column 9 gets a subtotal row, with the reason in column 2 and the date
        /// span in column 0. Below it come the records with that reason whose column 1 is not null.
        /// The reason list is pieStrings, or every reason found in the data when allAbsenceReasons
        /// is true. The table must contain klasse.
        /// </summary>
        public void fillVtr(C1FlexGrid grid, Hashtable vtr, string klasse, bool allAbsenceReasons)
        {
            grid.c1FlexGridClassic1.BeginUpdate();

            object[,] arVtr = (object[,])vtr[klasse];

            string[] arReason = pieStrings;
            if (allAbsenceReasons == true)
            {
                arReason = GetAllAbsenceReasons(arVtr);
            }

            // Rows start at the records plus a header; subtotal rows are added one by one as
            // groups appear.
            grid.c1FlexGridClassic1.Rows = arVtr.GetLength(0) + 1;

            int row = 0;

            for (int i = 0; i < arReason.GetLength(0); i++)
            {
                // Reasons absent from the data get no node, so no empty group appears.
                if (checkIfAbsenceReasonAppears(arVtr, arReason[i]) == true)
                {
                    if (grid.c1FlexGridClassic1.Rows <= row + 1) grid.c1FlexGridClassic1.Rows += 1;
                    grid.c1FlexGridClassic1.set_IsSubtotal(row + 1, true);

                    // The reason text labels the node in column 2; the date span goes in column 0.
                    grid[row + 1, 2] = arReason[i];

                    int iNode = row;
                    row++;

                    DateTime max = DateTime.MinValue;
                    DateTime min = DateTime.MaxValue;

                    for (int j = 0; j < arVtr.GetLength(0); j++)
                    {
                        // Records with a null column 1 are skipped even when the reason matches.
                        if (arVtr[j, 1] != null && arVtr[j, 9].ToString().Equals(arReason[i]))
                        {
                            grid.c1FlexGridClassic1.AllowMerging = AllowMergingEnum.Nodes;
                            if (grid.c1FlexGridClassic1.Rows <= row + 1) grid.c1FlexGridClassic1.Rows += 1;
                            grid.c1FlexGridClassic1.set_IsSubtotal(row + 1, false);

                            fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
                            grid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);

                            grid[row + 1, 0] = ((DateTime)arVtr[j, 0]).ToString(DateFormat);
                            grid[row + 1, 1] = arVtr[j, 1];
                            grid[row + 1, 2] = arVtr[j, 2];
                            grid[row + 1, 3] = arVtr[j, 3];
                            grid[row + 1, 4] = arVtr[j, 4];
                            grid[row + 1, 5] = arVtr[j, 5];
                            grid[row + 1, 6] = arVtr[j, 6];
                            grid[row + 1, 7] = arVtr[j, 7];

                            if (DateTime.Compare((DateTime)arVtr[j, 0], max) > 0)
                            {
                                max = (DateTime)arVtr[j, 0];
                            }
                            if (DateTime.Compare((DateTime)arVtr[j, 0], min) < 0)
                            {
                                min = (DateTime)arVtr[j, 0];
                            }
                            row++;
                        }

                        

                        // As in fillVtrAllAbsences, the node text is rewritten on each pass. Until
                        // the first match, min and max still hold their starting extremes; the
                        // last pass leaves the real span.
                        if (!max.Equals(min))
                        {
                            grid[iNode + 1, 0] = min.ToString(DateFormat) + " - " + max.ToString(DateFormat);
                        }
                        else
                        {
                            grid[iNode + 1, 0] = min.ToString(DateFormat);
                        }
                    }
                    
                }
            }

            for (int i = 0; i < grid.c1FlexGridClassic1.RowCollection.Count; i++)
            {
                if (grid.c1FlexGridClassic1.RowCollection[i].IsNode == true)
                {
                    int j = i+1;
                    int count = 0;
                    while (j < grid.c1FlexGridClassic1.RowCollection.Count && grid.c1FlexGridClassic1.RowCollection[j].IsNode == false)
                    {
                        j++;
                        count++;
                    }
                    // Uses the parameterless myComparer, the same comparer the AfterSort handlers
                    // use.
                    grid.c1FlexGridClassic1.Sort(i + 1, count, (System.Collections.IComparer)myComparer);
                }
            }

            grid.SetExpandButtonColumn(0);
            grid.c1FlexGridClassic1.EndUpdate();
            grid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        /// <summary>
        /// Returns the distinct texts of column 9 in order of first appearance. A null cell adds
        /// one null entry, which checkIfAbsenceReasonAppears never matches. Example: reasons A, B,
        /// A, C give [A, B, C]. Column 9 must hold strings or null, or the cast throws.
        /// </summary>
        private string[] GetAllAbsenceReasons(object[,] arVtr)
        {
            List<string> stringList = new List<string>();
            for (int i = 0; i < arVtr.GetLength(0); i++)
            {
                string sAbsGrund = (string)arVtr[i, 9];
                // A linear search keeps the order of first appearance; the work grows with
                // distinct reasons times records.
                int index = stringList.FindIndex(str => (str == sAbsGrund));
                if (index < 0)
                {
                    stringList.Add(sAbsGrund);
                }
            }
            return stringList.ToArray();
        }

        /// <summary>
        /// Returns the distinct ints of column 10 in order of first appearance. Null cells are
        /// first replaced in the caller's array by -1, -2 and so on, so each unnumbered record
        /// becomes its own group and later code can unbox column 10. Example: [5, null, 5, null]
        /// becomes [5, -1, 5, -2] and returns [5, -1, -2].
        /// </summary>
        private int[] GetAllAbsenceNr(object[,] arVtr)
        {
            List<int> AbsNrList = new List<int>();
            int iNrNotAssigned = -1;
            for (int i = 0; i < arVtr.GetLength(0); i++)
            {
                if (arVtr[i, 10] == null)
                {
                    arVtr[i, 10] = iNrNotAssigned;
                    iNrNotAssigned--;
                }
                int AbsNr = (int)arVtr[i, 10];

                int index = AbsNrList.FindIndex(Nr => (AbsNr == Nr));
                if (index < 0)
                {
                    AbsNrList.Add(AbsNr);
                }
            }
            return AbsNrList.ToArray();
        }

        /// <summary>
        /// Returns true as soon as a record's column 9 equals the reason. Null cells are skipped,
        /// and a null reason is never found.
        /// </summary>
        private bool checkIfAbsenceReasonAppears(object[,] vtr, string absReason)
        {
            for (int i = 0; i < vtr.GetLength(0); i++)
            {
                if (vtr[i, 9] != null)
                    if (vtr[i, 9].Equals(absReason))
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the weekday grid with one row per period plus a header. It has two leading
        /// columns (period number and time text), followed by one column per day. Day columns get
        /// the day name in row 0, width 50, Percentage type and P1 format. stunr needs at least
        /// zeit.Length entries. Example: 8 periods and 5 days give 9 rows and 7 columns, with days
        /// in columns 2 to 6.
        /// </summary>
        public void setZeitraster(string[] zeit, string[] tage, int[] stunr)
        {
            wochentagsverteilungGrid.c1FlexGridClassic1.Rows = zeit.Length + 1;
            

            wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count);
            wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Add(2 + tage.Length);

            for (int i = 1; i <= zeit.Length; i++)
            {
                wochentagsverteilungGrid.c1FlexGridClassic1[i, 0] = stunr[i - 1].ToString();
                wochentagsverteilungGrid.c1FlexGridClassic1[i, 1] = zeit[i - 1];
            }
            for (int i = 2; i <= tage.Length + 1; i++)
            {
                wochentagsverteilungGrid.c1FlexGridClassic1[0, i] = tage[i - 2];
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = 50;
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].DataType = typeof(Percentage);
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Format = "P1";
            }

            wochentagsverteilungGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }


        /// <summary>
        /// Repaints row oldIndex with the theme's parent colour and bold font if it is a subtotal,
        /// otherwise with the child colour. It then sets the selection style's font to bold or
        /// regular, depending on whether the selected row is a node. It returns Selection.r1, which
        /// callers store as the next oldIndex. SetColors must have run first, since this reads
        /// m_CTheme.
        /// </summary>
        public int setRowColorSubTotal(C1FlexGrid grid, int oldIndex)
        {

            // r1 is the top row of the current selection.
            int j = grid.c1FlexGridClassic1.Selection.r1;

            CellStyle cstyle1 = grid.c1FlexGridClassic1.Styles.Add("rowSelectionOld");
            CellStyle cstyle2 = grid.c1FlexGridClassic1.Styles.Add("rowSelectionNew");
            CellStyle cstyle3 = grid.c1FlexGridClassic1.Styles.Add("rowSelectionEven");

            // The style for the row being left depends on that row's own kind, parent or child,
            // not on the newly selected row.
            if (grid.c1FlexGridClassic1.get_IsSubtotal(oldIndex) == true)
            {
                cstyle1.BackColor = m_CTheme.CParentRowColor;
                cstyle2.BackColor = m_CTheme.CSelectedRowColor;

                CellRange cr1 = grid.c1FlexGridClassic1.GetCellRange(oldIndex, 0, oldIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                CellRange cr2 = grid.c1FlexGridClassic1.GetCellRange(j, 0, j, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);

                // The named style is applied across the whole old row, every column.
                cr1.Style = cstyle1;
                oldIndex = j;

                // The parent style's font is the selection style's font made bold.
                Font f = new Font(cstyle2.Font, FontStyle.Bold);
                cstyle1.Font = f;
            }
            else
            {
                cstyle3.BackColor = m_CTheme.CChildRowColor;
                cstyle2.BackColor = m_CTheme.CSelectedRowColor;

                CellRange cr1 = grid.c1FlexGridClassic1.GetCellRange(oldIndex, 0, oldIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                CellRange cr2 = grid.c1FlexGridClassic1.GetCellRange(j, 0, j, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);

                cr1.Style = cstyle3;
                oldIndex = j;
            }
            // The selection style's font follows the selected row: bold on a node, regular on a
            // child.
            if (grid.c1FlexGridClassic1.RowCollection[j].IsNode)
            {
                Font f = new Font(cstyle2.Font, FontStyle.Bold);
                cstyle2.Font = f;
            }
            else
            {
                Font f = new Font(cstyle2.Font, FontStyle.Regular);
                cstyle2.Font = f;
            }
            return j;
        }

        #endregion
        #region click events

        private void fachvertretungenGrid_SelChange(object sender, EventArgs e)
        {
            
        }

        
        /// <summary>
        /// Same highlighting move as the verursachte grid, also gated on setInitDone.
        /// </summary>
        private void gehalteneVertretungenGrid_SelChange(object sender, EventArgs e)
        {
            if (this.initDone == true)
            {
                oldIndexGehalteneVertretungen = setRowColorSubTotal(gehalteneVertretungenGrid, oldIndexGehalteneVertretungen);
            }
        }

        private void wochentagsverteilungGrid_SelChange(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Announces the new class to KlasseChanged subscribers together with the current start and
        /// end dates; it does not call updateCharts itself. The static selectedKlasse is updated
        /// only when a subscriber exists, after the handlers have returned.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, System.EventArgs e)
        {
            string sKlasse = comboBox1.Text;

            // Copying the delegate into a local keeps a concurrent unsubscribe from nulling it
            // between the check and the call.
            KlasseChangedEventHandler handler = Event;
            if (handler != null)
            {
                handler(sender, new KlasseChangedEventArgs(sKlasse, startDate, endDate));

                VtrStatistikKlassenView.selectedKlasse = comboBox1.Text;
            }
        }

        /// <summary>
        /// Lays out all parts for the current size. Anything smaller than 800 x 600 is treated as
        /// 800 x 600, so parts run past the edge instead of shrinking further. The left column, one
        /// third wide, holds the time chart and two grids under their buttons; the right column,
        /// two thirds wide, holds the tab control and the pie chart. Collapsed parts move later
        /// parts up by their height, and the method ends with adaptColumnSize.
        /// </summary>
        private void VtrStatistikKlassenView_Resize(object sender, EventArgs e)
        {
            if (initDone)
            {

                int width;
                int height;

                width = this.Width;
                height = this.Height;

                if (width < 800)
                    width = 800;

                if (height < 600)
                    height = 600;

                //Anzahl der Plots in der ersten Spalte
                int columnFirstCounter = 0;
                //Anzahl der Plots in der zweiten Spalte
                int columnSecondCounter = 0;
                // Counts expanded parts per column; the divisions below share the free height
                // among them.
                if (this.timeChartButtonVisible == true) columnFirstCounter++;
                if (this.fachvertretungenButtonVisible == true) columnFirstCounter++;
                if (this.wochentagsverteilungButtonVisible == true) columnFirstCounter++;
                if (this.pieChartButtonVisible == true) columnSecondCounter++;
                if (this.vertretungenButtonVisible == true) columnSecondCounter++;

                //Raender fuer die Plots
                int widthBoundary = 50;
                // widthBoundary is also added to vertical positions, so content starts 100 px from
                // the top (heigthBoundary plus widthBoundary).
                int heigthBoundary = 50;

                int buttonHeight = 21;

                int distanceBetweenColumns = 5;

                //Region Berechnung der Größe der Charts
                int ChartColumnWidth;
                // Four 5 px gaps and three equal columns. Example: a width of 1342 gives (1342 -
                // 20) / 3 = 440.
                ChartColumnWidth = (width - 4 * distanceBetweenColumns) / 3;

                timeChart1.Width = ChartColumnWidth;
                // The time chart always gets one third of the free height, shown or not. Example:
                // a height of 910 gives (910 - 100 - 63 - 10 - 50) / 3 = 229, placed at y = 121
                // with its button at y = 100.
                timeChart1.Height = (height - 2 * heigthBoundary - 3 * buttonHeight - 2 * distanceBetweenColumns - widthBoundary) / 3;

                timeChart1.Location = new System.Drawing.Point(distanceBetweenColumns, heigthBoundary + widthBoundary + buttonHeight);
                timeChartButton.Location = new System.Drawing.Point(distanceBetweenColumns, heigthBoundary + widthBoundary);
                timeChartButton.Width = ChartColumnWidth;
                timeChartButton.Height = 21;

                int gridHeight;


                // Height of each left-column grid. With the time chart shown, the grids share what
                // is left after it: 458 for one grid, or 229 each for two, at 910 px. With the
                // time chart hidden, the free 687 px is divided by the number of expanded grids.
                if (columnFirstCounter == 0)
                {
                    gridHeight = 0;
                }
                else if (timeChartButtonVisible == true)
                {
                    if (columnFirstCounter == 2)
                    {
                        gridHeight = height - 2 * heigthBoundary - 3 * buttonHeight - 2 * distanceBetweenColumns - widthBoundary - timeChart1.Height;
                    }
                    else
                    {

                        gridHeight = (height - 2 * heigthBoundary - 3 * buttonHeight - 2 * distanceBetweenColumns - widthBoundary - timeChart1.Height) / 2;
                    }
                }
                else
                {
                    if (columnFirstCounter == 0)
                    {
                        gridHeight = 0;
                    }
                    else
                    {
                        gridHeight = (height - 2 * heigthBoundary - 3 * buttonHeight - 2 * distanceBetweenColumns - widthBoundary) / columnFirstCounter;
                    }
                }
                int gridHeightColumnTwo;
                // Right column: at 910 px the free height of 713 px is divided by the number of
                // expanded parts, giving 356 each for two parts or 713 for one.
                if (this.pieChartButtonVisible)
                {
                    if (columnSecondCounter == 0)
                    {
                        gridHeightColumnTwo = 0;
                    }
                    else
                    {
                        gridHeightColumnTwo = (height - 2 * heigthBoundary - 2 * buttonHeight - distanceBetweenColumns - widthBoundary) / columnSecondCounter;
                    }
                }
                else
                {
                    if (columnSecondCounter == 0)
                    {
                        gridHeightColumnTwo = 0;
                    }
                    else
                    {
                        gridHeightColumnTwo = (height - 2 * heigthBoundary - 2 * buttonHeight - distanceBetweenColumns - widthBoundary) / columnSecondCounter;
                    }
                }


                fachvertretungenGrid.Width = ChartColumnWidth;
                fachvertretungenGrid.Height = gridHeight;
                // Placed below the time chart and its gap; at 910 px the button sits at y = 355
                // and the grid at y = 376.
                fachvertretungenGrid.Location = new System.Drawing.Point(distanceBetweenColumns, heigthBoundary + widthBoundary + buttonHeight + timeChart1.Height + distanceBetweenColumns + buttonHeight);
                fachvertretungenButton.Location = new System.Drawing.Point(distanceBetweenColumns, heigthBoundary + widthBoundary + buttonHeight + timeChart1.Height + distanceBetweenColumns);
                fachvertretungenButton.Width = ChartColumnWidth;
                fachvertretungenButton.Height = 21;

                // When the time chart is collapsed, its reserved height is removed, moving the
                // grid and button up by timeChart1.Height.
                if (timeChartButtonVisible == false)
                {
                    fachvertretungenGrid.Location = new System.Drawing.Point(fachvertretungenGrid.Location.X, fachvertretungenGrid.Location.Y - timeChart1.Height);
                    fachvertretungenButton.Location = new System.Drawing.Point(fachvertretungenButton.Location.X, fachvertretungenButton.Location.Y - timeChart1.Height);
                }

                wochentagsverteilungGrid.Width = ChartColumnWidth;
                wochentagsverteilungGrid.Height = gridHeight;
                // Third slot, below the subject grid: y = 631 for the grid at 910 px with
                // everything expanded.
                wochentagsverteilungGrid.Location = new System.Drawing.Point(distanceBetweenColumns, heigthBoundary + widthBoundary + buttonHeight + timeChart1.Height + distanceBetweenColumns + buttonHeight + fachvertretungenGrid.Height + distanceBetweenColumns + buttonHeight);
                wochentagsverteilungButton.Location = new System.Drawing.Point(distanceBetweenColumns, heigthBoundary + widthBoundary + buttonHeight + timeChart1.Height + distanceBetweenColumns + buttonHeight + fachvertretungenGrid.Height + distanceBetweenColumns);
                wochentagsverteilungButton.Width = ChartColumnWidth;
                wochentagsverteilungButton.Height = 21;

                // Each collapsed part above subtracts its height, and both shifts can apply at
                // once.
                if (fachvertretungenButtonVisible == false)
                {
                    wochentagsverteilungGrid.Location = new System.Drawing.Point(wochentagsverteilungGrid.Location.X, wochentagsverteilungGrid.Location.Y - fachvertretungenGrid.Height);
                    wochentagsverteilungButton.Location = new System.Drawing.Point(wochentagsverteilungButton.Location.X, wochentagsverteilungButton.Location.Y - fachvertretungenGrid.Height);
                }

                if (timeChartButtonVisible == false)
                {
                    wochentagsverteilungGrid.Location = new System.Drawing.Point(wochentagsverteilungGrid.Location.X, wochentagsverteilungGrid.Location.Y - timeChart1.Height);
                    wochentagsverteilungButton.Location = new System.Drawing.Point(wochentagsverteilungButton.Location.X, wochentagsverteilungButton.Location.Y - timeChart1.Height);
                }

                // The right column starts at x = 5 + 440 + 5 = 450 for a width of 1342 and spans
                // two column widths, 880 px.
                tabControl1.Width = 2 * ChartColumnWidth;
                tabControl1.Height = gridHeightColumnTwo;
                tabControl1.Location = new System.Drawing.Point(distanceBetweenColumns + ChartColumnWidth + distanceBetweenColumns, heigthBoundary + widthBoundary + buttonHeight);

                vertretungenButton.Location = new System.Drawing.Point(distanceBetweenColumns + ChartColumnWidth + distanceBetweenColumns, heigthBoundary + widthBoundary);
                vertretungenButton.Width = 2 * ChartColumnWidth;
                vertretungenButton.Height = 21;


                pieChartButton.Height = 21;
                pieChartButton.Width = 2 * ChartColumnWidth;
                // The pie button sits below the tab control, at y = 121 + 356 + 5 = 482 for 910
                // px; the chart follows at 503.
                pieChartButton.Location = new Point(distanceBetweenColumns + ChartColumnWidth + distanceBetweenColumns, heigthBoundary + widthBoundary + buttonHeight + gridHeightColumnTwo + distanceBetweenColumns);

                pieChart1.Height = gridHeightColumnTwo;
                pieChart1.Width = 2 * ChartColumnWidth;
                pieChart1.Location = new Point(distanceBetweenColumns + ChartColumnWidth + distanceBetweenColumns, heigthBoundary + widthBoundary + buttonHeight + gridHeightColumnTwo + distanceBetweenColumns + buttonHeight);

                // With the substitution tabs collapsed, the pie parts move up by the tab control's
                // height.
                if (vertretungenButtonVisible == false)
                {
                    pieChart1.Location = new Point(pieChart1.Location.X, pieChart1.Location.Y - tabControl1.Height);
                    pieChartButton.Location = new Point(pieChartButton.Location.X, pieChartButton.Location.Y - tabControl1.Height);

                }


                label1.Location = new System.Drawing.Point(distanceBetweenColumns, heigthBoundary);
                // The combo box sits 3 px higher than the labels, right of label1; label7 follows
                // it after a 30 px gap.
                comboBox1.Location = new System.Drawing.Point(2 * distanceBetweenColumns + label1.Width, heigthBoundary - 3);

                label7.Location = new System.Drawing.Point(8 * distanceBetweenColumns + label1.Width + comboBox1.Width, heigthBoundary);


                adaptColumnSize();
            }
        }

        /// <summary>
        /// Switching tabs re-runs the layout, which also reapplies column widths.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.VtrStatistikKlassenView_Resize(null, null);
        }

        /// <summary>
        /// Turns stored ratios back into pixel widths for the current grid sizes, after subtracting
        /// one pixel per column and a fixed margin of 20, 21 or 24 px. The subject grid ignores its
        /// ratios and gives each column half the usable width. If no ratios exist yet, zero-filled
        /// arrays are created, which gives the ratio-based columns width 0.
        /// </summary>
        public void adaptColumnSize()
        {
            int ColumnNumberFach = fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int ColumnNumberWochen = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int ColumnNumberGehalten = gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int ColumnNumberVersursacht = verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;

            double totalWidthFach = fachvertretungenGrid.Width - (ColumnNumberFach * 1) - 20;
            double totalWidthStunde = wochentagsverteilungGrid.Width - (ColumnNumberWochen * 1) - 21;
            // Example: a verursachte grid 872 px wide with 8 columns has 872 - 8 - 24 = 840 px
            // usable, and a ratio of 0.25 gives 210 px.
            double totalWidthVerursacht = verursachteVertretungenGrid.Width - ColumnNumberVersursacht * 1 - 24;
            double totalWidthGehalten = gehalteneVertretungenGrid.Width - ColumnNumberGehalten * 1 - 24;

            // Only fachvertretungenRatios is tested; the other three arrays are replaced together
            // with it.
            if (fachvertretungenRatios == null)
            {
                fachvertretungenRatios = new double[ColumnNumberFach];
                wochentagsverteilungRatios = new double[ColumnNumberWochen];
                gehalteneVertretungenRatios = new double[ColumnNumberGehalten];
                verursachteVertretungenRatios = new double[ColumnNumberVersursacht];
            }

            for (int i = 0; i < fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                // Example: a 440 px grid with 3 columns gives (440 - 3 - 20) * 0.5 = 208 px per
                // column.
                fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(0.5 * totalWidthFach);
            }
            for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                // Indexes the ratio array by column, so the array must have at least as many
                // entries as the grid has columns.
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(wochentagsverteilungRatios[i] * totalWidthStunde);
            }

            for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(gehalteneVertretungenRatios[i] * totalWidthGehalten);
            }

            for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(verursachteVertretungenRatios[i] * totalWidthVerursacht);
            }

        }

        /// <summary>
        /// Gives every grid starting widths in equal shares and records each width as a ratio of
        /// the usable width. It creates the ratio and width arrays with one entry per current
        /// column. setInitDone calls it after the grids are filled, because array lengths follow
        /// the column counts at that moment.
        /// </summary>
        public void initColumnSize()
        {
            int ColumnNumberFach = fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            // The tree grids divide into column count plus 4 shares so that columns 0, 2 and 3 can
            // each take two shares; the weekday grid uses count plus 1 for its wider column 1.
            int ColumnNumberVredbente = gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count + 4;
            int ColumnNumberKlasse = verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count + 4;
            int ColumnNumberStunden = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count +1;


            double totalWidthFach = fachvertretungenGrid.Width - (ColumnNumberFach * 1) - 20;
            double totalWidthVerbrauchte = gehalteneVertretungenGrid.Width - (ColumnNumberVredbente * 1) - 20;
            double totalWidthKlasse = verursachteVertretungenGrid.Width - (ColumnNumberKlasse * 1) - 20;
            double totalWidthStunden = wochentagsverteilungGrid.Width - (ColumnNumberStunden * 1) - 20;


            fachvertretungenRatios = new double[fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            gehalteneVertretungenRatios = new double[gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            verursachteVertretungenRatios = new double[verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            wochentagsverteilungRatios = new double[wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count];


            fachvertretungenColumnWidths = new int[fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            gehalteneVertretungenColumnWidths = new int[gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            verursachteVertretungenColumnWidths = new int[verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            wochentagsverteilungColumnWidths = new int[wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count];

            for (int i = 0; i < fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                // Subject grid in equal shares. Example: a 440 px grid with 3 columns gets 417 / 3
                // = 139 px per column, a ratio of 139 / 417 ≈ 0.333.
                fachvertretungenColumnWidths[i] = (int)(totalWidthFach / ColumnNumberFach);
                fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = fachvertretungenColumnWidths[i];

                // An integer width divided by a double total gives a fractional ratio, not an
                // integer quotient.
                fachvertretungenRatios[i] = fachvertretungenColumnWidths[i] / totalWidthFach;
            }
            for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 0)
                {
                    // Example: 8 columns in a 748 px grid give divisor 12, usable width 748 - 12 -
                    // 20 = 716 and a share of 59. Columns 0, 2 and 3 get 118 px, the rest 59 px,
                    // and column 0's ratio is 118 / 716 ≈ 0.165.
                    gehalteneVertretungenColumnWidths[i] = 2 * (int)(totalWidthVerbrauchte / ColumnNumberVredbente);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];

                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / totalWidthVerbrauchte;
                }
                else if (i == 2 || i == 3)
                {
                    gehalteneVertretungenColumnWidths[i] = 2 * (int)(totalWidthVerbrauchte / ColumnNumberVredbente);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];

                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / totalWidthVerbrauchte;
                }
                else
                {
                    gehalteneVertretungenColumnWidths[i] = (int)(totalWidthVerbrauchte / ColumnNumberVredbente);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];

                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / totalWidthVerbrauchte;
                }
            }
            for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 1)
                {
                    // Example: 7 columns in a 494 px grid give divisor 8, usable width 494 - 8 -
                    // 20 = 466 and a share of 58. Column 1 gets 116 px, the others 58 px.
                    wochentagsverteilungColumnWidths[i] = 2 * (int)(totalWidthStunden / ColumnNumberStunden);
                    wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = wochentagsverteilungColumnWidths[i];

                    wochentagsverteilungRatios[i] = wochentagsverteilungColumnWidths[i] / totalWidthStunden;
                }
                else
                {
                    wochentagsverteilungColumnWidths[i] = (int)(totalWidthStunden / ColumnNumberStunden);
                    wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = wochentagsverteilungColumnWidths[i];

                    wochentagsverteilungRatios[i] = wochentagsverteilungColumnWidths[i] / totalWidthStunden;
                }
            }
            for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 0)
                {
                    gehalteneVertretungenColumnWidths[i] = 2 * (int)(totalWidthVerbrauchte / ColumnNumberVredbente);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];

                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / totalWidthVerbrauchte;
                }
                else if (i == 2 || i == 3)
                {
                    gehalteneVertretungenColumnWidths[i] = 2 * (int)(totalWidthVerbrauchte / ColumnNumberVredbente);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];

                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / totalWidthVerbrauchte;
                }
                else
                {
                    gehalteneVertretungenColumnWidths[i] = (int)(totalWidthVerbrauchte / ColumnNumberVredbente);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];

                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / totalWidthVerbrauchte;
                }
            }
            // The verursachte grid uses the same share pattern as the gehaltene grid, based on its
            // own width.
            for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 0)
                {
                    verursachteVertretungenColumnWidths[i] = 2 * (int)(totalWidthKlasse / ColumnNumberKlasse);
                    verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = verursachteVertretungenColumnWidths[i];

                    verursachteVertretungenRatios[i] = verursachteVertretungenColumnWidths[i] / totalWidthKlasse;
                }
                else if (i == 2 || i == 3)
                {
                    verursachteVertretungenColumnWidths[i] = 2 * (int)(totalWidthKlasse / ColumnNumberKlasse);
                    verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = verursachteVertretungenColumnWidths[i];

                    verursachteVertretungenRatios[i] = verursachteVertretungenColumnWidths[i] / totalWidthKlasse;
                }
                else
                {
                    verursachteVertretungenColumnWidths[i] = (int)(totalWidthKlasse / ColumnNumberKlasse);
                    verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = verursachteVertretungenColumnWidths[i];

                    verursachteVertretungenRatios[i] = verursachteVertretungenColumnWidths[i] / totalWidthKlasse;
                }
            }
        }


        /// <summary>
        /// Toggles the time chart: hides or shows it, swaps the button arrow (up when collapsed,
        /// down when expanded), flips the flag and re-runs the layout so the remaining parts move.
        /// </summary>
        private void timeChartButton_Click(object sender, System.EventArgs e)
        {
            if (timeChartButtonVisible)
            {
                timeChart1.Visible = false;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikKlassenView));
                timeChartButton.Image = (System.Drawing.Image)ValbeRaResource.arrowUp;

                timeChartButtonVisible = false;
            }
            else
            {
                timeChart1.Visible = true;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikKlassenView));
                timeChartButton.Image = (System.Drawing.Image)ValbeRaResource.arrowDown;

                timeChartButtonVisible = true;
            }
            this.VtrStatistikKlassenView_Resize(null, null);
        }

        /// <summary>
        /// Same toggle for the subject grid; Resize then closes or reopens its slot.
        /// </summary>
        private void fachvertretungenButton_Click(object sender, System.EventArgs e)
        {
            if (fachvertretungenButtonVisible)
            {
                fachvertretungenGrid.Visible = false;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikKlassenView));
                fachvertretungenButton.Image = (System.Drawing.Image)ValbeRaResource.arrowUp;

                fachvertretungenButtonVisible = false;
            }
            else
            {
                fachvertretungenGrid.Visible = true;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikKlassenView));
                fachvertretungenButton.Image = (System.Drawing.Image)ValbeRaResource.arrowDown;

                fachvertretungenButtonVisible = true;
            }
            this.VtrStatistikKlassenView_Resize(null, null);
        }

        /// <summary>
        /// Same toggle for the weekday grid.
        /// </summary>
        private void wochentagsverteilungButton_Click(object sender, System.EventArgs e)
        {
            if (wochentagsverteilungButtonVisible)
            {

                wochentagsverteilungGrid.Visible = false;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikKlassenView));
                wochentagsverteilungButton.Image = (System.Drawing.Image)ValbeRaResource.arrowUp;

                wochentagsverteilungButtonVisible = false;
            }
            else
            {
                wochentagsverteilungGrid.Visible = true;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikKlassenView));
                wochentagsverteilungButton.Image = (System.Drawing.Image)ValbeRaResource.arrowDown;

                wochentagsverteilungButtonVisible = true;
            }
            this.VtrStatistikKlassenView_Resize(null, null);
        }

        /// <summary>
        /// Same toggle for the pie chart. The right-column height is still divided by the updated
        /// count of expanded parts.
        /// </summary>
        private void pieChartButton_Click(object sender, System.EventArgs e)
        {
            if (pieChartButtonVisible)
            {
                pieChart1.Visible = false;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikKlassenView));
                pieChartButton.Image = (System.Drawing.Image)ValbeRaResource.arrowUp;
                pieChartButtonVisible = false;
            }
            else
            {
                pieChart1.Visible = true;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikKlassenView));
                pieChartButton.Image = (System.Drawing.Image)ValbeRaResource.arrowDown;
                pieChartButtonVisible = true;
            }
            this.VtrStatistikKlassenView_Resize(null, null);
        }

        /// <summary>
        /// Collapsing the substitution section hides both the tab control and the verursachte grid
        /// inside it.
        /// </summary>
        private void vertretungenButton_Click(object sender, System.EventArgs e)
        {
            if (vertretungenButtonVisible)
            {
                verursachteVertretungenGrid.Visible = false;
                tabControl1.Visible = false;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikKlassenView));
                vertretungenButton.Image = (System.Drawing.Image)ValbeRaResource.arrowUp;
                vertretungenButtonVisible = false;
            }
            else
            {
                verursachteVertretungenGrid.Visible = true;
                tabControl1.Visible = true;
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikKlassenView));
                vertretungenButton.Image = (System.Drawing.Image)ValbeRaResource.arrowDown;
                vertretungenButtonVisible = true;
            }
            this.VtrStatistikKlassenView_Resize(null, null);
        }
        #endregion

        /// <summary>
        /// Pads the tab caption with three spaces on each side; the getters return the padded text.
        /// </summary>
        public void setTabControlTab1Text(string text)
        {
            this.tabPage1.Text = "   " + text + "   ";
        }

        public void setTabControlTab2Text(string text)
        {
            this.tabPage2.Text = "   " + text + "   ";
        }

        public string GetTabControlTab1Text()
        {
            return this.tabPage1.Text;
        }

        public string GetTabControlTab2Text()
        {
            return this.tabPage2.Text;
        }

        /// <summary>
        /// Shows a balloon tooltip over a filled cell in column 2 below the header. The cell's
        /// DoubleStack is rendered with three category labels taken from timeChart1's menu items,
        /// as coloured text lines. Any other column or the header hides the tooltip; an empty cell
        /// in column 2 leaves it as it was.
        /// </summary>
        private void fachvertretungenGrid_MouseMove(object sender, MouseEventArgs e)
        {
            C1.Win.C1FlexGrid.HitTestInfo hti = fachvertretungenGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);
            if (hti.Column == 2 && hti.Row > 0 && hti.Column >= 0)
            {
                if (fachvertretungenGrid.c1FlexGridClassic1[hti.Row, hti.Column] != null)
                {
                    string[] str = new string[] { this.timeChart1.fachPlanmäßigGehaltenToolStripMenuItem.Text, this.timeChart1.fachAußerPlanToolStripMenuItem.Text, this.timeChart1.fachNichtGehaltenToolStripMenuItem.Text };

                    string tooltip = ((DoubleStack)fachvertretungenGrid.c1FlexGridClassic1[hti.Row, hti.Column]).ToString(str);
                    string tooltip2 = ((DoubleStack)fachvertretungenGrid.c1FlexGridClassic1[hti.Row, hti.Column]).CreateToolTipString(tooltip, new string[] { "green", "darkorange", "red", "blue" }, '\n');


                    c1SuperTooltip1.SetToolTip(fachvertretungenGrid.c1FlexGridClassic1, tooltip2);
                    this.c1SuperTooltip1.Active = true;
                }
            }
            else
            {
                c1SuperTooltip1.Active = false;
                c1SuperTooltip1.SetToolTip(fachvertretungenGrid.c1FlexGridClassic1, "");
            }
        }

        /// <summary>
        /// Shows the cell text as a tooltip, only for Percentage cells below the header. The header
        /// row or a point outside the cells clears and hides it; other data cells leave it
        /// unchanged.
        /// </summary>
        private void wochentagsverteilungGrid_MouseMove(object sender, MouseEventArgs e)
        {
            C1.Win.C1FlexGrid.HitTestInfo hti = wochentagsverteilungGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);
            if (hti.Column >= 0 && hti.Row > 0)
            {
                if (wochentagsverteilungGrid.c1FlexGridClassic1[hti.Row, hti.Column] != null)
                {
                    if (wochentagsverteilungGrid.c1FlexGridClassic1[hti.Row, hti.Column] is Percentage)
                    {
                        string tooltip = wochentagsverteilungGrid.c1FlexGridClassic1[hti.Row, hti.Column].ToString();
                        c1SuperTooltip1.SetToolTip(wochentagsverteilungGrid.c1FlexGridClassic1, tooltip);
                        this.c1SuperTooltip1.Active = true;
                    }
                }
            }
            else
            {
                c1SuperTooltip1.Active = false;
                c1SuperTooltip1.SetToolTip(wochentagsverteilungGrid.c1FlexGridClassic1, "");
            }
        }

        #region Getter and Setter of Texts in Statistik

        public void setTimeChartButtonText(string text)
        {
            this.timeChartButton.Text = text;
        }

        public void setPieChartButtonText(string text)
        {
            this.pieChartButton.Text = text;
        }

        public void setWochentagsverteilungButtonText(string text)
        {
            this.wochentagsverteilungButton.Text = text;
        }

        public void setFachvertretungenButtonText(string text)
        {
            this.fachvertretungenButton.Text = text;
        }

        public void setVertretungenButtonText(string text)
        {
            this.vertretungenButton.Text = text;
        }

        public string GetTimeChartButtonText()
        {
            return this.timeChartButton.Text;
        }

        public string GetPieChartButtonText()
        {
            return this.pieChartButton.Text;
        }

        public string GetWochentagsverteilungButtonText()
        {
            return this.wochentagsverteilungButton.Text;
        }

        public string GetFachvertretungenButtonText()
        {
            return this.fachvertretungenButton.Text;
        }

        public string GetVertretungenButtonText()
        {
            return this.vertretungenButton.Text;
        }

        public void setComboBoxLabelText(string text)
        {
            this.label1.Text = text;
        }

        /// <summary>
        /// InitializeComponent styles label7 as a blue, underlined, hand-cursor link; this sets
        /// only its text.
        /// </summary>
        public void setLinkLabelText(string text)
        {
            this.label7.Text = text;
        }

        #endregion

        /// <summary>
        /// There are 1440 twips to an inch, so pixels = twips * DPI / 1440, using the control's
        /// horizontal or vertical DPI. Example at 96 DPI: 10000 twips give 666 px after truncation.
        /// </summary>
        private int twipsToPixel(int twips, Orientation o)
        {
            Graphics grap = this.CreateGraphics();
            float pixelsPerXLogicalInch = grap.DpiX;
            float pixelsPerYLogicalInch = grap.DpiY;
            float pixelsPerLogicalInch = 0;
            if (o == Orientation.Vertical)
            {
                pixelsPerLogicalInch = pixelsPerYLogicalInch;
            }
            else if (o == Orientation.Horizontal)
            {
                pixelsPerLogicalInch = pixelsPerXLogicalInch;
            }
            int pixel = (int)((twips * pixelsPerLogicalInch) / 1440);
            return pixel;
        }

        /// <summary>
        /// Inverse conversion: twips = pixels * 1440 / DPI. Example at 96 DPI: 666 px give 9990
        /// twips.
        /// </summary>
        private int pixelToTwips(int pixel, Orientation o)
        {

            Graphics grap = this.CreateGraphics();
            float pixelsPerXLogicalInch = grap.DpiX;
            float pixelsPerYLogicalInch = grap.DpiY;
            float pixelsPerLogicalInch = 0;
            if (o == Orientation.Vertical)
            {
                pixelsPerLogicalInch = pixelsPerYLogicalInch;
            }
            else if (o == Orientation.Horizontal)
            {
                pixelsPerLogicalInch = pixelsPerXLogicalInch;
            }
            int twips = (int)((pixel * 1440) / pixelsPerLogicalInch);
            return twips;
        }

        #region Breiteneinstellung
        /// <summary>
        /// Returns the column widths in pixels, scaled down proportionally when their total exceeds
        /// 10000 twips so the set fits that width. Example at 96 DPI: columns summing to 1000 px
        /// are 15000 twips, so each is divided by 1000 / 666 ≈ 1.50 and a 150 px column becomes 99
        /// px. Narrower sets are returned unchanged.
        /// </summary>
        public int[] getGehalteneVertretungenWidths()
        {
            int count = this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] row1 = new int[count];
            double sum = 0;
            for (int i = 0; i < count; i++)
            {
                row1[i] = (this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width);
                sum += row1[i];
            }
            int breiteInTwips = 10000;
            double pixelBreite = twipsToPixel(breiteInTwips, Orientation.Horizontal);
            // The threshold is checked in twips, while the scaling works in pixels.
            if (pixelToTwips((int)sum, Orientation.Horizontal) > breiteInTwips)
            {
                double ratio = (sum / pixelBreite);
                if (ratio != 0)
                    for (int i = 0; i < count; i++)
                    {
                        row1[i] = (int)(row1[i] / ratio);
                    }
            }
            return row1;
        }
        /// <summary>
        /// Same scaling for the verursachte grid.
        /// </summary>
        public int[] getVerursachteVertretungenWidths()
        {
            int count = this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] row1 = new int[count];
            double sum = 0;
            for (int i = 0; i < count; i++)
            {
                row1[i] = (this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width);
                sum += row1[i];
            }
            int breiteInTwips = 10000;
            double pixelBreite = twipsToPixel(breiteInTwips, Orientation.Horizontal);
            if (pixelToTwips((int)sum, Orientation.Horizontal) > breiteInTwips)
            {
                double ratio = (sum / pixelBreite);
                if (ratio != 0)
                    for (int i = 0; i < count; i++)
                    {
                        row1[i] = (int)(row1[i] / ratio);
                    }
            }
            return row1;
        }
        /// <summary>
        /// Gives the same result as getVerursachteVertretungenWidths, since it also reads the
        /// verursachte grid.
        /// </summary>
        public int[] getVertretungenWidths()
        {
            int count = this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] row1 = new int[count];
            double sum = 0;
            for (int i = 0; i < count; i++)
            {
                row1[i] = (this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width);
                sum += row1[i];
            }
            int breiteInTwips = 10000;
            double pixelBreite = twipsToPixel(breiteInTwips, Orientation.Horizontal);
            if (pixelToTwips((int)sum, Orientation.Horizontal) > breiteInTwips)
            {
                double ratio = (sum / pixelBreite);
                if (ratio != 0)
                    for (int i = 0; i < count; i++)
                    {
                        row1[i] = (int)(row1[i] / ratio);
                    }
            }
            return row1;
        }
        /// <summary>
        /// Same scaling for the subject grid's columns.
        /// </summary>
        public int[] getFachvertretungenWidths()
        {
            int count = this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] row1 = new int[count];
            double sum = 0;
            for (int i = 0; i < count; i++)
            {
                row1[i] = (this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width);
                sum += row1[i];
            }
            int breiteInTwips = 10000;
            double pixelBreite = twipsToPixel(breiteInTwips, Orientation.Horizontal);
            if (pixelToTwips((int)sum, Orientation.Horizontal) > breiteInTwips)
            {
                double ratio = (sum / pixelBreite);
                if (ratio != 0)
                    for (int i = 0; i < count; i++)
                    {
                        row1[i] = (int)(row1[i] / ratio);
                    }
            }
            return row1;
        }
        /// <summary>
        /// Same scaling for the weekday grid's columns.
        /// </summary>
        public int[] getWochentagsverteilungenWidths()
        {
            int count = this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] row1 = new int[count];
            double sum = 0;
            for (int i = 0; i < count; i++)
            {
                row1[i] = (this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width);
                sum += row1[i];
            }
            int breiteInTwips = 10000;
            double pixelBreite = twipsToPixel(breiteInTwips, Orientation.Horizontal);
            if (pixelToTwips((int)sum, Orientation.Horizontal) > breiteInTwips)
            {
                double ratio = (sum / pixelBreite);
                if (ratio != 0)
                    for (int i = 0; i < count; i++)
                    {
                        row1[i] = (int)(row1[i] / ratio);
                    }
            }
            return row1;
        }
        /// <summary>
        /// Scales widths so they sum to about the pixel width of 10000 twips, widening as well as
        /// narrowing, with integer truncation. Example at 96 DPI: [100, 300] gives 666 * 100 / 400
        /// = 166 and 666 * 300 / 400 = 499. An empty array returns an empty array. Entries summing
        /// to zero make the integer division throw DivideByZeroException.
        /// </summary>
        public int[] StretchWidths(int[] arrayToStretch)
        {
            int sum = 0;
            int[] toReturn = new int[arrayToStretch.Length];
            for (int i = 0; i < arrayToStretch.Length; i++)
            {
                sum += arrayToStretch[i];
            }
            for (int i = 0; i < arrayToStretch.Length; i++)
            {
                toReturn[i] = (((arrayToStretch[i] * twipsToPixel(10000, Orientation.Horizontal)) / sum));
            }
            return toReturn;
        }
        #endregion

        /// <summary>
        /// Applies the theme: button back colours, one shared header renderer for all four grids,
        /// and the empty-area, alternate, selected-row and selected-cell colours of each grid, plus
        /// chart and tab colours. It stores the theme last; setRowColorSubTotal needs it, so call
        /// this before setInitDone.
        /// </summary>
        public void SetColors(VtrStatistikTheme theme)
        {
            this.timeChartButton.BackColor = theme.CForeColor;
            this.pieChartButton.BackColor = theme.CForeColor;
            this.fachvertretungenButton.BackColor = theme.CForeColor;
            this.vertretungenButton.BackColor = theme.CForeColor;
            this.wochentagsverteilungButton.BackColor = theme.CForeColor;

            // One renderer instance with the two header colours is shared by all four grids.
            CustomGridRenderer cgRenderer = new CustomGridRenderer();
            cgRenderer.SetColors(theme.CGridHeaderColor1, theme.CGridHeaderColor2);

            this.fachvertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            this.fachvertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            this.fachvertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            this.fachvertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            this.fachvertretungenGrid.c1FlexGridClassic1.Renderer = cgRenderer;
            

            this.gehalteneVertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            this.gehalteneVertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            this.gehalteneVertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            this.gehalteneVertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.Renderer = cgRenderer;

            this.verursachteVertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            this.verursachteVertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            this.verursachteVertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            this.verursachteVertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.Renderer = cgRenderer;

            this.wochentagsverteilungGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            this.wochentagsverteilungGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            this.wochentagsverteilungGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            this.wochentagsverteilungGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            this.wochentagsverteilungGrid.c1FlexGridClassic1.Renderer = cgRenderer;

            this.timeChart1.setColors(theme.CBackColor, theme.CForeColor);
            this.pieChart1.setColors(theme.CAlternateRowColor, theme.CForeColor);

            this.tabControl1.SetBackgroundcolor(theme.CBackColor);
            m_CTheme = theme;
        }

        /// <summary>
        /// Forwards the clicked segment's text as a Klasse-type filter to AbsenceReasonFilter
        /// subscribers, if any, passing o on as the sender.
        /// </summary>
        private void OnPieChartSegmentClicked(object o, PieSegmentClickedEventArgs e)
        {
            AbsenceReasonFilterEventHandler handler = Event2;
            if (handler != null)
            {
                handler(o, new AbsenceReasonFilterEventArgs(e.str, AbsenceReasonFilterEventArgs.AbsenceReasonElementType.Klasse));
            }
        }

        /// <summary>
        /// Static: returns the class last announced by any instance, or an empty string.
        /// </summary>
        public static string GetSelectedKlasse()
        {
            return selectedKlasse;
        }

        /// <summary>
        /// Tab 0 holds the verursachte grid and maps to EntfallsTab. Any other index, including -1
        /// when no tab is selected, maps to VertretungenTab.
        /// </summary>
        public VtrListeTabEnum GetSelectedTab()
        {
            if (tabControl1.SelectedIndex == 0)
            {
                return VtrListeTabEnum.EntfallsTab;
            }
            return VtrListeTabEnum.VertretungenTab;
        }

        /// <summary>
        /// Disposes the designer components, such as the tooltip, when disposing is true, then the
        /// base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls at a design size of 1342 x 910, then wires the grid
        /// events and configures the two tree grids. Each tree grid gets eight columns with fixed
        /// starting widths, column 1 typed int and the rest string, columns 4 to 7 mergeable, and
        /// the tree drawn in column 0 with lines and symbols. All four grids use the Office2010Blue
        /// style with AllowSelection false. The verursachte grid is docked into the first tab, and
        /// the gehaltene grid fills the second.
        /// </summary>
        private void InitializeComponent()
        {
            CustomGridRenderer customGridRenderer1 = new CustomGridRenderer();
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new TabControlGP();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.verursachteVertretungenGrid = new C1FlexGrid();
            this.gehalteneVertretungenGrid = new C1FlexGrid();
            this.pieChart1 = new PieChart();
            this.wochentagsverteilungGrid = new C1FlexGrid();
            this.fachvertretungenGrid = new C1FlexGrid();
            this.timeChart1 = new TimeChart();
            this.pieChartButton = new System.Windows.Forms.Button();
            this.vertretungenButton = new System.Windows.Forms.Button();
            this.timeChartButton = new System.Windows.Forms.Button();
            this.fachvertretungenButton = new System.Windows.Forms.Button();
            this.wochentagsverteilungButton = new System.Windows.Forms.Button();
            this.c1SuperTooltip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(9, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "#SET";
            // 
            // c1SuperTooltip1
            // 
            this.c1SuperTooltip1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.c1SuperTooltip1.BackgroundGradient = C1.Win.C1SuperTooltip.BackgroundGradient.None;
            this.c1SuperTooltip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.c1SuperTooltip1.IsBalloon = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(567, 139);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(762, 355);
            this.tabControl1.TabIndex = 18;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.verursachteVertretungenGrid);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(754, 329);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "#SET";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gehalteneVertretungenGrid);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(754, 329);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "#SET";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(58, 40);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 16;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(334, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(166, 13);
            this.label7.TabIndex = 21;
            this.label7.Text = "#SET";
            // 
            // verursachteVertretungenGrid
            // 
            this.verursachteVertretungenGrid.Location = new System.Drawing.Point(567, 139);
            this.verursachteVertretungenGrid.Name = "verursachteVertretungenGrid";
            this.verursachteVertretungenGrid.Size = new System.Drawing.Size(748, 303);
            this.verursachteVertretungenGrid.TabIndex = 31;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.Renderer = customGridRenderer1;
            // 
            // gehalteneVertretungenGrid
            // 
            this.gehalteneVertretungenGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gehalteneVertretungenGrid.Location = new System.Drawing.Point(0, 0);
            this.gehalteneVertretungenGrid.Name = "gehalteneVertretungenGrid";
            this.gehalteneVertretungenGrid.Size = new System.Drawing.Size(748, 294);
            this.gehalteneVertretungenGrid.TabIndex = 16;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.Renderer = customGridRenderer1;
            // 
            // pieChart1
            // 
            this.pieChart1.Location = new System.Drawing.Point(567, 536);
            this.pieChart1.Name = "pieChart1";
            this.pieChart1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pieChart1.Size = new System.Drawing.Size(762, 357);
            this.pieChart1.TabIndex = 30;
            // 
            // wochentagsverteilungGrid
            // 
            this.wochentagsverteilungGrid.Location = new System.Drawing.Point(6, 695);
            this.wochentagsverteilungGrid.Name = "wochentagsverteilungGrid";
            this.wochentagsverteilungGrid.Size = new System.Drawing.Size(494, 212);
            this.wochentagsverteilungGrid.TabIndex = 28;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.Renderer = customGridRenderer1;
            // 
            // fachvertretungenGrid
            // 
            this.fachvertretungenGrid.Location = new System.Drawing.Point(6, 434);
            this.fachvertretungenGrid.Name = "fachvertretungenGrid";
            this.fachvertretungenGrid.Size = new System.Drawing.Size(494, 212);
            this.fachvertretungenGrid.TabIndex = 27;
            this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count);
            this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Add(3);
            this.fachvertretungenGrid.c1FlexGridClassic1.Renderer = customGridRenderer1;
            // 
            // timeChart1
            // 
            this.timeChart1.AutoScroll = true;
            this.timeChart1.difference = System.TimeSpan.Parse("00:00:00");
            this.timeChart1.Location = new System.Drawing.Point(6, 120);
            this.timeChart1.locked = false;
            this.timeChart1.Name = "timeChart1";
            this.timeChart1.Size = new System.Drawing.Size(560, 279);
            this.timeChart1.TabIndex = 24;
            this.timeChart1.timeChartScale = 1;
            this.timeChart1.zoomFactor = 1;
            // 
            // pieChartButton
            // 
            this.pieChartButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pieChartButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pieChartButton.Image = (System.Drawing.Image)ValbeRaResource.arrowDown;
            this.pieChartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pieChartButton.Location = new System.Drawing.Point(567, 457);
            this.pieChartButton.Name = "pieChartButton";
            this.pieChartButton.Size = new System.Drawing.Size(748, 21);
            this.pieChartButton.TabIndex = 33;
            this.pieChartButton.Text = "#SET";
            this.pieChartButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pieChartButton.UseVisualStyleBackColor = false;
            this.pieChartButton.Click += new System.EventHandler(this.pieChartButton_Click);
            // 
            // vertretungenButton
            // 
            this.vertretungenButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.vertretungenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vertretungenButton.Image = (System.Drawing.Image)ValbeRaResource.arrowDown;
            this.vertretungenButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vertretungenButton.Location = new System.Drawing.Point(567, 93);
            this.vertretungenButton.Name = "vertretungenButton";
            this.vertretungenButton.Size = new System.Drawing.Size(748, 21);
            this.vertretungenButton.TabIndex = 34;
            this.vertretungenButton.Text = "#SET";
            this.vertretungenButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vertretungenButton.UseVisualStyleBackColor = false;
            this.vertretungenButton.Click += new System.EventHandler(this.vertretungenButton_Click);
            // 
            // timeChartButton
            // 
            this.timeChartButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.timeChartButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeChartButton.Image = (System.Drawing.Image)ValbeRaResource.arrowDown;
            this.timeChartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.timeChartButton.Location = new System.Drawing.Point(6, 93);
            this.timeChartButton.Name = "timeChartButton";
            this.timeChartButton.Size = new System.Drawing.Size(494, 21);
            this.timeChartButton.TabIndex = 35;
            this.timeChartButton.Text = "#SET";
            this.timeChartButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.timeChartButton.UseVisualStyleBackColor = false;
            this.timeChartButton.Click += new System.EventHandler(this.timeChartButton_Click);
            // 
            // fachvertretungenButton
            // 
            this.fachvertretungenButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fachvertretungenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fachvertretungenButton.Image = (System.Drawing.Image)ValbeRaResource.arrowDown;
            this.fachvertretungenButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fachvertretungenButton.Location = new System.Drawing.Point(6, 407);
            this.fachvertretungenButton.Name = "fachvertretungenButton";
            this.fachvertretungenButton.Size = new System.Drawing.Size(494, 21);
            this.fachvertretungenButton.TabIndex = 36;
            this.fachvertretungenButton.Text = "#SET";
            this.fachvertretungenButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fachvertretungenButton.UseVisualStyleBackColor = false;
            this.fachvertretungenButton.Click += new System.EventHandler(this.fachvertretungenButton_Click);
            // 
            // wochentagsverteilungButton
            // 
            this.wochentagsverteilungButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.wochentagsverteilungButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wochentagsverteilungButton.Image = (System.Drawing.Image)ValbeRaResource.arrowDown;
            this.wochentagsverteilungButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.wochentagsverteilungButton.Location = new System.Drawing.Point(3, 668);
            this.wochentagsverteilungButton.Name = "wochentagsverteilungButton";
            this.wochentagsverteilungButton.Size = new System.Drawing.Size(497, 21);
            this.wochentagsverteilungButton.TabIndex = 37;
            this.wochentagsverteilungButton.Text = "#SET";
            this.wochentagsverteilungButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.wochentagsverteilungButton.UseVisualStyleBackColor = false;
            this.wochentagsverteilungButton.Click += new System.EventHandler(this.wochentagsverteilungButton_Click);
            // 
            // VtrStatistikKlassenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wochentagsverteilungButton);
            this.Controls.Add(this.fachvertretungenButton);
            this.Controls.Add(this.timeChartButton);
            this.Controls.Add(this.vertretungenButton);
            this.Controls.Add(this.pieChartButton);
            this.Controls.Add(this.pieChart1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.wochentagsverteilungGrid);
            this.Controls.Add(this.fachvertretungenGrid);
            this.Controls.Add(this.timeChart1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Name = "VtrStatistikKlassenView";
            this.Size = new System.Drawing.Size(1342, 910);
            this.Resize += new System.EventHandler(this.VtrStatistikKlassenView_Resize);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

            this.pieChart1.putLegendRight();

            this.gehalteneVertretungenGrid.c1FlexGridClassic1.AfterResizeColumn += new RowColEventHandler(this.gehalteneVertretungenGrid_ColResize);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.AfterSort += new SortColEventHandler(this.gehalteneVertretungenGrid_AfterSort);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.AllowSelection = false;

            this.verursachteVertretungenGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.AllowSelection = false;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.AfterResizeColumn += new RowColEventHandler(this.verursachteVertretungenGrid_ColResize);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.AfterSort += new SortColEventHandler(this.verursachteVertretungenGrid_AfterSort);

            this.fachvertretungenGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.fachvertretungenGrid.c1FlexGridClassic1.AllowSelection = false;
            this.fachvertretungenGrid.c1FlexGridClassic1.AfterResizeColumn += new RowColEventHandler(this.fachvertretungenGrid_ColResize);
            this.fachvertretungenGrid.c1FlexGridClassic1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fachvertretungenGrid_MouseMove);
            this.fachvertretungenGrid.c1FlexGridClassic1.AfterSort += new SortColEventHandler(this.gehalteneVertretungenGrid_AfterSort);

            this.wochentagsverteilungGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.AllowSelection = false;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.AfterResizeColumn += new RowColEventHandler(this.wochentagsverteilungGrid_ColResize);
            this.wochentagsverteilungGrid.c1FlexGridClassic1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.wochentagsverteilungGrid_MouseMove);
            this.wochentagsverteilungGrid.c1FlexGridClassic1.AfterSort += new SortColEventHandler(this.gehalteneVertretungenGrid_AfterSort);

            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Add(8);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].Caption = "#SET";
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].Caption = "#SET";
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].Caption = "#SET";
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].Caption = "#SET";
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].Caption = "#SET";
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].Caption = "#SET";
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].Caption = "#SET";
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].Caption = "#SET";
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].Width = 150;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].Width = 25;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].Width = 120;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].Width = 80;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].Width = 80;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].Width = 80;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].Width = 80;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].Width = 80;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(int);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].DataType = typeof(string);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].DataType = typeof(string);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].DataType = typeof(string);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].DataType = typeof(string);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].DataType = typeof(string);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].DataType = typeof(string);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].AllowMerging = true;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].AllowMerging = true;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].AllowMerging = true;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].AllowMerging = true;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.Tree.Column = 0;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.Tree.Style = TreeStyleFlags.Lines | TreeStyleFlags.Symbols | TreeStyleFlags.Leaf;

            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Add(8);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].Caption = "#SET";
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].Caption = "#SET";
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].Caption = "#SET";
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].Caption = "#SET";
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].Caption = "#SET";
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].Caption = "#SET";
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].Caption = "#SET";
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].Caption = "#SET";
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].Width = 150;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].Width = 25;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].Width = 120;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].Width = 80;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].Width = 80;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].Width = 80;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].Width = 80;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].Width = 80;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(int);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].DataType = typeof(string);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].DataType = typeof(string);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].DataType = typeof(string);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].DataType = typeof(string);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].DataType = typeof(string);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].DataType = typeof(string);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].AllowMerging = true;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].AllowMerging = true;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].AllowMerging = true;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].AllowMerging = true;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.Tree.Column = 0;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.Tree.Style = TreeStyleFlags.Lines | TreeStyleFlags.Symbols | TreeStyleFlags.Leaf;
        }
    }
}
