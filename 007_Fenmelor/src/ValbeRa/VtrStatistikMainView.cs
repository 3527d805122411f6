/*
 * Hosts a statistics dashboard as a WinForms user control: timeChart1, fachstundenGrid and
 * wochentagsverteilungGrid are stacked on the left under collapse buttons, stundenGrid fills the
 * middle and pieChart1 the right. Callers fill the grids through setTeacher, setClasses,
 * setZeitraster and setWochenVerteilung and the charts through the series and pie-string
 * properties, then call setInitDone; until then the layout, updateCharts and the selection sync
 * between stundenGrid and fachstundenGrid do nothing. Layout is recomputed on every size change
 * and collapse click, and column widths are kept as per-grid ratios that adaptColumnSize turns
 * back into pixels. Pie segment clicks are re-raised as AbsenceReasonFilter, and the get*Widths
 * and StretchWidths helpers fit column widths to 10000 twips.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using UntisForms.Events;
using ValbeRa.Grid;
using C1.Win.C1SuperTooltip;
using Fenmelor.Grid;
using System.Windows.Forms.DataVisualization.Charting;
using C1.Win.C1FlexGrid;

#endregion

namespace ValbeRa
{
    public class VtrStatistikMainView : UserControl
    {
        /// <summary>
        /// Signature of the AbsenceReasonFilter event; the only place shown that raises it is
        /// OnPieChartSegmentClicked, which passes on the pie chart's sender unchanged.
        /// </summary>
        public delegate void AbsenceReasonFilterEventHandler(object sender,
            AbsenceReasonFilterEventArgs e);

        /// <summary>
        /// These fields belong to each instance of this view: series, pie strings, column ratios,
        /// collapse flags and the init flag. The instance properties below only wrap them.
        /// </summary>
        protected Series[] m_timeSeries;
        protected Series m_pieSeries;
        protected string[] m_pieStrings;
        protected string[] m_pieStringsLang;
        /// <summary>
        /// Last theme handed to SetColors; it is kept so the instance holds the same theme that was
        /// applied to its buttons, grids and charts.
        /// </summary>
        private VtrStatistikTheme m_CTheme;
        protected int m_oldIndexFachstunden;
        protected int m_oldIndexWochenstunden;
        protected int m_oldIndexStunden;
        protected CellStyle m_sOldOdd, m_sOldEven, m_sNew;
        protected bool m_initDone;
        /// <summary>
        /// Lower bounds for the layout: when the control is smaller, SizeChanged computes every
        /// size and position as if it were minWidth by minHeight, so panels run past the visible
        /// edge instead of shrinking further.
        /// </summary>
        protected int m_minHeight;
        protected int m_minWidth;
        /// <summary>
        /// Pixel widths per column as first assigned by initColumnSize, one slot per column; the
        /// weekday array gets one slot more than the grid has columns, matching the extra share
        /// initColumnSize reserves for column 1.
        /// </summary>
        protected int[] m_fachstundenColumnWidths, m_wochentagsverteilungColumnWidths, m_stundenColumnWidths;
        /// <summary>
        /// Each entry is one column's width as a fraction of an available grid width.
        /// adaptColumnSize multiplies these back into pixels on every layout pass, so after a
        /// resize the ratios, not the current widths, decide the columns. Each array is indexed by
        /// column and must hold at least as many entries as its grid has columns.
        /// </summary>
        protected double[] m_stundenRatios, m_fachstundenRatios, m_wochentagsverteilungRatios;
        /// <summary>
        /// Collapse state of the three left-hand panels, true meaning expanded. SizeChanged counts
        /// and positions by these flags rather than by control visibility, and the three button
        /// click handlers flip them.
        /// </summary>
        protected bool m_timeChartButtonVisible, m_fachstundenButtonVisible, m_wochentagsverteilungButtonVisible;

        public TimeChart timeChart1;
        public C1FlexGrid fachstundenGrid, wochentagsverteilungGrid, stundenGrid;
        public PieChart pieChart1;

        /// <summary>
        /// One tooltip component serves both grid mouse-move handlers; each handler switches it on
        /// with new text or off with an empty string depending on the cell under the pointer.
        /// </summary>
        private C1.Win.C1SuperTooltip.C1SuperTooltip c1SuperTooltip1;
        protected DateTime m_startDate, m_endDate;

        /// <summary>
        /// Null until setStundenGridInfo or setFachStundenGridInfo runs, which setTeacher and
        /// setClasses call; after that each field refers to the same GridInfo object the matching
        /// grid was given.
        /// </summary>
        protected GridInfo m_stundenGridInfo, m_fachStundenGridInfo;
        public PrintDocument printDocument1;
        public PrintPreviewDialog printPreviewDialog1;
        private PictureBox pictureBox5;
        private IContainer components;
        private Button timeChartButton;
        private Button fachstundenButton;
        private Button wochentagsverteilungButton;
        private Button stundenButton;
        private Button pieChartButton;

        private bool timeChartButtonVisible
        {
            get {return m_timeChartButtonVisible; }
            set {m_timeChartButtonVisible = value; }
        }

        private bool fachstundenButtonVisible
        {
            get { return m_fachstundenButtonVisible; }
            set { m_fachstundenButtonVisible = value; }
        }

        private bool wochentagsverteilungButtonVisible
        {
            get { return m_wochentagsverteilungButtonVisible; }
            set { m_wochentagsverteilungButtonVisible = value; }
        }

        private double[] stundenRatios
        {
            get { return m_stundenRatios; }
            set { m_stundenRatios = value; }
        }
        private double[] fachstundenRatios
        {
            get { return m_fachstundenRatios; }
            set { m_fachstundenRatios = value; }
        }
        private double[] wochentagsverteilungRatios
        {
            get { return m_wochentagsverteilungRatios; }
            set { m_wochentagsverteilungRatios = value; }
        }

        public int[] fachstundenColumnWidths
        {
            get { return m_fachstundenColumnWidths; }
            set { m_fachstundenColumnWidths = value; }
        }

        public int[] wochentagsverteilungColumnWidths
        {
            get { return m_wochentagsverteilungColumnWidths; }
            set { m_wochentagsverteilungColumnWidths = value; }
        }

        public int[] stundenColumnWidths
        {
            get { return m_stundenColumnWidths; }
            set { m_stundenColumnWidths = value; }
        }

        /// <summary>
        /// Assigning stores the array, hands it to timeChart1 and redraws at once, even before
        /// setInitDone; updateCharts later redraws from the stored array without going through this
        /// setter.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Series[] timeSeries
        {
            get { return m_timeSeries; }
            set{
                m_timeSeries = value;
                timeChart1.series = value;
                timeChart1.fillChart(value);
            }
        }

        /// <summary>
        /// Redraws the pie from the series alone. If the strings were set earlier, they are not
        /// applied again here; the pie shows them only after a string setter or updateCharts runs,
        /// so setting the series first and the strings afterwards draws all three together.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Series pieSeries
        {
            get { return m_pieSeries; }
            set
            {
                m_pieSeries = value;
                pieChart1.fillPieChart(m_pieSeries);
                pieChart1.setShadow();
            }
        }

        public string[] pieStrings
        {
            get { return m_pieStrings; }
            set
            {
                m_pieStrings = value;
                pieChart1.fillPieChart(m_pieSeries, m_pieStrings);
                pieChart1.setShadow();
            }
        }

        /// <summary>
        /// Redraws with the stored series and both string arrays, so the pie only reflects
        /// everything once this setter, or updateCharts, has run last.
        /// </summary>
        public string[] pieStringsLang
        {
            get { return m_pieStringsLang; }
            set
            {
                m_pieStringsLang = value;
                pieChart1.fillPieChart(m_pieSeries, m_pieStrings, m_pieStringsLang);
                pieChart1.setShadow();
            }
        }

        private int oldIndexFachstunden
        {
            get { return m_oldIndexFachstunden; }
            set { m_oldIndexFachstunden = value; }
        }
        private int oldIndexWochenstunden
        {
            get { return m_oldIndexWochenstunden; }
            set { m_oldIndexWochenstunden = value; }
        }
        private int oldIndexStunden
        {
            get { return m_oldIndexStunden; }
            set { m_oldIndexStunden = value; }
        }
        private CellStyle sOldOdd
        {
            get { return m_sOldOdd; }
            set { m_sOldOdd = value; }
        }
        private CellStyle sOldEven
        {
            get { return m_sOldEven; }
            set { m_sOldEven = value; }
        }
        private CellStyle sNew
        {
            get { return m_sNew; }
            set { m_sNew = value; }
        }

        /// <summary>
        /// Mirrors the flag into timeChart1 on every assignment, so the chart and this view always
        /// agree on whether initialisation is finished.
        /// </summary>
        public bool initDone
        {
            get { return m_initDone; }
            set
            {
                m_initDone = value;
                timeChart1.initDone = value;
            }
        }

        private int minHeight
        {
            get { return m_minHeight; }
            set { m_minHeight = value; }
        }

        private int minWidth
        {
            get { return m_minWidth; }
            set { m_minWidth = value; }
        }

        /// <summary>
        /// Forwarded to timeChart1 on each assignment; the getter returns only the stored value and
        /// does not read back from the chart. endDate below works the same way.
        /// </summary>
        public DateTime startDate
        {
            get { return m_startDate; }
            set
            {
                m_startDate = value;
                timeChart1.setStart(value);
            }
        }

        public DateTime endDate
        {
            get { return m_endDate; }
            set
            {
                m_endDate = value;
                timeChart1.setEnd(value);
            }
        }

        public string DateFormat { get; set; }
        public GridInfo stundenGridInfo
        {
            get { return m_stundenGridInfo; }
        }

        public GridInfo fachStundenGridInfo
        {
            get { return m_fachStundenGridInfo; }
        }

        /// <summary>
        /// Builds the child controls first, then sets defaults; the grid options below can only be
        /// applied once InitializeComponent has created the grids.
        /// </summary>
        public VtrStatistikMainView()
        {
            // Uses the field, not the property, because the initDone setter touches timeChart1,
            // which does not exist until InitializeComponent creates it; the layout and selection
            // handlers read this flag and stay inactive while it is false.
            m_initDone = false;
            this.InitializeComponent();
            this.oldIndexFachstunden = 1;
            this.oldIndexWochenstunden = 1;
            this.oldIndexStunden = 1;
            this.initDone = false;
            // Layout lower bounds of 800 by 600 pixels, used by VtrStatistikMainView_SizeChanged.
            this.minHeight = 600;
            this.minWidth = 800;
            // All three left panels start expanded, which matches the arrowDown images
            // InitializeComponent puts on their buttons.
            timeChartButtonVisible = true;
            fachstundenButtonVisible = true;
            wochentagsverteilungButtonVisible = true;
            this.oldIndexFachstunden = 1;
            this.oldIndexStunden = 1;
            this.oldIndexWochenstunden = 1;
            // Column dragging is switched off in all three grids. The code in this view reads and
            // writes cells by fixed column index (columns 0 and 1 for the selection sync, column 2
            // for the stack tooltips, columns from 2 on for weekday percentages), which reordering
            // columns would break.
            this.fachstundenGrid.c1FlexGridClassic1.AllowDragging = AllowDraggingEnum.None;
            this.stundenGrid.c1FlexGridClassic1.AllowDragging = AllowDraggingEnum.None;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.AllowDragging = AllowDraggingEnum.None;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.UseBarsForPercentages = true;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.BarColor = Color.Brown;
            this.fachstundenGrid.c1FlexGridClassic1.UseBarsForStacks = true;
            // Pie segment clicks are turned into AbsenceReasonFilter events by
            // OnPieChartSegmentClicked.
            pieChart1.PieSegmentClicked += OnPieChartSegmentClicked;
        }

        #region Resize
        /// <summary>
        /// Runs after the user drags a column border (AfterResizeColumn). Each column's ratio is
        /// recomputed as its width over the inner grid's full width, so the next adaptColumnSize
        /// keeps the user's proportions; for example a 110 px column in a 440 px grid stores 0.25.
        /// stundenRatios must already exist with an entry for every column.
        /// </summary>
        private void stundenGrid_ColResize(object sender, RowColEventArgs e)
        {
            for(int i=0; i<stundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                stundenRatios[i] = (double)stundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / (double)stundenGrid.c1FlexGridClassic1.Width;
            }
        }

        /// <summary>
        /// Same recomputation as stundenGrid_ColResize, for fachstundenGrid and fachstundenRatios.
        /// </summary>
        private void fachstundenGrid_ColResize(object sender, RowColEventArgs e)
        {
            for (int i = 0; i < fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                fachstundenRatios[i] = (double)fachstundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / (double)fachstundenGrid.c1FlexGridClassic1.Width;
            }
        }

        /// <summary>
        /// Same recomputation as stundenGrid_ColResize, for wochentagsverteilungGrid and
        /// wochentagsverteilungRatios.
        /// </summary>
        private void wochentagsverteilungGrid_ColResize(object sender, RowColEventArgs e)
        {
            for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                wochentagsverteilungRatios[i] = (double)wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width / (double)wochentagsverteilungGrid.c1FlexGridClassic1.Width;
            }
        }


        /// <summary>
        /// Lays out three equal-width columns: the left one stacks timeChart1, fachstundenGrid and
        /// wochentagsverteilungGrid under their buttons, the middle holds stundenGrid and the right
        /// pieChart1, both at full height. Besides SizeChanged, setInitDone and the collapse
        /// buttons call it directly with null arguments, which the body never reads.
        /// </summary>
        private void VtrStatistikMainView_SizeChanged(object sender, EventArgs e)
        {
            if (initDone)
            {
                int w = this.Width;
                int h = this.Height;
                if (w < minWidth)
                {
                    w = minWidth;
                }
                if (h < minHeight)
                {
                    h = minHeight;
                }
                // Counts the expanded left panels from the button flags; this count decides how
                // the free height is shared below.
                int visibleGrids = 0;
                if (timeChartButtonVisible)
                {
                    visibleGrids++;
                }
                if (fachstundenButtonVisible)
                {
                    visibleGrids++;
                }
                if (wochentagsverteilungButtonVisible)
                {
                    visibleGrids++;
                }
                // yoffset is the top margin above the button row, yspace the gap under it and at
                // the bottom, yButtonSpace the height reserved for a button row, and space the gap
                // between panels.
                int yspace = 20;
                int yoffset = 50;
                int yButtonSpace = 21;
                int space = 5;
                int nGrids = 3;
                // Example: a control 1342 px wide gives (1342 - 4*5) / 3 = 440 px for each of the
                // three columns.
                int wGrid = (w - 4 * space) / 3;
                //Time Chart
                timeChart1.Width = wGrid;
                // The chart always gets a third of the free height, even while collapsed, because
                // later positions subtract timeChart1.Height to close its gap. Example: at 910 px
                // high, 910 - 40 - 63 - 10 - 50 = 747 px are free and the chart gets 249.
                timeChart1.Height = (h - 2 * yspace - 3 * yButtonSpace - 2 * space - yoffset) / nGrids;
                timeChart1.Location = new Point(space, yoffset + yspace + yButtonSpace);
                timeChartButton.Location = new Point(space, yoffset + yspace);
                timeChartButton.Width = wGrid;
                timeChartButton.Height = 21;

                int hGrid = 0;
                // Shares the free height between the two grids. With the chart expanded and a
                // count of 2, exactly one grid is expanded and gets everything the chart leaves
                // (747 - 249 = 498); with the chart expanded and any other count, each grid gets
                // half of that rest (249). With the chart collapsed, the free height is split
                // evenly among the expanded grids (747 / 2 = 373). A count of 0 gives 0.
                if (visibleGrids == 0)
                {
                    hGrid = 0;
                }
                else
                {
                    if (timeChartButtonVisible)
                    {
                        if (visibleGrids == 2)
                        {
                            hGrid = (h - 2 * yspace - 3 * yButtonSpace - 2 * space - yoffset) - timeChart1.Height;
                        }
                        else
                        {
                            hGrid = (h - 2 * yspace - 3 * yButtonSpace - 2 * space - yoffset - timeChart1.Height) / 2;
                        }
                    }
                    else
                    {
                        hGrid = (visibleGrids == 0) ? 0 : (h - 2 * yspace - 3 * yButtonSpace - 2 * space - yoffset) / visibleGrids;
                    }
                } 
                
                //Fachstunden Grid Chart
                fachstundenGrid.Width = wGrid;
                fachstundenGrid.Height = hGrid;
                fachstundenGrid.Location = new Point(space, yoffset + yspace + yButtonSpace + timeChart1.Height + space + yButtonSpace);
                fachstundenButton.Location = new Point(space, yoffset + yspace + yButtonSpace + timeChart1.Height + space);
                fachstundenButton.Width = wGrid;
                fachstundenButton.Height = 21;
                // With the chart collapsed, the button and grid move up by the chart's height, so
                // the fachstunden button sits right below the time chart's button.
                if (!timeChartButtonVisible)
                {
                    fachstundenGrid.Location = new Point(fachstundenGrid.Location.X, fachstundenGrid.Location.Y - timeChart1.Height);
                    fachstundenButton.Location = new Point(fachstundenButton.Location.X, fachstundenButton.Location.Y - timeChart1.Height);
                }
                //Wochenverteilung Grid Chart
                wochentagsverteilungGrid.Width = wGrid;
                wochentagsverteilungGrid.Height = hGrid;
                wochentagsverteilungGrid.Location = new Point(space, yoffset + yspace + yButtonSpace + timeChart1.Height + space + yButtonSpace + hGrid + space + yButtonSpace);
                wochentagsverteilungButton.Location = new Point(space, yoffset + yspace + yButtonSpace + timeChart1.Height + space + yButtonSpace + hGrid + space);
                wochentagsverteilungButton.Width = wGrid;
                wochentagsverteilungButton.Height = 21;
                // Each collapsed panel above moves the weekday button and grid up by that panel's
                // height; with both collapsed, both shifts apply one after the other.
                if (!fachstundenButtonVisible)
                {
                    
                    wochentagsverteilungGrid.Location = new Point(wochentagsverteilungGrid.Location.X, wochentagsverteilungGrid.Location.Y - fachstundenGrid.Height);
                    wochentagsverteilungButton.Location = new Point(wochentagsverteilungButton.Location.X, wochentagsverteilungButton.Location.Y - fachstundenGrid.Height);
                }
                if (!timeChartButtonVisible)
                {
                    wochentagsverteilungGrid.Location = new Point(wochentagsverteilungGrid.Location.X, wochentagsverteilungGrid.Location.Y - timeChart1.Height);
                    wochentagsverteilungButton.Location = new Point(wochentagsverteilungButton.Location.X, wochentagsverteilungButton.Location.Y - timeChart1.Height);
                }
                
                //Stunden Grid Chart
                stundenGrid.Width = wGrid;
                // The middle and right panels ignore the collapse flags and always span the height
                // below their buttons, for example 910 - 50 - 40 - 21 = 799 px.
                stundenGrid.Height = h - yoffset - 2 * yspace - yButtonSpace;
                stundenGrid.Location = new Point(space + wGrid + space, yoffset + yspace + yButtonSpace);
                stundenButton.Location = new Point(space + wGrid + space, yoffset + yspace);
                stundenButton.Width = wGrid;
                stundenButton.Height = 21;

                // Pie Chart
                pieChart1.Width = wGrid;
                pieChart1.Height = h - yoffset - 2 * yspace - yButtonSpace;
                pieChart1.Location = new Point(space + wGrid + space + wGrid + space, yoffset + yspace + yButtonSpace);
                pieChartButton.Location = new Point(space + wGrid + space + wGrid + space, yoffset + yspace);
                pieChartButton.Width = wGrid;
                pieChartButton.Height = 21;

                // Re-applies the stored column ratios so the columns follow the grid widths set
                // just above.
                adaptColumnSize();
            }
        }

        /// <summary>
        /// Turns the stored ratios back into pixel widths: each column gets ratio times a granted
        /// width, which is the grid width minus one pixel per column minus 20 (21 for the weekday
        /// grid). stundenGrid is measured by its outer width, the other two by their inner grid.
        /// Example: ratio 0.2, width 440, 5 columns gives (440 - 5 - 20) * 0.2 = 83 px.
        /// </summary>
        public void adaptColumnSize()
        {
            int nRatiosWeeks = stundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int nRatiosClass = fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int nRatiosWeekInfo = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;

            double granted_stunden = stundenGrid.Width - nRatiosWeeks - 20;
            double granted_fachstunden = fachstundenGrid.c1FlexGridClassic1.Width - nRatiosClass - 20;
            double granted_wochentagsverteilung = wochentagsverteilungGrid.c1FlexGridClassic1.Width - nRatiosWeekInfo - 21;

            // On the first layout pass in setInitDone no ratios exist yet, so zero-filled arrays
            // are created and every column is set to width 0 until initColumnSize replaces them.
            // Only fachstundenRatios is tested, and all three arrays are replaced together.
            if (fachstundenRatios == null)
            {
                fachstundenRatios = new double[nRatiosClass];
                stundenRatios = new double[nRatiosWeeks];
                wochentagsverteilungRatios = new double[nRatiosWeekInfo];
            }

            for (int i = 0; i < stundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                stundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(granted_stunden * stundenRatios[i]);
            }

            for (int i = 0; i < fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                fachstundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(granted_fachstunden * fachstundenRatios[i]);
            }

            for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(granted_wochentagsverteilung * wochentagsverteilungRatios[i]);
            }
        }

        /// <summary>
        /// Splits each grid's granted width evenly between its columns, records both the pixel
        /// widths and the ratios, and replaces any ratios left by user resizes. setInitDone calls
        /// it after the first layout so the grid widths are already final. Example: stundenGrid 440
        /// px wide with 5 columns grants 415, so each column gets floor(83) = 83 px and a ratio of
        /// 0.2.
        /// </summary>
        public void initColumnSize()
        {
            int nRatiosWeeks = stundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int nRatiosClass = fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            // The weekday grid counts one extra slot so that column 1 can take two shares.
            // Example: 7 columns on a 440 px inner grid give 8 slots, a granted width of 440 - 8 -
            // 20 = 412 and a share of 51, so column 1 gets 102 px and every other column 51 px.
            int nRatiosWeekInfo = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count + 1;

            double granted_stunden = stundenGrid.Width - nRatiosWeeks - 20;
            double granted_fachstunden = fachstundenGrid.c1FlexGridClassic1.Width - nRatiosClass - 20;
            double granted_wochentagsverteilung = wochentagsverteilungGrid.c1FlexGridClassic1.Width - nRatiosWeekInfo - 20;

            stundenRatios = new double[nRatiosWeeks];
            fachstundenRatios = new double[nRatiosClass];
            wochentagsverteilungRatios = new double[nRatiosWeekInfo];
            stundenColumnWidths = new int[nRatiosWeeks];
            fachstundenColumnWidths = new int[nRatiosClass];
            wochentagsverteilungColumnWidths = new int[nRatiosWeekInfo];

            for (int i = 0; i < stundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                stundenColumnWidths[i] = (int)Math.Floor(granted_stunden / nRatiosWeeks);
                stundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = stundenColumnWidths[i];
                stundenRatios[i] = stundenColumnWidths[i] / granted_stunden;
            }

            for (int i = 0; i < fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                fachstundenColumnWidths[i] = (int)Math.Floor(granted_fachstunden / nRatiosClass);
                fachstundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = fachstundenColumnWidths[i];
                fachstundenRatios[i] = fachstundenColumnWidths[i] / granted_fachstunden;
            }

            for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 1)
                {
                   
                wochentagsverteilungColumnWidths[i] = 2*(int)(granted_wochentagsverteilung / nRatiosWeekInfo);
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = wochentagsverteilungColumnWidths[i];
                wochentagsverteilungRatios[i] = wochentagsverteilungColumnWidths[i] / granted_wochentagsverteilung;
                }
                else
                {
                    wochentagsverteilungColumnWidths[i] = (int)(granted_wochentagsverteilung / nRatiosWeekInfo);
                    wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = wochentagsverteilungColumnWidths[i];
                    wochentagsverteilungRatios[i] = wochentagsverteilungColumnWidths[i] / granted_wochentagsverteilung;
                }
            }
        }
        #endregion

        #region ManageSizes
        /// <summary>
        /// Returns the current column widths in pixels. If their sum exceeds 10000 twips at screen
        /// DPI, every width is divided by the same factor so the sum comes to about that limit;
        /// sums within the limit come back unchanged, and nothing is enlarged. Example at 96 DPI:
        /// the limit is 666 px, a 700 px sum is 10500 twips, so the factor is 700/666 ≈ 1.051 and a
        /// 140 px column becomes 133.
        /// </summary>
        public int[] getStundenWidths()
        {
            int nColums = stundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] arReturn = new int[nColums];
            double actualWidth = 0;
            for (int i = 0; i < nColums; i++)
            {
                arReturn[i] = stundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                actualWidth = actualWidth + arReturn[i];
            }

            double maxWidth = twipsToPixel(10000, Orientation.Horizontal);

            if (pixelToTwips((int)actualWidth,Orientation.Horizontal)>10000)
            {
                double ratio = actualWidth / maxWidth;
                if (ratio != 0)
                {
                    for (int i = 0; i < nColums; i++)
                    {
                        arReturn[i] =(int)( arReturn[i]/ratio);
                    }
                }
            }
            return arReturn;
        }

        /// <summary>
        /// Same capping as getStundenWidths, applied to fachstundenGrid's columns.
        /// </summary>
        public int[] getFachstundenWidths()
        {
            int nColums = fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] arReturn = new int[nColums];
            double actualWidth = 0;
            for (int i = 0; i < nColums; i++)
            {
                arReturn[i] = fachstundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                actualWidth = actualWidth + arReturn[i];
            }

            double maxWidth = twipsToPixel(10000, Orientation.Horizontal);

            if (pixelToTwips((int)actualWidth,Orientation.Horizontal)>10000)
            {
                double ratio = actualWidth / maxWidth;
                if (ratio != 0)
                {
                    for (int i = 0; i < nColums; i++)
                    {
                        arReturn[i] = (int) (arReturn[i]/ratio);
                    }
                }
            }
            
            return arReturn;
        }

        /// <summary>
        /// Same capping as getStundenWidths, applied to wochentagsverteilungGrid's columns.
        /// </summary>
        public int[] getWochenstundenWidths()
        {
            int nColums = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] arReturn = new int[nColums];
            double actualWidth = 0;
            for (int i = 0; i < nColums; i++)
            {
                arReturn[i] = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                actualWidth = actualWidth + arReturn[i];
            }

            double maxWidth = twipsToPixel(10000, Orientation.Horizontal);

            if (pixelToTwips((int)actualWidth, Orientation.Horizontal) > 10000)
            {
                double ratio = actualWidth / maxWidth;
                if (ratio != 0)
                {
                    for (int i = 0; i < nColums; i++)
                    {
                        arReturn[i] = (int)(arReturn[i] / ratio);
                    }
                }
            }

            return arReturn;
        }

        /// <summary>
        /// Scales any width array so its entries sum to about 10000 twips in pixels, enlarging as
        /// well as shrinking, unlike the get*Widths methods. Integer arithmetic multiplies before
        /// dividing and truncates: at 96 DPI [100, 300] becomes 100*666/400 = 166 and 499. An empty
        /// array returns empty; a non-empty array summing to 0 throws DivideByZeroException.
        /// </summary>
        public int[] StretchWidths(int[] arrayToStretch)
        {
            int actualLength=0;
            int[] arrayReturn = new int[arrayToStretch.Length];
            for (int i = 0; i < arrayToStretch.Length; i++)
            {
                actualLength = actualLength + arrayToStretch[i];
            }
            for (int i = 0; i < arrayToStretch.Length; i++)
            {
                arrayReturn[i] = arrayToStretch[i] * twipsToPixel(10000, Orientation.Horizontal) / actualLength;
            }
            return arrayReturn;
        }
        #endregion

        /// <summary>
        /// Call after the data and series are in place. Setting the flag first unlocks updateCharts
        /// and the layout, which both return early otherwise. The layout pass must come before
        /// initColumnSize because the even column split is computed from the grid widths that the
        /// layout assigns.
        /// </summary>
        public void setInitDone()
        {
            this.initDone = true;
            this.updateCharts();
            this.timeChart1.Visible = true;
            this.fachstundenGrid.Visible = true;
            this.wochentagsverteilungGrid.Visible = true;
            VtrStatistikMainView_SizeChanged(null, null);
            initColumnSize();
        }

        /// <summary>
        /// Rebuilds stundenGrid with one header row plus a row per string (3 strings give 4 rows)
        /// and writes each string into column 0 from row 1. These column-0 values are what the
        /// selection sync compares with column 1 of fachstundenGrid.
        /// </summary>
        public void setTeacher(string[] teacher)
        {
            this.setStundenGridInfo(teacher.Length + 1);
            for (int i = 1; i <= teacher.Length; i++)
            {
                this.stundenGrid[i, 0] = teacher[i - 1];
            }
            this.stundenGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        /// <summary>
        /// Same as setTeacher for fachstundenGrid: a three-column layout from
        /// setFachStundenGridInfo, with the strings in column 0 from row 1 on.
        /// </summary>
        public void setClasses(string[] classes)
        {
            this.setFachStundenGridInfo(classes.Length + 1);
            for (int i = 1; i <= classes.Length; i++)
            {
                fachstundenGrid[i, 0] = classes[i - 1];
            }
            fachstundenGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        /// <summary>
        /// An index outside the current column range is ignored without error; the two setters
        /// below follow the same rule.
        /// </summary>
        public void setFachStundenGridColumnName(int Col, string sName)
        {
            if ((Col < 0) || (Col >= fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count))
            {
                return;
            }
            fachstundenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        public void setWochentagsverteilungGridColumnName(int Col, string sName)
        {
            if ((Col < 0) || (Col >= wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count))
            {
                return;
            }
            wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        public void setStundenGridColumnName(int Col, string sName)
        {
            if ((Col < 0) || (Col >= stundenGrid.c1FlexGridClassic1.ColumnCollection.Count))
            {
                return;
            }
            stundenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        /// <summary>
        /// Selects the teacher row whose column 0 equals column 1 of the selected class row,
        /// keeping the teacher grid's current column. The first match wins, and without a match the
        /// selection stays as it is. An empty column 1 in the selected class row also leaves the
        /// selection as it is.
        /// </summary>
        private void adaptStundenToFachstunden()
        {
            if (initDone)
            {
                int oldSelectionFachstunden;
                string value;
                oldSelectionFachstunden = fachstundenGrid.c1FlexGridClassic1.Selection.r1;
                object cell = fachstundenGrid.c1FlexGridClassic1.GetData(oldSelectionFachstunden, 1);
                if (cell == null)
                {
                    return;
                }
                value = cell.ToString();
                int rows = stundenGrid.c1FlexGridClassic1.Rows;
                // The search starts at row 1 and so skips the header row. String.Equals(object)
                // only matches a cell that holds a string, so cells of other types never count as
                // a match.
                for (int i = 1; i < rows; i++)
                {
                    if (value.Equals(stundenGrid.c1FlexGridClassic1.GetData(i, 0)))
                    {
                        stundenGrid.c1FlexGridClassic1.Select(i, stundenGrid.c1FlexGridClassic1.Selection.c1);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of adaptStundenToFachstunden: takes column 0 of the selected stundenGrid row and
        /// selects the first fachstundenGrid row whose column 1 equals it, keeping the current
        /// column. Here the search starts at row 0, the header row; without a match the selection
        /// stays as it is.
        /// </summary>
        private void adaptFachstundenToStunden()
        {
            if (initDone)
            {
                int oldSelectionStunden;
                string value;
                oldSelectionStunden = stundenGrid.c1FlexGridClassic1.Selection.r1;
                value = (stundenGrid.c1FlexGridClassic1.GetData(oldSelectionStunden, 0)).ToString();
                int rows = fachstundenGrid.c1FlexGridClassic1.Rows;
                for (int i = 0; i < rows; i++)
                {
                    if (value.Equals(fachstundenGrid.c1FlexGridClassic1.GetData(i, 1)))
                    {
                        fachstundenGrid.c1FlexGridClassic1.Select(i, fachstundenGrid.c1FlexGridClassic1.Selection.c1);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Fills column 1 of fachstundenGrid, the column the selection sync matches on. kv is
        /// written only when both arrays have the same length; otherwise column 1 is not written at
        /// all.
        /// </summary>
        public void setClasses(string[] classes, string[] kv)
        {
            setClasses(classes);
            if (classes.Length == kv.Length)
            {
                for (int i = 1; i <= classes.Length; i++)
                {
                    fachstundenGrid[i, 1] = kv[i - 1];
                }
            }
        }

        /// <summary>
        /// Sizes the weekday grid to one header row plus one row per entry in zeit, and two leading
        /// columns plus one per day (5 days give 7 columns). Column 0 takes the stunr numbers and
        /// column 1 the zeit strings; the header row takes the day names from column 2 on.
        /// </summary>
        public void setZeitraster(string[] zeit, string[] tage, int[] stunr)
        {
            wochentagsverteilungGrid.c1FlexGridClassic1.Rows = zeit.Length + 1;
            wochentagsverteilungGrid.c1FlexGridClassic1.Cols = tage.Length + 2;
            for (int i = 1; i <= zeit.Length; i++)
            {
                // stunr must hold at least zeit.Length entries, one per row.
                wochentagsverteilungGrid[i, 0] = stunr[i - 1].ToString();
                wochentagsverteilungGrid[i, 1] =zeit[i - 1];
            }
            for (int i = 2; i <= tage.Length + 1; i++)
            {
                wochentagsverteilungGrid[0, i] = tage[i - 2];
                // Each day column is 50 px wide, typed as Percentage and formatted with the
                // standard .NET "P1" percent format, which shows one decimal place.
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = 50;
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].DataType = typeof(Percentage);
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Format = "P1";
            }
            wochentagsverteilungGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        /// <summary>
        /// Redraws both charts from the stored series and pie strings, and does nothing
        /// before setInitDone.
        /// </summary>
        public void updateCharts()
        {
            if (initDone)
            {
                Series[] temp = timeSeries;
                timeChart1.fillChart(temp);
                Series temp2 = pieSeries;
                // Reads through the properties, so it redraws from the last stored values without
                // running their setters again.
                pieChart1.fillPieChart(temp2, pieStrings, pieStringsLang);
                pieChart1.setShadow();
            }
        }
        #region StundenGrid

        /// <summary>
        /// Selecting a row in either grid selects the matching row in the other, through the two
        /// adapt methods.
        /// </summary>
        private void fachstundenGrid_SelChange(object sender, EventArgs e)
        {
            this.adaptStundenToFachstunden();
        }

        private void stundenGrid_SelChange(object sender, EventArgs e)
        {
            this.adaptFachstundenToStunden();
        }
        private void wochentagsverteilungGrid_SelChange(object sender, EventArgs e)
        {
        }
        #endregion
        #region Chart Buttons

        /// <summary>
        /// Toggles the chart: collapsing shows arrowUp and expanding arrowDown, then the layout is
        /// rerun to close or reopen the gap. Before setInitDone the flag and image still change,
        /// but the layout call does nothing.
        /// </summary>
        private void timeChartButton_Click(object sender, EventArgs e)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikMainView));
            if (timeChartButtonVisible)
            {
                timeChart1.Visible = false;
                timeChartButton.Image = UntisFormsResource.arrowUp;
                timeChartButtonVisible = false;
            }
            else 
            {
                timeChart1.Visible = true;
                timeChartButton.Image = UntisFormsResource.arrowDown;
                timeChartButtonVisible = true;
            }
            this.VtrStatistikMainView_SizeChanged(null, null);
        }


        /// <summary>
        /// Same toggle as timeChartButton_Click, for fachstundenGrid.
        /// </summary>
        private void fachstundenButton_Click(object sender, EventArgs e)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikMainView));
            if (fachstundenButtonVisible)
            {
                fachstundenGrid.Visible = false;
                fachstundenButton.Image = UntisFormsResource.arrowUp;
                fachstundenButtonVisible = false;
            }
            else
            {
                fachstundenGrid.Visible = true;
                fachstundenButton.Image = UntisFormsResource.arrowDown;
                fachstundenButtonVisible = true;
            }
            VtrStatistikMainView_SizeChanged(null, null);
        }

        /// <summary>
        /// Same toggle as timeChartButton_Click, for wochentagsverteilungGrid.
        /// </summary>
        private void wochentagsverteilungButton_Click(object sender, EventArgs e)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikMainView));
            if (wochentagsverteilungButtonVisible)
            {
                wochentagsverteilungGrid.Visible = false;
                wochentagsverteilungButton.Image = UntisFormsResource.arrowUp;
                wochentagsverteilungButtonVisible = false;
            }
            else
            {
                wochentagsverteilungGrid.Visible = true;
                wochentagsverteilungButton.Image = UntisFormsResource.arrowDown;
                wochentagsverteilungButtonVisible = true;
            }
            VtrStatistikMainView_SizeChanged(null, null);
        }
        #endregion

        #region WhateverThese arefor
        /// <summary>
        /// Shows a tooltip only over data rows of column 2, the DoubleStack column. A null cell
        /// there leaves the tooltip as it was; anywhere else it is switched off and cleared.
        /// </summary>
        private void fachstundenGrid_MouseMove(object sender, MouseEventArgs e)
        {
            var ht = fachstundenGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);
            if (ht.Column == 2 && ht.Row > 0 && ht.Column >= 0 && ht.Row >= 0)
            {

                if (fachstundenGrid.c1FlexGridClassic1[ht.Row, ht.Column] != null)
                {
                    // The stack labels are the captions of three timeChart1 menu items, and the
                    // colours green, darkorange and red pair with them by position; the cell must
                    // hold a DoubleStack, which setFachStundenGridInfo declares for column 2.
                    string[] str = { this.timeChart1.fachPlanmäßigGehaltenToolStripMenuItem.Text, this.timeChart1.fachAußerPlanToolStripMenuItem.Text, this.timeChart1.fachNichtGehaltenToolStripMenuItem.Text };
                    string text = ((DoubleStack)fachstundenGrid.c1FlexGridClassic1[ht.Row, ht.Column]).ToString(str);
                    string[] s = { "green", "darkorange", "red" };
                    string s2 = ((DoubleStack)fachstundenGrid.c1FlexGridClassic1[ht.Row, ht.Column]).CreateToolTipString(text, s, '\n');
                    c1SuperTooltip1.SetToolTip(fachstundenGrid.c1FlexGridClassic1, s2);
                    c1SuperTooltip1.Active = true;
                }
            }
            else
            {
                c1SuperTooltip1.Active = false;
                c1SuperTooltip1.SetToolTip(fachstundenGrid.c1FlexGridClassic1, "");

            }
        }

        /// <summary>
        /// Shows a tooltip over any data-row cell that holds a Percentage. Other cells in data rows
        /// leave the tooltip as it was, and the header row switches it off.
        /// </summary>
        private void wochentagsverteilungGrid_MouseMove(object sender, MouseEventArgs e)
        {

            var ht = wochentagsverteilungGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);
            if (ht.Row > 0 && ht.Column >= 0 && ht.Row >= 0)
            {
                if ((wochentagsverteilungGrid.c1FlexGridClassic1[ht.Row, ht.Column] != null) && (wochentagsverteilungGrid.c1FlexGridClassic1[ht.Row, ht.Column] is Percentage))
                {
                    string text = ((Percentage)wochentagsverteilungGrid.c1FlexGridClassic1[ht.Row, ht.Column]).ToString();
                    c1SuperTooltip1.SetToolTip(wochentagsverteilungGrid.c1FlexGridClassic1, text);
                    c1SuperTooltip1.Active = true;
                }
            }
            else
            {
                c1SuperTooltip1.Active = false;
                c1SuperTooltip1.SetToolTip(wochentagsverteilungGrid.c1FlexGridClassic1, "");

            }
        }
        #endregion
        #region Strings
        public void setTimeChartButtonText(string text)
        {
            this.timeChartButton.Text = text;
        }

        public void setPieChartButtonText(string text)
        {
            pieChartButton.Text = text;
        }

        public void setFachstundenButtonText(string text)
        {
            fachstundenButton.Text = text;
        }

        public void setWochentagsverteilungButtonText(string text)
        {
            wochentagsverteilungButton.Text = text;
        }

        public void setStundenButtonText(string text)
        {
            this.stundenButton.Text = text;
        }

        public string GetTimeChartButtonText()
        {
            return this.timeChartButton.Text;
        }

        public string GetPieChartButtonText()
        {
            return pieChartButton.Text;
        }

        public string GetFachstundenButtonText()
        {
            return this.fachstundenButton.Text;
        }

        public string GetWochentagsverteilungButtonText()
        {
            return this.wochentagsverteilungButton.Text;
        }

        public string GetStundenButtonText()
        {
            return this.stundenButton.Text;
        }
        #endregion
        #region PixelToTwips and vice-versa
        /// <summary>
        /// Converts using 1440 twips per inch and the DPI of a Graphics created for this control:
        /// pixels = twips * DPI / 1440, truncated. At 96 DPI, 10000 twips give 666 px. An
        /// orientation other than the two tested leaves the DPI at 0 and returns 0.
        /// </summary>
        private int twipsToPixel(int twips, Orientation o)
        {
            float fPixel;
            Graphics g = this.CreateGraphics();
            float fScreenDpiX = g.DpiX;
            float fScreenDpiY = g.DpiY;
            float fDpi = 0;                                

            if (o == Orientation.Vertical)
            {
                fDpi = fScreenDpiY;
            }
            else if (o == Orientation.Horizontal)
            {
                fDpi = fScreenDpiX;                        
            }
            fPixel = (twips * fDpi) / 1440;	
            return (int)fPixel;
        }

        /// <summary>
        /// Inverse of twipsToPixel with the same DPI choice: at 96 DPI, 700 px give 700 * 1440 / 96
        /// = 10500 twips.
        /// </summary>
        private int pixelToTwips(int pixel, Orientation o)
        {
            int nTwips;
            Graphics g = this.CreateGraphics();
            float fScreenDpiX = g.DpiX;
            float fScreenDpiY = g.DpiY;
            float fDpi = 0;								

            // Lets find out pixels per inch	
            if (o == Orientation.Vertical)
            {
                fDpi = fScreenDpiY;
            }
            else if (o == Orientation.Horizontal)
            {
                fDpi = fScreenDpiX;							
            }
            nTwips = (int)(pixel * 1440 / fDpi);	
            return nTwips;
        }
        #endregion
        #region GridInfos
        //Info for stunden Grid
        public void setStundenGridInfo(int nRows)
        {
            // Replaces the GridInfo with a new one of nRows rows and 5 columns and hands it to
            // stundenGrid: column 0 holds text and columns 1 to 4 integers.
            this.m_stundenGridInfo = new GridInfo();
            this.m_stundenGridInfo.Rows = nRows;
            this.m_stundenGridInfo.Cols = 5;
            this.m_stundenGridInfo.ColumnTitles = new string[this.m_stundenGridInfo.Cols];
            this.m_stundenGridInfo.ColumnTypes = new Type[this.m_stundenGridInfo.Cols];
            this.m_stundenGridInfo.ColumnFormat = new string[this.m_stundenGridInfo.Cols];
            this.m_stundenGridInfo.ColumnTypes[0] = typeof(string);
            this.m_stundenGridInfo.ColumnTypes[1] = typeof(int);
            // "#;#;" uses the positive;negative;zero sections of .NET custom formats, so zero
            // shows as an empty cell and a negative value shows without its minus sign.
            this.m_stundenGridInfo.ColumnFormat[1] = "#;#;";
            this.m_stundenGridInfo.ColumnTypes[2] = typeof(int);
            this.m_stundenGridInfo.ColumnFormat[2] = "#;#;";
            this.m_stundenGridInfo.ColumnTypes[3] = typeof(int);
            this.m_stundenGridInfo.ColumnFormat[3] = "#;#;";
            this.m_stundenGridInfo.ColumnTypes[4] = typeof(int);
            this.m_stundenGridInfo.ColumnFormat[4] = "#;#;";
            this.stundenGrid.c1FlexGridClassic1.GridInfo = m_stundenGridInfo;
        }
        //Info for fachstunden Grid
        public void setFachStundenGridInfo(int nRows)
        {
            // Three columns: 0 and 1 text (column 1 is the one the selection sync matches on), and
            // 2 DoubleStack, which fachstundenGrid_MouseMove casts to and the grid draws as bars.
            this.m_fachStundenGridInfo = new GridInfo();
            this.m_fachStundenGridInfo.Rows = nRows;
            this.m_fachStundenGridInfo.Cols = 3;
            this.m_fachStundenGridInfo.ColumnTitles = new string[this.m_fachStundenGridInfo.Cols];
            this.m_fachStundenGridInfo.ColumnFormat = new string[this.m_fachStundenGridInfo.Cols];
            this.m_fachStundenGridInfo.ColumnTypes = new Type[this.m_fachStundenGridInfo.Cols];
            this.m_fachStundenGridInfo.ColumnTypes[0] = typeof(string);
            this.m_fachStundenGridInfo.ColumnTypes[1] = typeof(string);
            this.m_fachStundenGridInfo.ColumnTypes[2] = typeof(DoubleStack);
            this.fachstundenGrid.c1FlexGridClassic1.GridInfo = m_fachStundenGridInfo;
        }

        #endregion 

        /// <summary>
        /// Sets up the data sheet for the percentages of weekly utilization.
        /// </summary>
        /// <param name="arWochenVerteilung">A two-dimensional Array with percentages. The indices for the first dimension should match the row index, starting with "1".
        /// The array's second index should match the grid column index, starting with "2".
        /// Both arrays must use 0-based indexing.</param>
        public void setWochenVerteilung(double[,] arWochenVerteilung)
        {
            // Each value is wrapped in a new Percentage. The grid is not resized, so the array
            // must fit within the rows and columns that setZeitraster created.
            for (int i = 0; i < arWochenVerteilung.GetLength(0); i++)
            {
                for (int j = 0; j < arWochenVerteilung.GetLength(1); j++)
                {
                    wochentagsverteilungGrid[i + 1, j + 2] = new ValbeRa.Grid.Percentage(arWochenVerteilung[i, j]);
                }
            }
        }

        /// <summary>
        /// Same placement as the double overload, but stores the given Percentage objects as they
        /// are instead of wrapping values.
        /// </summary>
        public void setWochenVerteilung(ValbeRa.Grid.Percentage[,] arWochenVerteilung)
        {
            for (int i = 0; i < arWochenVerteilung.GetLength(0); i++)
            {
                for (int j = 0; j < arWochenVerteilung.GetLength(1); j++)
                {
                    wochentagsverteilungGrid[i + 1, j + 2] = arWochenVerteilung[i, j];
                }
            }
        }

        #region Color Stuff
        /// <summary>
        /// Applies the theme to all five buttons, the three grids and both charts. A single new
        /// CustomGridRenderer is shared by all three grids and replaces the one set in
        /// InitializeComponent; the theme is kept in m_CTheme.
        /// </summary>
        public void SetColors(VtrStatistikTheme theme)
        {
            fachstundenButton.BackColor = theme.CForeColor;
            
            pieChartButton.BackColor = theme.CForeColor;
            timeChartButton.BackColor = theme.CForeColor;
            wochentagsverteilungButton.BackColor = theme.CForeColor;
            stundenButton.BackColor = theme.CForeColor;

            CustomGridRenderer cRenderer = new CustomGridRenderer();
            cRenderer.SetColors(theme.CGridHeaderColor1, theme.CGridHeaderColor2);
            fachstundenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            fachstundenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            fachstundenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            fachstundenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            fachstundenGrid.c1FlexGridClassic1.Renderer = cRenderer;

            stundenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            stundenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            stundenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            stundenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            stundenGrid.c1FlexGridClassic1.Renderer = cRenderer;

            wochentagsverteilungGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            wochentagsverteilungGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            wochentagsverteilungGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            wochentagsverteilungGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            wochentagsverteilungGrid.c1FlexGridClassic1.Renderer = cRenderer;
            timeChart1.setColors(theme.CBackColor, theme.CForeColor);

            pieChart1.setColors(theme.CAlternateRowColor, theme.CForeColor);
            m_CTheme = theme;
        }
        #endregion

        void OnPieChartSegmentClicked(object o, PieSegmentClickedEventArgs e)
        {
            // Re-raises a pie segment click as AbsenceReasonFilter, carrying the segment's string
            // and the element type All.
            AbsenceReasonFilter(o, new AbsenceReasonFilterEventArgs(e.str,AbsenceReasonFilterEventArgs.AbsenceReasonElementType.All));
        }


        #region Comonents

        /// <summary>
        /// Raised by OnPieChartSegmentClicked for each click on a pie segment.
        /// </summary>
        public event AbsenceReasonFilterEventHandler AbsenceReasonFilter;
        #region VS generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components contains c1SuperTooltip1, which InitializeComponent creates with it as
            // container, so disposing it releases the tooltip; the child controls are disposed
            // through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            CellStyle cellStyle1;
            CellStyle focusStyle1;
            CustomGridRenderer cRenderer = new CustomGridRenderer();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikMainView));
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.pieChart1 = new ValbeRa.PieChart();
            this.stundenGrid = new ValbeRa.C1FlexGrid();
            this.wochentagsverteilungGrid = new ValbeRa.C1FlexGrid();
            this.fachstundenGrid = new ValbeRa.C1FlexGrid();
            this.timeChart1 = new ValbeRa.TimeChart();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.timeChartButton = new System.Windows.Forms.Button();
            this.fachstundenButton = new System.Windows.Forms.Button();
            this.wochentagsverteilungButton = new System.Windows.Forms.Button();
            this.stundenButton = new System.Windows.Forms.Button();
            this.pieChartButton = new System.Windows.Forms.Button();
            this.c1SuperTooltip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // pieChart1
            // 
            this.pieChart1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pieChart1.Location = new System.Drawing.Point(953, 122);
            this.pieChart1.Name = "pieChart1";
            this.pieChart1.Size = new System.Drawing.Size(381, 459);
            this.pieChart1.TabIndex = 7;
            // 
            // stundenGrid
            // 
            this.stundenGrid.Location = new System.Drawing.Point(567, 120);
            this.stundenGrid.Name = "stundenGrid";
            this.stundenGrid.Size = new System.Drawing.Size(366, 526);
            this.stundenGrid.TabIndex = 5;
            this.stundenGrid.Visible = true;
            this.stundenGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, this.stundenGrid.c1FlexGridClassic1.ColumnCollection.Count);
            this.stundenGrid.c1FlexGridClassic1.ColumnCollection.Add(5);
            cellStyle1 = this.stundenGrid.c1FlexGridClassic1.Styles.Alternate;
            cellStyle1.BackColor = Color.WhiteSmoke;
            focusStyle1 = this.stundenGrid.c1FlexGridClassic1.Styles.Focus;
            focusStyle1.BackColor = Color.FromArgb(((Int32)(((Byte)(255)))), ((Int32)(((Byte)(163)))), ((Int32)(((Byte)(199)))), ((Int32)(((Byte)(255)))));
            this.stundenGrid.c1FlexGridClassic1.Renderer = cRenderer;
            this.stundenGrid.c1FlexGridClassic1.SelChange += new System.EventHandler(this.stundenGrid_SelChange);
            this.stundenGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.stundenGrid.c1FlexGridClassic1.AfterResizeColumn += new RowColEventHandler(stundenGrid_ColResize);
            // 
            // wochentagsverteilungGrid
            // 
            this.wochentagsverteilungGrid.Location = new System.Drawing.Point(6, 695);
            this.wochentagsverteilungGrid.Name = "wochentagsverteilungGrid";
            this.wochentagsverteilungGrid.Size = new System.Drawing.Size(494, 212);
            this.wochentagsverteilungGrid.TabIndex = 2;
            cellStyle1 = this.wochentagsverteilungGrid.c1FlexGridClassic1.Styles.Alternate;
            cellStyle1.BackColor = Color.WhiteSmoke;
            focusStyle1 = this.wochentagsverteilungGrid.c1FlexGridClassic1.Styles.Focus;
            focusStyle1.BackColor = Color.FromArgb(((Int32)(((Byte)(255)))), ((Int32)(((Byte)(163)))), ((Int32)(((Byte)(199)))), ((Int32)(((Byte)(255)))));
            this.wochentagsverteilungGrid.c1FlexGridClassic1.Renderer = cRenderer;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.SelChange += new System.EventHandler(wochentagsverteilungGrid_SelChange);
            this.wochentagsverteilungGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.AfterResizeColumn += new RowColEventHandler(wochentagsverteilungGrid_ColResize);
            this.wochentagsverteilungGrid.c1FlexGridClassic1.MouseMove += wochentagsverteilungGrid_MouseMove;
            // 
            // fachstundenGrid
            // 
            this.fachstundenGrid.Location = new System.Drawing.Point(6, 434);
            this.fachstundenGrid.Name = "fachstundenGrid";
            this.fachstundenGrid.Size = new System.Drawing.Size(494, 212);
            this.fachstundenGrid.TabIndex = 1;
            this.fachstundenGrid.Visible = true;
            this.fachstundenGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, this.fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count);
            this.fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Add(3);
            cellStyle1 = this.fachstundenGrid.c1FlexGridClassic1.Styles.Alternate;
            cellStyle1.BackColor = Color.WhiteSmoke;
            focusStyle1 = this.fachstundenGrid.c1FlexGridClassic1.Styles.Focus;
            focusStyle1.BackColor = Color.FromArgb(((Int32)(((Byte)(255)))), ((Int32)(((Byte)(163)))), ((Int32)(((Byte)(199)))), ((Int32)(((Byte)(255)))));
            this.fachstundenGrid.c1FlexGridClassic1.Renderer = cRenderer;
            this.fachstundenGrid.c1FlexGridClassic1.SelChange += new System.EventHandler(fachstundenGrid_SelChange);
            this.fachstundenGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.fachstundenGrid.c1FlexGridClassic1.AfterResizeColumn += new RowColEventHandler(fachstundenGrid_ColResize);
            this.fachstundenGrid.c1FlexGridClassic1.MouseMove += fachstundenGrid_MouseMove;
            // 
            // timeChart1
            // 
            this.timeChart1.AutoScroll = true;
            this.timeChart1.difference = System.TimeSpan.Parse("00:00:00");
            this.timeChart1.Location = new System.Drawing.Point(6, 120);
            this.timeChart1.locked = false;
            this.timeChart1.Name = "timeChart1";
            this.timeChart1.Size = new System.Drawing.Size(560, 279);
            this.timeChart1.TabIndex = 0;
            this.timeChart1.timeChartScale = 1;
            this.timeChart1.zoomFactor = 1;
            this.timeChart1.Visible = true;
            // 
            // c1SuperTooltip1
            // 
            this.c1SuperTooltip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.c1SuperTooltip1.BackgroundGradient = C1.Win.C1SuperTooltip.BackgroundGradient.Default;
            this.c1SuperTooltip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.c1SuperTooltip1.IsBalloon = true;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = Color.Gainsboro;
            this.pictureBox5.Image = UntisFormsResource.arrowDown;
            this.pictureBox5.Location = new System.Drawing.Point(959, 104);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(10, 10);
            this.pictureBox5.TabIndex = 17;
            this.pictureBox5.TabStop = false;
            // 
            // timeChartButton
            // 
            this.timeChartButton.BackColor = Color.Gainsboro;
            this.timeChartButton.FlatStyle = FlatStyle.Popup;
            this.timeChartButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeChartButton.Image = UntisFormsResource.arrowDown;
            this.timeChartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.timeChartButton.Location = new System.Drawing.Point(7, 69);
            this.timeChartButton.Name = "timeChartButton";
            this.timeChartButton.Size = new System.Drawing.Size(200, 21);
            this.timeChartButton.TabIndex = 18;
            this.timeChartButton.Text = "#SET";
            this.timeChartButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.timeChartButton.UseVisualStyleBackColor = false;
            this.timeChartButton.Click += new System.EventHandler(this.timeChartButton_Click);
            // 
            // fachstundenButton
            // 
            this.fachstundenButton.BackColor = Color.Gainsboro;
            this.fachstundenButton.FlatStyle = FlatStyle.Popup;
            this.fachstundenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fachstundenButton.Image = UntisFormsResource.arrowDown;
            this.fachstundenButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fachstundenButton.Location = new System.Drawing.Point(7, 408);
            this.fachstundenButton.Name = "fachstundenButton";
            this.fachstundenButton.Size = new System.Drawing.Size(200, 21);
            this.fachstundenButton.TabIndex = 19;
            this.fachstundenButton.Text = "#SET";
            this.fachstundenButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fachstundenButton.UseVisualStyleBackColor = false;
            this.fachstundenButton.Click += new System.EventHandler(this.fachstundenButton_Click);
            // 
            // wochentagsverteilungButton
            // 
            this.wochentagsverteilungButton.BackColor = Color.Gainsboro;
            this.wochentagsverteilungButton.FlatStyle = FlatStyle.Popup;
            this.wochentagsverteilungButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wochentagsverteilungButton.Image = UntisFormsResource.arrowDown;
            this.wochentagsverteilungButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.wochentagsverteilungButton.Location = new System.Drawing.Point(7, 669);
            this.wochentagsverteilungButton.Name = "wochentagsverteilungButton";
            this.wochentagsverteilungButton.Size = new System.Drawing.Size(200, 21);
            this.wochentagsverteilungButton.TabIndex = 20;
            this.wochentagsverteilungButton.Text = "#SET";
            this.wochentagsverteilungButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.wochentagsverteilungButton.UseVisualStyleBackColor = false;
            this.wochentagsverteilungButton.Click += new System.EventHandler(this.wochentagsverteilungButton_Click);
            // 
            // stundenButton
            // 
            this.stundenButton.BackColor = Color.Gainsboro;
            this.stundenButton.FlatStyle = FlatStyle.Popup;
            this.stundenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stundenButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stundenButton.Location = new System.Drawing.Point(567, 98);
            this.stundenButton.Name = "stundenButton";
            this.stundenButton.Size = new System.Drawing.Size(200, 21);
            this.stundenButton.TabIndex = 21;
            this.stundenButton.Text = "#SET";
            this.stundenButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stundenButton.UseVisualStyleBackColor = false;
            this.stundenButton.Enabled = false;
            // 
            // pieChartButton
            // 
            this.pieChartButton.BackColor = Color.Gainsboro;
            this.pieChartButton.FlatStyle = FlatStyle.Popup;
            this.pieChartButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pieChartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pieChartButton.Location = new System.Drawing.Point(953, 98);
            this.pieChartButton.Name = "pieChartButton";
            this.pieChartButton.Size = new System.Drawing.Size(200, 21);
            this.pieChartButton.TabIndex = 22;
            this.pieChartButton.Text = "#SET";
            this.pieChartButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pieChartButton.UseVisualStyleBackColor = false;
            this.pieChartButton.Enabled = false;
            // 
            // VtrStatistikMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pieChartButton);
            this.Controls.Add(this.stundenButton);
            this.Controls.Add(this.wochentagsverteilungButton);
            this.Controls.Add(this.fachstundenButton);
            this.Controls.Add(this.timeChartButton);
            this.Controls.Add(this.pieChart1);
            this.Controls.Add(this.stundenGrid);
            this.Controls.Add(this.wochentagsverteilungGrid);
            this.Controls.Add(this.fachstundenGrid);
            this.Controls.Add(this.timeChart1);
            this.Name = "VtrStatistikMainView";
            this.Size = new System.Drawing.Size(1342, 910);
            this.SizeChanged += new System.EventHandler(this.VtrStatistikMainView_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
        #endregion
    }
}
