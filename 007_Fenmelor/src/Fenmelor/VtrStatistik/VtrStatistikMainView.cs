/*
 * A Windows Forms user control that shows statistics in three columns: a time chart stacked over a
 * class grid and a weekday grid on the left, a teacher grid in the middle and a pie chart on the
 * right. Callers fill it through setters that write grid rows, set grid layouts and hand series to
 * the charts, then call setInitDone. Until then, layout, chart refresh and the sync between the
 * class and teacher grid selections all do nothing. Each column's width is kept as a ratio of its
 * grid's width, so resizing the control rescales the columns. A click on a pie segment is passed
 * on as an AbsenceReasonFilter event.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Fenmelor.Forms.Controls;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.Lingua;
using Fenmelor.VtrStatistik.Events;

namespace Fenmelor.VtrStatistik {
    /// <summary>
    /// Control für die Anzeige einer VTR
    /// </summary>
    public class VtrStatistikMainView : UserControl {
        /// <summary>
        /// These fields belong to each instance of the view, so every view keeps its own series,
        /// ratios, selections, collapse state and init flag.
        /// </summary>
        protected System.Windows.Forms.DataVisualization.Charting.Series[] m_timeSeries;
        /// <summary>
        /// Single series drawn by the pie chart. Each pie setter redraws with whatever is stored at
        /// that moment, so set pieSeries, then pieStrings, then pieStringsLang if each redraw
        /// should include the earlier values.
        /// </summary>
        protected System.Windows.Forms.DataVisualization.Charting.Series m_pieSeries;
        protected String[] m_pieStrings;
        protected String[] m_pieStringsLang;
        protected int m_oldIndexFachstunden;
        protected int m_oldIndexWochenstunden;
        protected int m_oldIndexStunden;
        protected C1.Win.C1FlexGrid.CellStyle m_sOldOdd;
        protected C1.Win.C1FlexGrid.CellStyle m_sOldEven;
        protected C1.Win.C1FlexGrid.CellStyle m_sNew;
        /// <summary>
        /// Gates the layout, updateCharts and both selection-sync methods. It stays false until
        /// setInitDone sets it.
        /// </summary>
        protected bool m_initDone;

        /// <summary>
        /// Mindesthöhe des Controls
        /// </summary>
        protected int m_minHeight;

        /// <summary>
        /// Mindestbreite des Controls
        /// </summary>
        protected int m_minWidth;
        /// <summary>
        /// Pixel widths recorded by initColumnSize. The public properties let callers read or
        /// replace them, but the layout itself is driven only by the ratio arrays below.
        /// </summary>
        protected int[] m_fachstundenColumnWidths;
        protected int[] m_wochentagsverteilungColumnWidths;
        protected int[] m_stundenColumnWidths;
        /// <summary>
        /// Each entry is one column's width divided by a width of its grid, for example 0.25 for a
        /// 100 px column in 400 px. adaptColumnSize multiplies these back on every layout, and the
        /// ColResize handlers rewrite them after the user drags a column edge.
        /// </summary>
        protected double[] m_stundenRatios;
        protected double[] m_fachstundenRatios;
        protected double[] m_wochentagsverteilungRatios;
        /// <summary>
        /// True while the matching panel is expanded. The header buttons toggle these flags, and
        /// the layout counts them to share the left column's height.
        /// </summary>
        protected bool m_timeChartButtonVisible;
        protected bool m_fachstundenButtonVisible;
        protected bool m_wochentagsverteilungButtonVisible;
        /// <summary>
        /// Last theme passed to SetColors.
        /// </summary>
        private VtrStatistikTheme m_CTheme;

        /// <summary>
        /// Both dates are stored here and forwarded to the time chart by their property setters.
        /// </summary>
        protected DateTime m_startDate;
        protected DateTime m_endDate;
        public Fenmelor.Forms.Controls.TimeChart timeChart1;
        public C1FlexGridControl fachstundenGrid;
        public C1FlexGridControl wochentagsverteilungGrid;
        public C1FlexGridControl stundenGrid;
        public Fenmelor.Forms.Controls.PieChart pieChart1;
        /// <summary>
        /// Built by setStundenGridInfo and setFachStundenGridInfo, then assigned to their grids, so
        /// each always reflects the last call.
        /// </summary>
        protected GridInfo m_stundenGridInfo;
        protected GridInfo m_fachStundenGridInfo;
        public PrintDocument printDocument1;
        public PrintPreviewDialog printPreviewDialog1;
        private PictureBox pictureBox5;
        /// <summary>
        /// Header buttons above each panel. The first three collapse and expand their panel;
        /// stundenButton and pieChartButton are disabled in InitializeComponent and have no click
        /// handler.
        /// </summary>
        private Button timeChartButton;
        private Button fachstundenButton;
        private Button wochentagsverteilungButton;
        private Button stundenButton;
        private Button pieChartButton;
        private IContainer components;
        /// <summary>
        /// Shared by the MouseMove handlers of the class and weekday grids. Each handler either
        /// activates it with text for the hovered cell or deactivates and clears it.
        /// </summary>
        private C1.Win.C1SuperTooltip.C1SuperTooltip c1SuperTooltip1;

        private bool timeChartButtonVisible {
            get { return m_timeChartButtonVisible; }
            set { m_timeChartButtonVisible = value; }
        }
        private bool fachstundenButtonVisible {
            get { return m_fachstundenButtonVisible; }
            set { m_fachstundenButtonVisible = value; }
        }
        private bool wochentagsverteilungButtonVisible {
            get { return m_wochentagsverteilungButtonVisible; }
            set { m_wochentagsverteilungButtonVisible = value; }
        }

        private double[] stundenRatios { get { return m_stundenRatios; } set { m_stundenRatios = value; } }

        private double[] fachstundenRatios { get { return m_fachstundenRatios; } set { m_fachstundenRatios = value; } }

        private double[] wochentagsverteilungRatios {
            get { return m_wochentagsverteilungRatios; }
            set { m_wochentagsverteilungRatios = value; }
        }

        /// <summary>
        /// Filled by initColumnSize with one entry per grid column.
        /// </summary>
        public int[] fachstundenColumnWidths { get { return m_fachstundenColumnWidths; } set { m_fachstundenColumnWidths = value; } }

        public int[] wochentagsverteilungColumnWidths { get { return m_wochentagsverteilungColumnWidths; } set { m_wochentagsverteilungColumnWidths = value; } }

        public int[] stundenColumnWidths { get { return m_stundenColumnWidths; } set { m_stundenColumnWidths = value; } }

        /// <summary>
        /// Reading returns the stored array; updateCharts reads it back to refill the chart.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Series[] timeSeries {
            get { return m_timeSeries; }
            set {
                m_timeSeries = value;
                // Stored in this view's field and handed to the time chart, which is filled
                // immediately.
                timeChart1.series = value;
                timeChart1.fillChart(value);
            }
        }
        /// <summary>
        /// Calls the one-argument fillPieChart, so the stored label arrays are not passed on this
        /// redraw. updateCharts passes all three.
        /// </summary>
        public System.Windows.Forms.DataVisualization.Charting.Series pieSeries {
            get { return m_pieSeries; }
            set {
                m_pieSeries = value;
                pieChart1.fillPieChart(m_pieSeries);
                pieChart1.setShadow();
            }
        }
        /// <summary>
        /// Redraws with the stored series and these labels; pieStringsLang is not passed in this
        /// call.
        /// </summary>
        public String[] pieStrings {
            get { return m_pieStrings; }
            set {
                m_pieStrings = value;
                pieChart1.fillPieChart(m_pieSeries, m_pieStrings);
                pieChart1.setShadow();
            }
        }
        /// <summary>
        /// Redraws with all three stored values, the same call that updateCharts makes.
        /// </summary>
        public String[] pieStringsLang {
            get { return m_pieStringsLang; }
            set {
                m_pieStringsLang = value;
                pieChart1.fillPieChart(m_pieSeries, m_pieStrings, m_pieStringsLang);
                pieChart1.setShadow();
            }
        }
        private int oldIndexFachstunden {
            get { return m_oldIndexFachstunden; }
            set { m_oldIndexFachstunden = value; }
        }
        private int oldIndexWochenstunden {
            get { return m_oldIndexWochenstunden; }
            set { m_oldIndexWochenstunden = value; }
        }
        private int oldIndexStunden {
            get { return m_oldIndexStunden; }
            set { m_oldIndexStunden = value; }
        }
        private C1.Win.C1FlexGrid.CellStyle sOldOdd {
            get { return m_sOldOdd; }
            set { m_sOldOdd = value; }
        }
        private C1.Win.C1FlexGrid.CellStyle sOldEven {
            get { return m_sOldEven; }
            set { m_sOldEven = value; }
        }
        private C1.Win.C1FlexGrid.CellStyle sNew {
            get { return m_sNew; }
            set { m_sNew = value; }
        }
        /// <summary>
        /// The flag is also pushed to the time chart, so both share the same state.
        /// </summary>
        public bool initDone {
            get { return m_initDone; }
            set {
                m_initDone = value;
                timeChart1.initDone = value;
            }
        }
        private int minHeight {
            get { return m_minHeight; }
            set { m_minHeight = value; }
        }
        private int minWidth {
            get { return m_minWidth; }
            set { m_minWidth = value; }
        }
        /// <summary>
        /// Stored and forwarded to the time chart as its start; endDate below does the same for the
        /// end.
        /// </summary>
        public DateTime startDate {
            get { return m_startDate; }
            set {
                m_startDate = value;
                timeChart1.setStart(value);
            }
        }
        public DateTime endDate {
            get { return m_endDate; }
            set {
                m_endDate = value;
                timeChart1.setEnd(value);
            }
        }
        public string DateFormat { get; set; }

        /// <summary>
        /// Null until setStundenGridInfo or setFachStundenGridInfo runs; setTeacher and setClasses
        /// call these.
        /// </summary>
        public GridInfo stundenGridInfo { get { return m_stundenGridInfo; } }
        public GridInfo fachStundenGridInfo { get { return m_fachStundenGridInfo; } }

        public delegate void AbsenceReasonFilterEventHandler(object sender, AbsenceReasonFilterEventArgs e);

        /// <summary>
        /// Raised from OnPieChartSegmentClicked with the clicked segment's string.
        /// </summary>
        public event AbsenceReasonFilterEventHandler AbsenceReasonFilter;

        public VtrStatistikMainView() {
            // The field is set directly because the property setter also writes to timeChart1,
            // which only exists after InitializeComponent. Each instance starts with its own flag
            // cleared.
            m_initDone = false;
            InitializeComponent();

            oldIndexFachstunden = 1;
            oldIndexWochenstunden = 1;
            oldIndexStunden = 1;

            // This goes through the property now that timeChart1 exists, so the time chart's flag
            // is cleared as well.
            initDone = false;
            // The same 800×600 minimum that the layout applies with literal values.
            minHeight = 600;
            minWidth = 800;
            // All three collapsible panels start expanded, matching the down-arrow images set in
            // InitializeComponent.
            timeChartButtonVisible = true;
            fachstundenButtonVisible = true;
            wochentagsverteilungButtonVisible = true;
            oldIndexFachstunden = 1;
            oldIndexStunden = 1;
            oldIndexWochenstunden = 1;

            // Column dragging is switched off on all three grids, so the columns cannot be
            // reordered; the ratio and width arrays are indexed by column position.
            fachstundenGrid.c1FlexGridClassic1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;

            stundenGrid.c1FlexGridClassic1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;

            wochentagsverteilungGrid.c1FlexGridClassic1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            // The weekday grid draws its Percentage cells as brown bars, and the class grid draws
            // its DoubleStack column as stacked bars.
            wochentagsverteilungGrid.c1FlexGridClassic1.UseBarsForPercentages = true;
            wochentagsverteilungGrid.c1FlexGridClassic1.BarColor = Color.Brown;

            fachstundenGrid.c1FlexGridClassic1.UseBarsForStacks = true;

            // Pie clicks are routed to OnPieChartSegmentClicked, which raises AbsenceReasonFilter.
            pieChart1.PieSegmentClicked += OnPieChartSegmentClicked;
        }

        /// <summary>
        /// Runs after the user resizes a column and recomputes every ratio as column width over
        /// grid width, so later layouts keep the user's proportions. Example: columns of 50 and 150
        /// px in a 400 px grid store 0.125 and 0.375. stundenRatios must already hold at least one
        /// entry per column; initColumnSize and adaptColumnSize create it.
        /// </summary>
        private void stundenGrid_ColResize(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
            for( int i = 0; i < stundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++ ) {
                stundenRatios[i] = (double) stundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / (double) stundenGrid.c1FlexGridClassic1.Width;
            }
        }

        /// <summary>
        /// Same ratio capture as for the teacher grid, for the class grid.
        /// </summary>
        private void fachstundenGrid_ColResize(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
            for( int i = 0; i < fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++ ) {
                fachstundenRatios[i] = (double) fachstundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / (double) fachstundenGrid.c1FlexGridClassic1.Width;
            }
        }

        /// <summary>
        /// Same ratio capture, for the weekday grid.
        /// </summary>
        private void wochentagsverteilungGrid_ColResize(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
            for( int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++ ) {
                wochentagsverteilungRatios[i] = (double) wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width / (double) wochentagsverteilungGrid.c1FlexGridClassic1.Width;
            }
        }

        /// <summary>
        /// Places every panel and button by hand. Nothing happens before initDone. Width and height
        /// are clamped to at least 800×600, so below that size the panels keep their minimum size
        /// instead of shrinking.
        /// </summary>
        private void VtrStatistikMainView_SizeChanged(object sender, EventArgs e) {
            if( initDone ) {

                int currentWidth = this.Width;
                int currentHeight = this.Height;

                if( currentWidth < 800 ) {
                    currentWidth = 800;
                }
                if( currentHeight < 600 ) {
                    currentHeight = 600;
                }
                // Counts the expanded left-column panels; the count decides how the free height is
                // shared among the grids.
                int divisor = 0;
                if( timeChartButtonVisible ) {
                    divisor++;
                }
                if( fachstundenButtonVisible ) {
                    divisor++;
                }
                if( wochentagsverteilungButtonVisible ) {
                    divisor++;
                }
				const int amount = 2;

                int TopSpace1 = 20;
                int TopSpace2 = 50;
                const int ChartButtonHeight = 21;
                int HBorder = 5;
                int gridheight;

                // The width minus four borders, split into three equal columns: at 1342 px, (1342
                // - 2*2*5) / 3 = 440.
                int chartWidth = ( currentWidth - 2 * amount * HBorder ) / 3;

                timeChart1.Width = chartWidth;
                // One third of the height left after the top spaces (90), three button rows (63)
                // and two borders (10). At 910 px: (910 - 163) / 3 = 249.
                timeChart1.Height = ( currentHeight - ( 2 * TopSpace1 + TopSpace2 ) - 3 * ChartButtonHeight - amount * HBorder ) / 3;
                // The chart sits one button height below its button, and the button sits at
                // TopSpace2 + TopSpace1 = 70.
                timeChart1.Location = new Point( HBorder, TopSpace2 + TopSpace1 + ChartButtonHeight );

                timeChartButton.Location = new Point( HBorder, TopSpace2 + TopSpace1 );
                timeChartButton.Width = chartWidth;
                timeChartButton.Height = ChartButtonHeight;


                if( divisor == 0 ) {
                    gridheight = 0;
                }
                // With the time chart expanded, the grids share what remains after it. When
                // exactly one grid is also expanded (divisor 2) it gets all of that height;
                // otherwise each gets half. Example at 910 px with all expanded: (747 - 249) / 2 =
                // 249.
                if( timeChartButtonVisible ) {
                    if( divisor == 2 ) {
                        gridheight = ( currentHeight - ( 2 * TopSpace1 + TopSpace2 ) - 3 * ChartButtonHeight - amount * HBorder - timeChart1.Height );
                    }
                    else {
                        gridheight = ( currentHeight - ( 2 * TopSpace1 + TopSpace2 ) - 3 * ChartButtonHeight - amount * HBorder - timeChart1.Height )
                            / (2);
                    }
                }
                else if( divisor == 0 ) {
                    gridheight = 0;
                }
                else {
                    gridheight = ( currentHeight - ( 2 * TopSpace1 + TopSpace2 ) - 3 * ChartButtonHeight - amount * HBorder ) / divisor;
                }

                fachstundenGrid.Width = chartWidth;
                fachstundenGrid.Height = ( gridheight );
                // The grid goes below the time chart, one border and its own button.
                fachstundenGrid.Location = new Point( HBorder, TopSpace2 + TopSpace1 + ChartButtonHeight + timeChart1.Height + HBorder + ChartButtonHeight );

                fachstundenButton.Location = new Point( HBorder, TopSpace2 + TopSpace1 + ChartButtonHeight + timeChart1.Height + HBorder );
                fachstundenButton.Width = chartWidth;
                fachstundenButton.Height = ChartButtonHeight;

                //wenn oberer graph nicht sichtbar ist -> verschiebe nach oben
                if( !timeChartButtonVisible ) {
                    fachstundenGrid.Location = new Point( fachstundenGrid.Location.X, fachstundenGrid.Location.Y - timeChart1.Height );
                    fachstundenButton.Location = new Point( fachstundenButton.Location.X, fachstundenButton.Location.Y - timeChart1.Height );
                }


                wochentagsverteilungGrid.Width = chartWidth;
                wochentagsverteilungGrid.Height = ( gridheight );
                // The weekday panel is stacked below the class grid: its button follows gridheight
                // plus a border, and the grid follows one button height lower.
                wochentagsverteilungGrid.Location =
                    new Point( HBorder, TopSpace2 + TopSpace1 + ChartButtonHeight + timeChart1.Height + HBorder + ChartButtonHeight + gridheight + HBorder + ChartButtonHeight );

                wochentagsverteilungButton.Location =
                    new Point( HBorder, TopSpace2 + TopSpace1 + ChartButtonHeight + timeChart1.Height + HBorder + ChartButtonHeight + gridheight + HBorder );
                wochentagsverteilungButton.Width = chartWidth;
                wochentagsverteilungButton.Height = ChartButtonHeight;

                // wenn fachstundengraph nicht sichtbar ist -> bnach oben
                if( !fachstundenButtonVisible ) {
                    wochentagsverteilungGrid.Location =
                        new Point( wochentagsverteilungGrid.Location.X, wochentagsverteilungGrid.Location.Y - fachstundenGrid.Height );
                    wochentagsverteilungButton.Location = new Point( wochentagsverteilungButton.Location.X, wochentagsverteilungButton.Location.Y - fachstundenGrid.Height );
                }
                // wenn oberer graph nicht sichtbar ist -> nach oben
                if( !timeChartButtonVisible ) {
                    wochentagsverteilungGrid.Location =
                        new Point( wochentagsverteilungGrid.Location.X, wochentagsverteilungGrid.Location.Y - timeChart1.Height );
                    wochentagsverteilungButton.Location =
                        new Point( wochentagsverteilungButton.Location.X, wochentagsverteilungButton.Location.Y - timeChart1.Height );
                }

                // The teacher grid fills the middle column below its button: at 910 px, 910 - 50 -
                // 61 = 799 high.
                stundenGrid.Width = chartWidth;
                stundenGrid.Height = ( currentHeight - TopSpace2 - ( 2 * TopSpace1 + ChartButtonHeight ));
                stundenGrid.Location = new Point( HBorder + chartWidth + HBorder, TopSpace2 + TopSpace1 + ChartButtonHeight );

                stundenButton.Location = new Point( HBorder + chartWidth + HBorder, TopSpace2 + TopSpace1 );
                stundenButton.Width = chartWidth;
                stundenButton.Height = ChartButtonHeight;

                // The pie chart takes the same height in the right column, at x = 5 + 440 + 5 +
                // 440 + 5 = 895 for a 1342 px control.
                pieChart1.Width = chartWidth;
                pieChart1.Height = ( currentHeight - TopSpace2 - ( 2 * TopSpace1 + ChartButtonHeight ) );
                pieChart1.Location = new Point( HBorder + chartWidth + HBorder + chartWidth + HBorder, TopSpace2 + TopSpace1 + ChartButtonHeight );

                pieChartButton.Location = new Point( HBorder + chartWidth + HBorder + chartWidth + HBorder, TopSpace2 + TopSpace1 );
                pieChartButton.Width = chartWidth;
                pieChartButton.Height = 21;

                // Runs last because it reads the grid widths set above.
                adaptColumnSize();
            }
        }

        /// <summary>
        /// Sets each column to its stored ratio times its grid's usable width, which is the width
        /// minus one pixel per column and a 20 px margin (21 for the weekday grid). Example: a 440
        /// px teacher grid with 5 columns has 415 px usable, and a ratio of 0.2 gives 83 px. Called
        /// after every layout.
        /// </summary>
        public void adaptColumnSize() {
            int stundenColumnAmount = stundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int fachstundenColumnAmount = fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int wochentagsverteilungColumnAmount = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;

            double actualStundenWidth = stundenGrid.Width - stundenColumnAmount - 20;
            double actualFachstundenWidth = fachstundenGrid.c1FlexGridClassic1.Width - fachstundenColumnAmount - 20;
            double actualWochentagsverteilungWidth = wochentagsverteilungGrid.c1FlexGridClassic1.Width - wochentagsverteilungColumnAmount - 21;
            // All three arrays are created together, zero-filled, when fachstundenRatios is null.
            // On the first layout from setInitDone this happens just before initColumnSize
            // replaces them with real ratios.
            if( fachstundenRatios == null ) {
                fachstundenRatios = new double[fachstundenColumnAmount];
                stundenRatios = new double[stundenColumnAmount];
                wochentagsverteilungRatios = new double[wochentagsverteilungColumnAmount];
            }


            // Each ratio array needs at least as many entries as its grid has columns.
            for( int i = 0; i < stundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++ ) {
                stundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int) ( actualStundenWidth * stundenRatios[i] );
                }

            for( int i = 0; i < fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++ ) {
                fachstundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int) ( actualFachstundenWidth * fachstundenRatios[i] );
            }

            for( int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++ ) {
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int) ( actualWochentagsverteilungWidth * wochentagsverteilungRatios
                [i] );
            }
        }

        /// <summary>
        /// Setzt die Gr's richtig.
        /// </summary>
        public void initColumnSize() {

            // Gives each column an equal, rounded-down share of the usable width, applies it, and
            // records both the pixel width and the ratio for later layouts. Example: a 440 px
            // teacher grid with 5 columns has 415 px usable, so each column gets 83 px and a ratio
            // of 0.2. It reads the grid sizes, so it must run after the layout.
            int stundenColumnAmount = stundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int fachstundenColumnAmount = fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            // The weekday share is computed over one slot more than the column count, because
            // column 1 takes two slots; the arrays get that extra entry too.
            int wochentagsverteilungColumnAmount = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count + 1;

            double actualStundenWidth = stundenGrid.Width - stundenColumnAmount - 20;
            double actualFachstundenWidth = fachstundenGrid.c1FlexGridClassic1.Width - fachstundenColumnAmount - 20;
            double actualWochentagsverteilungWidth = wochentagsverteilungGrid.c1FlexGridClassic1.Width - wochentagsverteilungColumnAmount - 20;

            stundenRatios = new double[stundenColumnAmount];
            fachstundenRatios = new double[fachstundenColumnAmount];
            wochentagsverteilungRatios = new double[wochentagsverteilungColumnAmount];

            stundenColumnWidths = new int[stundenColumnAmount];
            fachstundenColumnWidths = new int[fachstundenColumnAmount];
            wochentagsverteilungColumnWidths = new int[wochentagsverteilungColumnAmount];

            for( int i = 0; i < stundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++ ) {
                stundenColumnWidths[i] = (int) ( Math.Floor( actualStundenWidth / stundenColumnAmount ) );
                stundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = stundenColumnWidths[i];
                stundenRatios[i] = stundenColumnWidths[i] / (actualStundenWidth);
            }

            for( int i = 0; i < fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++ ) {
                fachstundenColumnWidths[i] = (int) ( Math.Floor( actualFachstundenWidth / fachstundenColumnAmount ) );
                fachstundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = fachstundenColumnWidths[i];
                fachstundenRatios[i] = fachstundenColumnWidths[i] / (actualFachstundenWidth);
            }

            for( int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++ ) {
                // Column 1 holds the time text from setZeitraster and gets a double share.
                // Example: 420 px usable over 8 slots gives 52 px per slot, so column 1 is 104 px
                // and the others 52.
                if( i == 1 ) {
                    wochentagsverteilungColumnWidths[i] = 2 * (int) ( actualWochentagsverteilungWidth / wochentagsverteilungColumnAmount );
                    wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = wochentagsverteilungColumnWidths[i];
                    wochentagsverteilungRatios[i] = wochentagsverteilungColumnWidths[i] / (actualWochentagsverteilungWidth);
                }
                else {
                    wochentagsverteilungColumnWidths[i] = (int) ( actualWochentagsverteilungWidth / wochentagsverteilungColumnAmount );
                    wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = wochentagsverteilungColumnWidths[i];
                    wochentagsverteilungRatios[i] = wochentagsverteilungColumnWidths[i] / (actualWochentagsverteilungWidth);
                }
            }

        }

        /// <summary>
        /// Returns the current column widths. If their total exceeds 10000 twips at the screen's
        /// horizontal DPI, every width is divided by the same factor; otherwise the widths come
        /// back unchanged. Example at 96 DPI: the limit is 666 px, columns summing to 1000 px give
        /// a factor of 1000/666 ≈ 1.5, and a 300 px column becomes 199.
        /// </summary>
        public int[] getStundenWidths() {
            int cnt = stundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] tmp = new int[cnt];
            double sum = 0;
            for( int i = 0; i < cnt; i++ ) {
                tmp[i] = stundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                sum += tmp[i];
            }
            double fac = twipsToPixel( 10000, Orientation.Horizontal );
            if( pixelToTwips( (int) sum, Orientation.Horizontal ) > 10000 ) {
                double tmpFactor = ( sum / fac );
                if( tmpFactor != 0 ) {
                    for( int i = 0; i < cnt; i++ ) {
                        tmp[i] = (int) ( tmp[i] / tmpFactor );
                    }
                }
            }


            return tmp;

        }

        /// <summary>
        /// Same scaling as getStundenWidths, applied to the class grid's columns.
        /// </summary>
        public int[] getFachstundenWidths() {
            int cnt = fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] tmp = new int[cnt];
            double sum = 0;
            for( int i = 0; i < cnt; i++ ) {
                tmp[i] = fachstundenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                sum += tmp[i];
            }


            double fac = twipsToPixel( 10000, Orientation.Horizontal );
            if( pixelToTwips( (int) sum, Orientation.Horizontal ) > 10000 ) {
                double tmpFactor = ( sum / fac );
                if( tmpFactor != 0 ) {
                    for( int i = 0; i < cnt; i++ ) {
                        tmp[i] = (int) ( tmp[i] / tmpFactor );
                    }
                }
            }


            return tmp;
        }

        /// <summary>
        /// Same scaling as getStundenWidths, applied to the weekday grid's columns.
        /// </summary>
        public int[] getWochenstundenWidths() {
            int cnt = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int[] tmp = new int[cnt];
            double sum = 0;
            for( int i = 0; i < cnt; i++ ) {
                tmp[i] = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                sum += tmp[i];
            }

            double fac = twipsToPixel( 10000, Orientation.Horizontal );
            if( pixelToTwips( (int) sum, Orientation.Horizontal ) > 10000 ) {
                double tmpFactor = ( sum / fac );
                if( tmpFactor != 0 ) {
                    for( int i = 0; i < cnt; i++ ) {
                        tmp[i] = (int) ( tmp[i] / tmpFactor );
                    }
                }
            }

            return tmp;

        }

        /// <summary>
        /// Scales the widths so they sum to roughly the pixel equivalent of 10000 twips, enlarging
        /// small totals as well as shrinking large ones. Integer division floors each result: at 96
        /// DPI, widths 1, 1, 2 become 166, 166, 333. An empty array returns an empty array; a
        /// non-empty array summing to 0 throws DivideByZeroException.
        /// </summary>
        public int[] StretchWidths( int[] arrayToStretch ) {
            int sum = 0;
            int[] arrayStretched = new int[arrayToStretch.Length];
            for( int i = 0; i < arrayToStretch.Length; i++ ) {
                sum += arrayToStretch[i];
            }

            for( int i = 0; i < arrayToStretch.Length; i++ ) {
                arrayStretched[i] = ( ( arrayToStretch[i] ) * twipsToPixel( 10000, Orientation.Horizontal ) ) / ( sum );
            }
            return arrayStretched;
        }

        /// <summary>
        ///Initialisierung abgeschlossen
        /// </summary>
        public void setInitDone() {
            // The flag comes first because updateCharts and the layout do nothing while it is
            // false. The layout then sizes the grids, and initColumnSize runs last because it
            // reads those sizes.
            initDone = true;
            updateCharts();
            timeChart1.Visible = true;
            fachstundenGrid.Visible = true;
            wochentagsverteilungGrid.Visible = true;
            VtrStatistikMainView_SizeChanged( null, null );
            initColumnSize();
        }

        /// <summary>
        /// Lehrerarray setzen
        /// </summary>
        /// <param name="teacher"></param>
        public void setTeacher( String[] teacher ) {

            // Builds a teacher grid layout for one header row plus one row per name, then writes
            // the names into column 0 of rows 1 to n.
            setStundenGridInfo( teacher.Length + 1 );
            for( int i = 1; i <= teacher.Length; i++ ) {
                stundenGrid[i, 0] = teacher[i - 1];
            }


            stundenGrid.c1FlexGridClassic1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
        }

        /// <summary>
        /// Klassenarray setzen
        /// </summary>
        /// <param name="classes"></param>
        public void setClasses( String[] classes ) {

            // Builds a class grid layout for one header row plus one row per class, then writes
            // the classes into column 0 of rows 1 to n.
            setFachStundenGridInfo( classes.Length + 1 );
            for( int i = 1; i <= classes.Length; i++ ) {
                fachstundenGrid[i, 0] = classes[i - 1];
            }

            fachstundenGrid.c1FlexGridClassic1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
        }

        /// <summary>
        /// Spaltennamen der Fachstunden Tabelle setzen
        /// </summary>
        /// <param name="Col">Welche Spalte</param>
        /// <param name="sName">Welchen Namen</param>
        public void setFachStundenGridColumnName( int Col, String sName ) {
            // A column index outside the grid is ignored without error, as in the two setters
            // below.
            if( Col < 0 || Col >= fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count ) {
                return;
            }
            fachstundenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        /// <summary>
        /// Spaltennamen der WochentagsVerteilung Tabelle setzen
        /// </summary>
        /// <param name="Col">Welche Spalte</param>
        /// <param name="sName">Welchen Namen</param>
        public void setWochentagsverteilungGridColumnName( int Col, String sName ) {
            if( Col < 0 || Col >= wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count ) {
                return;
            }
            wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        /// <summary>
        /// Spaltennamen der Stunden Tabelle setzen
        /// </summary>
        /// <param name="Col">Welche Spalte</param>
        /// <param name="sName">Welchen Namen</param>
        public void setStundenGridColumnName( int Col, String sName ) {
            if( Col < 0 || Col >= stundenGrid.c1FlexGridClassic1.ColumnCollection.Count ) {
                return;
            }
            stundenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        /// <summary>
        /// Mediator function Klasse -> stunde
        /// </summary>
        private void adaptStundenToFachstunden() {
            if( initDone ) {
                // Takes the text in column 1 of the selected class row and selects the first
                // teacher row whose column 0 equals it, keeping the current column. With no match,
                // the teacher selection stays as it is, as it does when column 1 of the selected
                // row is empty.
                int fachStundenIndex = fachstundenGrid.c1FlexGridClassic1.Selection.r1;
                object stundenCell = fachstundenGrid.c1FlexGridClassic1.GetData( fachStundenIndex, 1 );
                if( stundenCell == null )
                    return;
                String stundenName = stundenCell.ToString();

                int stundenRows = stundenGrid.c1FlexGridClassic1.Rows;

                // Starts at row 1 so the header row is skipped. string.Equals(object) matches only
                // cells that hold a string with the same characters.
                for( int i = 1; i < stundenRows; i++ ) {
                    if( stundenName.Equals( stundenGrid.c1FlexGridClassic1.GetData( i, 0 ) ) ) {
                        stundenGrid.c1FlexGridClassic1.Select( i, stundenGrid.c1FlexGridClassic1.Selection.c1 );
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Mediator function Stunde -> Klasse
        /// </summary>
        private void adaptFachstundenToStunden() {
            // Takes the text in column 0 of the selected teacher row and selects the first class
            // row whose column 1 (filled from kv by setClasses) equals it, keeping the current
            // column. With no match, the class selection stays as it is.
            if( initDone ) {
                int stundenIndex = stundenGrid.c1FlexGridClassic1.Selection.r1;
                String className = stundenGrid.c1FlexGridClassic1.GetData( stundenIndex, 0 ).ToString();

                int fachstundenRows = fachstundenGrid.c1FlexGridClassic1.Rows;

                for( int i = 0; i < fachstundenRows; i++ ) {
                    if( className.Equals( fachstundenGrid.c1FlexGridClassic1.GetData( i, 1 ) ) ) {
                        fachstundenGrid.c1FlexGridClassic1.Select( i, fachstundenGrid.c1FlexGridClassic1.Selection.c1 );
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Klasse und Klassenlehrer Tabelle füllen
        /// </summary>
        /// <param name="classes">Klassenarray</param>
        /// <param name="kv">"Teacherarray</param>
        public void setClasses( String[] classes, String[] kv ) {
            setClasses( classes );
            // Column 1 is written only when both arrays have the same length; otherwise it is left
            // as setClasses(classes) left it. This column is what the selection sync compares
            // against teacher names.
            if( classes.Length == kv.Length ) {
                for( int i = 1; i <= classes.Length; i++ ) {
                    fachstundenGrid[i, 1] = kv[i - 1];
                }
            }
        }

        /// <summary>
        /// Tabelle mit freien Stunden initialisieren
        /// </summary>
        /// <param name="zeit">Freie Zeiten</param>
        /// <param name="tage">Tageslegende</param>
        /// <param name="stunr">Stundenummern</param>
        public void setZeitraster( String[] zeit, String[] tage, int[] stunr ) {
            // Sizes the grid to a header row plus one row per time slot, and to two label columns
            // plus one per day. Each row gets its lesson number in column 0 and its time text in
            // column 1; stunr needs at least zeit.Length entries.
            wochentagsverteilungGrid.c1FlexGridClassic1.Rows = zeit.Length + 1;
            wochentagsverteilungGrid.c1FlexGridClassic1.Cols = tage.Length + 2;
            for( int i = 1; i <= zeit.Length; i++ ) {
                wochentagsverteilungGrid[i, 0] = stunr[i - 1].ToString();
                wochentagsverteilungGrid[i, 1] = zeit[i - 1];
            }
            for( int i = 2; i <= tage.Length + 1; i++ ) {
                // Day captions go into row 0 from column 2 on. Each day column is 50 px wide,
                // typed Percentage and formatted P1; a later initColumnSize call replaces the
                // widths.
                wochentagsverteilungGrid[0, i] = tage[i - 2];
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = 50;
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].DataType = typeof( Percentage );
                wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Format = "P1";
            }
            wochentagsverteilungGrid.c1FlexGridClassic1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
        }

        /// <summary>
        /// Update aller Charts
        /// </summary>
        public void updateCharts() {
            // Refills both charts from the stored series and labels, and is skipped before
            // initDone. The pie receives all three stored values in a single call.
            if( initDone ) {

                System.Windows.Forms.DataVisualization.Charting.Series[] tmpTSeries = timeSeries;
                timeChart1.fillChart( tmpTSeries );

                System.Windows.Forms.DataVisualization.Charting.Series tmpPSeries = pieSeries;
                pieChart1.fillPieChart( tmpPSeries, pieStrings, pieStringsLang );
                pieChart1.setShadow();
            }
        }

        /// <summary>
        /// Class selection drives the teacher grid and teacher selection drives the class grid;
        /// both directions do nothing before initDone.
        /// </summary>
        private void fachstundenGrid_SelChange(object sender, EventArgs e) {
            adaptStundenToFachstunden();
        }

        private void stundenGrid_SelChange(object sender, EventArgs e) {
            adaptFachstundenToStunden();
        }

        private void wochentagsverteilungGrid_SelChange(object sender, EventArgs e) {
        }

        /// <summary>
        /// Toggles the panel and its flag, and shows the up arrow while collapsed and the down
        /// arrow while expanded. The layout then runs again so the panels below move up or back
        /// down; it only has an effect once initDone is true.
        /// </summary>
        private void timeChartButton_Click(object sender, EventArgs e) {
            if( timeChartButtonVisible ) {
                timeChart1.Visible = false;
                timeChartButton.Image = UntisFormsResource.arrowUp;
                timeChartButtonVisible = false;
            }
            else {
                timeChart1.Visible = true;
                timeChartButton.Image = UntisFormsResource.arrowDown;
                timeChartButtonVisible = true;
            }

            VtrStatistikMainView_SizeChanged( null, null );
        }

        /// <summary>
        /// The same toggle for the class grid; the weekday panel moves up by this grid's height
        /// while it is collapsed.
        /// </summary>
        private void fachstundenButton_Click(object sender, EventArgs e) {
            if( fachstundenButtonVisible ) {
                fachstundenGrid.Visible = false;
                fachstundenButton.Image = UntisFormsResource.arrowUp;
                fachstundenButtonVisible = false;
            }
            else {
                fachstundenGrid.Visible = true;
                fachstundenButton.Image = UntisFormsResource.arrowDown;
                fachstundenButtonVisible = true;
            }

            VtrStatistikMainView_SizeChanged( null, null );
        }

        /// <summary>
        /// The same toggle for the weekday grid, the last panel in the left column.
        /// </summary>
        private void wochentagsverteilungButton_Click(object sender, EventArgs e) {
            if( wochentagsverteilungButtonVisible ) {
                wochentagsverteilungGrid.Visible = false;
                wochentagsverteilungButton.Image = UntisFormsResource.arrowUp;
                wochentagsverteilungButtonVisible = false;
            }
            else {
                wochentagsverteilungGrid.Visible = true;
                wochentagsverteilungButton.Image = UntisFormsResource.arrowDown;
                wochentagsverteilungButtonVisible = true;
            }

            VtrStatistikMainView_SizeChanged( null, null );
        }

        /// <summary>
        /// Over a data row in column 2, which holds DoubleStack values, it builds a tooltip from
        /// three labels taken from the time chart's menu items, paired with green, dark orange and
        /// red and separated by newlines. An empty cell there leaves the tooltip as it was;
        /// anywhere else the tooltip is deactivated and cleared.
        /// </summary>
        private void fachstundenGrid_MouseMove(object sender, MouseEventArgs e) {
            var hi = fachstundenGrid.c1FlexGridClassic1.HitTest( e.X, e.Y );
            
            if( hi.Column == 2 && hi.Row > 0 && hi.Column >= 0 && hi.Row >= 0 ) {
                if( fachstundenGrid.c1FlexGridClassic1[hi.Row, hi.Column] != null ) {
                    String[] strArr = new String[] {timeChart1.fachPlanmäßigGehaltenToolStripMenuItem.Text, timeChart1.fachAußerPlanToolStripMenuItem.Text, timeChart1.fachNichtGehaltenToolStripMenuItem.Text};
                    String tmp = ( (DoubleStack) fachstundenGrid.c1FlexGridClassic1[hi.Row, hi.Column] ).ToString( strArr );
                    String tmpToolTipString = ( (DoubleStack) ( fachstundenGrid.c1FlexGridClassic1[hi.Row, hi.Column] ) ).CreateToolTipString( tmp, new String[] {"green", "darkorange", "red"
                 }, '\n' );
                    c1SuperTooltip1.SetToolTip( fachstundenGrid.c1FlexGridClassic1, tmpToolTipString );
                    c1SuperTooltip1.Active = true;
                }
            }
            else {
                c1SuperTooltip1.Active = false;
                c1SuperTooltip1.SetToolTip( fachstundenGrid.c1FlexGridClassic1, "" );
            }
        }

        private void wochentagsverteilungGrid_MouseMove(object sender, MouseEventArgs e) {
            var hi = wochentagsverteilungGrid.c1FlexGridClassic1.HitTest( e.X, e.Y );
            // In any data row, only cells holding a Percentage show their text. Other cells, such
            // as the lesson numbers and time strings, leave the tooltip unchanged, and the header
            // row deactivates and clears it.
            if( hi.Row > 0 && hi.Column >= 0 && hi.Row >= 0 ) {
                if( wochentagsverteilungGrid.c1FlexGridClassic1[hi.Row, hi.Column] != null &&
                    wochentagsverteilungGrid.c1FlexGridClassic1[hi.Row, hi.Column] is Percentage ) {
                    Object o = wochentagsverteilungGrid.c1FlexGridClassic1[hi.Row, hi.Column];
                    String tmp = o.ToString();
                    c1SuperTooltip1.SetToolTip( wochentagsverteilungGrid.c1FlexGridClassic1, tmp );
                    c1SuperTooltip1.Active = true;
                }
            }
            else {
                c1SuperTooltip1.Active = false;
                c1SuperTooltip1.SetToolTip( wochentagsverteilungGrid.c1FlexGridClassic1, "" );
            }
        }

        /// <summary>
        /// The captions start as LingNet texts set in InitializeComponent; these setters and the
        /// getters below replace and read them.
        /// </summary>
        public void setTimeChartButtonText( String text ) {
            timeChartButton.Text = text;
        }
        public void setPieChartButtonText( String text ) {
            pieChartButton.Text = text;
        }
        public void setFachstundenButtonText( String text ) {
            fachstundenButton.Text = text;
        }
        public void setWochentagsverteilungButtonText( String text ) {
            wochentagsverteilungButton.Text = text;
        }
        public void setStundenButtonText( String text ) {
            stundenButton.Text = text;
        }
        public String GetTimeChartButtonText() {
            return timeChartButton.Text;
        }
        public String GetPieChartButtonText() {
            return pieChartButton.Text;
        }
        public String GetFachstundenButtonText() {
            return fachstundenButton.Text;
        }
        public String GetWochentagsverteilungButtonText() {
            return wochentagsverteilungButton.Text;
        }
        public String GetStundenButtonText() {
            return stundenButton.Text;
        }
        /// <summary>
        /// Converts twips (1440 per inch) to pixels using the control's DPI for the given axis,
        /// truncating the result. At 96 DPI, 10000 twips give 666 px. A Graphics object is created
        /// and disposed on every call.
        /// </summary>
        private int twipsToPixel( int twips, Orientation o ) {
            Graphics g = this.CreateGraphics();

            float pixelsPerInchX, pixelsPerInchY;
            float resFac = 0;

            pixelsPerInchX = g.DpiX;
            pixelsPerInchY = g.DpiY;

            if( o == Orientation.Vertical ) {
                resFac = pixelsPerInchY;
            }
            if( o == Orientation.Horizontal ) {
                resFac = pixelsPerInchX;
            }

            int pixels = (int) ( ( twips * resFac ) / 1440.0f );
            g.Dispose();
            return pixels;
        }
        /// <summary>
        /// The inverse conversion: at 96 DPI, 1000 px give 1000 * 1440 / 96 = 15000 twips. The
        /// product is computed as an int before the float division.
        /// </summary>
        private int pixelToTwips( int pixel, Orientation o ) {
            Graphics g = this.CreateGraphics();

            float pixelsPerInchX, pixelsPerInchY;
            float resFac = 0;
            pixelsPerInchX = g.DpiX;
            pixelsPerInchY = g.DpiY;

            if( o == Orientation.Vertical ) {
                resFac = pixelsPerInchY;
            }
            if( o == Orientation.Horizontal ) {
                resFac = pixelsPerInchX;
            }

            int twips = (int) ( ( pixel * 1440 ) / resFac );
            g.Dispose();
            return twips;

        }

       /// <summary>
       /// The row count is passed in; the column count is fixed at 5, matching the five columns
       /// InitializeComponent creates. Column 0 holds strings and columns 1 to 4 are int with the
       /// format "#;#;".
       /// </summary>
       public void setStundenGridInfo(int nRows) {
           
           GridInfo gi = new GridInfo();
           gi.Rows = nRows;
           gi.Cols = 5;
           
           gi.ColumnTitles = new string [gi.Cols];
           gi.ColumnTypes = new Type[gi.Cols];
           gi.ColumnFormat = new string[gi.Cols];

           gi.ColumnTypes[0] = typeof(String);

           gi.ColumnTypes[1] = typeof(int);
           gi.ColumnFormat[1] = "#;#;";
           
           gi.ColumnTypes[2] = typeof( int );
           gi.ColumnFormat[2] = "#;#;";
           
           gi.ColumnTypes[3] = typeof( int );
           gi.ColumnFormat[3] = "#;#;";
           
           gi.ColumnTypes[4] = typeof( int );
           gi.ColumnFormat[4] = "#;#;";
           
           m_stundenGridInfo = gi;

           stundenGrid.c1FlexGridClassic1.GridInfo = m_stundenGridInfo;
           }

        /// <summary>
        /// Three columns: the class name, the class-teacher text that the selection sync compares,
        /// and a DoubleStack in column 2. That is the type the MouseMove handler casts to and the
        /// grid draws as stacked bars.
        /// </summary>
        public void setFachStundenGridInfo( int nRows ) {
            GridInfo gi = new GridInfo();
            gi.Rows = nRows;
            gi.Cols = 3;
            gi.ColumnTitles = new string[gi.Cols];
            gi.ColumnFormat = new string[gi.Cols];
            gi.ColumnTypes = new Type[gi.Cols];

            gi.ColumnTypes[0] = typeof( String );
            gi.ColumnTypes[1] = typeof( String );
            gi.ColumnTypes[2] = typeof( DoubleStack );
            m_fachStundenGridInfo = gi;

            fachstundenGrid.c1FlexGridClassic1.GridInfo = m_fachStundenGridInfo;
        }

        /// <summary>
        /// Array element [i, j] goes to grid row i + 1, column j + 2, past the header row and the
        /// two label columns from setZeitraster. Each value is wrapped in a Percentage, and the
        /// array must fit the rows and columns setZeitraster created.
        /// </summary>
        public void setWochenVerteilung(double[,] arWochenVerteilung) {
            for( int i = 0; i < arWochenVerteilung.GetLength( 0 ); i++ ) {
                for( int j = 0; j < arWochenVerteilung.GetLength( 1 ); j++ ) {
                    wochentagsverteilungGrid[i + 1, j + 2] = new Percentage( arWochenVerteilung[i, j] );
                }
            }
        }
       
        /// <summary>
        /// Same placement as the double overload, storing the given Percentage objects directly.
        /// </summary>
        public void setWochenVerteilung(Percentage[,] arWochenVerteilung) {
            for( int i = 0; i < arWochenVerteilung.GetLength( 0 ); i++ ) {
                for( int j = 0; j < arWochenVerteilung.GetLength( 1 ); j++ ) {
                    wochentagsverteilungGrid[i + 1, j + 2] = arWochenVerteilung[i, j];
                }
            }
        }

        /// <summary>
        /// Buttons take the theme's foreground color as their background. One renderer with the
        /// theme's header colors replaces the one from InitializeComponent and is shared by all
        /// three grids. The pie chart uses the alternate row color as its background color.
        /// </summary>
        public void SetColors( VtrStatistikTheme theme ) {
            fachstundenButton.BackColor = theme.CForeColor;
            pieChartButton.BackColor = theme.CForeColor;
            timeChartButton.BackColor = theme.CForeColor;
            wochentagsverteilungButton.BackColor = theme.CForeColor;
            stundenButton.BackColor = theme.CForeColor;

            CustomGridRenderer renderer = new CustomGridRenderer();
            renderer.SetColors( theme.CGridHeaderColor1, theme.CGridHeaderColor2 );

            fachstundenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            fachstundenGrid.SetAlternateRowColor( theme.CAlternateRowColor );
            fachstundenGrid.SetSelectedRowColor( theme.CSelectedRowColor );
            fachstundenGrid.SetSelectedCellColor( theme.CSelectedCellColor );

            fachstundenGrid.c1FlexGridClassic1.Renderer = renderer;

            stundenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            stundenGrid.SetAlternateRowColor( theme.CAlternateRowColor );
            stundenGrid.SetSelectedRowColor( theme.CSelectedRowColor );
            stundenGrid.SetSelectedCellColor( theme.CSelectedCellColor );
            stundenGrid.c1FlexGridClassic1.Renderer = renderer;

            wochentagsverteilungGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            wochentagsverteilungGrid.SetAlternateRowColor( theme.CAlternateRowColor );
            wochentagsverteilungGrid.SetSelectedRowColor( theme.CSelectedRowColor );
            wochentagsverteilungGrid.SetSelectedCellColor( theme.CSelectedCellColor );
            wochentagsverteilungGrid.c1FlexGridClassic1.Renderer = renderer;

            timeChart1.setColors( theme.CBackColor, theme.CForeColor );
            pieChart1.setColors( theme.CAlternateRowColor, theme.CForeColor );

            m_CTheme = theme;
        }

        /// <summary>
        /// Raises AbsenceReasonFilter with the clicked segment's string and element type All,
        /// passing the pie event's sender through as the sender.
        /// </summary>
        private void OnPieChartSegmentClicked(object o, Forms.Controls.PieSegmentClickedEventArgs e) {

            AbsenceReasonFilter( o, new AbsenceReasonFilterEventArgs( e.str, AbsenceReasonFilterEventArgs.AbsenceReasonElementType.All ) );
        }

        /// <summary>
        /// The components container holds the tooltip, which was created with it as its owner.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the child controls, gives the teacher grid five columns and the class grid
        /// three, sets captions from LingNet text ids, and wires the button clicks and SizeChanged.
        /// The grids' SelChange, AfterResizeColumn and MouseMove handlers are attached after
        /// ResumeLayout; the weekday grid keeps its default columns until setZeitraster resizes it.
        /// </summary>
        private void InitializeComponent() {
            CustomGridRenderer customGridRenderer1 = new CustomGridRenderer();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.components = new System.ComponentModel.Container();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.pieChart1 = new Fenmelor.Forms.Controls.PieChart();
            this.stundenGrid = new Fenmelor.Forms.UntisGrid.C1FlexGridControl();
            this.wochentagsverteilungGrid = new Fenmelor.Forms.UntisGrid.C1FlexGridControl();
            this.fachstundenGrid = new Fenmelor.Forms.UntisGrid.C1FlexGridControl();
            this.timeChart1 = new Fenmelor.Forms.Controls.TimeChart();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.timeChartButton = new System.Windows.Forms.Button();
            this.fachstundenButton = new System.Windows.Forms.Button();
            this.wochentagsverteilungButton = new System.Windows.Forms.Button();
            this.stundenButton = new System.Windows.Forms.Button();
            this.pieChartButton = new System.Windows.Forms.Button();
            this.c1SuperTooltip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip( this.components );
            ( (System.ComponentModel.ISupportInitialize) ( this.pictureBox5 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size( 0, 0 );
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size( 0, 0 );
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size( 400, 300 );
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // pieChart1
            // 
            this.pieChart1.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.pieChart1.Location = new System.Drawing.Point( 953, 122 );
            this.pieChart1.Name = "pieChart1";
            this.pieChart1.Size = new System.Drawing.Size( 381, 459 );
            this.pieChart1.TabIndex = 7;
            // 
            // stundenGrid
            // 
            this.stundenGrid.Location = new System.Drawing.Point( 567, 120 );
            this.stundenGrid.Name = "stundenGrid";
            this.stundenGrid.Size = new System.Drawing.Size( 366, 526 );
            this.stundenGrid.TabIndex = 5;
            this.stundenGrid.Visible = true;
            this.stundenGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange( 0, this.stundenGrid.c1FlexGridClassic1.ColumnCollection.Count );
            this.stundenGrid.c1FlexGridClassic1.ColumnCollection.Add( 5 );
            this.stundenGrid.c1FlexGridClassic1.Styles.Alternate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.stundenGrid.c1FlexGridClassic1.Styles.Focus.BackColor = System.Drawing.Color.FromArgb( 255, 163, 199, 255 );
            this.stundenGrid.c1FlexGridClassic1.Renderer = customGridRenderer1;
            this.stundenGrid.c1FlexGridClassic1.ColumnCollection[0].Caption = LingNet.Instance.Txt( 6021, 1 );
            this.stundenGrid.c1FlexGridClassic1.ColumnCollection[1].Caption = LingNet.Instance.Txt( 19175 );
            this.stundenGrid.c1FlexGridClassic1.ColumnCollection[2].Caption = LingNet.Instance.Txt( 22101, 5 );
            this.stundenGrid.c1FlexGridClassic1.ColumnCollection[3].Caption = LingNet.Instance.Txt( 22272, 2 );
            this.stundenGrid.c1FlexGridClassic1.ColumnCollection[4].Caption = LingNet.Instance.Txt( 22270, 4 );
            // 
            // wochentagsverteilungGrid
            // 
            this.wochentagsverteilungGrid.Location = new System.Drawing.Point( 6, 695 );
            this.wochentagsverteilungGrid.Name = "wochentagsverteilungGrid";
            this.wochentagsverteilungGrid.Size = new System.Drawing.Size( 494, 212 );
            this.wochentagsverteilungGrid.TabIndex = 2;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.Styles.Alternate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.Styles.Focus.BackColor = System.Drawing.Color.FromArgb( 255, 163, 199, 255 );
            this.wochentagsverteilungGrid.c1FlexGridClassic1.Renderer = customGridRenderer1;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[0].Caption = LingNet.Instance.Txt( 9035, 2 );
            // 
            // fachstundenGrid
            // 
            this.fachstundenGrid.Location = new System.Drawing.Point( 6, 434 );
            this.fachstundenGrid.Name = "fachstundenGrid";
            this.fachstundenGrid.Size = new System.Drawing.Size( 494, 212 );
            this.fachstundenGrid.TabIndex = 1;
            this.fachstundenGrid.Visible = true;
            this.fachstundenGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange( 0, this.fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Count );
            this.fachstundenGrid.c1FlexGridClassic1.ColumnCollection.Add( 3 );
            this.fachstundenGrid.c1FlexGridClassic1.Styles.Alternate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fachstundenGrid.c1FlexGridClassic1.Styles.Focus.BackColor = System.Drawing.Color.FromArgb( 255, 163, 199, 255 );
            this.fachstundenGrid.c1FlexGridClassic1.Renderer = customGridRenderer1;
            this.fachstundenGrid.c1FlexGridClassic1.ColumnCollection[0].Caption = LingNet.Instance.Txt( 6030 );
            this.fachstundenGrid.c1FlexGridClassic1.ColumnCollection[1].Caption = LingNet.Instance.Txt( 11215, 2 );
            this.fachstundenGrid.c1FlexGridClassic1.ColumnCollection[2].Caption = LingNet.Instance.Txt( 19934 );
            // 
            // timeChart1
            // 
            this.timeChart1.AutoScroll = true;
            this.timeChart1.difference = System.TimeSpan.Parse( "00:00:00" );
            this.timeChart1.Location = new System.Drawing.Point( 6, 120 );
            this.timeChart1.locked = false;
            this.timeChart1.Name = "timeChart1";
            this.timeChart1.Size = new System.Drawing.Size( 560, 279 );
            this.timeChart1.TabIndex = 0;
            this.timeChart1.timeChartScale = 1;
            this.timeChart1.zoomFactor = 1;
            this.timeChart1.Visible = true;
            // 
            // c1SuperTooltip1
            // 
            this.c1SuperTooltip1.BackColor = System.Drawing.Color.FromArgb( ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 255 ) ) ) ), ( (int) ( ( (byte) ( 192 ) ) ) ) );
            this.c1SuperTooltip1.BackgroundGradient = C1.Win.C1SuperTooltip.BackgroundGradient.None;
            this.c1SuperTooltip1.Font = new System.Drawing.Font( "Tahoma", 8F );
            this.c1SuperTooltip1.IsBalloon = true;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Gainsboro;
            this.pictureBox5.Image = UntisFormsResource.arrowDown;
            this.pictureBox5.Location = new System.Drawing.Point( 959, 104 );
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size( 10, 10 );
            this.pictureBox5.TabIndex = 17;
            this.pictureBox5.TabStop = false;
            // 
            // timeChartButton
            // 
            this.timeChartButton.BackColor = System.Drawing.Color.Gainsboro;
            this.timeChartButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.timeChartButton.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.timeChartButton.Image = UntisFormsResource.arrowDown;
            this.timeChartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.timeChartButton.Location = new System.Drawing.Point( 7, 69 );
            this.timeChartButton.Name = "timeChartButton";
            this.timeChartButton.Size = new System.Drawing.Size( 200, 21 );
            this.timeChartButton.TabIndex = 18;
            this.timeChartButton.Text = LingNet.Instance.Txt( 22125, 6 );
            this.timeChartButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.timeChartButton.UseVisualStyleBackColor = false;
            this.timeChartButton.Click += new System.EventHandler( this.timeChartButton_Click );
            // 
            // fachstundenButton
            // 
            this.fachstundenButton.BackColor = System.Drawing.Color.Gainsboro;
            this.fachstundenButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fachstundenButton.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.fachstundenButton.Image = UntisFormsResource.arrowDown;
            this.fachstundenButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fachstundenButton.Location = new System.Drawing.Point( 7, 408 );
            this.fachstundenButton.Name = "fachstundenButton";
            this.fachstundenButton.Size = new System.Drawing.Size( 200, 21 );
            this.fachstundenButton.TabIndex = 19;
            this.fachstundenButton.Text = LingNet.Instance.Txt( 19934 );
            this.fachstundenButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fachstundenButton.UseVisualStyleBackColor = false;
            this.fachstundenButton.Click += new System.EventHandler( this.fachstundenButton_Click );
            // 
            // wochentagsverteilungButton
            // 
            this.wochentagsverteilungButton.BackColor = System.Drawing.Color.Gainsboro;
            this.wochentagsverteilungButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.wochentagsverteilungButton.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.wochentagsverteilungButton.Image = UntisFormsResource.arrowDown;
            this.wochentagsverteilungButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.wochentagsverteilungButton.Location = new System.Drawing.Point( 7, 669 );
            this.wochentagsverteilungButton.Name = "wochentagsverteilungButton";
            this.wochentagsverteilungButton.Size = new System.Drawing.Size( 200, 21 );
            this.wochentagsverteilungButton.TabIndex = 20;
            this.wochentagsverteilungButton.Text = LingNet.Instance.Txt( 19935 );
            this.wochentagsverteilungButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.wochentagsverteilungButton.UseVisualStyleBackColor = false;
            this.wochentagsverteilungButton.Click += new System.EventHandler( this.wochentagsverteilungButton_Click );
            // 
            // stundenButton
            // 
            this.stundenButton.BackColor = System.Drawing.Color.Gainsboro;
            this.stundenButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.stundenButton.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.stundenButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stundenButton.Location = new System.Drawing.Point( 567, 98 );
            this.stundenButton.Name = "stundenButton";
            this.stundenButton.Size = new System.Drawing.Size( 200, 21 );
            this.stundenButton.TabIndex = 21;
            this.stundenButton.Text = LingNet.Instance.Txt( 19936 );
            this.stundenButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.stundenButton.UseVisualStyleBackColor = false;
            this.stundenButton.Enabled = false;
            // 
            // pieChartButton
            // 
            this.pieChartButton.BackColor = System.Drawing.Color.Gainsboro;
            this.pieChartButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pieChartButton.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.pieChartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.pieChartButton.Location = new System.Drawing.Point( 953, 98 );
            this.pieChartButton.Name = "pieChartButton";
            this.pieChartButton.Size = new System.Drawing.Size( 200, 21 );
            this.pieChartButton.TabIndex = 22;
            this.pieChartButton.Text = LingNet.Instance.Txt( 22102, 2 );
            this.pieChartButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pieChartButton.UseVisualStyleBackColor = false;
            this.pieChartButton.Enabled = false;
            // 
            // VtrStatistikMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.pieChartButton );
            this.Controls.Add( this.stundenButton );
            this.Controls.Add( this.wochentagsverteilungButton );
            this.Controls.Add( this.fachstundenButton );
            this.Controls.Add( this.timeChartButton );
            this.Controls.Add( this.pieChart1 );
            this.Controls.Add( this.stundenGrid );
            this.Controls.Add( this.wochentagsverteilungGrid );
            this.Controls.Add( this.fachstundenGrid );
            this.Controls.Add( this.timeChart1 );
            this.Name = "VtrStatistikMainView";
            this.Size = new System.Drawing.Size( 1342, 910 );
            this.SizeChanged += new System.EventHandler( this.VtrStatistikMainView_SizeChanged );
            ( (System.ComponentModel.ISupportInitialize) ( this.pictureBox5 ) ).EndInit();
            this.ResumeLayout( false );

            this.stundenGrid.c1FlexGridClassic1.SelChange += new System.EventHandler( this.stundenGrid_SelChange );
            this.stundenGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.stundenGrid.c1FlexGridClassic1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler( this.stundenGrid_ColResize );
            this.wochentagsverteilungGrid.c1FlexGridClassic1.SelChange += new System.EventHandler( this.wochentagsverteilungGrid_SelChange );
            this.wochentagsverteilungGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler( this.wochentagsverteilungGrid_ColResize );
            this.wochentagsverteilungGrid.c1FlexGridClassic1.MouseMove += new System.Windows.Forms.MouseEventHandler( this.wochentagsverteilungGrid_MouseMove );
            this.fachstundenGrid.c1FlexGridClassic1.SelChange += new System.EventHandler( this.fachstundenGrid_SelChange );
            this.fachstundenGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.fachstundenGrid.c1FlexGridClassic1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler( this.fachstundenGrid_ColResize );
            this.fachstundenGrid.c1FlexGridClassic1.MouseMove += new System.Windows.Forms.MouseEventHandler( this.fachstundenGrid_MouseMove );
        }
    }
}
