/*
 * Shows substitution statistics for the entry chosen in comboBox1. Data arrives through the public
 * hashtable properties or the fill and set methods: a time chart, a pie chart, a per-subject grid,
 * a weekday-by-period grid and two grouped record grids in a tab control. The view stays inert
 * until setInitDone runs. After that call, updateCharts looks up the comboBox1 text in each
 * hashtable and fills the matching controls. The Resize handler then lays out every panel from the
 * control size and the five visibility flags. Column widths are kept as ratios of each grid's
 * width, so adaptColumnSize can rescale them whenever the layout changes. Changing the comboBox1
 * selection only raises KlasseChanged; the listener is expected to supply new data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Fenmelor.Forms.UntisGrid;
using System.Collections;
using C1.Win.C1FlexGrid;
using Fenmelor.VtrStatistik.Events;
using Fenmelor.Forms.Controls;
using System.Resources;
using System.ComponentModel;
using C1.Win.C1FlexGrid.Classic;
using Fenmelor.Lingua;
using System.Windows.Forms.DataVisualization.Charting;


namespace Fenmelor.VtrStatistik
{
    /// <summary>
    /// Allows to display the relevant information about all substitutions for the class
    /// </summary>
    public partial class VtrStatistikKlassenView : UserControl
    {
        /// <summary>
        /// Built with the parameterless constructor and shared by both AfterSort handlers and by
        /// the hashtable-based fillVtr. fillVtrAllAbsences does not use it and creates its own
        /// comparer with DateFormat.
        /// </summary>
        private StringAsDateComparer myComparer;
        /// <summary>
        /// Static, so every instance of the view writes and reads the same value.
        /// comboBox1_SelectedValueChanged updates it, and GetSelectedKlasse returns it.
        /// </summary>
        private static string selectedKlasse = "";

        /// <summary>
        /// Eventhandler for the selectchange of the class on top.
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">arguments which are attached to this event by the change of the selected item.</param>
        public delegate void KlasseChangedEventHandler(object sender, KlasseChangedEventArgs e);

        /// <summary>
        /// Event will be raised when the selectedClass changes. 
        /// </summary>
        public event KlasseChangedEventHandler KlasseChanged;

        /// <summary>
        /// Eventhandler for a new pie chart filter (a new reason of absence is selected) on the right pie chart. 
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">arguments which are attached to this event by the change of the selected item/reason of absence.</param>
        public delegate void AbsenceReasonFilterEventHandler(object sender, AbsenceReasonFilterEventArgs e);

        /// <summary>
        /// Event occurs when a other reason of absence has been selected.
        /// </summary>
        public event AbsenceReasonFilterEventHandler AbsenceReasonFilter;

        /// <summary>
        /// Every field in this block belongs to each instance of the view: data tables, pie
        /// series and strings, saved row indexes, collapse flags, column widths and ratios.
        /// </summary>
        protected int m_oldIndexVerursachteVertretungen;
        /// <summary>
        /// Like m_oldIndexVerursachteVertretungen, this holds the row that setRowColorSubTotal last
        /// returned for its grid. On the next call it is passed back as the row whose style gets
        /// restored.
        /// </summary>
        protected int m_oldIndexGehalteneVertretungen;

        /// <summary>
        /// Each table is keyed by the text that comboBox1 shows; lookups compare key.ToString()
        /// with comboBox1.Text. The value types differ and are cast on read: Series for the pie
        /// table, Series[] for the time table, string[,] for the subject table and object[,] for
        /// the two record tables.
        /// </summary>
        protected Hashtable m_pieHashTable;
        protected Hashtable m_timeHashTable;
        protected Hashtable m_fachvertretungenHashTable;
        protected Hashtable m_gehalteneVertretungenHashTable;
        protected Hashtable m_verursachteVertretungenHashTable;

        /// <summary>
        /// Holds the last series passed through pieSeries. The pieStringsLang setter redraws the
        /// pie from this series, so pieSeries should be set first.
        /// </summary>
        protected Series m_pieSeries;
        /// <summary>
        /// While this is false, updateCharts, the Resize handler and the SelChange handlers return
        /// without touching any control.
        /// </summary>
        protected bool m_initDone;
        /// <summary>
        /// Serves as the ordered list of group captions when the hashtable-based fillVtr is called
        /// with allAbsenceReasons false. Each string is compared against column 9 of the records.
        /// </summary>
        protected string[] m_pieStrings;
        protected string[] m_pieStringsLang;
        protected int m_oldIndexfachvertretungen;
        protected int m_oldIndexWochenstunden;
        /// <summary>
        /// Written by initColumnSize in pixels, one entry per current grid column. Only
        /// initColumnSize assigns them in this class.
        /// </summary>
        protected int[] m_wochentagsverteilungColumnWidths;
        protected int[] m_fachvertretungenColumnWidths;
        protected int[] m_verursachteVertretungenColumnWidths;
        protected int[] m_gehalteneVertretungenColumnWidths;
        /// <summary>
        /// Each ratio is a column width divided by a width unit. adaptColumnSize multiplies the
        /// ratio back to get a pixel width after the grid is resized.
        /// </summary>
        protected double[] m_verursachteVertretungenRatios;
        protected double[] m_gehalteneVertretungenRatios;
        protected double[] m_fachvertretungenRatios;
        protected double[] m_wochentagsverteilungRatios;
        /// <summary>
        /// These flags start true and are flipped by the header buttons. The Resize handler counts
        /// them to decide how many panels share each column of the layout.
        /// </summary>
        protected bool m_timeChartButtonVisible;
        protected bool m_fachvertretungenButtonVisible;
        protected bool m_wochentagsverteilungButtonVisible;
        protected bool m_pieChartButtonVisible;
        protected bool m_vertretungenButtonVisible;

        /// <summary>
        /// Stays null until SetColors runs. setRowColorSubTotal reads its row colours, so SetColors
        /// must be called before any row is restyled.
        /// </summary>
        private VtrStatistikTheme m_CTheme;

        /// <summary>
        /// The start and end dates are copied into the KlasseChanged event arguments. Each one is
        /// also forwarded to timeChart1 in its setter.
        /// </summary>
        protected DateTime m_startDate;
        protected DateTime m_endDate;

        /// <summary>
        /// Access to the array of pie strings, which are translatable. 
        /// </summary>
        public string[] pieStringsLang
        {
            get { return m_pieStringsLang; }
            set
            {
                // Redraws the pie at once from the stored m_pieSeries, m_pieStrings and this
                // value. Set pieSeries and pieStrings before this property, or the chart is drawn
                // from stale or null inputs.
                m_pieStringsLang = value;
                pieChart1.fillPieChart(m_pieSeries, m_pieStrings, m_pieStringsLang);
                pieChart1.setShadow();
            }
        }

        /// <summary>
        /// Access to the pie series for the right pie chart.
        /// </summary>
        public Series pieSeries 
        {
            get { return m_pieSeries; }
            set { 
                // Redraws the pie using only the series, without the string arrays. A later
                // pieStringsLang assignment redraws it again with labels.
                m_pieSeries = value;
                pieChart1.fillPieChart(m_pieSeries);
                pieChart1.setShadow();
            }
        }

        /// <summary>
        /// The five private flag properties simply wrap their m_ fields. The button handlers write
        /// them and the Resize handler reads them.
        /// </summary>
        private bool pieChartButtonVisible
        {
            get { return m_pieChartButtonVisible; }
            set { m_pieChartButtonVisible = value; }
        }
        private bool vertretungenButtonVisible
        {
            get { return m_vertretungenButtonVisible; }
            set { m_vertretungenButtonVisible = value; }
        }
        private bool timeChartButtonVisible
        {
            get { return m_timeChartButtonVisible; }
            set { m_timeChartButtonVisible = value; }
        }
        private bool fachvertretungenButtonVisible
        {
            get { return m_fachvertretungenButtonVisible; }
            set { m_fachvertretungenButtonVisible = value; }
        }
        private bool wochentagsverteilungButtonVisible
        {
            get { return m_wochentagsverteilungButtonVisible; }
            set { m_wochentagsverteilungButtonVisible = value; }
        }

        /// <summary>
        /// The ratio arrays are rebuilt by initColumnSize, allocated by adaptColumnSize if missing,
        /// and overwritten per column by the ColResize handlers.
        /// </summary>
        private double[] verursachteVertretungenRatios
        {
            get { return m_verursachteVertretungenRatios; }
            set { m_verursachteVertretungenRatios = value; }
        }

        private double[] gehalteneVertretungenRatios
        {
            get { return m_gehalteneVertretungenRatios; }
            set { m_gehalteneVertretungenRatios = value; }
        }

        private double[] fachvertretungenRatios
        {
            get { return m_fachvertretungenRatios; }
            set { m_fachvertretungenRatios = value; }
        }

        private double[] wochentagsverteilungRatios
        {
            get { return m_wochentagsverteilungRatios; }
            set { m_wochentagsverteilungRatios = value; }
        }

        /// <summary>
        /// Access to the current column widths in the grid with percentage informations displayed in the grid table.
        /// </summary>
        public int[] wochentagsverteilungColumnWidths
        {
            get { return m_wochentagsverteilungColumnWidths; }
            set { m_wochentagsverteilungColumnWidths = value; }
        }

        /// <summary>
        /// Access to the current column widths in the grid whith informations about the replaced subjects.
        /// </summary>
        public int[] fachvertretungenColumnWidths
        {
            get { return m_fachvertretungenColumnWidths; }
            set { m_fachvertretungenColumnWidths = value; }
        }

        /// <summary>
        /// Access to the current column widths in the grid where the substitutions of which the selected class is responsible are displayed.
        /// </summary>
        public int[] verursachteVertretungenColumnWidths
        {
            get { return m_verursachteVertretungenColumnWidths; }
            set { m_verursachteVertretungenColumnWidths = value; }
        }

        /// <summary>
        /// Access to the current column widths in the grid where the substitutions are displayed, which started in the selected class.
        /// </summary>
        public int[] gehalteneVertretungenColumnWidths
        {
            get { return m_gehalteneVertretungenColumnWidths; }
            set { m_gehalteneVertretungenColumnWidths = value; }
        }

        /// <summary>
        /// Array with strings, what are attached to the pie series.
        /// </summary>
        public string[] pieStrings
        {
            get { return m_pieStrings; }
            set { m_pieStrings = value; }
        }

        /// <summary>
        /// Access to the currently seted hashtable which contains a pieseries for each class.
        /// </summary>
        public Hashtable pieHashTable
        {
            get { return m_pieHashTable; }
            set
            {
                // Stores the table and redraws the pie only for the key whose text equals
                // comboBox1.Text. If no key matches, the chart keeps its previous content. A null
                // value throws when Keys is read.
                m_pieHashTable = value;

                // The scan is linear over all keys because matching uses ToString rather than the
                // hashtable's own key equality. The loop stops at the first match.
                foreach (object key in pieHashTable.Keys)
                {
                    string result = key.ToString();
                    string selectedClass = comboBox1.Text;

                    if (result.Equals(selectedClass))
                    {
                        pieChart1.fillPieChart((Series)pieHashTable[key]);
                        pieChart1.setShadow();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Access to the currently seted hashtable which contains substitutions for each class.
        /// </summary>
        public Hashtable timeHashTable
        {
            get { return m_timeHashTable; }
            set
            {
                // Only stores the table; the time chart is filled later by updateCharts. That
                // method iterates this table without a null check, so it must be set before
                // initDone becomes true.
                m_timeHashTable = value;
            }
        }

        /// <summary>
        /// Access to the currently seted hashtable which contains replaced subjects informations for each class.
        /// </summary>
        public Hashtable fachvertretungenHashTable
        {
            get { return m_fachvertretungenHashTable; }
            set { m_fachvertretungenHashTable = value; }
        }

        /// <summary>
        /// Access to the currently seted hashtable which contains substitutions of which the selected class is responsible for each class.
        /// </summary>
        public Hashtable gehalteneVertretungenHashTable
        {
            get { return m_gehalteneVertretungenHashTable; }
            set { m_gehalteneVertretungenHashTable = value;}
        }

        /// <summary>
        /// Access to the currently seted hashtable which contains substitutions for each class.
        /// </summary>
        public Hashtable verursachteVertretungenHashTable
        {
            get { return m_verursachteVertretungenHashTable; }
            set { m_verursachteVertretungenHashTable = value; }
        }

        /// <summary>
        /// Access to if Flag for enable/disable replaced subjects calculation.
        /// </summary>
        public bool initDone
        {
            get { return m_initDone; }
            set
            {
                // The flag is mirrored into timeChart1, so both controls switch between inert and
                // active together.
                m_initDone = value;

                // The null check lets the constructor use this setter safely even if it runs
                // before InitializeComponent has created the chart.
                if (timeChart1 != null)
                {
                    timeChart1.initDone = value;
                }
            }
        }

        /// <summary>
        /// Access to the index of the last seleced row in the grid with informations about the replaced subjects.
        /// </summary>
        private int oldIndexfachvertretungen
        {
            get { return m_oldIndexfachvertretungen; }
            set { m_oldIndexfachvertretungen = value; }
        }

        /// <summary>
        /// Access to the index of the last seleced row in the grid with percentage informations.
        /// </summary>
        private int oldIndexWochenstunden
        {
            get { return m_oldIndexWochenstunden; }
            set { m_oldIndexWochenstunden = value; }
        }

        /// <summary>
        /// Access to the index of the last seleced row in the grid with informations about which substitutions the selected class is responsible.
        /// </summary>
        private int oldIndexVerursachteVertretungen
        {
            get { return m_oldIndexVerursachteVertretungen; }
            set { m_oldIndexVerursachteVertretungen = value; }
        }

        /// <summary>
        /// Access to the index of the last seleced row in the grid with informations about the substitutions started in the selected class.
        /// </summary>
        private int oldIndexGehalteneVertretungen
        {
            get { return m_oldIndexGehalteneVertretungen; }
            set { m_oldIndexGehalteneVertretungen = value; }
        }

        /// <summary>
        /// Sets a new startdate caused by a change of the focus to this tab.
        /// </summary>
        public DateTime startDate
        {
            get { return m_startDate; }
            set { 
                // Both date setters push the value into timeChart1 straight away. The same values
                // are sent with every KlasseChanged event.
                m_startDate = value;
                timeChart1.setStart(value);
            }
        }

        /// <summary>
        /// Sets a new enddate caused by a change of the focus to this tab.
        /// </summary>
        public DateTime endDate
        {
            get { return m_endDate; }
            set { 
                m_endDate = value;
                timeChart1.setEnd(value);
            }
        }

        /// <summary>
        /// Format used to display dates in the grids.
        /// </summary>
        public string DateFormat { get; set; }

        /// <summary>
        /// Initializes a new instance of VtrStatistikKlassenView, which allows to display the relevant information about all substitutions for the class.
        /// </summary>
        public VtrStatistikKlassenView()
        {
            // Set directly, before any controls exist. Resize events raised while
            // InitializeComponent sizes the control then see false and skip the layout code.
            m_initDone = false;
            InitializeComponent();
            // Parameterless comparer, without a date format. It is shared by the AfterSort
            // handlers and the grouped fillVtr.
            myComparer = new StringAsDateComparer();

            // Row 0 holds the column captions, so 1 is the first data row. These values are the
            // first old rows that setRowColorSubTotal restores.
            oldIndexfachvertretungen = 1;
            oldIndexWochenstunden = 1;
            oldIndexVerursachteVertretungen = 1;
            oldIndexGehalteneVertretungen = 1;

            // Assigned again through the property now that timeChart1 exists, so the chart also
            // starts inert.
            initDone = false;

            // All five panels start visible, which matches the arrowDown images the designer
            // assigns.
            timeChartButtonVisible = true;
            fachvertretungenButtonVisible = true;
            wochentagsverteilungButtonVisible = true;
            pieChartButtonVisible = true;
            vertretungenButtonVisible = true;

            // Only these three tables are created here. pieHashTable and timeHashTable stay null
            // until a caller sets them, which is required before updateCharts can run.
            verursachteVertretungenHashTable = new Hashtable();
            gehalteneVertretungenHashTable = new Hashtable();
            fachvertretungenHashTable = new Hashtable();

            // Column dragging is turned off in all four grids. Column positions are fixed because
            // the fill methods write by index: for example, 0 is a date string and 1 is an int.
            wochentagsverteilungGrid.c1FlexGridClassic1.AllowDragging = AllowDraggingEnum.None;
            fachvertretungenGrid.c1FlexGridClassic1.AllowDragging = AllowDraggingEnum.None;
            verursachteVertretungenGrid.c1FlexGridClassic1.AllowDragging = AllowDraggingEnum.None;
            gehalteneVertretungenGrid.c1FlexGridClassic1.AllowDragging = AllowDraggingEnum.None;

            // Percentage cells in this grid are drawn as brown bars. The cells receive their
            // Percentage type in setZeitraster.
            wochentagsverteilungGrid.c1FlexGridClassic1.UseBarsForPercentages = true;
            wochentagsverteilungGrid.c1FlexGridClassic1.BarColor = Color.Brown;

            // DoubleStack values in column 2 of the subject grid are drawn as stacked bars. The
            // same values feed the tooltip in fachvertretungenGrid_MouseMove.
            fachvertretungenGrid.c1FlexGridClassic1.UseBarsForStacks = true;

            // Pie clicks reach OnPieChartSegmentClicked, which turns them into AbsenceReasonFilter
            // events.
            pieChart1.PieSegmentClicked += new PieChart.PieSegmentClickedEventHandler(OnPieChartSegmentClicked);

            // Owner drawing lets TabControlGP paint its own tab headers, including the background
            // set in SetColors.
            tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
        }

        private void verursachteVertretungenGrid_ColResize(object sender, RowColEventArgs e)
        {
            // After a user drags a column edge, every column's ratio is recomputed against the
            // grid's current width. For example, a 120 px column in a 600 px grid gives 0.2. The
            // ratio array must already exist and be at least as long as the column count.
            for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                verursachteVertretungenRatios[i] = (double)verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / verursachteVertretungenGrid.c1FlexGridClassic1.Width;
            }
        }

        private void gehalteneVertretungenGrid_ColResize(object sender, RowColEventArgs e)
        {
            for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                gehalteneVertretungenRatios[i] = (double)gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / gehalteneVertretungenGrid.c1FlexGridClassic1.Width;
            }
        }

        private void fachvertretungenGrid_ColResize(object sender, RowColEventArgs e)
        {
            for (int i = 0; i < fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                fachvertretungenRatios[i] = (double)fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / fachvertretungenGrid.c1FlexGridClassic1.Width;
            }
        }

        /// <summary>
        /// Restyles rows only after setInitDone has run. The returned selected row becomes the old
        /// row for the next selection change.
        /// </summary>
        private void verursachteVertretungenGrid_SelChange(object sender, EventArgs e)
        {
            if (initDone)
            {
                oldIndexVerursachteVertretungen = setRowColorSubTotal(verursachteVertretungenGrid, oldIndexVerursachteVertretungen);
            }

            
        }

        private void wochentagsverteilungGrid_ColResize(object sender, RowColEventArgs e)
        {
            for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                wochentagsverteilungRatios[i] = (double)wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width / wochentagsverteilungGrid.c1FlexGridClassic1.Width;
            }
        }

        /// <summary>
        /// Calls the custom sorting comparer when sorting the tree nodes.
        /// </summary>
        private void gehalteneVertretungenGrid_AfterSort(object sender, SortColEventArgs e)
        {
            // Only a sort on column 0 triggers the re-sort. The handler reads
            // gehalteneVertretungenGrid even when it is attached to another grid's AfterSort, as
            // the designer does for the subject and weekday grids.
            if (gehalteneVertretungenGrid.c1FlexGridClassic1.MouseCol == 0) 
            {
                for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
                {
                    if (gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode)
                    {
                        // Counts the leaf rows that directly follow node row i, stopping at the
                        // next node or at the end of the grid. For example, a node at row 1 with
                        // leaves at rows 2 to 4 and a node at row 5 gives count 3.
                        int upToItemNr = i + 1;
                        int count = 0;
                        while (upToItemNr < gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && (gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection[upToItemNr].IsNode == false))
                        {
                            upToItemNr++;
                            count++;
                        }
                        // Sorts only the block under this node with the date-string comparer. Each
                        // group's children are then ordered by date while the node rows stay where
                        // they are.
                        gehalteneVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, count, myComparer);
                    }
                }
            } 
        }

        private void verursachteVertretungenGrid_AfterSort(object sender, SortColEventArgs e)
        {
            // Same per-group re-sort as the other handler, applied to verursachteVertretungenGrid
            // when the sort was started on column 0.
            if (verursachteVertretungenGrid.c1FlexGridClassic1.MouseCol == 0)
            {
                for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
                {
                    if (verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode)
                    {
                        int upToItemNr = i + 1;
                        int count = 0;
                        while (upToItemNr < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && (verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[upToItemNr].IsNode == false))
                        {
                            upToItemNr++;
                            count++;
                        }
                        verursachteVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, count, myComparer);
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

        /// <summary>
        /// Sets a custom range of classes in the selectable comboBox element on top.
        /// </summary>
        /// <param name="classes">Array of classes as string</param>
        public void setClasses(string[] classes)
        {
            // Replaces the whole item list. The current selection's text is what updateCharts and
            // the hashtable setters match against.
            comboBox1.Items.Clear();

            for (int i = 0; i < classes.Length; i++)
            {
                comboBox1.Items.Add(classes[i]);
            }
        }

        /// <summary>
        /// Sets a custom collection of informations about replaced subjects and the number of replaced hours in a grid representation.
        /// </summary>
        /// <param name="fachvertretungen">Array of informations as string</param>
        public void setfachvertretungen(string[,] fachvertretungen)
        {
            fachvertretungenGrid.c1FlexGridClassic1.BeginUpdate();

            // One extra row for the caption row 0. A 4-by-2 array gives 5 rows, with records in
            // rows 1 to 4. The column count is forced to 3.
            fachvertretungenGrid.c1FlexGridClassic1.Rows = fachvertretungen.GetLength(0) + 1;
            fachvertretungenGrid.c1FlexGridClassic1.Cols = 3;
            fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);
            fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
            fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].DataType = typeof(DoubleStack);

            // Only array columns 0 and 1 are copied. Column 2, typed DoubleStack, is not written
            // here.
            for (int i = 1; i <= fachvertretungen.GetLength(0); i++)
            {
                fachvertretungenGrid.c1FlexGridClassic1[i, 0] = fachvertretungen[i - 1, 0];
                fachvertretungenGrid.c1FlexGridClassic1[i, 1] =  fachvertretungen[i - 1, 1];
            }

            fachvertretungenGrid.c1FlexGridClassic1.EndUpdate();
            // The selection mode is set after EndUpdate, which whole-row selection then uses for
            // this grid.
            fachvertretungenGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        /// <summary>
        /// Sets the ColumnName of a specified Column of the Informationgrid about symbolic subjects.
        /// </summary>
        /// <param name="Col">Column-Number</param>
        /// <param name="sName">Column Name</param>
        public void SetFachvertretungenGridColumnName(int Col, string sName)
        {
            // Out-of-range indexes, including negative ones, are silently ignored. The three
            // column-name setters below follow the same rule.
            if (Col >= 0 && Col < fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count)
                fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
            return;
        }

        /// <summary>
        /// Sets the ColumnName of a specified Column of Verursachte Vertretungen Grid
        /// </summary>
        /// <param name="Col">Column-Number</param>
        /// <param name="sName">Column Name</param>
        public void SetVerursachteVertretungenGridColumnName(int Col, string sName)
        {
            if (Col >= 0 && Col < verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count)
                verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
            return;
        }

        /// <summary>
        /// Sets the ColumnName of a specified Column of Wochentagsverteilung Grid
        /// </summary>
        /// <param name="nCol">Column Number</param>
        /// <param name="sName">Column Name</param>
        public void SetWochentagsverteilungGridColumnName(int nCol, string sName)
        {
            if (nCol >= 0 && nCol < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count)
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[nCol].Caption = sName;
            return;
        }
        public void setInitDone()
        {
            // The order matters. The flag goes first, because updateCharts and the Resize handler
            // do nothing while it is false. Data is loaded next, then initColumnSize builds the
            // ratio arrays that the Resize handler's adaptColumnSize reads.
            initDone = true;
            updateCharts();
            initColumnSize();
            VtrStatistikKlassenView_Resize(null, null);
        }

        /// <summary>
        /// The charts will be updated when the focus changes to this and data is set.
        /// </summary>
        public void updateCharts()
        {
            // Needs timeHashTable, pieHashTable and the three record tables to be non-null. A
            // missing key simply leaves that control unchanged.
            if (initDone)
            {
                string selectedClass = comboBox1.Text;

                // Matching compares the key's text with comboBox1.Text. The first hit fills the
                // time chart and ends the scan.
                foreach (object key in timeHashTable.Keys)
                {
                    string result = key.ToString();

                    if (result.Equals(selectedClass))
                    {
                        Series[] series = (Series[])timeHashTable[key];
                        timeChart1.fillChart(series);
                        break;
                    }
                }

                // Unlike the pieHashTable setter, this call passes pieStrings and pieStringsLang,
                // so labels are applied too.
                foreach (object key in pieHashTable.Keys)
                {
                    string result = key.ToString();

                    if (result.Equals(selectedClass))
                    {
                        Series series = (Series)pieHashTable[key];
                        pieChart1.fillPieChart(series, pieStrings, pieStringsLang);
                        pieChart1.setShadow();
                        break;
                    }
                }

                // This scan and the two below do not break. Every key whose text equals the
                // selection refills the grid, so the last one wins.
                foreach (object key in fachvertretungenHashTable.Keys)
                {
                    string result = key.ToString();

                    if (result.Equals(selectedClass))
                    {
                        string[,] fachvertretungen = (string[,])fachvertretungenHashTable[key];
                        setfachvertretungen(fachvertretungen);
                        
                    }
                }

                // The record tables go through the flat two-argument fillVtr: one row per record
                // and no grouping nodes.
                foreach (object key in gehalteneVertretungenHashTable.Keys)
                {
                    string result = key.ToString();

                    if (result.Equals(selectedClass))
                    {
                        object[,] gehalteneVertretungen = (object[,])gehalteneVertretungenHashTable[key];
                        fillVtr(gehalteneVertretungenGrid, gehalteneVertretungen);
                        
                    }
                }

                foreach (object key in verursachteVertretungenHashTable.Keys)
                {
                    string result = key.ToString();

                    if (result.Equals(selectedClass))
                    {
                        object[,] verursachteVertretungen = (object[,])verursachteVertretungenHashTable[key];
                        fillVtr(verursachteVertretungenGrid, verursachteVertretungen);
                    }
                }

                // Each data row is passed as the old row, so every row gets the parent or child
                // style from m_CTheme. The old-index fields end up holding the selected row.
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
        /// Sets a custom collection of informations about substitutions and the number of informations in a grid representation.
        /// </summary>
        /// <param name="arVtr">Array of informations as objects</param>
        public void fillVtrList(object[,] arVtr)
        {
            gehalteneVertretungenGrid.c1FlexGridClassic1.BeginUpdate();

            // Presizes the grid to one row per record plus the caption row. Record i is written to
            // row i + 1.
            gehalteneVertretungenGrid.c1FlexGridClassic1.Rows = arVtr.GetLength(0) + 1;
            int count = 0;

            for (int i = 0; i < arVtr.GetLength(0); i++)
            {
                gehalteneVertretungenGrid.c1FlexGridClassic1.AllowMerging = AllowMergingEnum.Nodes;

                if (gehalteneVertretungenGrid.c1FlexGridClassic1.Rows <= count + 1)
                {
                    gehalteneVertretungenGrid.c1FlexGridClassic1.Rows += 1;
                }

                fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
                gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);
                // Column 0 must hold a DateTime, or the cast throws. It is stored as text in
                // DateFormat, which the string-typed column and the date comparers expect.
                gehalteneVertretungenGrid[count + 1, 0] = ((DateTime)(arVtr[i, 0])).ToString(DateFormat); 
                gehalteneVertretungenGrid[count + 1, 1] = arVtr[i, 1];
                gehalteneVertretungenGrid[count + 1, 2] = arVtr[i, 2];
                gehalteneVertretungenGrid[count + 1, 3] = arVtr[i, 3];
                gehalteneVertretungenGrid[count + 1, 4] = arVtr[i, 4];
                gehalteneVertretungenGrid[count + 1, 5] = arVtr[i, 5];
                gehalteneVertretungenGrid[count + 1, 6] = arVtr[i, 6];
                gehalteneVertretungenGrid[count + 1, 7] = arVtr[i, 7];
                count++;
                
            }

            gehalteneVertretungenGrid.c1FlexGridClassic1.EndUpdate();
            gehalteneVertretungenGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        public void fillVtrVerursacht(object[,] vtr)
        {
            // Both one-argument overloads fill the target grid flat through fillVtr, without
            // grouping.
            fillVtr(this.verursachteVertretungenGrid, vtr);
        }

        public void fillVtrGehalten(object[,] vtr)
        {
            fillVtr(this.gehalteneVertretungenGrid, vtr);
        }

        public void fillVtrVerursacht(string klasse, object[,] currentArray)
        {
            // Wraps the array in a single-entry table so that the grouped fillVtr can look it up
            // by the same key.
            Hashtable hs = new System.Collections.Hashtable();
            hs.Add(klasse, currentArray);

            // False means the groups come from pieStrings in their stored order, so pieStrings
            // must be set before this call.
            fillVtr(this.verursachteVertretungenGrid, hs, klasse, false);
        }

        /// <summary>
        /// Set the ColumnName of a specified Column of the Grid where Replacements caused by the specified class are shown.
        /// </summary>
        /// <param name="Col">Column Number</param>
        /// <param name="sName">Column Name</param>
        public void setVerursachteVertretungenGridColumnName(int Col, string sName)
        {
            if ((Col >= 0) && (Col < verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count))
                verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        /// <summary>
        /// Set the ColumnName of a specified Column of the Grid where Replacements that started in the specified class are shown.
        /// </summary>
        /// <param name="Col">Column Number</param>
        /// <param name="sName">Column Name</param>
        public void SetGehalteneVertretungenGridColumnName(int Col, string sName)
        {
            if ((Col >= 0) && (Col < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count))
                gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        public void fillVtrGehalten(string teacher, object[,] currentArray)
        {
            Hashtable hs = new System.Collections.Hashtable();
            hs.Add(teacher, currentArray);

            // True means the groups are the distinct column 9 values found in the array itself, in
            // the order they first occur.
            fillVtr(this.gehalteneVertretungenGrid, hs, teacher, true);
        }
        public void fillVtr(C1FlexGridControl grid, object[,] vtr)
        {
            grid.c1FlexGridClassic1.BeginUpdate();
            // Forces 9 columns and one row per record below the caption row. Array columns 0 to 7
            // are copied; column 8 is left empty.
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
            int count = 1;

            for (int i = 0; i < vtr.GetLength(0); i++)
            {
                // Every record's column 0 must be a DateTime. The formatted text is what the sort
                // comparers later parse.
                grid.c1FlexGridClassic1[count, 0] = ((DateTime)(vtr[i, 0])).ToString(DateFormat);
                grid.c1FlexGridClassic1[count, 1] = vtr[i, 1];
                grid.c1FlexGridClassic1[count, 2] = vtr[i, 2];
                grid.c1FlexGridClassic1[count, 4] = vtr[i, 4];
                grid.c1FlexGridClassic1[count, 5] = vtr[i, 5];
                grid.c1FlexGridClassic1[count, 6] = vtr[i, 6];
                grid.c1FlexGridClassic1[count, 7] = vtr[i, 7];
                grid.c1FlexGridClassic1[count, 3] = vtr[i, 3];
                
                count++;

            }
            // Free merging lets adjacent equal cells combine. The designer enables merging only
            // for columns 4 to 7.
            grid.c1FlexGridClassic1.AllowMerging = AllowMergingEnum.Free;
            grid.c1FlexGridClassic1.MergeCells = MergeSettings.flexMergeFree;

            grid.c1FlexGridClassic1.EndUpdate();
            grid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        /// <summary>
        /// Sets a custom collection of informations about substitutions and the number of informations in a grid representation.
        /// </summary>
        /// <param name="arVtr">Array of informations as objects</param>
        public void fillVtrAllAbsences(object[,] arVtr)
        {
            verursachteVertretungenGrid.c1FlexGridClassic1.BeginUpdate();

            // Clears content and styles below the caption row, so earlier bold headers and
            // subtotal data do not carry over into the new fill.
            if (verursachteVertretungenGrid.c1FlexGridClassic1.Rows > 1)
                verursachteVertretungenGrid.c1FlexGridClassic1.Clear(ClearFlags.All, 1, 0, verursachteVertretungenGrid.c1FlexGridClassic1.Rows - 1, verursachteVertretungenGrid.c1FlexGridClassic1.Cols - 1);

            // Gets each distinct value of column 10 in order of first appearance. Each value
            // becomes one group.
            int[] AllAbsenceNr = GetAllAbsenceNr(arVtr);
            // Starts at one row per record. Header rows push the total higher, and the checks
            // below add one row at a time.
            verursachteVertretungenGrid.c1FlexGridClassic1.Rows = arVtr.GetLength(0) + 1;

            int count = 0;
            for (int i = 0; i < AllAbsenceNr.GetLength(0); i++)
            {
                // Grows the grid just before a header row would fall outside it. Three records in
                // two groups need 6 rows; the grid starts at 4 and grows twice.
                if (verursachteVertretungenGrid.c1FlexGridClassic1.Rows <= count + 1)
                {
                    verursachteVertretungenGrid.c1FlexGridClassic1.Rows += 1;
                }

                // Marks the row as a subtotal node. The AfterSort handlers, the sort below and
                // setRowColorSubTotal all use this to tell group headers from children.
                verursachteVertretungenGrid.c1FlexGridClassic1.set_IsSubtotal(count + 1, true);
                int nLastRow = count;
                count += 1;

                //Ermitteln des Fehlzeitraumes:
                DateTime dtStart;
                // dtEnd starts at MinValue and dtStart at MaxValue, so the first matching record
                // sets both limits.
                DateTime dtEnd = DateTime.MinValue;
                dtStart = DateTime.MaxValue;

                bool bCaption = false;
                for (int j = 0; j < arVtr.GetLength(0); j++)
                {
                    // Column 10 must be an int here. Null entries were already replaced in place
                    // by GetAllAbsenceNr.
                    if ((int)arVtr[j, 10] == AllAbsenceNr[i])
                    {
                        if (!bCaption)
                        {
                            // The header row's column 2 takes column 9 of the first record in the
                            // group, and the whole header row is made bold.
                            verursachteVertretungenGrid[count, 2] = arVtr[j, 9];
                            verursachteVertretungenGrid.c1FlexGridClassic1.SetCellRangeFontBold(count, 0, count, verursachteVertretungenGrid.c1FlexGridClassic1.Cols - 1, true);
                            bCaption = true;
                        }

                        verursachteVertretungenGrid.c1FlexGridClassic1.AllowMerging = AllowMergingEnum.Nodes;

                        if (verursachteVertretungenGrid.c1FlexGridClassic1.Rows <= count + 1)
                        {
                            verursachteVertretungenGrid.c1FlexGridClassic1.Rows += 1;
                        }

                        // Child rows are marked as non-subtotal and non-bold explicitly. This
                        // matters because a row reused from a grown grid may still carry node
                        // state.
                        verursachteVertretungenGrid.c1FlexGridClassic1.set_IsSubtotal(count + 1, false);
                        verursachteVertretungenGrid.c1FlexGridClassic1.SetCellRangeFontBold(count + 1, 0, count + 1, verursachteVertretungenGrid.c1FlexGridClassic1.Cols - 1, false);
                        fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
                        verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);
                        verursachteVertretungenGrid[count + 1, 0] = ((DateTime)(arVtr[j, 0])).ToString(DateFormat);
                        verursachteVertretungenGrid[count + 1, 1] = arVtr[j, 1];
                        verursachteVertretungenGrid[count + 1, 2] = arVtr[j, 2];
                        verursachteVertretungenGrid[count + 1, 3] = arVtr[j, 3];
                        verursachteVertretungenGrid[count + 1, 4] = arVtr[j, 4];
                        verursachteVertretungenGrid[count + 1, 5] = arVtr[j, 5];
                        verursachteVertretungenGrid[count + 1, 6] = arVtr[j, 6];
                        verursachteVertretungenGrid[count + 1, 7] = arVtr[j, 7];

                        // These two comparisons track the latest and earliest record date in the
                        // group for the header text.
                        if (DateTime.Compare((DateTime)arVtr[j, 0], dtEnd) > 0)
                            dtEnd = (DateTime)arVtr[j, 0];

                        if (DateTime.Compare((DateTime)arVtr[j, 0], dtStart) < 0)
                            dtStart = (DateTime)arVtr[j, 0];

                        count++;
                    }
                    // Runs after every record is scanned, so the value written last reflects the
                    // whole group. A group whose dates differ shows "start - end"; a group of one
                    // date shows a single date.
                    if (!dtEnd.Equals(dtStart))
                        verursachteVertretungenGrid[nLastRow + 1, 0] = dtStart.ToString(DateFormat) + " - " + dtEnd.ToString(DateFormat);
                    else
                        verursachteVertretungenGrid[nLastRow + 1, 0] = dtStart.ToString(DateFormat);
                }
            }

            // After filling, the children of each node are sorted by their date text. The scan
            // mirrors the AfterSort handlers.
            for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
            {
                if (verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode)
                {
                    int upToItemNr = i + 1;
                    int subTitelCount = 0;
                    while (upToItemNr < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && (verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[upToItemNr].IsNode == false))
                    {
                        upToItemNr++;
                        subTitelCount++;
                    }
                    // A fresh comparer built with DateFormat, so it can parse the strings this
                    // method wrote.
                    verursachteVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, subTitelCount, new StringAsDateComparer(DateFormat));
                }
            }

            // Column 0 holds the expand buttons that collapse or open each group.
            verursachteVertretungenGrid.SetExpandButtonColumn(0);

            verursachteVertretungenGrid.c1FlexGridClassic1.EndUpdate();
            verursachteVertretungenGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        public void fillVtr(C1FlexGridControl grid, Hashtable vtr, string klasse, bool allAbsenceReasons)
        {
            grid.c1FlexGridClassic1.BeginUpdate();

            // The key must exist and map to an object[,], or the cast fails.
            object[,] currentArray = (object[,])vtr[klasse];
            // Chooses the group captions: by default the pieStrings list, or, when
            // allAbsenceReasons is true, the distinct column 9 values of this array.
            string[] currentReasonArray = pieStrings;
            if (allAbsenceReasons)
                currentReasonArray = GetAllAbsenceReasons(currentArray);
            
            grid.c1FlexGridClassic1.Rows = currentArray.GetLength(0) + 1;

            int count = 0;
            for (int absReason = 0; absReason < currentReasonArray.GetLength(0); absReason++)
            {
                // Reasons with no matching record get no header row, so empty groups never appear.
                if (checkIfAbsenceReasonAppears(currentArray, currentReasonArray[absReason]))
                {
                    if (grid.c1FlexGridClassic1.Rows <= count + 1)
                    {
                        grid.c1FlexGridClassic1.Rows += 1;
                    }

                    // The header row shows the reason name in column 2. Its column 0 is
                    // overwritten with the date range below.
                    grid.c1FlexGridClassic1.set_IsSubtotal(count + 1, true);
                    grid[count + 1, 2] = currentReasonArray[absReason];
                    int nLastRow = count;
                    count += 1;

                    //Ermitteln des Fehlzeitraumes:
                    DateTime dtStart;
                    DateTime dtEnd = DateTime.MinValue;
                    dtStart = DateTime.MaxValue;

                    for (int i = 0; i < currentArray.GetLength(0); i++)
                    {
                        // A record joins the group only when column 1 is non-null and column 9's
                        // text equals the caption. Records with a null column 1 are left out of
                        // every group.
                        if (currentArray[i, 1] != null && currentArray[i, 9].ToString().Equals(currentReasonArray[absReason]))
                        {
                            grid.c1FlexGridClassic1.AllowMerging = AllowMergingEnum.Nodes;

                            if (grid.c1FlexGridClassic1.Rows <= count + 1)
                            {
                                grid.c1FlexGridClassic1.Rows += 1;
                            }

                            grid.c1FlexGridClassic1.set_IsSubtotal(count + 1, false);
                            fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
                            grid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);
                            grid[count + 1, 0] = ((DateTime)(currentArray[i, 0])).ToString(DateFormat); 
                            grid[count + 1, 1] = currentArray[i, 1];
                            grid[count + 1, 2] = currentArray[i, 2];
                            grid[count + 1, 3] = currentArray[i, 3];
                            grid[count + 1, 4] = currentArray[i, 4];
                            grid[count + 1, 5] = currentArray[i, 5];
                            grid[count + 1, 6] = currentArray[i, 6];
                            grid[count + 1, 7] = currentArray[i, 7];

                            if (DateTime.Compare((DateTime)currentArray[i, 0], dtEnd) > 0)
                                dtEnd = (DateTime)currentArray[i, 0];

                            if (DateTime.Compare((DateTime)currentArray[i, 0], dtStart) < 0)
                                dtStart = (DateTime)currentArray[i, 0];

                            count++;
                        }
                        // Evaluated on every pass, so the header ends with the range of all
                        // matched records. For example, 3 March and 7 March give "<start> - <end>"
                        // in DateFormat.
                        if (!dtEnd.Equals(dtStart))
                            grid[nLastRow + 1, 0] = dtStart.ToString(DateFormat) + " - " + dtEnd.ToString(DateFormat);
                        else
                            grid[nLastRow + 1, 0] = dtStart.ToString(DateFormat);
                    }
                }
            }

            for (int i = 0; i < grid.c1FlexGridClassic1.RowCollection.Count; i++)
            {
                if (grid.c1FlexGridClassic1.RowCollection[i].IsNode)
                {
                    int upToItemNr = i + 1;
                    int subTitelCount = 0;
                    while (upToItemNr < grid.c1FlexGridClassic1.RowCollection.Count && (grid.c1FlexGridClassic1.RowCollection[upToItemNr].IsNode == false))
                    {
                        upToItemNr++;
                        subTitelCount++;
                    }

                    // Uses the shared parameterless comparer, unlike fillVtrAllAbsences, which
                    // builds a DateFormat-aware one.
                    grid.c1FlexGridClassic1.Sort(i + 1, subTitelCount, myComparer);
                }
            }

            grid.SetExpandButtonColumn(0);

            grid.c1FlexGridClassic1.EndUpdate();
            grid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }
        private string[] GetAllAbsenceReasons(object[,] arVtr)
        {
            // Returns the distinct column 9 values in first-seen order. For example, A, B, A gives
            // [A, B]. A non-string entry throws on the cast.
            List<string> lFoundReasons = new List<string>();
            for (int i = 0; i < arVtr.GetLength(0); i++)
            {
                string sAbsGrund = (string)arVtr[i, 9];
                if (lFoundReasons.FindIndex(str => str == sAbsGrund) < 0)
                    lFoundReasons.Add(sAbsGrund);
            }
            return lFoundReasons.ToArray();
        }
        private int[] GetAllAbsenceNr(object[,] arVtr)
        {
            List<int> lFoundNrs = new List<int>();
            // Counts downward from -1, so each null number gets its own negative group id and
            // never clashes with a real number.
            int nNullValueCount = -1;
            for (int i = 0; i < arVtr.GetLength(0); i++)
            {
                if (arVtr[i, 10] == null) //dürfte theoretisch ja nicht auftreten... Aber liegt möglicherweise dadran, dass die Abwesenheiten nicht in die Absence-Struktur eingepflegt wurden
                {
                    // Writes into the caller's array. fillVtrAllAbsences then sees numbers where
                    // nulls were; for example, [5, null, 5, null] becomes [5, -1, 5, -2] and
                    // yields [5, -1, -2].
                    arVtr[i, 10] = nNullValueCount;
                    nNullValueCount--;
                }
                int nAbsenceNr = (int)arVtr[i, 10];
                // Keeps only the first occurrence of each number, preserving input order.
                if (lFoundNrs.FindIndex(Nr => nAbsenceNr == Nr) < 0)
                    lFoundNrs.Add(nAbsenceNr);
            }
            return lFoundNrs.ToArray<int>();
        }


        private bool checkIfAbsenceReasonAppears(object[,] vtr, string absReason)
        {
            for (int i = 0; i < vtr.GetLength(0); i++)
            {
                // Uses object.Equals against the reason string, so a non-string column 9 value
                // never matches.
                if (vtr[i, 9] != null && vtr[i, 9].Equals(absReason))
                {
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Sets a custom scheldue of periods and weekdays.
        /// </summary>
        /// <param name="zeit">String array of period names</param>
        /// <param name="tage">String array of weekday Names</param>
        /// <param name="stunr">int array of relative periods as they are attached to the list of primo periods</param>
        public void setZeitraster(string[] zeit, string[] tage, int[] stunr)
        {
            // Rows are one per period plus the caption row. For example, 8 periods and 5 days give
            // 9 rows and 7 columns.
            wochentagsverteilungGrid.c1FlexGridClassic1.Rows = zeit.Length + 1;

            wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count);
            // The columns are rebuilt from scratch: two leading label columns and one per day.
            // Call initColumnSize afterwards so the ratio arrays match the new column count.
            wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Add(2 + tage.Length);

            for (int i = 1; i <= zeit.Length; i++)
            {
                // Column 0 gets the number at the same index in stunr, so stunr must be at least
                // as long as zeit.
                wochentagsverteilungGrid.c1FlexGridClassic1[i, 0] = stunr[i - 1].ToString();
                wochentagsverteilungGrid.c1FlexGridClassic1[i, 1] = zeit[i - 1];
            }

            for (int i = 2; i <= tage.Length + 1; i++)
            {
                wochentagsverteilungGrid.c1FlexGridClassic1[0, i] = tage[i - 2];
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = 50;
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].DataType = typeof(Percentage);
                // The day columns hold Percentage values formatted with one decimal. A value of
                // 0.125 displays as 12.5%, with the exact symbol depending on culture.
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Format = "P1";
            }

            wochentagsverteilungGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        public int setRowColorSubTotal(C1FlexGridControl grid, int oldIndex)
        {
                // The row stored in the selection's first row becomes the new old row for the
                // caller.
                int selectedIndex =         grid.c1FlexGridClassic1.Selection.r1;

                // These named styles are shared by all rows of this grid, so changing a style's
                // colour affects every range that uses it.
                CellStyle oldStyle1 =       grid.c1FlexGridClassic1.Styles.Add("rowSelectionOld");
                CellStyle selectedStyle =   grid.c1FlexGridClassic1.Styles.Add("rowSelectionNew");
                CellStyle evenStyle1 =      grid.c1FlexGridClassic1.Styles.Add("rowSelectionEven");

                // Restores the previous row: subtotal rows get the parent colour in bold, and
                // other rows get the child colour. Both branches read m_CTheme, which SetColors
                // must have set.
                if (grid.c1FlexGridClassic1.get_IsSubtotal(oldIndex))
                {
                    oldStyle1.BackColor =           m_CTheme.CParentRowColor;
                    selectedStyle.BackColor =       m_CTheme.CSelectedRowColor;
                    CellRange cellZelleAlt =        grid.c1FlexGridClassic1.GetCellRange(oldIndex, 0, oldIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                    CellRange selectedCell =        grid.c1FlexGridClassic1.GetCellRange(selectedIndex, 0, selectedIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                    cellZelleAlt.Style =            oldStyle1;
                    oldIndex = selectedIndex;

                    Font oldNodeFormat =            new Font(selectedStyle.Font, System.Drawing.FontStyle.Bold);
                    oldStyle1.Font =                oldNodeFormat;
                }
                else
                {
                    // For child rows the even style takes the theme's child colour, and the
                    // previous row goes back to that style.
                    evenStyle1.BackColor =      m_CTheme.CChildRowColor;
                    selectedStyle.BackColor =   m_CTheme.CSelectedRowColor;
                    CellRange cellZelleAlt =    grid.c1FlexGridClassic1.GetCellRange(oldIndex, 0, oldIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                    CellRange selectedCell =    grid.c1FlexGridClassic1.GetCellRange(selectedIndex, 0, selectedIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                    cellZelleAlt.Style =        evenStyle1;
                    oldIndex = selectedIndex;
                }

                // Sets the selected style's font to bold for node rows and to regular for leaf
                // rows.
                if (grid.c1FlexGridClassic1.RowCollection[selectedIndex].IsNode)
                {
                    Font selectedNodeFormat =   new Font(selectedStyle.Font, System.Drawing.FontStyle.Bold);
                    selectedStyle.Font =        selectedNodeFormat;
                }
                else
                {
                    Font selectedChildFormat =  new Font(selectedStyle.Font, System.Drawing.FontStyle.Regular);
                    selectedStyle.Font =        selectedChildFormat;
                }

                // Callers store this value as their old index. The next call then restores exactly
                // this row.
                return selectedIndex;
        }

        private void fachvertretungenGrid_SelChange(object sender, System.EventArgs e)
        {
        }

        private void gehalteneVertretungenGrid_SelChange(object sender, EventArgs e)
        {
            if (initDone)
            {
                // Works like the other SelChange handler, for the second tab's grid and its own
                // old-index field.
                oldIndexGehalteneVertretungen = setRowColorSubTotal(gehalteneVertretungenGrid, oldIndexGehalteneVertretungen);
            }
        }

        private void wochentagsverteilungGrid_SelChange(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Informs all registered listeners that the selection of the class on top has changed.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            // Reads the text rather than the selected item, so updateCharts and the hashtable
            // setters match on the same string.
            string aktuelleKlasse = comboBox1.Text;

            if (KlasseChanged != null)
            {
                KlasseChanged(sender, new KlasseChangedEventArgs(aktuelleKlasse, startDate, endDate));
                // The static selection is updated only when KlasseChanged has a listener. Without
                // a subscriber, GetSelectedKlasse keeps the old value.
                selectedKlasse = comboBox1.Text;
            }
        }

        /// <summary>
        /// Resizing all elements on the dockable Control.
        /// </summary>
        private void VtrStatistikKlassenView_Resize(object sender, System.EventArgs e)
        {
            // The layout has three equal columns. The left one holds the time chart, the subject
            // grid and the weekday grid; the right two-thirds hold the tab control and the pie
            // chart, each under its header button.
            if (initDone)
            {
                int breiteHaupt = this.Width;
                int hoeheHaupt = this.Height;

                // Clamps the sizes used in the calculation to at least 800 by 600. A smaller
                // control is laid out as if it had that size, and the rest is clipped.
                if (breiteHaupt < 800)
                    breiteHaupt = 800;

                if (hoeheHaupt < 600)
                    hoeheHaupt = 600;

                int nMaxControlsLinks = 0;
                int nMaxControlsRechts = 0;

                // Counts the visible panels per side. Each count decides how the free height is
                // divided in that column.
                if (timeChartButtonVisible)
                    nMaxControlsLinks++;
                if (fachvertretungenButtonVisible)
                    nMaxControlsLinks++;
                if (wochentagsverteilungButtonVisible)
                    nMaxControlsLinks++;

                if (pieChartButtonVisible)
                    nMaxControlsRechts++;
                if (vertretungenButtonVisible)
                    nMaxControlsRechts++;

                // Fixed pixel constants: gaps, the space above the panels, and the 21 px header
                // button height.
                int hoeheAbstand            = 50;
                int hoeheOberesGrid         = 50;
                int hoeheElementUeberschrift = 21;
                int abstand                 = 5;

                // Four gaps are removed before dividing by three. The designer size of 1342 gives
                // (1342 - 20) / 3 = 440 px per column.
                int breiteElementHalb   = (breiteHaupt - 4 * abstand) / 3;
                timeChart1.Width        = breiteElementHalb;
                // The time chart always takes a third of the free height. At 910 px, (910 - 100 -
                // 63 - 10 - 50) / 3 = 229. Its top sits at 50 + 50 + 21 = 121.
                timeChart1.Height       = (hoeheHaupt - 2 * hoeheAbstand - 3 * hoeheElementUeberschrift - 2 * abstand - hoeheOberesGrid) / 3;
                timeChart1.Location     = new System.Drawing.Point(abstand, hoeheOberesGrid + hoeheAbstand + hoeheElementUeberschrift);
                
                timeChartButton.Location = new System.Drawing.Point(abstand, hoeheOberesGrid + hoeheAbstand);
                timeChartButton.Width   = breiteElementHalb;
                timeChartButton.Height  = 21;

                int fachvertreungenHoehe;
                int wochentagsverteilungHoehe;

                if (nMaxControlsLinks == 0)
                {
                    fachvertreungenHoehe = 0;
                }
                
                // With the time chart shown, the remaining height goes to one panel when two left
                // panels are visible, or is halved when three are. At 910 px that gives 458 or
                // 229.
                if (timeChartButtonVisible)
                {
                    if (nMaxControlsLinks == 2)
                    {
                        fachvertreungenHoehe = (hoeheHaupt - 2 * hoeheAbstand - 3 * hoeheElementUeberschrift - 2 * abstand - hoeheOberesGrid - timeChart1.Height);
                    }
                    else
                    {
                        fachvertreungenHoehe = (hoeheHaupt - 2 * hoeheAbstand - 3 * hoeheElementUeberschrift - 2 * abstand - hoeheOberesGrid - timeChart1.Height) / 2;
                    }
                }
                else
                {
                    if (nMaxControlsLinks == 0)
                    {
                        fachvertreungenHoehe = 0;
                    }
                    else
                    {
                        fachvertreungenHoehe = (hoeheHaupt - 2 * hoeheAbstand - 3 * hoeheElementUeberschrift - 2 * abstand - hoeheOberesGrid) / nMaxControlsLinks;
                    }
                }

                // The right-column height is split between the visible right panels. At 910 px
                // with both shown, (910 - 100 - 42 - 5 - 50) / 2 = 356.
                if (nMaxControlsRechts == 0)
                {
                    wochentagsverteilungHoehe = 0;
                }
                else
                {
                    wochentagsverteilungHoehe = (hoeheHaupt - 2 * hoeheAbstand - 2 * hoeheElementUeberschrift - 1 * abstand - hoeheOberesGrid) / nMaxControlsRechts;
                }

                fachvertretungenGrid.Width = breiteElementHalb;
                fachvertretungenGrid.Height = fachvertreungenHoehe;
                // The subject grid sits below the time chart and its own header. If the time chart
                // is hidden, the block below moves it up by the chart's height.
                fachvertretungenGrid.Location = new System.Drawing.Point(abstand, hoeheOberesGrid + hoeheAbstand + hoeheElementUeberschrift + timeChart1.Height + abstand + hoeheElementUeberschrift);

                fachvertretungenButton.Location = new System.Drawing.Point(abstand, hoeheOberesGrid + hoeheAbstand + hoeheElementUeberschrift + timeChart1.Height + abstand);
                fachvertretungenButton.Width = breiteElementHalb;
                fachvertretungenButton.Height = 21;

                // Hidden panels keep their computed size; the panels below them are moved up
                // instead.
                if (!timeChartButtonVisible)
                {
                    fachvertretungenGrid.Location = new System.Drawing.Point(fachvertretungenGrid.Location.X, fachvertretungenGrid.Location.Y - timeChart1.Height);

                    fachvertretungenButton.Location = new System.Drawing.Point(fachvertretungenButton.Location.X, fachvertretungenButton.Location.Y - timeChart1.Height);
                }

                wochentagsverteilungGrid.Width = breiteElementHalb;
                // The weekday grid takes the same height as the subject grid, not the right-column
                // height.
                wochentagsverteilungGrid.Height = fachvertreungenHoehe;
                wochentagsverteilungGrid.Location = new System.Drawing.Point(abstand, hoeheOberesGrid + hoeheAbstand + hoeheElementUeberschrift + timeChart1.Height + abstand + hoeheElementUeberschrift + fachvertreungenHoehe + abstand + hoeheElementUeberschrift);

                wochentagsverteilungButton.Location = new System.Drawing.Point(abstand, hoeheOberesGrid + hoeheAbstand + hoeheElementUeberschrift + timeChart1.Height + abstand + hoeheElementUeberschrift + fachvertreungenHoehe + abstand);
                wochentagsverteilungButton.Width = breiteElementHalb;
                wochentagsverteilungButton.Height = 21;

                // Both shifts can apply, moving the weekday grid up past a hidden subject grid and
                // a hidden time chart.
                if (!fachvertretungenButtonVisible)
                {
                    wochentagsverteilungGrid.Location = new System.Drawing.Point(wochentagsverteilungGrid.Location.X, wochentagsverteilungGrid.Location.Y - fachvertretungenGrid.Height);

                    wochentagsverteilungButton.Location = new System.Drawing.Point(wochentagsverteilungButton.Location.X, wochentagsverteilungButton.Location.Y - fachvertretungenGrid.Height);
                }

                if (!timeChartButtonVisible)
                {
                    wochentagsverteilungGrid.Location = new System.Drawing.Point(wochentagsverteilungGrid.Location.X, wochentagsverteilungGrid.Location.Y - timeChart1.Height);

                    wochentagsverteilungButton.Location = new System.Drawing.Point(wochentagsverteilungButton.Location.X, wochentagsverteilungButton.Location.Y - timeChart1.Height);
                }

                // The tab control spans two column widths, for example 880 px at width 1342.
                tabControl1.Width = breiteElementHalb * 2;
                tabControl1.Height = wochentagsverteilungHoehe;
                tabControl1.Location = new System.Drawing.Point(abstand + breiteElementHalb + abstand, hoeheOberesGrid + hoeheAbstand + hoeheElementUeberschrift);

                

                vertretungenButton.Location = new System.Drawing.Point(abstand + breiteElementHalb + abstand, hoeheOberesGrid + hoeheAbstand);
                vertretungenButton.Width = breiteElementHalb * 2;
                vertretungenButton.Height = 21;

                pieChartButton.Height = 21;
                pieChartButton.Width = breiteElementHalb * 2;
                // The pie header sits just below the tab control's area. It moves up with the pie
                // chart when the substitutions panel is hidden.
                pieChartButton.Location = new System.Drawing.Point(abstand + breiteElementHalb + abstand, hoeheOberesGrid + hoeheAbstand + hoeheElementUeberschrift + wochentagsverteilungHoehe + abstand);

                
                pieChart1.Height      = wochentagsverteilungHoehe;
                pieChart1.Width       = breiteElementHalb * 2;
                pieChart1.Location    = new System.Drawing.Point(abstand + breiteElementHalb + abstand, hoeheOberesGrid + hoeheAbstand + hoeheElementUeberschrift + wochentagsverteilungHoehe + abstand + hoeheElementUeberschrift);

                // Closes the gap left by a hidden tab control.
                if (!vertretungenButtonVisible)
                {
                    pieChart1.Location = new System.Drawing.Point(pieChart1.Location.X, pieChart1.Location.Y - tabControl1.Height);
                    pieChartButton.Location = new System.Drawing.Point(pieChartButton.Location.X, pieChartButton.Location.Y - tabControl1.Height);
                }

                label1.Location = new System.Drawing.Point(abstand, hoeheOberesGrid);

                // The combo box is placed after label1's current width and 3 px higher, so it
                // lines up with the label text.
                comboBox1.Location = new System.Drawing.Point(abstand * 2 + label1.Width, hoeheOberesGrid - 3);

                label7.Location = new System.Drawing.Point(abstand * 8 + label1.Width + comboBox1.Width, hoeheOberesGrid);
                
                // Rescales grid columns to the new grid widths. This requires the ratio arrays,
                // which setInitDone creates through initColumnSize before its first layout.
                adaptColumnSize();
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching tabs reruns the full layout, which also rescales the columns of the grid
            // now shown.
            VtrStatistikKlassenView_Resize(null, null);
        }

        /// <summary>
        /// Adapts the width of the grids columns to the current size of grid.
        /// </summary>
        public void adaptColumnSize()
        {
            int spaltenAnzahlInhalt1 = fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int spaltenAnzahlInhalt2 = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int spaltenAnzahlInhalt3 = gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int spaltenAnzahlInhalt4 = verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;

            // Each width unit is the grid width minus one pixel per column and a fixed margin. For
            // example, 748 px with 8 columns gives 748 - 8 - 24 = 716.
            double breiteEinheit1 = fachvertretungenGrid.Width - spaltenAnzahlInhalt1 - 20;
            double breiteEinheit2 = wochentagsverteilungGrid.Width - spaltenAnzahlInhalt2 - 21;
            double breiteEinheit3 = verursachteVertretungenGrid.Width - spaltenAnzahlInhalt4 - 24;
            double breiteEinheit4 = gehalteneVertretungenGrid.Width - spaltenAnzahlInhalt3 - 24;

            // The arrays are allocated only when the subject ratios are missing, sized to the
            // current column counts. Newly allocated arrays hold zeros, so columns get width 0
            // until the ratios are filled.
            if (fachvertretungenRatios == null)
            {
                fachvertretungenRatios = new double[spaltenAnzahlInhalt1];
                wochentagsverteilungRatios = new double[spaltenAnzahlInhalt2];
                gehalteneVertretungenRatios = new double[spaltenAnzahlInhalt3];
                verursachteVertretungenRatios = new double[spaltenAnzahlInhalt4];
            }

            for (int i = 0; i < fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(0.5 * breiteEinheit1);
            }

            for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                // A ratio of 0.1 on a 494 px weekday grid with 7 columns gives (int)(0.1 × 466) =
                // 46 px.
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(wochentagsverteilungRatios[i] * breiteEinheit2);
            }

            // All three branches apply the same formula: ratio times width unit. Column 0 of a 716
            // px unit with ratio 0.2 becomes 143 px.
            for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 0)
                {
                    verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(verursachteVertretungenRatios[i] * breiteEinheit3);
                }
                else if (i == 2 || i == 3)
                {
                    verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(verursachteVertretungenRatios[i] * breiteEinheit3);
                }
                else
                {
                    verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(verursachteVertretungenRatios[i] * breiteEinheit3);
                }
            }

            for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 0)
                {
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(gehalteneVertretungenRatios[i] * breiteEinheit4);
                }
                else if (i == 2 || i == 3)
                {
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(gehalteneVertretungenRatios[i] * breiteEinheit4);
                }
                else
                {
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(gehalteneVertretungenRatios[i] * breiteEinheit4);
                }
            }
        }

        /// <summary>
        /// Set width ratios for all grids columns and calls the resize function.
        /// </summary>
        public void initColumnSize()
        {
            int spaltenAnzahlInhalt1 = fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            // The divisor counts more parts than there are columns: four extra for the record
            // grids and one extra for the weekday grid. The columns that get double width use up
            // those extra parts.
            int spaltenAnzahlInhalt3 = gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count + 4;
            int spaltenAnzahlInhalt4 = verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count + 4;
            int spaltenAnzahlInhalt2 = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count + 1;

            // Every width unit here subtracts the part count and 20 px. For example, the 494 px
            // subject grid with 3 columns gives 471.
            double breiteEinheit1 = fachvertretungenGrid.Width - spaltenAnzahlInhalt1 - 20;
            double breiteEinheit3 = gehalteneVertretungenGrid.Width - spaltenAnzahlInhalt3 - 20;
            double breiteEinheit4 = verursachteVertretungenGrid.Width - spaltenAnzahlInhalt4 - 20;
            double breiteEinheit2 = wochentagsverteilungGrid.Width - spaltenAnzahlInhalt2 - 20;

            // New arrays are sized to the current column counts. They replace earlier ones, so
            // later ColResize and adaptColumnSize calls index arrays of matching length.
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
                // Equal split: 471 / 3 gives 157 px per column and a ratio of about 0.333 each.
                fachvertretungenColumnWidths[i] = (int)(breiteEinheit1 / spaltenAnzahlInhalt1);
                fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = fachvertretungenColumnWidths[i];
                fachvertretungenRatios[i] = fachvertretungenColumnWidths[i] / breiteEinheit1;

            }

            // Columns 0, 2 and 3 get twice the base width. With 9 columns in a 748 px grid the
            // part count is 13, the unit 715 and the base 55, giving 110 px for the wide columns
            // and 55 for the rest.
            for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 0)
                {
                    gehalteneVertretungenColumnWidths[i] = 2 * (int)(breiteEinheit3 / spaltenAnzahlInhalt3);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];
                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / breiteEinheit3;
                }
                else if (i == 2 || i == 3)
                {
                    gehalteneVertretungenColumnWidths[i] = 2 * (int)(breiteEinheit3 / spaltenAnzahlInhalt3);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];
                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / breiteEinheit3;
                }
                else
                {
                    gehalteneVertretungenColumnWidths[i] = (int)(breiteEinheit3 / spaltenAnzahlInhalt3);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];
                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / breiteEinheit3;
                }
            }
            
            // Column 1 holds the period names and gets double width. With 7 columns in a 494 px
            // grid there are 8 parts, a unit of 466 and a base of 58, so column 1 gets 116.
            for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 1)
                {
                    wochentagsverteilungColumnWidths[i] = 2 * (int)(breiteEinheit2 / spaltenAnzahlInhalt2);
                    wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = wochentagsverteilungColumnWidths[i];
                    wochentagsverteilungRatios[i] = wochentagsverteilungColumnWidths[i] / breiteEinheit2;
                }
                else
                {
                    wochentagsverteilungColumnWidths[i] = (int)(breiteEinheit2 / spaltenAnzahlInhalt2);
                    wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = wochentagsverteilungColumnWidths[i];
                    wochentagsverteilungRatios[i] = wochentagsverteilungColumnWidths[i] / breiteEinheit2;
                }
            }

            for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 0)
                {
                    gehalteneVertretungenColumnWidths[i] = 2 * (int)(breiteEinheit3 / spaltenAnzahlInhalt3);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];
                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / breiteEinheit3;
                }
                else if (i == 2 || i == 3)
                {
                    gehalteneVertretungenColumnWidths[i] = 2 * (int)(breiteEinheit3 / spaltenAnzahlInhalt3);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];
                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / breiteEinheit3;
                }
                else
                {
                    gehalteneVertretungenColumnWidths[i] = (int)(breiteEinheit3 / spaltenAnzahlInhalt3);
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];
                    gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / breiteEinheit3;
                }
            }

            // Uses the same 2:1 pattern for columns 0, 2 and 3 as the second tab's grid, based on
            // this grid's own width.
            for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 0)
                {
                    verursachteVertretungenColumnWidths[i] = 2 * (int)(breiteEinheit4 / spaltenAnzahlInhalt4);
                    verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = verursachteVertretungenColumnWidths[i];
                    verursachteVertretungenRatios[i] = verursachteVertretungenColumnWidths[i] / breiteEinheit4;
                }
                else if (i == 2 || i == 3)
                {
                    verursachteVertretungenColumnWidths[i] = 2 * (int)(breiteEinheit4 / spaltenAnzahlInhalt4);
                    verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = verursachteVertretungenColumnWidths[i];
                    verursachteVertretungenRatios[i] = verursachteVertretungenColumnWidths[i] / breiteEinheit4;
                }
                else
                {
                    verursachteVertretungenColumnWidths[i] = (int)(breiteEinheit4 / spaltenAnzahlInhalt4);
                    verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = verursachteVertretungenColumnWidths[i];
                    verursachteVertretungenRatios[i] = verursachteVertretungenColumnWidths[i] / breiteEinheit4;
                }
            }
        }

        /// <summary>
        /// Shows or hides the element with the informations about the replacement progress.
        /// </summary>
        private void timeChartButton_Click(object sender, EventArgs e)
        {
            // Each header button works as a toggle: it hides or shows its panel, swaps the arrow
            // image, flips its flag and reruns the layout. The flag, not the control's Visible
            // property, drives the layout.
            if (timeChartButtonVisible)
            {
                timeChart1.Visible = false;

                ComponentResourceManager resources = new ComponentResourceManager(typeof(VtrStatistikKlassenView));
                timeChartButton.Image = UntisFormsResource.arrowUp;

                timeChartButtonVisible = false;
            }
            else
            {
                timeChart1.Visible = true;

                ComponentResourceManager resources = new ComponentResourceManager(typeof(VtrStatistikKlassenView));
                timeChartButton.Image = UntisFormsResource.arrowDown;

                timeChartButtonVisible = true;
            }

            // The layout reruns only after the flag changes, so the space-sharing counts see the
            // new state.
            VtrStatistikKlassenView_Resize(null, null);
        }

        /// <summary>
        /// Shows or hides the element about the informations about the replaced subjects.
        /// </summary>
        private void fachvertretungenButton_Click(object sender, EventArgs e)
        {
            if (fachvertretungenButtonVisible)
            {
                fachvertretungenGrid.Visible = false;

                ComponentResourceManager resources = new ComponentResourceManager(typeof(VtrStatistikKlassenView));
                fachvertretungenButton.Image = UntisFormsResource.arrowUp;

                fachvertretungenButtonVisible = false;
            }
            else
            {
                fachvertretungenGrid.Visible = true;

                ComponentResourceManager resources = new ComponentResourceManager(typeof(VtrStatistikKlassenView));
                fachvertretungenButton.Image = UntisFormsResource.arrowDown;

                fachvertretungenButtonVisible = true;
            }

            VtrStatistikKlassenView_Resize(null, null); 
        }

        /// <summary>
        /// Shows or hides the element with the informations about the percentage for each day and period.
        /// </summary>
        private void wochentagsverteilungButton_Click(object sender, EventArgs e)
        {
            if (wochentagsverteilungButtonVisible)
            {
                wochentagsverteilungGrid.Visible = false;

                ComponentResourceManager resources = new ComponentResourceManager(typeof(VtrStatistikKlassenView));
                wochentagsverteilungButton.Image = UntisFormsResource.arrowUp;

                wochentagsverteilungButtonVisible = false;
            }
            else
            {
                wochentagsverteilungGrid.Visible = true;

                ComponentResourceManager resources = new ComponentResourceManager(typeof(VtrStatistikKlassenView));
                wochentagsverteilungButton.Image = UntisFormsResource.arrowDown;

                wochentagsverteilungButtonVisible = true;
            }

            VtrStatistikKlassenView_Resize(null, null); 
        }
        /// <summary>
        /// Shows or hides the element with the pie chart.
        /// </summary>
        private void pieChartButton_Click(object sender, EventArgs e)
        {
            if (pieChartButtonVisible)
            {
                pieChart1.Visible = false;

                ComponentResourceManager resources = new ComponentResourceManager(typeof(VtrStatistikKlassenView));
                pieChartButton.Image = UntisFormsResource.arrowUp;

                pieChartButtonVisible = false;
            }
            else
            {
                pieChart1.Visible = true;

                ComponentResourceManager resources = new ComponentResourceManager(typeof(VtrStatistikKlassenView));
                pieChartButton.Image = UntisFormsResource.arrowDown;

                pieChartButtonVisible = true;
            }

            VtrStatistikKlassenView_Resize(null, null);
        }
        /// <summary>
        /// Shows or hides the element with the tabcontrol.
        /// </summary>
        private void vertretungenButton_Click(object sender, EventArgs e)
        {
            if (vertretungenButtonVisible)
            {
                // Hides the tab control and the first tab's grid together, and showing restores
                // both. The Resize handler then moves the pie panel up or down.
                verursachteVertretungenGrid.Visible = false;
                tabControl1.Visible = false;

                ComponentResourceManager resources = new ComponentResourceManager(typeof(VtrStatistikKlassenView));
                vertretungenButton.Image = UntisFormsResource.arrowUp;

                vertretungenButtonVisible = false;
            }
            else
            {
                verursachteVertretungenGrid.Visible = true;
                tabControl1.Visible = true;

                ComponentResourceManager resources = new ComponentResourceManager(typeof(VtrStatistikKlassenView));
                vertretungenButton.Image = UntisFormsResource.arrowDown;

                vertretungenButtonVisible = true;
            }

            VtrStatistikKlassenView_Resize(null, null);
        }

        /// <summary>
        /// Sets a custom text for the headline of the verursachteVertretungenGrid
        /// </summary>
        /// <param name="text">Headline text</param>
        public void setTabControlTab1Text(string text)
        {
            // Pads the caption with three spaces on each side for the owner-drawn tab. The getters
            // below return the padded text.
            tabPage1.Text = "   " + text + "   ";
        }

        /// <summary>
        /// Sets a custom text for the headline of the gehalteneVertretungenGrid
        /// </summary>
        /// <param name="text">Headline text</param>
        public void setTabControlTab2Text(string text)
        {
            tabPage2.Text = "   " + text + "   ";
        }

        /// <summary>
        /// Reads the TabControlTabtext of the head of the verurachten Vertretungen Grid
        /// </summary>
        /// <returns>tabPage1.Text</returns>
        public string GetTabControlTab1Text()
        {
            // Returns the caption including the padding that setTabControlTab1Text added, not the
            // text that was passed in.
            return tabPage1.Text;
        }

        /// <summary>
        /// Reads the TabControlTabtext of the head of the gehalteneVertretungen Grid
        /// </summary>
        /// <returns>tabPage2.Text</returns>
        public string GetTabControlTab2Text()
        {
            return tabPage2.Text;
        }

        /// <summary>
        /// Provides a tooltip about the replaced subjects.
        /// </summary>
        private void fachvertretungenGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Maps the mouse position to a grid cell, so the tooltip follows the cell under the
            // pointer.
            HitTestInfo hti = fachvertretungenGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);

            // A tooltip appears only over column 2 of a data row. Anywhere else, the tooltip is
            // turned off and cleared.
            if (hti.Column == 2 && hti.Row > 0 && hti.Column >= 0)
            {
                if (fachvertretungenGrid.c1FlexGridClassic1[hti.Row, hti.Column] != null)
                {
                    // The three part labels come from timeChart1's menu item texts, so the tooltip
                    // wording follows the chart's language.
                    string[] toolTipStrings = new string[3] {timeChart1.fachPlanmäßigGehaltenToolStripMenuItem.Text, 
                                                             timeChart1.fachAußerPlanToolStripMenuItem.Text, 
                                                             timeChart1.fachNichtGehaltenToolStripMenuItem.Text };
                    string text = ((DoubleStack)fachvertretungenGrid.c1FlexGridClassic1[hti.Row, hti.Column]).ToString(toolTipStrings);

                    // Four colour names are handed to CreateToolTipString, with a newline as the
                    // separator between parts. A null stack cell in column 2 leaves the tooltip as
                    // it was.
                    string tooltiptext = ((DoubleStack)fachvertretungenGrid.c1FlexGridClassic1[hti.Row, hti.Column]).CreateToolTipString(text, new string[4] { "green", "darkorange", "red", "blue" }, '\n');

                    c1SuperTooltip1.SetToolTip(fachvertretungenGrid.c1FlexGridClassic1, tooltiptext);

                    c1SuperTooltip1.Active = true;
                }
            }
            else
            {
                // Clearing the text as well as deactivating ensures no stale tooltip shows on the
                // next entry into the grid.
                c1SuperTooltip1.Active = false;
                c1SuperTooltip1.SetToolTip(fachvertretungenGrid.c1FlexGridClassic1, "");
            }
        }

        /// <summary>
        /// Provides a tooltip about the relative number of replacements starting per weekday and Lessonhour.
        /// </summary>
        private void wochentagsverteilungGrid_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            HitTestInfo hti = wochentagsverteilungGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);

            // Any data cell qualifies, but only cells holding a Percentage produce text. Period
            // number and name cells leave the tooltip unchanged.
            if (hti.Column >= 0 && hti.Row > 0)
            {
                // The as-cast guards the explicit cast below, so cells of any other type are
                // skipped without an exception.
                if (wochentagsverteilungGrid.c1FlexGridClassic1[hti.Row, hti.Column] != null && wochentagsverteilungGrid.c1FlexGridClassic1[hti.Row, hti.Column] as Percentage != null)
                {
                    string toolTipText = ((Percentage)wochentagsverteilungGrid.c1FlexGridClassic1[hti.Row, hti.Column]).ToString();

                    c1SuperTooltip1.SetToolTip(wochentagsverteilungGrid.c1FlexGridClassic1, toolTipText);
                    c1SuperTooltip1.Active = true;
                }
            }
            else
            {
                c1SuperTooltip1.Active = false;
                c1SuperTooltip1.SetToolTip(wochentagsverteilungGrid.c1FlexGridClassic1, "");
            }
        }

        /// <summary>
        /// Sets a custom text for the header above the time chart.
        /// </summary>
        /// <param name="text">Header text</param>
        public void setTimeChartButtonText(string text)
        {
            // These setters replace header captions written by the designer with LingNet texts.
            // The matching getters return the current text.
            this.timeChartButton.Text = text;
        }

        /// <summary>
        /// Sets a custom text for the header above the pie chart.
        /// </summary>
        /// <param name="text">Header text</param>
        public void setPieChartButtonText(string text)
        {
            this.pieChartButton.Text = text;
        }

        /// <summary>
        /// Sets a custom text for the header above the grid showing the percentages for each weekday and period.
        /// </summary>
        /// <param name="text">Header text</param>
        public void setWochentagsverteilungButtonText(string text)
        {
            this.wochentagsverteilungButton.Text = text;
        }

        /// <summary>
        /// Sets a custom text for the header above the grid showing the informations on the number of replaced hours for each subject.
        /// </summary>
        /// <param name="text">Header text</param>
        public void setFachvertretungenButtonText(string text)
        {
            this.fachvertretungenButton.Text = text;
        }

        /// <summary>
        /// Sets a custom text for the header above the grid which shows the informations about substitutions.
        /// </summary>
        /// <param name="text">Header text</param>
        public void setVertretungenButtonText(string text)
        {
            this.vertretungenButton.Text = text;
        }

        /// <summary>
        /// Reads the timeChartButtonText of the head of the time Chart
        /// </summary>
        /// <returns>timeChartButton.Text</returns>
        public string GetTimeChartButtonText()
        {
            // Returns whatever text the button currently shows: the designer's LingNet text or the
            // last setter value.
            return timeChartButton.Text;
        }

        /// <summary>
        /// Reads the pieChartButtonText of the head of the pie Chart
        /// </summary>
        /// <returns>pieChartButton.Text</returns>
        public string GetPieChartButtonText()
        {
            return pieChartButton.Text;
        }

        /// <summary>
        /// Reads the wochentagsverteilungButtonText of the head of the wochentagsverteilung
        /// </summary>
        /// <returns>wochentagsverteilungButton.Text</returns>
        public string GetWochentagsverteilungButtonText()
        {
            return wochentagsverteilungButton.Text;
        }

        /// <summary>
        /// Reads the fachvertretungenButtonText of the head of the fachvertretung
        /// </summary>
        /// <returns>fachvertretungenButton.Text</returns>
        public string GetFachvertretungenButtonText()
        {
            return fachvertretungenButton.Text;
        }

        /// <summary>
        /// Reads the vertretungenButtonText of the head of the vertretung
        /// </summary>
        /// <returns>vertretungenButton.Text</returns>
        public string GetVertretungenButtonText()
        {
            return vertretungenButton.Text;
        }

        /// <summary>
        /// Sets a custom label above the comboBox element.
        /// </summary>
        /// <param name="text">Content of the label element</param>
        public void setComboBoxLabelText(string text)
        {
            this.label1.Text = text;
        }

        /// <summary>
        /// Sets a custom text for the link label above the tabcontrol element.
        /// </summary>
        /// <param name="text">Content of the label element</param>
        public void setLinkLabelText(string text)
        {
            this.label7.Text = text;
        }

        /// <summary>
		/// Converts twips (LUNITS, LogicalUnits, 1 twip = 1/1440 inch) to pixels.
		/// </summary>
		/// <param name="twips">Number of twips to convert to pixels (Length)</param>
		/// <param name="o">Orientation</param>
		/// <returns>Number of pixels</returns>
		private int twipsToPixel(int twips, System.Windows.Forms.Orientation o)
        {
            // Reads the control's DPI from a temporary Graphics object and disposes it after use.
            // At 96 DPI, 1440 twips become 96 px and 10000 twips become 666 px after truncation.
            System.Drawing.Graphics g = this.CreateGraphics();

            float dx = g.DpiX; //Anzahl von Bildpunkten/Inch entlang x-Achse
            float dy = g.DpiY; //Anzahl von Bildpunkten/Inch entlang y-Achse

            // Picks the DPI axis that matches the orientation, so the conversion stays correct on
            // screens with non-square pixels.
            float dpi = 0;
            if (o == System.Windows.Forms.Orientation.Vertical) dpi = dy;
            else if (o == System.Windows.Forms.Orientation.Horizontal) dpi = dx;

            // The multiplication is done in float and truncated by the int cast, so results always
            // round down.
            int px = (int)((float)twips * dpi / 1440); // 1 inch = 1440 twips
            g.Dispose();

            return px;
        }

        /// <summary>
        /// Converts pixels to twips (LUNITS, LogicalUnits, 1 twip = 1/1440 inch).
        /// </summary>
        /// <param name="pixel">Number of pixels to convert to twips (Length)</param>
        /// <param name="o">Orientation</param>
        /// <returns>Number of twips</returns>
        private int pixelToTwips(int pixel, System.Windows.Forms.Orientation o)
        {
            System.Drawing.Graphics g = this.CreateGraphics();

            float dx = g.DpiX; //Anzahl von Bildpunkten/Inch entlang x-Achse
            float dy = g.DpiY; //Anzahl von Bildpunkten/Inch entlang y-Achse

            float dpi = 0;
            if (o == System.Windows.Forms.Orientation.Vertical) dpi = dy;
            else if (o == System.Windows.Forms.Orientation.Horizontal) dpi = dx;

            // The inverse conversion: at 96 DPI, 1000 px becomes 15000 twips.
            int twips = (int)((float)pixel * 1440 / dpi); // 1 inch = 1440 twips
            g.Dispose();

            return twips;
        }

       

        /// <summary>
        /// Provides an integer array with the widths of all of the gehalteneVertretungenGrids columns.
        /// </summary>
        /// <returns>gehalteneVertretungenGrid.columnWidths</returns>
        public int[] getGehalteneVertretungenWidths()
        {
            // Returns the current pixel widths. If their total exceeds 10000 twips, every width is
            // scaled down in proportion so the sum fits that limit.
            int count = gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] widths = new int[count];
            double sum = 0;

            for (int i = 0; i < count; i++)
            {
                widths[i] = gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                sum += widths[i];
            }

            // The pixel equivalent of the 10000 twip limit at the current horizontal DPI.
            double px1 = twipsToPixel(10000, System.Windows.Forms.Orientation.Horizontal);

            // Scaling happens only when the total is over the limit; narrower grids return their
            // widths unchanged.
            if (this.pixelToTwips((int)sum, System.Windows.Forms.Orientation.Horizontal) > 10000)
            {
                // Example at 96 DPI: a 1000 px total against 666 px gives a factor of about 1.5,
                // so a 300 px column becomes 199 px.
                double factor = sum / px1;

                if (factor != 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        widths[i] = (int)(widths[i] / factor);
                    }
                }
            }

            return widths;
        }

        /// <summary>
        /// Provides an integer array with the widths of all of the verursachteVertretungenGrids columns.
        /// </summary>
        /// <returns>verursachteVertretungenGrid.columnWidths</returns>
        public int[] getVerursachteVertretungenWidths()
        {
            int count = verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] widths = new int[count];
            double sum = 0;

            for (int i = 0; i < count; i++)
            {
                widths[i] = verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                sum += widths[i];
            }

            double px1 = twipsToPixel(10000, System.Windows.Forms.Orientation.Horizontal);

            if (this.pixelToTwips((int)sum, System.Windows.Forms.Orientation.Horizontal) > 10000)
            {
                double factor = sum / px1;

                if (factor != 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        widths[i] = (int)(widths[i] / factor);
                    }
                }
            }

            return widths;
        }

        /// <summary>
        /// Provides an integer array with the widths of all of the verursachteVertretungenGrids columns.
        /// </summary>
        /// <returns>verursachteVertretungenGrid.columnWidths</returns>
        public int[] getVertretungenWidths()
        {
            // Reads verursachteVertretungenGrid, the same grid and the same scaling as
            // getVerursachteVertretungenWidths, so both return equal arrays.
            int count = verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] widths = new int[count];
            double sum = 0;

            for (int i = 0; i < count; i++)
            {
                widths[i] = verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                sum += widths[i];
            }

            double px1 = twipsToPixel(10000, System.Windows.Forms.Orientation.Horizontal);

            if (this.pixelToTwips((int)sum, System.Windows.Forms.Orientation.Horizontal) > 10000)
            {
                double factor = sum / px1;

                if (factor != 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        widths[i] = (int)(widths[i] / factor);
                    }
                }
            }

            return widths;
        }

        /// <summary>
        /// Provides an integer array with the widths of all of the fachvertretungenGrids columns.
        /// </summary>
        /// <returns>fachvertretungenGrid.columnWidths</returns>
        public int[] getFachvertretungenWidths()
        {
            // Same cap-and-scale rule as the record grids, applied to the subject grid's columns.
            int count = fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] widths = new int[count];
            double sum = 0;

            for (int i = 0; i < count; i++)
            {
                widths[i] = fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                sum += widths[i];
            }

            double px1 = twipsToPixel(10000, System.Windows.Forms.Orientation.Horizontal);

            if (this.pixelToTwips((int)sum, System.Windows.Forms.Orientation.Horizontal) > 10000)
            {
                double factor = sum / px1;

                if (factor != 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        widths[i] = (int)(widths[i] / factor);
                    }
                }
            }

            return widths;
        }

        /// <summary>
        /// Provides an integer array with the widths of all of the wochentagsverteilungGrids columns.
        /// </summary>
        /// <returns>wochentagsverteilungGrid.columnWidths</returns>
        public int[] getWochentagsverteilungenWidths()
        {
            // Same rule applied to the weekday grid. Its columns change with every setZeitraster
            // call.
            int count = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] widths = new int[count];
            double sum = 0;

            for (int i = 0; i < count; i++)
            {
                widths[i] = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                sum += widths[i];
            }

            double px1 = twipsToPixel(10000, System.Windows.Forms.Orientation.Horizontal);

            if (this.pixelToTwips((int)sum, System.Windows.Forms.Orientation.Horizontal) > 10000)
            {
                double factor = sum / px1;

                if (factor != 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        widths[i] = (int)(widths[i] / factor);
                    }
                }
            }

            return widths;
        }

        /// <summary>
        /// Stretches an array of Ints to the full width of the grid it should be fitted with.
        /// </summary>
        /// <param name="arrayToStretch"></param>
        /// <returns>New array with the form of widths which should be applied</returns>
        public int[] StretchWidths(int[] arrayToStretch)
        {
            // Scales the widths so their sum is about the pixel size of 10000 twips. An empty
            // array returns empty; a zero sum with elements throws DivideByZeroException.
            int sum = 0;
            int[] arrayNew = new int[arrayToStretch.Length];

            for (int i = 0; i < arrayToStretch.Length; i++)
            {
                sum += arrayToStretch[i];
            }

            for (int i = 0; i < arrayToStretch.Length; i++)
            {
                // Integer maths, with the multiplication done before the division. Widths [1, 1,
                // 2] at 666 px give 166, 166 and 333, so the sum can fall a few pixels short.
                arrayNew[i] = arrayToStretch[i] * twipsToPixel(10000, System.Windows.Forms.Orientation.Horizontal) / sum;
            }

            return arrayNew;
        }

        /// <summary>
        /// Sets the colors of all graphical elements about the given theme.
        /// </summary>
        /// <param name="theme">VtrStatistikTheme</param>
        public void SetColors(VtrStatistikTheme theme)
        {
            // All five header buttons get the theme's foreground colour as their background.
            this.timeChartButton.BackColor = theme.CForeColor;
            this.pieChartButton.BackColor = theme.CForeColor;
            this.fachvertretungenButton.BackColor = theme.CForeColor;
            this.vertretungenButton.BackColor = theme.CForeColor;
            this.wochentagsverteilungButton.BackColor = theme.CForeColor;

            // A single renderer instance with the theme's header gradient colours is shared by all
            // four grids, replacing the designer's renderer.
            CustomGridRenderer myRenderer = new CustomGridRenderer();
            myRenderer.SetColors(theme.CGridHeaderColor1, theme.CGridHeaderColor2);
            
            this.fachvertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            this.fachvertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            this.fachvertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            this.fachvertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            fachvertretungenGrid.c1FlexGridClassic1.Renderer = myRenderer;

            this.gehalteneVertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            this.gehalteneVertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            this.gehalteneVertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            this.gehalteneVertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            gehalteneVertretungenGrid.c1FlexGridClassic1.Renderer = myRenderer;

            verursachteVertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            verursachteVertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            verursachteVertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            verursachteVertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            verursachteVertretungenGrid.c1FlexGridClassic1.Renderer = myRenderer;

            wochentagsverteilungGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            wochentagsverteilungGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            wochentagsverteilungGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            wochentagsverteilungGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            wochentagsverteilungGrid.c1FlexGridClassic1.Renderer = myRenderer;

            timeChart1.setColors(theme.CBackColor, theme.CForeColor);
            pieChart1.setColors(theme.CAlternateRowColor, theme.CForeColor);

            tabControl1.SetBackgroundcolor(theme.CBackColor);

            // The theme is stored last; setRowColorSubTotal reads it for parent, child and
            // selected row colours.
            m_CTheme = theme;
        }

        private void OnPieChartSegmentClicked(object o, PieSegmentClickedEventArgs e)
        {
            // Forwards the clicked segment's text as a filter tagged with the Klasse element type,
            // and only if the filter event has a listener.
            if (AbsenceReasonFilter != null)
            {
                AbsenceReasonFilter(o, new AbsenceReasonFilterEventArgs(e.str, AbsenceReasonFilterEventArgs.AbsenceReasonElementType.Klasse));
            }
        }

        public static string GetSelectedKlasse()
        {
            // Static, so it returns the last value set by any instance, or an empty string before
            // any listener-backed selection.
            return selectedKlasse;
        }

        public VtrListeTabEnum GetSelectedTab()
        {
            // Index 0 is the first tab page, which holds verursachteVertretungenGrid; every other
            // index reports VertretungenTab.
            if(tabControl1.SelectedIndex == 0)
                return VtrListeTabEnum.EntfallsTab;
            else
                return VtrListeTabEnum.VertretungenTab;
        }
    }
}
