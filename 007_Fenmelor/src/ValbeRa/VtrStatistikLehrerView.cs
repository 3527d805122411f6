using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using ValbeRa.Events;
using ValbeRa.Grid;

namespace ValbeRa
{
	public class VtrStatistikLehrerView : UserControl
	{
		public delegate void AbsenceReasonFilterEventHandler(object sender, AbsenceReasonFilterEventArgs e);
		public delegate void LehrerChangedEventHandler(object sender, LehrerChangedEventArgs e);

		public TimeChart timeChart1;
		public C1FlexGrid fachvertretungenGrid;
		public C1FlexGrid wochentagsverteilungGrid;
		public System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label1;
		private StringAsDateComparer myComparer;
		protected bool m_initDone;
		protected Series[] m_timeSeries;
		protected Series m_pieSeries;
		protected string[] m_pieStrings;
		protected string[] m_pieStringsLang;
		protected Hashtable m_pieHashTable;
		protected Hashtable m_timeHashTable;
		protected Hashtable m_fachstundenHashTable;
		protected Hashtable m_verursachteVtrHashTable;
		protected Hashtable m_gehalteneVtrHashTable;
		protected int m_oldIndexFachstunden;
		protected int m_oldIndexWochenstunden;
		protected int m_oldIndexVerursachteVertretungen;
		protected int m_oldIndexGehalteneVertretungen;
		protected C1.Win.C1FlexGrid.CellStyle m_sOldOdd;
		protected C1.Win.C1FlexGrid.CellStyle m_sOldEven;
		protected C1.Win.C1FlexGrid.CellStyle m_sNew;
		protected int[] m_fachstundenColumnWidths;
		protected int[] m_wochentagsverteilungColumnWidths;
		protected int[] m_verursachteVertretungenColumnWidths;
		protected int[] m_gehalteneVertretungenColumnWidths;
		protected double[] m_fachvertretungenRatios;
		protected double[] m_verursachteVertretungenRatios;
		protected double[] m_gehalteneVertretungenRatios;
		protected double[] m_wochentagsverteilungRatios;
		protected bool m_timeChartButtonVisible;
		protected bool m_fachvertretungenButtonVisible;
		protected bool m_wochentagsverteilungButtonVisible;
		protected bool m_pieChartButtonVisible;
		protected bool m_vertretungenButtonVisible;
		private C1.Win.C1SuperTooltip.C1SuperTooltip c1SuperTooltip1;
		private VtrStatistikTheme m_CTheme;
		protected DateTime m_startDate;
		protected DateTime m_endDate;
		public TabControlGP tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		public System.Windows.Forms.TextBox verursachteFusszeile;
		public C1FlexGrid verursachteVertretungenGrid;
		private System.Windows.Forms.TabPage tabPage2;
		public System.Windows.Forms.TextBox gehalteneFusszeile;
		public C1FlexGrid gehalteneVertretungenGrid;
		public System.Windows.Forms.Label label7;
		public PieChart pieChart1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Button timeChartButton;
		private System.Windows.Forms.Button fachvertretungenButton;
		private System.Windows.Forms.Button wochentagsverteilungButton;
		private System.Windows.Forms.Button vertretungenButton;
		private System.Windows.Forms.Button pieChartButton;
		private System.ComponentModel.IContainer components;

        private LehrerChangedEventHandler lehrerChangedHandler;
		/// <summary>
		///  A custom event that gets fired when the selection in the
		///  combobox control changes.
        /// </summary>
		public event LehrerChangedEventHandler LehrerChanged
		{
			add
			{
				LehrerChangedEventHandler handlerLocal = lehrerChangedHandler;
				LehrerChangedEventHandler handlerCompare;
				do
				{
					handlerCompare = handlerLocal;
					LehrerChangedEventHandler handlerCombine = (LehrerChangedEventHandler)System.Delegate.Combine(handlerCompare, value);
					handlerLocal = System.Threading.Interlocked.CompareExchange<LehrerChangedEventHandler>(ref lehrerChangedHandler, handlerCombine, handlerCompare);
				}
				while ((object)handlerLocal != (object)handlerCompare);
			}
			remove
			{
				LehrerChangedEventHandler handlerLocal = lehrerChangedHandler;
				LehrerChangedEventHandler handlerCompare;
				do
				{
					handlerCompare = handlerLocal;
					LehrerChangedEventHandler handlerRemove = (LehrerChangedEventHandler)System.Delegate.Remove(handlerCompare, value);
					handlerLocal = System.Threading.Interlocked.CompareExchange<LehrerChangedEventHandler>(ref lehrerChangedHandler, handlerRemove, handlerCompare);
				}
				while ((object)handlerLocal != (object)handlerCompare);
			}
		}

        private AbsenceReasonFilterEventHandler absenceReasonFilterHandler;
		/// <summary>
		///  A custom event that gets fired when a pie chart segment is clicked.
        /// </summary>
		public event AbsenceReasonFilterEventHandler AbsenceReasonFilter
		{
			add
			{
				AbsenceReasonFilterEventHandler handlerLocal = absenceReasonFilterHandler;
				AbsenceReasonFilterEventHandler handlerCompare;
				do
				{
					handlerCompare = handlerLocal;
					AbsenceReasonFilterEventHandler handlerCombine = (AbsenceReasonFilterEventHandler)System.Delegate.Combine(handlerCompare, value);
					handlerLocal = System.Threading.Interlocked.CompareExchange<AbsenceReasonFilterEventHandler>(ref absenceReasonFilterHandler, handlerCombine, handlerCompare);
				}
				while ((object)handlerLocal != (object)handlerCompare);
			}
			remove
			{
				AbsenceReasonFilterEventHandler handlerLocal = absenceReasonFilterHandler;
				AbsenceReasonFilterEventHandler handlerCompare;
				do
				{
					handlerCompare = handlerLocal;
					AbsenceReasonFilterEventHandler handlerRemove = (AbsenceReasonFilterEventHandler)System.Delegate.Remove(handlerCompare, value);
					handlerLocal = System.Threading.Interlocked.CompareExchange<AbsenceReasonFilterEventHandler>(ref absenceReasonFilterHandler, handlerRemove, handlerCompare);
				}
				while ((object)handlerLocal != (object)handlerCompare);
			}

		}


        // Api
		/// <summary>
		///  Set the strings for the lower pie chart legend. They are displayed instead
		///  of the strings of pieStrings, if MouseOver is true.
        /// </summary>
		/// <value>  The new strings that should appear. Must be of the same size as
		///   pieStrings.
		/// </value>
		public string[] pieStringsLang
		{
			set
			{
				m_pieStringsLang = value;
				pieChart1.fillPieChart(m_pieSeries, m_pieStrings, m_pieStringsLang);
				pieChart1.setShadow();
			}
			get { return m_pieStringsLang; }
		}
		private bool pieChartButtonVisible
		{
			set { m_pieChartButtonVisible = value; }
			get { return m_pieChartButtonVisible; }
		}
		private bool vertretungenButtonVisible
		{
			set { m_vertretungenButtonVisible = value; }
			get { return m_vertretungenButtonVisible; }
		}
		private bool timeChartButtonVisible
		{
			set { m_timeChartButtonVisible = value; }
			get { return m_timeChartButtonVisible; }
		}
		private bool fachvertretungenButtonVisible
		{
			set { m_fachvertretungenButtonVisible = value; }
			get { return m_fachvertretungenButtonVisible; }
		}
		private bool wochentagsverteilungButtonVisible
		{
			set { m_wochentagsverteilungButtonVisible = value; }
			get { return m_wochentagsverteilungButtonVisible; }
		}
		private double[] fachvertretungenRatios
		{
			set { m_fachvertretungenRatios = value; }
			get { return m_fachvertretungenRatios; }
		}
		private double[] verursachteVertretungenRatios
		{
			set { m_verursachteVertretungenRatios = value; }
			get { return m_verursachteVertretungenRatios; }
		}
		private double[] gehalteneVertretungenRatios
		{
			set { m_gehalteneVertretungenRatios = value; }
			get { return m_gehalteneVertretungenRatios; }
		}
		private double[] wochentagsverteilungRatios
		{
			set { m_wochentagsverteilungRatios = value; }
			get { return m_wochentagsverteilungRatios; }
		}
		/// <summary>
		///  Set the width of each column in the Fachvertretungen grid.
        /// </summary>
		/// <value> The width of each column. Must be of the same size as the
		///   grid columns.
		/// </value>
		public int[] fachstundenColumnWidths
		{
			set { m_fachstundenColumnWidths = value; }
			get { return m_fachstundenColumnWidths; }
		}
		/// <summary>
		///  Set the width of each column in the Wochenstunden grid.
        /// </summary>
		/// <value> The width of each column. Must be of the same size as the
		///   grid columns.
		/// </value>
		public int[] wochentagsverteilungColumnWidths
		{
			set { m_wochentagsverteilungColumnWidths = value; }
			get { return m_wochentagsverteilungColumnWidths; }
		}
		/// <summary>
		///  Set the width of each column in the Verursachte Vertretungen grid.
        /// </summary>
		/// <value> The width of each column. Must be of the same size as the
		///   grid columns.
		/// </value>
		public int[] verursachteVertretungenColumnWidths
		{
			set { m_verursachteVertretungenColumnWidths = value; }
			get { return m_verursachteVertretungenColumnWidths; }
		}
		/// <summary>
		///  Set the width of each column in the Gehaltene Vertretungen grid.
        /// </summary>
		/// <value> The width of each column. Must be of the same size as the
		///   grid columns.
		/// </value>
		public int[] gehalteneVertretungenColumnWidths
		{
			set { m_gehalteneVertretungenColumnWidths = value; }
			get { return m_gehalteneVertretungenColumnWidths; }
		}
		/// <summary>
		///  <para>
		///   initDone is a conditional variable that is true, once all data
		///   has been loaded an been displayed in the control.
		///  </para>
		///  <para>
		///   Most of the magic chart implementations are conditional on this
		///   variable.
		///  </para>
		/// </summary>
		/// <value>Determines whether all data has been loaded and the chart
		///  implementations are active.</value>
		public bool initDone 
		{
			get { return m_initDone; }
			set 
			{ 
				m_initDone = value;
                if (timeChart1 != null)
				timeChart1.initDone = value;
			}
		}

		/// <summary>
		///  pieStrings are an array strings for the pie chart legend. It is important
		///  that this variable is set before any pie chart is loaded, because
		///  the pieHashTable expects this variable to be set. Otherwise, it won't
		///  correctly display the pie chart.
        /// </summary>
		/// <value>  The new strings that should appear. Must be of the same size as each
		///   pie chart series.
		/// </value>
		public string[] pieStrings
		{
			set
			{
				m_pieStrings = value;

			}
			get { return m_pieStrings; }
		}
		/// <summary>
		///  pieHashTable is a hash table that consists of all data loaded
		///  after the loadPieChartValues method is called.
		///  
        /// </summary>
		/// <value>   A new hash table. Each key equals to a string in the combobox,
		///   every key value is a 1-dimensional array holding all values
		///   for the selected lehrer.
		/// </value>
		public Hashtable pieHashTable
		{
			set
			{
				m_pieHashTable = value; /* Everytime, we assign a new hastable, thus new values
				for the pie chart, we immediately update the pie chart if the selection in the combobox
				matches the given hashtable value index. */
				String text = comboBox1.Text;
				foreach (Object o in pieHashTable.Keys)
				{
					text = comboBox1.Text;
					if (o.ToString().Equals(text))
					{
						pieChart1.fillPieChart((Series)pieHashTable[o]);
						pieChart1.setShadow();
						break;
					}
				}
			}
			get { return m_pieHashTable; }

		}
		/// <summary>
		///  timeHashTable is a hash table that consists of all data loaded
		///  after the loadTimeChartValues method is called.
		///  
		/// </summary>
		/// <value>   A new hash table. Each key equals to a string in the combobox,
		///   every key value is an array of series holding all values
		///   for the selected lehrer.
		/// </value>
    	public Hashtable timeHashTable
		{
			set { 

				m_timeHashTable = value;
			}
			get { return m_timeHashTable; }

		}
		/// <summary>
		///  fachstundenHashTable is a hash table that consists of all data loaded
		///  after the loadFachstundenValues method is called.
        /// </summary>
		/// <value>   A new hash table. Each key equals to a string in the combobox,
		///   every key value is an array holding all values
		///   for the selected lehrer.
		/// </value>
    	public Hashtable fachstundenHashTable
		{
			set { 
				m_fachstundenHashTable = value;
			}
			get { return m_fachstundenHashTable; }
		}
		/// <summary>
		///  verursachteVtrHashTable is a hash table that consists of all data loaded
		///  after the loadVtrListForTeacher method is called.
		///  
		/// </summary>
		/// <value>   A new hash table. Each key equals to a string in the combobox,
		///   every key value is an array holding all values
		///   for the selected lehrer.
		/// </value>
    	public Hashtable verursachteVtrHashTable
		{
			set { m_verursachteVtrHashTable = value; }
			get { return m_verursachteVtrHashTable; }
		}
		/// <summary>
		///  gehalteneVtrHashTable is a hash table that consists of all data loaded
		///  after the loadVtrListForTeacher method is called.
		///  
		/// </summary>
		/// <value>   A new hash table. Each key equals to a string in the combobox,
		///   every key value is an array holding all values
		///   for the selected lehrer.
		/// </value>
    	public Hashtable gehalteneVtrHashTable
		{
			set { m_gehalteneVtrHashTable = value; }
			get { return m_gehalteneVtrHashTable; }
		}
		private int oldIndexFachstunden
		{
			set { m_oldIndexFachstunden = value; }
			get { return m_oldIndexFachstunden; }
		}
		private int oldIndexWochenstunden
		{
			set { m_oldIndexWochenstunden = value; }
			get { return m_oldIndexWochenstunden; }
		}
		private int oldIndexVerursachteVertretungen
		{
			set { m_oldIndexVerursachteVertretungen = value; }
			get { return m_oldIndexVerursachteVertretungen; }
		}
		private int oldIndexGehalteneVertretungen
		{
			set { m_oldIndexGehalteneVertretungen = value; }
			get { return m_oldIndexGehalteneVertretungen; }
		}
		private C1.Win.C1FlexGrid.CellStyle sOldOdd
		{
			set { m_sOldOdd = value; }
			get { return m_sOldOdd; }
		}
		private C1.Win.C1FlexGrid.CellStyle sOldEven
		{
			set { m_sOldEven = value; }
			get { return m_sOldEven; }
		}
		private C1.Win.C1FlexGrid.CellStyle sNew
		{
			set { m_sNew = value; }
			get { return m_sNew; }
		}
		/// <summary>
		///  Sets the beginning of the date range displayed in the time chart.
        /// </summary>
		/// <value> The date in a DateTime class.
		/// </value>
		public DateTime startDate
		{
			set
			{
				m_startDate = value;
				timeChart1.setStart(value);
			}
			get { return m_startDate; }
		}
		/// <summary>
		///  Sets the end of the date range displayed in the time chart.
        /// </summary>
		/// <value> The date in a DateTime class.
		/// </value>
		public DateTime endDate
		{
			set
			{
				m_endDate = value;
				timeChart1.setEnd(value);
			}
			get { return m_endDate; }
		}
		/// <summary>
		///  The format used to display dates in the substitution grids.
		/// </summary>
		public string DateFormat { get; set; }
		/// <summary>
		///  Constructor, initializes the local member variables.
		/// </summary>
        public VtrStatistikLehrerView()
        {
			initDone = false;
			InitializeComponent();
            myComparer = new StringAsDateComparer();

            oldIndexFachstunden = 1;
            oldIndexWochenstunden = 1;
            oldIndexVerursachteVertretungen = 1;
            oldIndexGehalteneVertretungen = 1;

            timeChartButtonVisible = true;
            fachvertretungenButtonVisible = true;
            wochentagsverteilungButtonVisible = true;
            pieChartButtonVisible = true;
            vertretungenButtonVisible = true;

            wochentagsverteilungGrid.c1FlexGridClassic1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            gehalteneVertretungenGrid.c1FlexGridClassic1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            verursachteVertretungenGrid.c1FlexGridClassic1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            fachvertretungenGrid.c1FlexGridClassic1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;

            wochentagsverteilungGrid.c1FlexGridClassic1.UseBarsForPercentages = true;
            wochentagsverteilungGrid.c1FlexGridClassic1.BarColor = Color.Brown;

            fachvertretungenGrid.c1FlexGridClassic1.UseBarsForStacks = true;

            tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
		}
		#region Init
		private void fachvertretungenGrid_ColResize(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
			for (int i = 0; i < fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				fachvertretungenRatios[i] = (double)fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width
					/ (double)fachvertretungenGrid.c1FlexGridClassic1.Width;
			}
		}
		private void verursachteVertretungenGrid_ColResize(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				verursachteVertretungenRatios[i] = (double)verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width
					/ (double)verursachteVertretungenGrid.c1FlexGridClassic1.Width;
			}
		}
		private void gehalteneVertretungenGrid_ColResize(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				gehalteneVertretungenRatios[i] = (double)gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width
					/ (double)gehalteneVertretungenGrid.c1FlexGridClassic1.Width;
			}
		}
		private void wochentagsverteilungGrid_ColResize(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				wochentagsverteilungRatios[i] = (double)wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width
					/ (double)wochentagsverteilungGrid.c1FlexGridClassic1.Width;
			}
		}
		private void gehalteneVertretungenGrid_SelChange(object sender, EventArgs e)
		{
            if (initDone)
            {
                // choose new row color for selected row and old row color for unselected row        
                oldIndexGehalteneVertretungen = setRowColorSubTotal(gehalteneVertretungenGrid, oldIndexGehalteneVertretungen);
            }
		}
		private void verursachteVertretungenGrid_SelChange(object sender, EventArgs e)
		{
            if (initDone)
            {
                // choose new row color for selected row and old row color for unselected row        
                oldIndexVerursachteVertretungen = setRowColorSubTotal(verursachteVertretungenGrid, oldIndexVerursachteVertretungen);
            }
		}
		private void gehalteneVertretungenGrid_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
		{
			if (gehalteneVertretungenGrid.c1FlexGridClassic1.MouseCol == 0)
			{
				for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
				{
					if (gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode)
					{
						int j = i + 1;
						int length = 0;
						while (j < gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && !gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection[j].IsNode)
						{
							j++; length++;
						}
						gehalteneVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, length, myComparer);
					}
				}
			}
		}
		private void verursachteVertretungenGrid_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
		{
			if (verursachteVertretungenGrid.c1FlexGridClassic1.MouseCol == 0 && verursachteVertretungenGrid.IsSortingAllowed())
			{
				for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
				{
					if (verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode)
					{
						int j = i + 1;
						int length = 0;
						while (j < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && !verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[j].IsNode)
						{
							j++; length++;
						}
						verursachteVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, length, myComparer);
					}
				}
			}
		}
		private void VtrStatistikLehrerView_Resize(object sender, EventArgs e)
		{
			if (initDone)
			{
				int w = this.Width;
				int h = this.Height;
				if (w < 800)
					w = 800;
				if (h < 600)
					h = 600;

				int nrOfLeftButtons = 0;
				int nrOfRightButtons = 0;

				if (this.timeChartButtonVisible)
					nrOfLeftButtons++;
				if (this.fachvertretungenButtonVisible)
					nrOfLeftButtons++;
				if (this.wochentagsverteilungButtonVisible)
					nrOfLeftButtons++;
				if (this.pieChartButtonVisible)
					nrOfRightButtons++;
				if (this.vertretungenButtonVisible)
					nrOfRightButtons++;

				int margin = 50;
				int topmargin = 50;
				int buttonHeight = 21;
				int space = 5;
				int heightLeft, heightRight;

				int sideLength = (w - 4 * space) / 3;
				timeChart1.Width = sideLength;
				timeChart1.Height = (h - 2 * margin - 3 * buttonHeight - 2 * space - topmargin) / 3;
				timeChart1.Location = new System.Drawing.Point(space, topmargin + margin + buttonHeight);

				timeChartButton.Location = new System.Drawing.Point(space, topmargin + margin);
				timeChartButton.Width = sideLength;
				timeChartButton.Height = buttonHeight;

				if (nrOfLeftButtons == 0)
					heightLeft = 0;
				else
					if (timeChartButtonVisible)
					{
						if (nrOfLeftButtons == 2)
						{
							// take entire height, if only one button is visible, and it is above the tables.
							heightLeft = h - 2 * margin - 3 * buttonHeight - 2 * space - topmargin - timeChart1.Height;
						}
						else { heightLeft = (h - 2 * margin - 3 * buttonHeight - 2 * space - topmargin - timeChart1.Height) / 2; }
					}
					else { if (nrOfLeftButtons == 0) heightLeft = 0; else heightLeft = (h - 2 * margin - 3 * buttonHeight - 2 * space - topmargin) / nrOfLeftButtons; }

				if (nrOfRightButtons == 0)
					heightRight = 0;
				else
					heightRight = (h - 2 * margin - 2 * buttonHeight - space - topmargin) / nrOfRightButtons;


				fachvertretungenGrid.Width = sideLength;
				fachvertretungenGrid.Height = heightLeft;
				fachvertretungenGrid.Location = new System.Drawing.Point(space, topmargin + margin + buttonHeight + timeChart1.Height + space + buttonHeight);

				fachvertretungenButton.Location = new System.Drawing.Point(space, topmargin + margin + buttonHeight + timeChart1.Height + space);
				fachvertretungenButton.Width = sideLength;
				fachvertretungenButton.Height = buttonHeight;

				if (!timeChartButtonVisible)
				{
					fachvertretungenGrid.Location = new System.Drawing.Point(fachvertretungenGrid.Location.X, fachvertretungenGrid.Location.Y - timeChart1.Height);
					fachvertretungenButton.Location = new System.Drawing.Point(fachvertretungenButton.Location.X, fachvertretungenButton.Location.Y - timeChart1.Height);
				}
				wochentagsverteilungGrid.Width = sideLength;
				wochentagsverteilungGrid.Height = heightLeft;
				wochentagsverteilungGrid.Location = new System.Drawing.Point(space, topmargin + margin + buttonHeight + timeChart1.Height + space + buttonHeight + heightLeft + space + buttonHeight);

				wochentagsverteilungButton.Location = new System.Drawing.Point(space, topmargin + margin + buttonHeight + timeChart1.Height + space + buttonHeight + heightLeft + space);
				wochentagsverteilungButton.Width = sideLength;
				wochentagsverteilungButton.Height = buttonHeight;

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

				tabControl1.Width = 2 * sideLength;
				tabControl1.Height = heightRight;
				tabControl1.Location = new System.Drawing.Point(space + sideLength + space, topmargin + margin + buttonHeight);

				vertretungenButton.Location = new System.Drawing.Point(space + sideLength + space, topmargin + margin);
				vertretungenButton.Width = 2 * sideLength;
				vertretungenButton.Height = buttonHeight;

				pieChartButton.Height = buttonHeight;
				pieChartButton.Width = 2 * sideLength;
				pieChartButton.Location = new System.Drawing.Point(space + sideLength + space, topmargin + margin + buttonHeight + heightRight + space);
				pieChart1.Height = heightRight;
				pieChart1.Width = 2 * sideLength;
				pieChart1.Location = new System.Drawing.Point(space + sideLength + space, topmargin + margin + buttonHeight + heightRight + space + buttonHeight);

				if (!vertretungenButtonVisible)
				{
					pieChart1.Location = new System.Drawing.Point(pieChart1.Location.X, pieChart1.Location.Y - tabControl1.Height);
					pieChartButton.Location = new System.Drawing.Point(pieChartButton.Location.X, pieChartButton.Location.Y - tabControl1.Height);
				}

				label1.Location = new System.Drawing.Point(space, margin);
				comboBox1.Location = new System.Drawing.Point(2 * space + label1.Size.Width, margin - 3);
				label7.Location = new System.Drawing.Point(8 * space + label1.Size.Width + comboBox1.Width, margin);
				adaptColumnSize();
			}
		}

		public void adaptColumnSize()
		{
			int iFachColumns = this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
			int iGehColumns = this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
			int iVerColumns = this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
			int iWocColumns = this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;
            double fachTableWidth = fachvertretungenGrid.Width - iFachColumns - 20;
			double gehTableWidth = gehalteneVertretungenGrid.Width - iGehColumns - 24;
			double verTableWidth = verursachteVertretungenGrid.Width - iVerColumns - 24;
			double wochTableWidth = wochentagsverteilungGrid.Width - iWocColumns - 21;

			if (fachvertretungenRatios == null)
			{
				fachvertretungenRatios = new double[iFachColumns];
				gehalteneVertretungenRatios = new double[iGehColumns];
				verursachteVertretungenRatios = new double[iVerColumns];
				wochentagsverteilungRatios = new double[iWocColumns];
			}

			for (int i = 0; i < fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width =
					(int)(fachvertretungenRatios[i] * fachTableWidth);
			}

			for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width =
					(int)(gehalteneVertretungenRatios[i] * gehTableWidth);
			}

			for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width =
					(int)(verursachteVertretungenRatios[i] * verTableWidth);
			}

			for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width =
					(int)(wochentagsverteilungRatios[i] * wochTableWidth);
			}
		}

		public void initColumnSize()
		{

			int iFachColumns = this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
			int iGehColumns = this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count + 4;
			int iVerColumns = this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count + 4;
			int iWocColumns = this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count + 1;
			double fachTableWidth = fachvertretungenGrid.Width - iFachColumns - 20;
			double gehTableWidth = gehalteneVertretungenGrid.Width - iGehColumns - 20;
			double verTableWidth = verursachteVertretungenGrid.Width - iVerColumns - 20;
			double wochTableWidth = wochentagsverteilungGrid.Width - iWocColumns - 20;

			fachvertretungenRatios = new double[fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
			gehalteneVertretungenRatios = new double[gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
			verursachteVertretungenRatios = new double[verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
			wochentagsverteilungRatios = new double[wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count];
			fachstundenColumnWidths = new int[fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
			gehalteneVertretungenColumnWidths = new int[gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
			verursachteVertretungenColumnWidths = new int[verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
			wochentagsverteilungColumnWidths = new int[wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count];

			for (int i = 0; i < fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				fachstundenColumnWidths[i] = (int)(fachTableWidth / iFachColumns);
				fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = fachstundenColumnWidths[i];
				fachvertretungenRatios[i] = fachstundenColumnWidths[i] / fachTableWidth;
			}

			for (int i = 0; i < gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				if (i == 0)
				{
					gehalteneVertretungenColumnWidths[i] = 2 * (int)(gehTableWidth / iGehColumns); // Personname
                    gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];
					gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / gehTableWidth;
				}
				else if (i == 2 || i == 3)
				{
					gehalteneVertretungenColumnWidths[i] = 2 * (int)(gehTableWidth / iGehColumns); // Fach und Hinweis
					gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];
					gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / gehTableWidth;
				}
				else
				{
					gehalteneVertretungenColumnWidths[i] = (int)(gehTableWidth / iGehColumns);
					gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = gehalteneVertretungenColumnWidths[i];
					gehalteneVertretungenRatios[i] = gehalteneVertretungenColumnWidths[i] / gehTableWidth;
				}
			}

			for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				if (i == 0)
				{
					verursachteVertretungenColumnWidths[i] = 2 * (int)(verTableWidth / iVerColumns); // Tag
					verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = verursachteVertretungenColumnWidths[i];
					verursachteVertretungenRatios[i] = verursachteVertretungenColumnWidths[i] / verTableWidth;
				}
				else if (i == 2 || i == 3)
				{
					verursachteVertretungenColumnWidths[i] = 2 * (int)(verTableWidth / iVerColumns); // Lehrer
                    verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = verursachteVertretungenColumnWidths[i];
					verursachteVertretungenRatios[i] = verursachteVertretungenColumnWidths[i] / verTableWidth;
				}
				else
				{
					verursachteVertretungenColumnWidths[i] = (int)(verTableWidth / iVerColumns);
					verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = verursachteVertretungenColumnWidths[i];
					verursachteVertretungenRatios[i] = verursachteVertretungenColumnWidths[i] / verTableWidth;
				}
			}

			for (int i = 0; i < wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				if (i == 1)
				{
					wochentagsverteilungColumnWidths[i] = 2 * (int)(wochTableWidth / iWocColumns); // Zeit beim Zeigen der Horizontalbalken
                    wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = wochentagsverteilungColumnWidths[i];
					wochentagsverteilungRatios[i] = wochentagsverteilungColumnWidths[i] / wochTableWidth;
				}
				else
				{
					wochentagsverteilungColumnWidths[i] = (int)(wochTableWidth / iWocColumns);
					wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = wochentagsverteilungColumnWidths[i];
					wochentagsverteilungRatios[i] = wochentagsverteilungColumnWidths[i] / wochTableWidth;
				}
			}
		}
		public void setVerursachteFusszeile(int absenzen, int schultage, int verursacht)
		{			
		    verursachteFusszeile.Text = absenzen + " absenzen ( " + schultage + " schultage ) und " +
				verursacht + " verursachte vertretungen";
		}
		public void setGehalteneFusszeile(int vertretungen, int frei, int uebrig)
		{			
		    gehalteneFusszeile.Text = vertretungen + " vertretungen gehalten von " + frei + " freien - " +
			uebrig + " übrig";
		}
		public void setVerursachteReiter(int verursacht)
		{
			tabControl1.TabPages[0].Text = verursacht + " verursachte vtr";
		}
		public void setGehalteneReiter(int gehalten)
		{
			tabControl1.TabPages[1].Text = gehalten + " gehaltene vtr";
		}
		public void setVerursacht(int vertretungen, int frei, int uebrig)
		{
			setVerursachteFusszeile(vertretungen, frei, uebrig);
			setVerursachteReiter(vertretungen);
		}
		public void setGehalten(int vertretungen, int frei, int uebrig)
		{
			setGehalteneFusszeile(vertretungen, frei, uebrig);
			setGehalteneReiter(vertretungen);

		}
		/// <summary>
		///  Sets a list of teachers to be displayed in the combobox control.
        /// </summary>
		/// <param name="teacher">  An array of teacher names. </param>
		public void setTeacher(String[] teacher)
		{
			comboBox1.Items.Clear();

			for (int i = 0; i < teacher.Length; i++)
			{
				comboBox1.Items.Add(teacher[i]);
			}
		}
		/// <summary>
		///  Sets initDone to true, updates the charts and resizes the controls.
        /// </summary>
		public void setInitDone()
		{
			initDone = true;
			updateCharts();
			VtrStatistikLehrerView_Resize(null, null);
			initColumnSize();
		}
		#endregion
		/// <summary>
		///  Selects the index of an item of the combobox control.
        /// </summary>
		/// <param name="index">  The index to be selected.   </param>
		public void selectItem(int index)
		{
			comboBox1.SelectedItem = comboBox1.Items[index];
		}

		/// <summary>
		///  setZeitraster(String[] zeit, String[] tage) sets the time grid depending on "zeit" which
		///  represents the times for each school hour. "tage" represents the schoool days.
		/// 
		///  "tage" is usually an empty array, because the days are extracted from the grp engine.
		/// </summary>
		/// <param name="zeit">  The array of time that correspond to each periode.  </param>
		/// <param name="tage">  The school days, only available as days of the week.   </param>
		public void setZeitraster(string[] zeit, string[] tage, int[] stunr)
		{
			
			wochentagsverteilungGrid.c1FlexGridClassic1.Rows = zeit.Length + 1;

			wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0,wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count);
			wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Add(2+tage.Length);

			for (int i = 1; i <= zeit.Length; i++)
			{
				wochentagsverteilungGrid.c1FlexGridClassic1[i, 0] = stunr[i-1].ToString();
				wochentagsverteilungGrid.c1FlexGridClassic1[i, 1] = zeit[i-1];
			}
			for (int i = 2; i <= tage.Length+1; i++)
			{
				wochentagsverteilungGrid.c1FlexGridClassic1[0, i] = tage[i-2];
				wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = 50;
				wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].DataType = typeof(ValbeRa.Grid.Percentage);
				wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Format = "P1";
			}

            wochentagsverteilungGrid.c1FlexGridClassic1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
		}
		/// <summary>
		///  Causes a combined update to all the charts and grids in the control. 
		///  This method changes the TimeChart in the background and is useful
		///  only if the Lehrer-ComboBox has changed.
        /// </summary>
        public void updateCharts()
        {
			if (initDone)
			{
				// Muss hier sein, weil die ComboBox beim Aktualisieren neuer Daten
				// wahrscheinlich das Selected-Flag löscht.
				String selectedText = comboBox1.Text;
				Series[] timeSeries;
				foreach (Object o in timeHashTable.Keys)
				{
					if (o.ToString().Equals(selectedText))
					{
						timeSeries = (Series[])timeHashTable[o];
						timeChart1.fillChart(timeSeries);

						break;
					}
				}

				Series pieSeries;
				foreach (Object o in pieHashTable.Keys)
				{
					if (o.ToString().Equals(selectedText))
					{
						pieSeries = (Series)pieHashTable[o];
						pieChart1.fillPieChart(pieSeries, pieStrings, pieStringsLang);
						pieChart1.setShadow();
						break;
					}
				}

				// Dasselbe für die Fachvertretungen.
				foreach (Object o in fachstundenHashTable.Keys)
				{
					if (o.ToString().Equals(selectedText))
					{
						setFachstunden((String[,])fachstundenHashTable[o]);

					}
				}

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
		///  Sets the Fachvertretungen and its grid control to the provided
		///  array. This method is usually called indirectly through 
		///  updateCharts().
        /// </summary>
		/// <param name="fachstunden">  An array provided by the grp engine. *
		/// </param>
		public void setFachstunden(String[,] fachstunden)
		{
			fachvertretungenGrid.c1FlexGridClassic1.BeginUpdate();
			fachvertretungenGrid.c1FlexGridClassic1.Rows = fachstunden.GetLength(0) + 1;
			fachvertretungenGrid.c1FlexGridClassic1.Cols = 3;
			fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(String);
			fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(String);
			fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].DataType = typeof(DoubleStack);
			fachvertretungenGrid.c1FlexGridClassic1.AllowSelection = false;
			for (int i = 1; i <= fachstunden.GetLength(0); i++)
			{
				fachvertretungenGrid.c1FlexGridClassic1[i, 0] = fachstunden[i - 1, 0];
				fachvertretungenGrid.c1FlexGridClassic1[i, 1] = fachstunden[i - 1, 1];
			}
			fachvertretungenGrid.c1FlexGridClassic1.EndUpdate();
            fachvertretungenGrid.c1FlexGridClassic1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
		}


		public Hashtable mergeVtrAbs(Hashtable vtr, Hashtable abs)
		{
			// Der folgende Abschnitt bezieht Lehrer-Entfälle in die absenzen ein.
			// Da der Test, ob sich ein Eintrag in der Hastable befindet oder nicht
			// auf einem string basiert der mit toString() aufgerufen wird, funktioniert
			// der folgende Code direkt.
			//
			// Dabei ist aber zu beachten, dass ein Markierung in der Grid
			// immer auf dem Objekt fußt und somit äquivalent ist zu dem angezeigtem
			// string. Da die Absenzen-Liste später auch zum updaten des Pie-Charts
			// verwendet wird, sind wir gezwungen den ursprünglichen String beizubehalten
			// und nicht das Objekt zu verwenden.
			//						
			// Beachte:
			// Das Problem dabei ist, dass der String für den Absenzen Grund immer gleich
			// sein sollte. Das selbe gilt für pieStrings.

			Hashtable mergedVtr = new Hashtable();
			foreach (Object o in timeHashTable.Keys)
			{
				int index = 0;
				int totalSize = vtr.Count;
				int totalSize2 = abs.Count;
				Object[,] currentVtrArray = (Object[,])vtr[o];
				Object[,] currentAbsArray = abs[o] != null ? (Object[,])abs[o] : new Object[0, 9];
				Object[,] currentArray = new Object[currentAbsArray.GetLength(0) + currentVtrArray.GetLength(0), 9];

				foreach(String s in pieStrings)
				{
					for (int i = 0; i < currentVtrArray.GetLength(0); i++)
					{
						if (currentVtrArray[i, 7].ToString().Equals(s))
						{
							currentArray[index, 0] = currentVtrArray[i, 1]; // Datum
							currentArray[index, 1] = currentVtrArray[i, 0]; // Name
							currentArray[index, 2] = currentVtrArray[i, 2]; // Fach
							currentArray[index, 4] = currentVtrArray[i, 3]; // Vetretung
							currentArray[index, 5] = currentVtrArray[i, 4]; // Raum
							currentArray[index, 6] = currentVtrArray[i, 5]; // Klasse
                            currentArray[index, 7] = currentVtrArray[i, 6]; // Periode
							currentArray[index, 8] = currentVtrArray[i, 7]; // AbsGrund
							index++;
						}
					}
					for (int i = 0; i < currentAbsArray.GetLength(0); i++)
					{
						if (currentAbsArray[i, 7].ToString().Equals(s))
						{
							currentArray[index, 0] = currentAbsArray[i, 1]; // Datum
							currentArray[index, 1] = currentAbsArray[i, 0]; // Name
							currentArray[index, 2] = currentAbsArray[i, 2]; // Fach
							currentArray[index, 4] = currentAbsArray[i, 3]; // Vetretung
							currentArray[index, 5] = currentAbsArray[i, 4]; // Raum
							currentArray[index, 6] = currentAbsArray[i, 5]; // Klasse
							currentArray[index, 7] = currentAbsArray[i, 6]; // Periode
							currentArray[index, 8] = currentAbsArray[i, 7]; // AbsGrund
							index++;
						}
					}
				}
				mergedVtr.Add(o, currentArray);
			}
			return mergedVtr;
		}

        // 08.03.2011 with new design for Entfaelle; one Teacher per Tab, no AbsenceReason
        public void fillVtrVerursacht(string teacher, Object[,] currentArray)
        {
            Hashtable htArObjArray = new Hashtable();
            htArObjArray.Add(teacher, currentArray);
            fillVtr(verursachteVertretungenGrid, htArObjArray, teacher, false);
        }

        public void fillVtrGehalten(string teacher, Object[,] currentArray)
        {
            Hashtable htArObjArray = new Hashtable();
            htArObjArray.Add(teacher, currentArray);
            fillVtr(gehalteneVertretungenGrid, htArObjArray, teacher, true);
        }

        // 30.11.2011 check if this Vtr contains any Elements of the given Absence reason
        private bool checkIfAbsenceReasonAppears(Object[,] vtr, String absReason)
        {
            for (int i = 0; i < vtr.GetLength(0); i++)
            {
                if (vtr[i, 9] != null && vtr[i, 9].Equals(absReason))
                {
                    return true;
                }
            }
            return false;
        }

        // 30.11.2011 get all Absence reasons that occure for a Teachers vtr Array
        private String[] GetAllAbsenceReasons(Object[,] arVtr)
        {
            List<String> absenceReasons = new List<String>();
            for (int i = 0; i < arVtr.GetLength(0); i++)
            {
                String sAbsGrund = (String)arVtr[i, 9];
                if (absenceReasons.FindIndex(str => str == sAbsGrund) < 0)//if sAbsGrund is not already in absenceReasons
                {
                    absenceReasons.Add(sAbsGrund);
                }
            }
            return absenceReasons.ToArray();
        }
        // 01.12.2011
        // get all absGrnd Numbers (indexes) that occure for a Teachers vtr Array
        private int[] GetAllAbsenceNr(Object[,] arVtr)
        {
            // Gleiche absNrs werden zusammengefasst.
			// Da die absNr im vtrArray nach einem db-request, an dem zusaetzlich auch das Datum beteiligt ist, generiert wird,
			// werden ist es moeglich, dass mehrere Eintraege mit derselben absNr und unterschiedlichem Datum existieren.

            List<int> absenceReasonNrs = new List<int>();
			int iNegativeAbsNr = -1; // PelratroAbsNr für Lehrer-Entfälle sind negativ
            for (int i = 0; i < arVtr.GetLength(0); i++)
            {
				if (arVtr[i, 10] == null)
				{
					arVtr[i, 10] = iNegativeAbsNr--;
				}

				int AbsNr = (int)arVtr[i, 10];
                if (absenceReasonNrs.FindIndex(Nr => AbsNr == Nr) < 0)//if sAbsGrund is not already in absenceReasons
                {
                    absenceReasonNrs.Add(AbsNr);
                }
            }
            return absenceReasonNrs.ToArray();
        }

        #region Handle_vtr_grid
        // 08.03.2011 with new design for Entfaelle; one Teacher per Tab, no AbsenceReason
        public void fillVtr(C1FlexGrid grid, Hashtable vtr, string teacher, bool allAbsenceReasons)
        {
            grid.c1FlexGridClassic1.BeginUpdate();
            Object[,] currentArray = (Object[,])vtr[teacher];

            String[] absenceReasons = pieStrings; // In diesem Array werden die bisher gefundenen Absenzgründe abgelegt.
            if(allAbsenceReasons)
            {
                absenceReasons = GetAllAbsenceReasons(currentArray);
            }

            grid.c1FlexGridClassic1.Rows = currentArray.GetLength(0) + 1;
            int index = 0;
            String str = "";
            for (int i = 0; i < absenceReasons.GetLength(0); i++)
            {
                if (checkIfAbsenceReasonAppears(currentArray,absenceReasons[i]))
                {
                    if (grid.c1FlexGridClassic1.Rows <= index + 1)
                    {
                        grid.c1FlexGridClassic1.Rows += 1;
                    }
                    grid.c1FlexGridClassic1.set_IsSubtotal(index + 1, true);
                    grid[index + 1, 2] = absenceReasons[i];
                    int AbsGrndIndex = index;
                    index++;
                    DateTime smallest = DateTime.MinValue;
                    DateTime biggest = DateTime.MaxValue;
                    for (int z = 0; z < currentArray.GetLength(0); z++)
                    {
                        if (currentArray[z, 1] != null && currentArray[z, 9].ToString().Equals(absenceReasons[i]))
                        {
                            grid.c1FlexGridClassic1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
                            if (grid.c1FlexGridClassic1.Rows <= index + 1)
                            {
                                grid.c1FlexGridClassic1.Rows += 1;
                            }
							grid.c1FlexGridClassic1.set_IsSubtotal(index + 1, false);
                            fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(String);
                            grid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(String);
                            grid[index + 1, 0] = ((DateTime)currentArray[z, 0]).ToString(DateFormat);
                            grid[index + 1, 1] = currentArray[z, 1];
                            grid[index + 1, 2] = currentArray[z, 2];
                            grid[index + 1, 3] = currentArray[z, 3];
                            grid[index + 1, 4] = currentArray[z, 4];
                            grid[index + 1, 5] = currentArray[z, 5];
                            grid[index + 1, 6] = currentArray[z, 6];
                            grid[index + 1, 7] = currentArray[z, 7];

                            try
                            {
                                if ((int)currentArray[z, 8] == 1)//VTR.2.OK.FLAG
                                {
                                    grid[index + 1, 8] = ValbeRaResource.checkmark;
                                }
                                else
                                {
                                    grid[index + 1, 8] = null;
                                }
                            }
                            catch (Exception e)//no OK-Flag
                            { }
                            //buber ermitteln
                            if (DateTime.Compare((DateTime)currentArray[z, 0], smallest) > 0)//wenn currentArray[j,0] > Smallest
                            {//currentArray[j,0]="2011-09-09 16:06:10.2747.."
                                smallest = ((DateTime)currentArray[z, 0]);
                            }
                            if (DateTime.Compare((DateTime)currentArray[z, 0], biggest) < 0)//wenn currentArray[j,0] < biggest
                            {//currentArray[j,0]="2010-09-09 16:06:10"
                                biggest = ((DateTime)currentArray[z, 0]);
                            }
                            index++;
                        }
                        if (!smallest.Equals(biggest))
                        {
                            grid[AbsGrndIndex + 1, 0] = biggest.ToString(DateFormat) + " - " + smallest.ToString(DateFormat);
                        }
                        else
                        {
                            grid[AbsGrndIndex + 1, 0] = smallest.ToString(DateFormat);
                        }
                    }
                }
            }
            for (int i = 0; i < grid.c1FlexGridClassic1.RowCollection.Count; i++)
            {
                if (grid.c1FlexGridClassic1.RowCollection[i].IsNode)
                {
                    int j = i + 1;
                    int length = 0;
                    while (j < grid.c1FlexGridClassic1.RowCollection.Count && !grid.c1FlexGridClassic1.RowCollection[j].IsNode)
                    {
                        j++; length++;
                    }
                    grid.c1FlexGridClassic1.Sort(i + 1, length, myComparer);
                }
            }
            grid.SetExpandButtonColumn(0);
            grid.c1FlexGridClassic1.EndUpdate();
            grid.c1FlexGridClassic1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
		}

        public void fillVtrAllAbsences(Object[,] arVtr)
        {
            verursachteVertretungenGrid.c1FlexGridClassic1.BeginUpdate();
            if (verursachteVertretungenGrid.c1FlexGridClassic1.Rows > 1)
            {
                verursachteVertretungenGrid.c1FlexGridClassic1.Clear(C1.Win.C1FlexGrid.ClearFlags.All, 1, 0, verursachteVertretungenGrid.c1FlexGridClassic1.Rows-1, verursachteVertretungenGrid.c1FlexGridClassic1.Cols-1);
            }
            verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].DataType = typeof(System.Drawing.Image);
			int[] arAbsNr = GetAllAbsenceNr(arVtr);

            verursachteVertretungenGrid.c1FlexGridClassic1.Rows = arVtr.GetLength(0) + 1;
            int index = 0;
            for (int i = 0; i < arAbsNr.GetLength(0); i++)
            {
                if (verursachteVertretungenGrid.c1FlexGridClassic1.Rows <= index + 1)
                {
                    verursachteVertretungenGrid.c1FlexGridClassic1.Rows += 1;
                }

                verursachteVertretungenGrid.c1FlexGridClassic1.set_IsSubtotal(index + 1, true);
                int AbsGrndIndex = index;
                index++;
                DateTime smallest = DateTime.MinValue;
                DateTime biggest = DateTime.MaxValue;
				bool bSubtotalTextSet = false;
                for (int j = 0; j < arVtr.GetLength(0); j++)
                {
					int AbsNr = (int)arVtr[j, 10];

					if (AbsNr == arAbsNr[i])
					{
						if (!bSubtotalTextSet)
						{
							verursachteVertretungenGrid[index, 2] = arVtr[j, 9];
							verursachteVertretungenGrid.c1FlexGridClassic1.SetCellRangeFontBold(index, 0, index, verursachteVertretungenGrid.c1FlexGridClassic1.Cols - 1, true);
							bSubtotalTextSet = true;
						}

						verursachteVertretungenGrid.c1FlexGridClassic1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
						if (verursachteVertretungenGrid.c1FlexGridClassic1.Rows <= index + 1)
						{
							verursachteVertretungenGrid.c1FlexGridClassic1.Rows += 1;
						}

						verursachteVertretungenGrid.c1FlexGridClassic1.set_IsSubtotal(index + 1, false);
						verursachteVertretungenGrid.c1FlexGridClassic1.SetCellRangeFontBold(index + 1, 0, index + 1, verursachteVertretungenGrid.c1FlexGridClassic1.Cols - 1, false);

						fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(String);
						verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(String);
						verursachteVertretungenGrid[index + 1, 0] = ((DateTime)arVtr[j, 0]).ToString(DateFormat);
						verursachteVertretungenGrid[index + 1, 1] = arVtr[j, 1];
						verursachteVertretungenGrid[index + 1, 2] = arVtr[j, 2];
						verursachteVertretungenGrid[index + 1, 3] = arVtr[j, 3];
						verursachteVertretungenGrid[index + 1, 4] = arVtr[j, 4];
						verursachteVertretungenGrid[index + 1, 5] = arVtr[j, 5];
						verursachteVertretungenGrid[index + 1, 6] = arVtr[j, 6];
						verursachteVertretungenGrid[index + 1, 7] = arVtr[j, 7];

						try
						{
							if ((int)arVtr[j, 8] == 1)//VTR.2.OK.FLAG
							{
								verursachteVertretungenGrid[index + 1, 8] = ValbeRaResource.checkmark;
							}
							else
							{
								verursachteVertretungenGrid[index + 1, 8] = null;
							}
						}
						catch (Exception e) {/*no OK-Flag*/ }
						//buber ermitteln
						if (DateTime.Compare((DateTime)arVtr[j, 0], smallest) > 0)//wenn currentArray[j,0] > Smallest
						{//currentArray[j,0]="2011-09-09 16:06:10.2747.."
							smallest = ((DateTime)arVtr[j, 0]);
						}
						if (DateTime.Compare((DateTime)arVtr[j, 0], biggest) < 0)//wenn currentArray[j,0] < biggest
						{//currentArray[j,0]="2010-09-09 16:06:10"
							biggest = ((DateTime)arVtr[j, 0]);
						}
						index++;
					}
					if (!smallest.Equals(biggest))
					{
						verursachteVertretungenGrid[AbsGrndIndex + 1, 0] = biggest.ToString(DateFormat) + " - " + smallest.ToString(DateFormat);
					}
					else
					{
						verursachteVertretungenGrid[AbsGrndIndex + 1, 0] = biggest.ToString(DateFormat);
					}
				}
            }

            for (int i = 0; i < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
            {
                if (verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode)
                {
                    int j = i + 1;
                    int length = 0;
                    while (j < verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && !verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[j].IsNode)
                    {
                        j++; length++;
                    }
                    verursachteVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, length, new StringAsDateComparer(DateFormat));
                }
            }
            verursachteVertretungenGrid.SetExpandButtonColumn(0);
            verursachteVertretungenGrid.c1FlexGridClassic1.EndUpdate();
            verursachteVertretungenGrid.c1FlexGridClassic1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
        }
        public void fillVtrList(Object[,] arVtr)
        {
			gehalteneVertretungenGrid.c1FlexGridClassic1.BeginUpdate();

            gehalteneVertretungenGrid.c1FlexGridClassic1.Rows = arVtr.GetLength(0) + 1;
            int index = 0;
            for (int j = 0; j < arVtr.GetLength(0); j++)
            {
                gehalteneVertretungenGrid.c1FlexGridClassic1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
                if (gehalteneVertretungenGrid.c1FlexGridClassic1.Rows <= index + 1)
                {
                    gehalteneVertretungenGrid.c1FlexGridClassic1.Rows += 1;
                }
                fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(String);
                gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(String);//--> 29.11.11: Als Spill funktioniert es hier nicht, weil "if (!smallest.Equals(biggest))"
																											// (richtig: vgl. Verursachte Vertretungen) nicht trifft.
																											// Aber dann (im else-Fall) beeinflusst die dann zu setzende Zeile "grid[AbsGrndIndex + 1, 0] = ...";
																											// (vgl. VerursachteVertretungen) auch die Zelle für ZeitRaster
                gehalteneVertretungenGrid[index + 1, 0] = ((DateTime)arVtr[j, 0]).ToString(DateFormat);
                gehalteneVertretungenGrid[index + 1, 1] = arVtr[j, 1];
                gehalteneVertretungenGrid[index + 1, 2] = arVtr[j, 2];
                gehalteneVertretungenGrid[index + 1, 3] = arVtr[j, 3];
                gehalteneVertretungenGrid[index + 1, 4] = arVtr[j, 4];
                gehalteneVertretungenGrid[index + 1, 5] = arVtr[j, 5];
                gehalteneVertretungenGrid[index + 1, 6] = arVtr[j, 6];
                gehalteneVertretungenGrid[index + 1, 7] = arVtr[j, 7];
                try
                {
                    if ((int)arVtr[j, 8] == 1)//VTR.2.OK.FLAG
                    {
                        gehalteneVertretungenGrid[index + 1, 8] = ValbeRaResource.checkmark;
                    }
                    else
                    {
                        gehalteneVertretungenGrid[index + 1, 8] = null;
                    }
                }
                catch (Exception e) {/*no OK-Flag*/ }
                index++;
            }
			gehalteneVertretungenGrid.c1FlexGridClassic1.EndUpdate();
            gehalteneVertretungenGrid.c1FlexGridClassic1.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
        }

        public int setRowColorSubTotal(C1FlexGrid grid, int oldIndex)
		{
			int newIndex = grid.c1FlexGridClassic1.Selection.r1;
			C1.Win.C1FlexGrid.CellStyle boldStyleOld = grid.c1FlexGridClassic1.Styles.Add("rowSelectionOld");
			C1.Win.C1FlexGrid.CellStyle boldStyleNew = grid.c1FlexGridClassic1.Styles.Add("rowSelectionNew");
			C1.Win.C1FlexGrid.CellStyle boldStyleEven = grid.c1FlexGridClassic1.Styles.Add("rowSelectionEven");

            if (grid.c1FlexGridClassic1.get_IsSubtotal(oldIndex))
            {
                boldStyleOld.BackColor = m_CTheme.CParentRowColor;
                boldStyleNew.BackColor = m_CTheme.CSelectedRowColor;
                C1.Win.C1FlexGrid.CellRange range = grid.c1FlexGridClassic1.GetCellRange(oldIndex, 0, oldIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                C1.Win.C1FlexGrid.CellRange range2 = grid.c1FlexGridClassic1.GetCellRange(newIndex, 0, newIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                range.Style = boldStyleOld;
                oldIndex = newIndex;
                Font boldnew = new Font(boldStyleNew.Font, FontStyle.Bold);
                boldStyleOld.Font = boldnew;
            }
            else
            {
				boldStyleEven.BackColor = m_CTheme.CChildRowColor;
				boldStyleNew.BackColor = m_CTheme.CSelectedRowColor;
                C1.Win.C1FlexGrid.CellRange range = grid.c1FlexGridClassic1.GetCellRange(oldIndex, 0, oldIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                C1.Win.C1FlexGrid.CellRange range2 = grid.c1FlexGridClassic1.GetCellRange(newIndex, 0, newIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
				range.Style = boldStyleEven;
				oldIndex = newIndex;
			}

            if (grid.c1FlexGridClassic1.RowCollection[newIndex].IsNode)
            {
                Font boldnew = new Font(boldStyleNew.Font, FontStyle.Bold);
                boldStyleNew.Font = boldnew;
            }
            else
            {
                Font boldnew = new Font(boldStyleNew.Font, FontStyle.Regular);
                boldStyleNew.Font = boldnew;
            }

			return newIndex;
		}


		#endregion
		/// <summary>
		///  Da der Lehrer im GrpMain's eigenem Ablauf bestimmt wird, muss nach
		///  dem Aufruf von selectedIndex im LehrerCombobox, der Code von GrpMain
		///  per Aufruf von SelectedLehrer aktiv abfragen, welcher Lehrer tatsächlich
		///  ausgewählt ist. Standardmäßig ist das der Wert der PelratroLehrer.
		///  
		///  Dieses Mechanismus funktioniert deshalb, weil falls die Dropdown-Box des
		///  Comboboxen geöffnet ist und der selected-Index verändert wird bzw. derselbe
		///  bleibt, dessen Event nicht signalisiert wird.
		/// </summary>
		/// <returns> string  </returns>
		public static string GetSelectedLehrer()
		{
			return selectedLehrer;
		}
        static string selectedLehrer = "";

		/// <summary>
		///  Eventhandler, der aufgerufen wird, wenn in ehr3 das entsprechende PieSegment angeklickt wird.
		/// </summary>
		/// <param name="o"> sender Object, der Parameter ist Pflicht.  </param>
		/// <param name="e"> PieSegmentClickedEventArgs. Der Parameter ist Pflicht.  </param>
		private void OnPieChartSegmentClicked(object o, PieSegmentClickedEventArgs e)
		{
            // 04.03.2011 while clicking into pie chart segment, pass the selected
            //            AbsenceReason.
			if (absenceReasonFilterHandler != null)
				absenceReasonFilterHandler(o, new AbsenceReasonFilterEventArgs(e.str, AbsenceReasonFilterEventArgs.AbsenceReasonElementType.Lehrer));
		}

		public VtrListeTabEnum GetSelectedTab()
		{
			if (tabControl1.SelectedIndex == 0)
			{
				return VtrListeTabEnum.EntfallsTab;
			}
			return VtrListeTabEnum.VertretungenTab;
		}

		#region Events
		/// <summary>
		///  Eventhandler, der aufgerufen wird, sobald das Ausschnitt der Combobox
        ///  verändert wird. Die Eventargs sind unser selbstdefinierte Argument.   
		/// </summary>
		/// <param name="sender">  Der Parameter ist Pflicht.  </param>
		/// <param name="e">  Der Parameter ist Pflicht.  </param>
		private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
		{
			String SelectedLehrer = comboBox1.Text;
			if (lehrerChangedHandler != null)
			{
				lehrerChangedHandler(sender, new LehrerChangedEventArgs(SelectedLehrer, startDate, endDate));
				selectedLehrer = comboBox1.Text;
			}
		}

		// Änderungen im Reiter könnten immer die Darstellung verändern und
		// somit einen neuberechnunng der Größe der Steurelemente bedeuten.
		// Hätte auch direkt im update-Aufruf passieren können, aber das würde
		// die Transparenz beeinflussen.
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.VtrStatistikLehrerView_Resize(null, null);
		}
		#endregion
		#region ui_implementation
		//************************************
		// Ausblenden der Control-Teile
		// UI-Implementation
		//************************************
		private void timeChartButton_Click(object sender, EventArgs e)
		{
			if (timeChartButtonVisible)
			{
				timeChart1.Visible = false;
                // for MO we need to flip images
                # if __MonoCS__
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				timeChartButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
                #else
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				timeChartButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowUp));
				#endif

				timeChartButtonVisible = false;

			}
			else
			{
				timeChart1.Visible = true;

                // for MO we need to flip images
                # if __MonoCS__
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				timeChartButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowUp));
                #else
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				timeChartButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
				#endif

				timeChartButtonVisible = true;

			}
			this.VtrStatistikLehrerView_Resize(null, null);
		}
		private void fachvertretungenButton_Click(object sender, EventArgs e)
		{
			if (fachvertretungenButtonVisible)
			{
				fachvertretungenGrid.Visible = false;
				fachvertretungenButtonVisible = false;

                // for MO we need to flip images
                # if __MonoCS__
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				fachvertretungenButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
                #else
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				fachvertretungenButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowUp));
				#endif

			}
			else
			{

                #if __MonoCS__
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				fachvertretungenButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowUp));
				#else
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				fachvertretungenButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
				#endif

				fachvertretungenGrid.Visible = true;
				fachvertretungenButtonVisible = true;

			}
			this.VtrStatistikLehrerView_Resize(null, null);
		}
		private void wochentagsverteilungButton_Click(object sender, EventArgs e)
		{
			if (wochentagsverteilungButtonVisible)
			{
				wochentagsverteilungGrid.Visible = false;
				wochentagsverteilungButtonVisible = false;

                // for MO we need to flip images
                # if __MonoCS__
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				wochentagsverteilungButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
                #else
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				wochentagsverteilungButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowUp));
				#endif

			}
			else
			{
				wochentagsverteilungGrid.Visible = true;
				wochentagsverteilungButtonVisible = true;

                #if __MonoCS__
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				wochentagsverteilungButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowUp));
				#else
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				wochentagsverteilungButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
				#endif

			}
			this.VtrStatistikLehrerView_Resize(null, null);
		}
		private void pieChartButton_Click(object sender, EventArgs e)
		{
			if (pieChartButtonVisible)
			{
				pieChart1.Visible = false;
				pieChartButtonVisible = false;

                // for MO we need to flip images
                # if __MonoCS__
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
			    pieChartButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
                #else
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
			    pieChartButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowUp));
				#endif

			}
			else
			{
                #if __MonoCS__
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
			    pieChartButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowUp));
				#else
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
			    pieChartButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
				#endif

				pieChartButtonVisible = true;
				pieChart1.Visible = true;

			}
			this.VtrStatistikLehrerView_Resize(null, null);
		}
		private void vertretungenButton_Click(object sender, EventArgs e)
		{
			if (vertretungenButtonVisible)
			{
				tabControl1.Visible = false;
				vertretungenButtonVisible = false;

                // for MO we need to flip images
                # if __MonoCS__
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
			    vertretungenButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
                #else
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
			    vertretungenButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowUp));
				#endif

			}
			else
			{
                #if __MonoCS__
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				vertretungenButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowUp));
				#else
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
				vertretungenButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
				#endif

				tabControl1.Visible = true;
				vertretungenButtonVisible = true;

			}
			this.VtrStatistikLehrerView_Resize(null, null);
		}
		#endregion ui_implementation
		#region Mouse move eventhandler for toottip
        private void fachvertretungenGrid_MouseMove(object sender, MouseEventArgs e)
        {
            C1.Win.C1FlexGrid.HitTestInfo ht = fachvertretungenGrid.c1FlexGridClassic1.HitTest(e.X,e.Y);

			if (ht.Column == 2 && ht.Row > 0 && ht.Column >= 0)
            {
                if (fachvertretungenGrid.c1FlexGridClassic1[ht.Row, ht.Column] != null)
				{
					string[] akCaptions  = new string[]{ timeChart1.fachPlanmäßigGehaltenToolStripMenuItem.Text, timeChart1.fachAußerPlanToolStripMenuItem.Text, timeChart1.fachNichtGehaltenToolStripMenuItem.Text};
					string sToolTipText = ((DoubleStack)fachvertretungenGrid.c1FlexGridClassic1[ht.Row, ht.Column]).ToString(akCaptions);
					string str = ((DoubleStack)fachvertretungenGrid.c1FlexGridClassic1[ht.Row, ht.Column]).CreateToolTipString(sToolTipText, new string[] {"green", "darkorange", "red", "blue"}, '\n');
                    c1SuperTooltip1.SetToolTip(fachvertretungenGrid.c1FlexGridClassic1, str);
					c1SuperTooltip1.Active = true;
				}
            }
            else 
            {
                c1SuperTooltip1.Active = false;
                c1SuperTooltip1.SetToolTip(fachvertretungenGrid.c1FlexGridClassic1, "");
            }
        }
		private void wochentagsverteilungGrid_MouseMove(object sender, MouseEventArgs e)
		{
			C1.Win.C1FlexGrid.HitTestInfo ht = wochentagsverteilungGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);

            if (ht.Column >= 0 && ht.Row > 0)
			{
				if (wochentagsverteilungGrid.c1FlexGridClassic1[ht.Row, ht.Column] != null && wochentagsverteilungGrid.c1FlexGridClassic1[ht.Row, ht.Column] is ValbeRa.Grid.Percentage)
				{
					string str = wochentagsverteilungGrid.c1FlexGridClassic1[ht.Row, ht.Column].ToString();
					c1SuperTooltip1.SetToolTip(wochentagsverteilungGrid.c1FlexGridClassic1, str);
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
		#region new api
		public void setFachvertretungenButtonText(String text)
		{
			this.fachvertretungenButton.Text = text;
		}
		public void setFachvertretungenGridColumnName(int Col, String sName)
		{
			if (Col >= 0 && Col < this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count)
			{
				this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
			}
		}
		public void setWochentagsverteilungGridColumnName(int Col, String sName)
		{
			if (Col >= 0 && Col < this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count)
			{
				this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
			}
		}
		public void setVerursachteVertretungenGridColumnName(int Col, String sName)
		{
			if (Col >= 0 && Col < this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count)
			{
				this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
			}
		}
		public void setGehalteneVertretungenGridColumnName(int Col, String sName)
		{
			if (Col >= 0 && Col < this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count)
			{
				this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
			}
		}
		public void setComboBoxLabelText(String text)
		{
			this.label1.Text = text;
		}
		public void setLinkLabelText(String text)
		{
			this.label7.Text = text;
		}
		public void setTimeChartButtonText(String text)
		{
			this.timeChartButton.Text = text;
		}
		public void setPieChartButtonText(String text)
		{
			this.pieChartButton.Text = text;
		}
		public void setWochentagsverteilungButtonText(String text)
		{
			this.wochentagsverteilungButton.Text = text;
		}
		public void setTabControlTab1Text(String text)
		{
			this.tabPage1.Text = "   "+text+"   ";
		}
		public void setTabControlTab2Text(String text)
		{
			this.tabPage2.Text = "   "+text+"   ";
		}
		public void setGehalteneVertretungenFooterText(String text)
		{
			this.gehalteneFusszeile.Text = text;
		}
		public void setVerursachteVertretungenFooterText(String text)
		{
			this.verursachteFusszeile.Text = text;
		}
		public void setVertretungenButtonText(String text)
		{
			this.vertretungenButton.Text = text;
		}
		#endregion
		#region Get-Methoden zum Abfragen der Button-Texte (für MO notwendig)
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
		public string GetTabControlTab1Text()
		{
			return this.tabPage1.Text;
		}
		public string GetTabControlTab2Text()
		{
			return this.tabPage2.Text;
		}
		public string GetVertretungenButtonText()
		{
			return this.vertretungenButton.Text;
		}
		public string GetFachvertretungenButtonText()
		{
			return this.fachvertretungenButton.Text;
		}
		#endregion
		#region Columnresizing
		// twips = 1/1440th of 1 screen inch
		// twips are constant on all monitors, so teachings can appear anywhere later
		// it is necessary to resize column widths on each monitor because you can't define them relative on forms
		// so the widths must not extend the visible forms width, cause than some attributes are not to be seen anymore
		// and the user is forced to manually resize the columns

		// this method converts twips into screen pixel
		private int twipsToPixel(int twips, Orientation o)
		{
			Graphics g = CreateGraphics();
			float dpiX = g.DpiX;
			float dpiY = g.DpiY;
			float dpi = 0;
			if (o == Orientation.Vertical)
				dpi = dpiY;
			else if (o == Orientation.Horizontal)
				dpi = dpiX;

			int pixel = (int)(twips * dpi / 1440);
			return pixel;
		}
		// this method converts screen pixel into twips
		private int pixelToTwips(int pixel, Orientation o)
		{
			Graphics g = CreateGraphics();
			float dpiX = g.DpiX;
			float dpiY = g.DpiY;
			float dpi = 0;
			if (o == Orientation.Vertical)
				dpi = dpiY;
			else if (o == Orientation.Horizontal)
				dpi = dpiX;

			int twips = (int)(pixel * 1440 / dpi);
			return twips;
		}
		
		// these methods change the grids column widths, so that their sum is not bigger than 10 000 twips (maximum)
		public int[] getFachvertretungenWidths()
		{
			int count =fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
			int[] colWidths = new int[count];
			double sumWidth = 0;

			for (int i = 0; i < count; i++)
			{
				colWidths[i] = fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
				sumWidth += colWidths[i];
			}
			
			double maximum = this.twipsToPixel(10000, Orientation.Horizontal);
			if (this.pixelToTwips((int)sumWidth, Orientation.Horizontal) > 10000)
			{
				double stretchRatio = sumWidth / maximum;
				if (stretchRatio != 0)
				{
					for (int i = 0; i < count; i++)
					{
						colWidths[i] = (int)(colWidths[i] / stretchRatio);
					}
				}
			}
			
			return colWidths;
		}
		public int[] getGehalteneVertretungenWidths()
		{
			int count = gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
			int[] colWidths = new int[count];
			double sumWidth = 0;
			
			for (int i = 0; i < count; i++)
			{
				colWidths[i] = gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
				sumWidth += colWidths[i];
			}
			
			double maximum = this.twipsToPixel(10000, Orientation.Horizontal);
			if (this.pixelToTwips((int)sumWidth, Orientation.Horizontal) > 10000)
			{
				double stretchRatio = sumWidth / maximum;
				if (stretchRatio != 0)
				{
					for (int i = 0; i < count; i++)
					{
						colWidths[i] = (int)(colWidths[i] / stretchRatio);
					}
				}
			}
			
			return colWidths;
		}
		public int[] getVerursachteVertretungenWidths()
		{
			int count = verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
			int[] colWidths = new int[count];
			double sumWidth = 0;
			
			for (int i = 0; i < count; i++)
			{
				colWidths[i] = verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
				sumWidth += colWidths[i];
			}
			
			double maximum = this.twipsToPixel(10000, Orientation.Horizontal);
			if (this.pixelToTwips((int)sumWidth, Orientation.Horizontal) > 10000)
			{
				double stretchRatio = sumWidth / maximum;
				if (stretchRatio != 0)
				{
					for (int i = 0; i < count; i++)
					{
						colWidths[i] = (int)(colWidths[i] / stretchRatio);
					}
				}
			}
			
			return colWidths;
		}
		public int[] getWochentagsverteilungenWidths()
		{
			int count = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;
			int[] colWidths = new int[count];
			double sumWidth = 0;
			
			for (int i = 0; i < count; i++)
			{
				colWidths[i] = wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
				sumWidth += colWidths[i];
			}
			
			double maximum = this.twipsToPixel(10000, Orientation.Horizontal);
			if (this.pixelToTwips((int)sumWidth, Orientation.Horizontal) > 10000)
			{
				double stretchRatio = sumWidth / maximum;
				if (stretchRatio != 0)
				{
					for (int i = 0; i < count; i++)
					{
						colWidths[i] = (int)(colWidths[i] / stretchRatio);
					}
				}
			}
			return colWidths;
		}
        public int[] StretchWidths(int[] arrayToStretch)
        {
            int sum = 0;
            int[] widthY = new int[arrayToStretch.Length];
            for (int i = 0; i < arrayToStretch.Length; i++)
            {
                sum += arrayToStretch[i];
            }
            for (int i = 0; i < arrayToStretch.Length; i++)
            {
                widthY[i] = (arrayToStretch[i] * this.twipsToPixel(10000, Orientation.Horizontal)) / sum;
            }
            return widthY;
        }
		#endregion
		#region Theme-Anpassungen
		public void SetColors(VtrStatistikTheme theme)
		{
			this.timeChartButton.BackColor = theme.CForeColor;
			this.pieChartButton.BackColor = theme.CForeColor;
			this.wochentagsverteilungButton.BackColor = theme.CForeColor;
			this.vertretungenButton.BackColor = theme.CForeColor;
			this.fachvertretungenButton.BackColor = theme.CForeColor;
			this.tabControl1.SetBackgroundcolor(theme.CBackColor);

			CustomGridRenderer gridR = new CustomGridRenderer();
			gridR.SetColors(theme.CGridHeaderColor1,theme.CGridHeaderColor2);

			fachvertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
			fachvertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
			fachvertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            fachvertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
			fachvertretungenGrid.c1FlexGridClassic1.Renderer = gridR;

			gehalteneVertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
			gehalteneVertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
			gehalteneVertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            gehalteneVertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
			gehalteneVertretungenGrid.c1FlexGridClassic1.Renderer = gridR;

			verursachteVertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
			verursachteVertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
			verursachteVertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            verursachteVertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
			verursachteVertretungenGrid.c1FlexGridClassic1.Renderer = gridR;

			wochentagsverteilungGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
			wochentagsverteilungGrid.SetAlternateRowColor(theme.CAlternateRowColor);
			wochentagsverteilungGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            wochentagsverteilungGrid.SetSelectedCellColor(theme.CSelectedCellColor);
			wochentagsverteilungGrid.c1FlexGridClassic1.Renderer = gridR;

			timeChart1.setColors(theme.CBackColor,theme.CForeColor);
			pieChart1.setColors(theme.CAlternateRowColor,theme.CForeColor);

			this.m_CTheme = theme;
		}
		#endregion
		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			C1.Win.C1FlexGrid.CellStyle alternateStyle;
			C1.Win.C1FlexGrid.CellStyle focusStyle;
			CustomGridRenderer customGridRenderer1 = new CustomGridRenderer();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VtrStatistikLehrerView));
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabControl1 = new TabControlGP();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.verursachteVertretungenGrid = new C1FlexGrid();
			this.verursachteFusszeile = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.gehalteneVertretungenGrid = new C1FlexGrid();
			this.gehalteneFusszeile = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.pieChart1 = new PieChart();
			this.wochentagsverteilungGrid = new C1FlexGrid();
			this.fachvertretungenGrid = new C1FlexGrid();
			this.timeChart1 = new TimeChart();
			this.timeChartButton = new System.Windows.Forms.Button();
			this.fachvertretungenButton = new System.Windows.Forms.Button();
			this.wochentagsverteilungButton = new System.Windows.Forms.Button();
			this.vertretungenButton = new System.Windows.Forms.Button();
			this.pieChartButton = new System.Windows.Forms.Button();
			this.c1SuperTooltip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip(this.components);
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(58, 40);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 21);
			this.comboBox1.TabIndex = 13;
			this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(9, 43);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(39, 13);
			this.label1.TabIndex = 14;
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
			this.tabPage1.Controls.Add(this.splitContainer1);
			this.tabPage1.Controls.Add(this.verursachteVertretungenGrid);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(754, 329);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "#SET";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(3, 3);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.verursachteVertretungenGrid);
			this.splitContainer1.Panel2.Controls.Add(this.verursachteFusszeile);
			this.splitContainer1.Size = new System.Drawing.Size(748, 323);
			this.splitContainer1.SplitterDistance = 294;
			this.splitContainer1.TabIndex = 22;
			// 
			// verursachteVertretungenGrid
			// 
			this.verursachteVertretungenGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.verursachteVertretungenGrid.Location = new System.Drawing.Point(0, 0);
			this.verursachteVertretungenGrid.Name = "verursachteVertretungenGrid";
			this.verursachteVertretungenGrid.Size = new System.Drawing.Size(748, 294);
			this.verursachteVertretungenGrid.TabIndex = 20;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.Renderer = customGridRenderer1;
			// 
			// verursachteFusszeile
			// 
			this.verursachteFusszeile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.verursachteFusszeile.Enabled = false;
			this.verursachteFusszeile.Location = new System.Drawing.Point(0, 0);
			this.verursachteFusszeile.Name = "verursachteFusszeile";
			this.verursachteFusszeile.Size = new System.Drawing.Size(748, 20);
			this.verursachteFusszeile.TabIndex = 21;
			this.verursachteFusszeile.Text = "#SET";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.splitContainer2);
			this.tabPage2.Controls.Add(this.gehalteneVertretungenGrid);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(754, 329);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "#SET";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(3, 3);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer2.Panel1.Controls.Add(this.gehalteneVertretungenGrid);
			this.splitContainer2.Panel2.Controls.Add(this.gehalteneFusszeile);
			this.splitContainer2.Size = new System.Drawing.Size(748, 323);
			this.splitContainer2.SplitterDistance = 294;
			this.splitContainer2.TabIndex = 23;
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
			this.label7.Size = new System.Drawing.Size(39, 13);
			this.label7.TabIndex = 20;
			this.label7.Text = "#SET";
			// 
			// pieChart1
			// 
			this.pieChart1.Location = new System.Drawing.Point(567, 536);
			this.pieChart1.Name = "pieChart1";
			this.pieChart1.pieLabelColor = System.Drawing.Color.White;
			this.pieChart1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.pieChart1.Size = new System.Drawing.Size(762, 357);
			this.pieChart1.TabIndex = 16;
			this.pieChart1.PieSegmentClicked += new PieChart.PieSegmentClickedEventHandler(this.OnPieChartSegmentClicked);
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
			// gehalteneFusszeile
			// 
			this.gehalteneFusszeile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gehalteneFusszeile.Enabled = false;
			this.gehalteneFusszeile.Location = new System.Drawing.Point(0, 0);
			this.gehalteneFusszeile.Name = "gehalteneFusszeile";
			this.gehalteneFusszeile.Size = new System.Drawing.Size(748, 20);
			this.gehalteneFusszeile.TabIndex = 19;
			this.gehalteneFusszeile.Text = "#SET";
			// 
			// wochentagsverteilungGrid
			// 
			this.wochentagsverteilungGrid.Location = new System.Drawing.Point(6, 695);
			this.wochentagsverteilungGrid.Name = "wochentagsverteilungGrid";
			this.wochentagsverteilungGrid.Size = new System.Drawing.Size(494, 212);
			this.wochentagsverteilungGrid.TabIndex = 2;
			alternateStyle = this.wochentagsverteilungGrid.c1FlexGridClassic1.Styles.Alternate;
			alternateStyle.BackColor = System.Drawing.Color.WhiteSmoke;
			focusStyle = this.wochentagsverteilungGrid.c1FlexGridClassic1.Styles.Focus;
			focusStyle.BackColor = System.Drawing.Color.FromArgb(255, 163, 199, 255);
			this.wochentagsverteilungGrid.c1FlexGridClassic1.Renderer = customGridRenderer1;
			// 
			// fachvertretungenGrid
			// 
			this.fachvertretungenGrid.Location = new System.Drawing.Point(6, 434);
			this.fachvertretungenGrid.Name = "fachvertretungenGrid";
			this.fachvertretungenGrid.Size = new System.Drawing.Size(494, 212);
			this.fachvertretungenGrid.TabIndex = 1;
			this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count);
			this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Add(3);
			alternateStyle = this.fachvertretungenGrid.c1FlexGridClassic1.Styles.Alternate;
			alternateStyle.BackColor = System.Drawing.Color.WhiteSmoke;
			focusStyle = this.fachvertretungenGrid.c1FlexGridClassic1.Styles.Focus;
			focusStyle.BackColor = System.Drawing.Color.FromArgb(255, 163, 199, 255);
			this.fachvertretungenGrid.c1FlexGridClassic1.Renderer = customGridRenderer1;
			// 
			// timeChart1
			// 
			this.timeChart1.AutoScroll = true;
			this.timeChart1.difference = System.TimeSpan.Parse("00:00:00");
			this.timeChart1.initDone = false;
			this.timeChart1.Location = new System.Drawing.Point(6, 120);
			this.timeChart1.locked = false;
			this.timeChart1.Name = "timeChart1";
			this.timeChart1.series = null;
			this.timeChart1.Size = new System.Drawing.Size(560, 279);
			this.timeChart1.TabIndex = 1;
			this.timeChart1.timeChartScale = 1;
			this.timeChart1.zoomFactor = 1;
			// 
			// timeChartButton
			// 
			this.timeChartButton.BackColor = System.Drawing.Color.Gainsboro;
			this.timeChartButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.timeChartButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.timeChartButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
			this.timeChartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.timeChartButton.Location = new System.Drawing.Point(6, 77);
			this.timeChartButton.Name = "timeChartButton";
			this.timeChartButton.Size = new System.Drawing.Size(200, 21);
			this.timeChartButton.TabIndex = 21;
			this.timeChartButton.Text = "#SET";
			this.timeChartButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.timeChartButton.UseVisualStyleBackColor = false;
			this.timeChartButton.Click += new System.EventHandler(this.timeChartButton_Click);
			// 
			// fachvertretungenButton
			// 
			this.fachvertretungenButton.BackColor = System.Drawing.Color.Gainsboro;
			this.fachvertretungenButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.fachvertretungenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fachvertretungenButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
			this.fachvertretungenButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.fachvertretungenButton.Location = new System.Drawing.Point(6, 394);
			this.fachvertretungenButton.Name = "fachvertretungenButton";
			this.fachvertretungenButton.Size = new System.Drawing.Size(200, 21);
			this.fachvertretungenButton.TabIndex = 22;
			this.fachvertretungenButton.Text = "#SET";
			this.fachvertretungenButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.fachvertretungenButton.UseVisualStyleBackColor = false;
			this.fachvertretungenButton.Click += new System.EventHandler(this.fachvertretungenButton_Click);
			// 
			// wochentagsverteilungButton
			// 
			this.wochentagsverteilungButton.BackColor = System.Drawing.Color.Gainsboro;
			this.wochentagsverteilungButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.wochentagsverteilungButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wochentagsverteilungButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
			this.wochentagsverteilungButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.wochentagsverteilungButton.Location = new System.Drawing.Point(6, 654);
			this.wochentagsverteilungButton.Name = "wochentagsverteilungButton";
			this.wochentagsverteilungButton.Size = new System.Drawing.Size(200, 21);
			this.wochentagsverteilungButton.TabIndex = 23;
			this.wochentagsverteilungButton.Text = "#SET";
			this.wochentagsverteilungButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.wochentagsverteilungButton.UseVisualStyleBackColor = false;
			this.wochentagsverteilungButton.Click += new System.EventHandler(this.wochentagsverteilungButton_Click);
			// 
			// vertretungenButton
			// 
			this.vertretungenButton.BackColor = System.Drawing.Color.Gainsboro;
			this.vertretungenButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.vertretungenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.vertretungenButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
			this.vertretungenButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.vertretungenButton.Location = new System.Drawing.Point(567, 77);
			this.vertretungenButton.Name = "vertretungenButton";
			this.vertretungenButton.Size = new System.Drawing.Size(200, 21);
			this.vertretungenButton.TabIndex = 24;
			this.vertretungenButton.Text = "#SET";
			this.vertretungenButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vertretungenButton.UseVisualStyleBackColor = false;
			this.vertretungenButton.Click += new System.EventHandler(this.vertretungenButton_Click);
			// 
			// pieChartButton
			// 
			this.pieChartButton.BackColor = System.Drawing.Color.Gainsboro;
			this.pieChartButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.pieChartButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pieChartButton.Image = ((System.Drawing.Image)(ValbeRaResource.arrowDown));
			this.pieChartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.pieChartButton.Location = new System.Drawing.Point(567, 496);
			this.pieChartButton.Name = "pieChartButton";
			this.pieChartButton.Size = new System.Drawing.Size(200, 21);
			this.pieChartButton.TabIndex = 25;
			this.pieChartButton.Text = "#SET";
			this.pieChartButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.pieChartButton.UseVisualStyleBackColor = false;
			this.pieChartButton.Click += new System.EventHandler(this.pieChartButton_Click);
			// 
			// VtrStatistikLehrerView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pieChartButton);
			this.Controls.Add(this.vertretungenButton);
			this.Controls.Add(this.wochentagsverteilungButton);
			this.Controls.Add(this.fachvertretungenButton);
			this.Controls.Add(this.timeChartButton);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.pieChart1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.wochentagsverteilungGrid);
			this.Controls.Add(this.fachvertretungenGrid);
			this.Controls.Add(this.timeChart1);
			this.Name = "VtrStatistikLehrerView";
			this.Size = new System.Drawing.Size(1342, 910);
			this.Resize += new System.EventHandler(this.VtrStatistikLehrerView_Resize);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

			this.pieChart1.putLegendRight();

			this.gehalteneVertretungenGrid.c1FlexGridClassic1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.gehalteneVertretungenGrid_ColResize);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.AllowSelection = false;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.gehalteneVertretungenGrid_AfterSort);

			this.verursachteVertretungenGrid.c1FlexGridClassic1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.verursachteVertretungenGrid_ColResize);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.AllowSelection = false;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.verursachteVertretungenGrid_AfterSort);

			this.fachvertretungenGrid.c1FlexGridClassic1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.fachvertretungenGrid_ColResize);
			this.fachvertretungenGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
			this.fachvertretungenGrid.c1FlexGridClassic1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.fachvertretungenGrid_MouseMove);

			this.wochentagsverteilungGrid.c1FlexGridClassic1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.wochentagsverteilungGrid_ColResize);
			this.wochentagsverteilungGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
			this.wochentagsverteilungGrid.c1FlexGridClassic1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.wochentagsverteilungGrid_MouseMove);

			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Add(9);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].Caption = "#SET";
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].Caption = "#SET";
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].Caption = "#SET";
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].Caption = "#SET";
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].Caption = "#SET";
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].Caption = "#SET";
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].Caption = "#SET";
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].Caption = "#SET";
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].Caption = "#SET";
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].Width = 150;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].Width = 25;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].Width = 120;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].Width = 80;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].Width = 80;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].Width = 80;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].Width = 80;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].Width = 80;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].Width = 80;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(int);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].DataType = typeof(string);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].DataType = typeof(string);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].DataType = typeof(string);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].DataType = typeof(string);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].DataType = typeof(string);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].DataType = typeof(string);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].DataType = typeof(System.Drawing.Bitmap);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].AllowMerging = true;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].AllowMerging = true;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].AllowMerging = true;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].AllowMerging = true;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].AllowMerging = true;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.Tree.Column = 0;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.SimpleLeaf;

			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Add(9);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].Caption = "SET";
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].Caption = "SET";
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].Caption = "SET";
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].Caption = "SET";
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].Caption = "SET";
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].Caption = "SET";
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].Caption = "SET";
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].Caption = "SET";
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].Caption = "SET";
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].Width = 150;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].Width = 25;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].Width = 120;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].Width = 80;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].Width = 80;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].Width = 80;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].Width = 80;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].Width = 80;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].Width = 80;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(int);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].DataType = typeof(string);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].DataType = typeof(string);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].DataType = typeof(string);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].DataType = typeof(string);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].DataType = typeof(string);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].DataType = typeof(string);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].DataType = typeof(System.Drawing.Bitmap);
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].AllowMerging = true;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].AllowMerging = true;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].AllowMerging = true;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].AllowMerging = true;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].AllowMerging = true;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.Tree.Column = 0;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.SimpleLeaf;
		}
		#endregion
	}
	#region DataClasses
	//						ab hier zusätzliche Klassen
	//////////////////////////////////////////////////////////////////
    // GridComparer:        Klasse implementiert einen Comparer, der
    //                          für die Sortierung im Grid für die 
    //                          Vertretungsliste benutzt wird
	public class StringAsDateComparer : System.Collections.IComparer
	{
        String m_DateFormat;

        public StringAsDateComparer()
        {
            // per default our old German-Dateformat
            m_DateFormat = "dd.MM.yyyy ddd";
        }

        public StringAsDateComparer(String myDateFormat)
        {
            // for any other Dateformat set other dateformat
            m_DateFormat = myDateFormat;
        }

		public int Compare(object x, object y)
		{
			// convert back to dates
            DateTime d1, d2;
            // for Obejcts representing no Date (-> in case of a Vertretungsgrund in column 0) 
            if (!(DateTime.TryParseExact((String)x, m_DateFormat, null, System.Globalization.DateTimeStyles.None, out d1)) && 
                !(DateTime.TryParseExact((String)y, m_DateFormat, null, System.Globalization.DateTimeStyles.None, out d2)))
            {
                return 0;
            }
            else
            {
                bool bIsDateX = DateTime.TryParseExact((String)x, m_DateFormat, null, System.Globalization.DateTimeStyles.None, out d1);
                bool bIsDateY = DateTime.TryParseExact((String)y, m_DateFormat, null, System.Globalization.DateTimeStyles.None, out d2);

                // reason about much dates
                if (bIsDateX && bIsDateY)
                {
                    return DateTime.Compare(d2, d1);
                }
                else if (bIsDateX && !(bIsDateY))
                {
                    Int64 i1 = d1.Ticks;
                    int i2 = 0;
                    return Int64.Compare(i1, i2);
                }
                else if (!(bIsDateX) && bIsDateY)
                {
                    int i1 = 0;
                    Int64 i2 = d2.Ticks;
                    return Int64.Compare(i1, i2);
                }
                else
                {
                    return DateTime.Compare(d2, d1);//this case shouldn't exist
                }
            }
		}
	}
	#endregion
}
