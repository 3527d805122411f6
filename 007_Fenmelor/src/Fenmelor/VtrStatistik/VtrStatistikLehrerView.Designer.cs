namespace Fenmelor.VtrStatistik
{
	using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
	using System.Windows.Forms.DataVisualization.Charting;
	using Fenmelor.Forms.Controls;
	using Fenmelor.Forms.UntisGrid;
	using Fenmelor.Lingua;
	using Fenmelor.VtrStatistik.Events;
    using C1.Win.C1FlexGrid;

    public class VtrStatistikLehrerView : System.Windows.Forms.UserControl
    {
        public Fenmelor.Forms.Controls.TimeChart timeChart1;

        public Fenmelor.Forms.UntisGrid.C1FlexGridControl fachvertretungenGrid;

        public Fenmelor.Forms.UntisGrid.C1FlexGridControl wochentagsverteilungGrid;

        public System.Windows.Forms.ComboBox comboBox1;

        private System.Windows.Forms.Label label1;

        private StringAsDateComparer myComparer;

		protected bool m_initDone;

        protected System.Windows.Forms.DataVisualization.Charting.Series[] m_timeSeries;

        protected System.Windows.Forms.DataVisualization.Charting.Series m_pieSeries;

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

        protected CellStyle m_sOldOdd;
        
		protected CellStyle m_sOldEven;

		protected CellStyle m_sNew;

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

        public Fenmelor.Forms.Controls.TabControlGP tabControl1;
        private TabPage tabPage1;

        public System.Windows.Forms.TextBox verursachteFusszeile;

        public Fenmelor.Forms.UntisGrid.C1FlexGridControl verursachteVertretungenGrid;

        private TabPage tabPage2;

        public System.Windows.Forms.TextBox gehalteneFusszeile;

        public Fenmelor.Forms.UntisGrid.C1FlexGridControl gehalteneVertretungenGrid;

        public Label label7;

		public Fenmelor.Forms.Controls.PieChart pieChart1;

        public event LehrerChangedEventHandler LehrerChanged;

		public delegate void LehrerChangedEventHandler(
			object sender, LehrerChangedEventArgs e);

	    public event AbsenceReasonFilterEventHandler AbsenceReasonFilter;

		public delegate void AbsenceReasonFilterEventHandler(
			object sender, AbsenceReasonFilterEventArgs e);

		private SplitContainer splitContainer1;

		private SplitContainer splitContainer2;

		private Button timeChartButton;
        
		private Button fachvertretungenButton;

        private Button wochentagsverteilungButton;
        
		private Button vertretungenButton;

        private Button pieChartButton;

        private static String selectedLehrer = "";

		private System.ComponentModel.IContainer components;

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

		public int[] fachstundenColumnWidths
        {
            get
            {
                return m_fachstundenColumnWidths;
            }

            set
            {
                m_fachstundenColumnWidths = value;
            }
        }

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

        public bool initDone
        {
            get
            {
                return m_initDone;
            }

            set
            {
                m_initDone = value;

                if (this.timeChart1 != null)
                {
                    this.timeChart1.initDone = value;
                }
            }
        }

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

		public Hashtable pieHashTable
        {
            get
            {
                return m_pieHashTable;
            }

            set
            {
                m_pieHashTable = value;
                foreach (var pieEntry in pieHashTable.Keys)
                {
                    var selectionString = this.comboBox1.Text;
                    if (pieEntry.ToString().Equals(selectionString))
                    {
                        this.pieChart1.fillPieChart((Series)pieHashTable[pieEntry]);
                        this.pieChart1.setShadow();
                        return;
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

		public Hashtable fachstundenHashTable
        {
            get
            {
                return m_fachstundenHashTable;
            }

            set
            {
                m_fachstundenHashTable = value;
            }
        }

        public Hashtable verursachteVtrHashTable
        {
            get
            {
                return m_verursachteVtrHashTable;
            }

            set
            {
                m_verursachteVtrHashTable = value;
            }
        }
        
		public Hashtable gehalteneVtrHashTable
        {
            get
            {
                return m_gehalteneVtrHashTable;
            }

            set
            {
                m_gehalteneVtrHashTable = value;
            }
        }

        private int oldIndexFachstunden
        {
            get
            {
                return m_oldIndexFachstunden;
            }

            set
            {
                m_oldIndexFachstunden = value;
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

        private CellStyle sOldOdd
        {
            get
            {
                return m_sOldOdd;
            }

            set
            {
                m_sOldOdd = value;
            }
        }
        
		private CellStyle sOldEven
        {
            get
            {
                return m_sOldEven;
            }

            set
            {
                m_sOldEven = value;
            }
        }

		private CellStyle sNew
        {
            get
            {
                return m_sNew;
            }

            set
            {
                m_sNew = value;
            }
        }

		public DateTime startDate
        {
            get
            {
                return m_startDate;
            }

            set
            {
                m_startDate = value;
                this.timeChart1.setStart(value);
            }
        }

        public DateTime endDate
        {
            get
            {
                return m_endDate;
            }

            set
            {
                m_endDate = value;
                this.timeChart1.setEnd(value);
            }
        }

        public string DateFormat { get; set; }

        #region Constructor
        public VtrStatistikLehrerView()
        {
            this.initDone = false;
            this.InitializeComponent();
            this.myComparer = new StringAsDateComparer();
            this.oldIndexFachstunden = 1;
            this.oldIndexWochenstunden = 1;
            this.oldIndexVerursachteVertretungen = 1;
            this.oldIndexGehalteneVertretungen = 1;
            this.timeChartButtonVisible = true;
            this.fachvertretungenButtonVisible = true;
            this.wochentagsverteilungButtonVisible = true;
            this.pieChartButtonVisible = true;
            this.vertretungenButtonVisible = true;

            this.wochentagsverteilungGrid.c1FlexGridClassic1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.fachvertretungenGrid.c1FlexGridClassic1.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;

            this.wochentagsverteilungGrid.c1FlexGridClassic1.UseBarsForPercentages = true;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.BarColor = Color.Brown;

            this.fachvertretungenGrid.c1FlexGridClassic1.UseBarsForStacks = true;
            
            this.tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
        }
        #endregion

        #region Event Delegates
        #region Column Resizing
        private void fachvertretungenGrid_ColResize(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            for (int i = 0; i < this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                this.fachvertretungenRatios[i] = (double)this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / (double)this.fachvertretungenGrid.c1FlexGridClassic1.Width;
            }
        }

        private void verursachteVertretungenGrid_ColResize(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            for (int i = 0; i < this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                this.verursachteVertretungenRatios[i] = (double)this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / (double)this.verursachteVertretungenGrid.c1FlexGridClassic1.Width;
            }
        }

        private void gehalteneVertretungenGrid_ColResize(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            for (int i = 0; i < this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                this.gehalteneVertretungenRatios[i] = (double)this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width / (double)this.gehalteneVertretungenGrid.c1FlexGridClassic1.Width;
            }
        }

        private void wochentagsverteilungGrid_ColResize(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            for (int i = 0; i < this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                this.wochentagsverteilungRatios[i] = (double)this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width / (double)this.wochentagsverteilungGrid.c1FlexGridClassic1.Width;
            }
        }
        #endregion

        #region TimeSelection
        private void gehalteneVertretungenGrid_SelChange(object sender, EventArgs e)
        {
            if (this.initDone)
            {
                this.oldIndexGehalteneVertretungen = this.setRowColorSubTotal(this.gehalteneVertretungenGrid, this.oldIndexGehalteneVertretungen);
            }
        }
        
		private void verursachteVertretungenGrid_SelChange(object sender, EventArgs e)
        {
            if (this.initDone)
            {
                this.oldIndexVerursachteVertretungen = this.setRowColorSubTotal(this.verursachteVertretungenGrid, this.oldIndexVerursachteVertretungen);
            }
        }
        #endregion

        #region Sorting
        private void gehalteneVertretungenGrid_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
        {
            if (this.gehalteneVertretungenGrid.c1FlexGridClassic1.MouseCol == 0)
            {
                for (int i = 0; i < this.gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
                {
                    if (this.gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode)
                    {
                        int j = i + 1;
                        int numberOfrowsToSort = 0;
                        while (j < this.gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && !this.gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection[j].IsNode)
                        {
                            j++;
                            numberOfrowsToSort++;
                        }

                        this.gehalteneVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, numberOfrowsToSort, this.myComparer);
                    }
                }
            }
        }

        private void verursachteVertretungenGrid_AfterSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
        {
            if (this.verursachteVertretungenGrid.c1FlexGridClassic1.MouseCol == 0 && this.verursachteVertretungenGrid.IsSortingAllowed())
            {
                for (int i = 0; i < this.verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
                {
                    if (this.verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode)
                    {
                        int j = i + 1;
                        int numberOfrowsToSort = 0;
                        while (j < this.verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && !this.verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[j].IsNode)
                        {
                            j++;
                            numberOfrowsToSort++;
                        }

                        this.verursachteVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, numberOfrowsToSort, this.myComparer);
                    }
                }
            }
        }
        #endregion

        #region Resizing
        private void VtrStatistikLehrerView_Resize(object sender, System.EventArgs e)
        {
            if (this.initDone)
            {
                int width = this.Width;
                int height = this.Height;
                if (width < 800)
                {
                    width = 800;
                }
                
				if (height < 600)
                {
                    height = 600;
                }

                int firstColNumVisControl = 0;
                if (this.timeChartButtonVisible)
                {
                    firstColNumVisControl += 1;
                }
                if (this.fachvertretungenButtonVisible)
                {
                    firstColNumVisControl += 1;
                }
                if (this.wochentagsverteilungButtonVisible)
                {
                    firstColNumVisControl += 1;
                }

                int secondColNumVisControl = 0;
                if (this.pieChartButtonVisible)
                {
                    secondColNumVisControl += 1;
                }
                if (this.vertretungenButtonVisible)
                {
                    secondColNumVisControl += 1;
                }

                int anchor_Top = 50;
                int title_height = 50;
                int label_height = 21;
                int gap = 5;

                // 1
                int width1 = (width - 4 * gap) / 3;
                this.timeChart1.Width = width1;
                this.timeChart1.Height = (height - 2 * anchor_Top - 3 * label_height - 2 * gap - title_height) / 3;
                this.timeChart1.Location = new System.Drawing.Point(gap, anchor_Top + title_height + label_height);

                this.timeChartButton.Location = new System.Drawing.Point(gap, anchor_Top + title_height);
                this.timeChartButton.Width = width1;
                this.timeChartButton.Height = 21;
                int firstColVisiGridHeight;
                if (firstColNumVisControl == 0)
                {
                    firstColVisiGridHeight = 0;
                }
                else if (this.timeChartButtonVisible)
                {
                    if (firstColNumVisControl == 2)
                    {
                        firstColVisiGridHeight = height - 2 * anchor_Top - 3 * label_height - 2 * gap - title_height - this.timeChart1.Height;
                    }
                    else
                    {
                        firstColVisiGridHeight = (height - 2 * anchor_Top - 3 * label_height - 2 * gap - title_height - this.timeChart1.Height) / 2;
                    }
                }
                else
                {
                    firstColVisiGridHeight = (height - 2 * anchor_Top - 3 * label_height - 2 * gap - title_height) / firstColNumVisControl;
                }

                int secondColVisiGridHeight;
                if (secondColNumVisControl == 0)
                {
                    secondColVisiGridHeight = 0;
                }
                else
                {
                    secondColVisiGridHeight = (height - 2 * anchor_Top - 2 * label_height - 1 * gap - title_height) / secondColNumVisControl;
                }

                // 2
                this.fachvertretungenGrid.Width = width1;
                this.fachvertretungenGrid.Height = firstColVisiGridHeight;
                this.fachvertretungenGrid.Location = new System.Drawing.Point(gap, anchor_Top + title_height + label_height + this.timeChart1.Height + gap + label_height);
                this.fachvertretungenButton.Location = new System.Drawing.Point(gap, anchor_Top + title_height + label_height + this.timeChart1.Height + gap);
                this.fachvertretungenButton.Width = width1;
                this.fachvertretungenButton.Height = 21;
                if (!this.timeChartButtonVisible)
                {
                    this.fachvertretungenGrid.Location = new System.Drawing.Point(this.fachvertretungenGrid.Location.X, this.fachvertretungenGrid.Location.Y - this.timeChart1.Height);
                    this.fachvertretungenButton.Location = new System.Drawing.Point(this.fachvertretungenButton.Location.X, this.fachvertretungenButton.Location.Y - this.timeChart1.Height);
                }

                // 3
                this.wochentagsverteilungGrid.Width = width1;
                this.wochentagsverteilungGrid.Height = firstColVisiGridHeight;
                this.wochentagsverteilungGrid.Location = new System.Drawing.Point(gap, anchor_Top + title_height + label_height + this.timeChart1.Height + gap + label_height + firstColVisiGridHeight + gap + label_height);
                this.wochentagsverteilungButton.Location = new System.Drawing.Point(gap, anchor_Top + title_height + label_height + this.timeChart1.Height + gap + label_height + firstColVisiGridHeight + gap);
                this.wochentagsverteilungButton.Width = width1;
                this.wochentagsverteilungButton.Height = 21;
                if (!this.fachvertretungenButtonVisible)
                {
                    this.wochentagsverteilungGrid.Location = new System.Drawing.Point(this.wochentagsverteilungGrid.Location.X, this.wochentagsverteilungGrid.Location.Y - this.fachvertretungenGrid.Height);
                    this.wochentagsverteilungButton.Location = new System.Drawing.Point(this.wochentagsverteilungButton.Location.X, this.wochentagsverteilungButton.Location.Y - this.fachvertretungenGrid.Height);
                }

                if (!this.timeChartButtonVisible)
                {
                    this.wochentagsverteilungGrid.Location = new System.Drawing.Point(this.wochentagsverteilungGrid.Location.X, this.wochentagsverteilungGrid.Location.Y - this.timeChart1.Height);
                    this.wochentagsverteilungButton.Location = new System.Drawing.Point(this.wochentagsverteilungButton.Location.X, this.wochentagsverteilungButton.Location.Y - this.timeChart1.Height);
                }
                
                // 4, anchored
                this.tabControl1.Width = 2 * width1;
                this.tabControl1.Height = secondColVisiGridHeight;
                this.tabControl1.Location = new System.Drawing.Point(gap + width1 + gap, anchor_Top + title_height + label_height);

                this.vertretungenButton.Location = new System.Drawing.Point(gap + width1 + gap, anchor_Top + title_height);
                this.vertretungenButton.Width = 2 * width1;
                this.vertretungenButton.Height = 21;
                
                // 5
                this.pieChartButton.Height = 21;
                this.pieChartButton.Width = 2 * width1;
                this.pieChartButton.Location = new System.Drawing.Point(gap + width1 + gap, anchor_Top + title_height + label_height + secondColVisiGridHeight + gap);

                this.pieChart1.Height = secondColVisiGridHeight;
                this.pieChart1.Width = 2 * width1;
                this.pieChart1.Location = new System.Drawing.Point(gap + width1 + gap, anchor_Top + title_height + label_height + secondColVisiGridHeight + gap + label_height);
                if (!this.vertretungenButtonVisible)
                {
                    this.pieChart1.Location = new System.Drawing.Point(this.pieChart1.Location.X, this.pieChart1.Location.Y - this.tabControl1.Height);
                    this.pieChartButton.Location = new System.Drawing.Point(this.pieChartButton.Location.X, this.pieChartButton.Location.Y - this.tabControl1.Height);
                }

                this.label1.Location = new System.Drawing.Point(gap, title_height);
                this.comboBox1.Location = new System.Drawing.Point(2 * gap + this.label1.Size.Width, title_height - 3);
                this.label7.Location = new System.Drawing.Point(8 * gap + this.label1.Size.Width + this.comboBox1.Width, title_height);

                this.adaptColumnSize();
            }
        }
        
		public void adaptColumnSize()
        {
            int l_fachstundenColumnCount = this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int l_gehalteneVertretungenColumnCount = this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int l_verursachteVertretungenColumnCount = this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int l_wochentagsverteilungColumnCount = this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;

            double fachvertretungenGridWidth = this.fachvertretungenGrid.Width - l_fachstundenColumnCount - 20;
            double gehalteneVertretungenGridWidth = this.gehalteneVertretungenGrid.Width - l_gehalteneVertretungenColumnCount - 24;
            double verursachteVertretungenGridWidth = this.verursachteVertretungenGrid.Width - l_verursachteVertretungenColumnCount - 24;
            double wochentagsverteilungGridWidth = this.wochentagsverteilungGrid.Width - l_wochentagsverteilungColumnCount - 21;

            if (this.fachvertretungenRatios == null)
            {
                this.fachvertretungenRatios = new double[l_fachstundenColumnCount];
                this.gehalteneVertretungenRatios = new double[l_gehalteneVertretungenColumnCount];
                this.verursachteVertretungenRatios = new double[l_verursachteVertretungenColumnCount];
                this.wochentagsverteilungRatios = new double[l_wochentagsverteilungColumnCount];
            }

            for (int i = 0; i < this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(this.fachvertretungenRatios[i] * fachvertretungenGridWidth);
            }

            for (int i = 0; i < this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(this.gehalteneVertretungenRatios[i] * gehalteneVertretungenGridWidth);
            }

            for (int i = 0; i < this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(this.verursachteVertretungenRatios[i] * verursachteVertretungenGridWidth);
            }

            for (int i = 0; i < this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = (int)(this.wochentagsverteilungRatios[i] * wochentagsverteilungGridWidth);
            }
        }

		public void initColumnSize()
        {
            int l_fachstundenColumnCount = this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;
            int l_gehalteneVertretungenColumnCount = this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count + 4;
            int l_verursachteVertretungenColumnCount = this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count + 4;
            int l_wochentagsverteilungColumnCount = this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count + 1;

            double fachvertretungenGridWidth = this.fachvertretungenGrid.Width - l_fachstundenColumnCount - 20;
            double gehalteneVertretungenGridWidth = this.gehalteneVertretungenGrid.Width - l_gehalteneVertretungenColumnCount - 20;
            double verursachteVertretungenGridWidth = this.verursachteVertretungenGrid.Width - l_verursachteVertretungenColumnCount - 20;
            double wochentagsverteilungGridWidth = this.wochentagsverteilungGrid.Width - l_wochentagsverteilungColumnCount - 20;

            this.fachvertretungenRatios = new double[this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            this.gehalteneVertretungenRatios = new double[this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            this.verursachteVertretungenRatios = new double[this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            this.wochentagsverteilungRatios = new double[this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count];

            this.fachstundenColumnWidths = new int[this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            this.gehalteneVertretungenColumnWidths = new int[this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            this.verursachteVertretungenColumnWidths = new int[this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count];
            this.wochentagsverteilungColumnWidths = new int[this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count];

            for (int i = 0; i < this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                this.fachstundenColumnWidths[i] = (int)(fachvertretungenGridWidth / l_fachstundenColumnCount);
                this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = this.fachstundenColumnWidths[i];
                this.fachvertretungenRatios[i] = (double)this.fachstundenColumnWidths[i] / fachvertretungenGridWidth;
            }

            for (int i = 0; i < this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 0)
                {
                    this.gehalteneVertretungenColumnWidths[i] = 2 * (int)(gehalteneVertretungenGridWidth / l_gehalteneVertretungenColumnCount);
                    this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = this.gehalteneVertretungenColumnWidths[i];
                    this.gehalteneVertretungenRatios[i] = (double)this.gehalteneVertretungenColumnWidths[i] / gehalteneVertretungenGridWidth;
                }
                else if (i == 2 || i == 3)
                {
                    this.gehalteneVertretungenColumnWidths[i] = 2 * (int)(gehalteneVertretungenGridWidth / l_gehalteneVertretungenColumnCount);
                    this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = this.gehalteneVertretungenColumnWidths[i];
                    this.gehalteneVertretungenRatios[i] = (double)this.gehalteneVertretungenColumnWidths[i] / gehalteneVertretungenGridWidth;
                }
                else
                {
                    this.gehalteneVertretungenColumnWidths[i] = (int)(gehalteneVertretungenGridWidth / l_gehalteneVertretungenColumnCount);
                    this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = this.gehalteneVertretungenColumnWidths[i];
                    this.gehalteneVertretungenRatios[i] = (double)this.gehalteneVertretungenColumnWidths[i] / gehalteneVertretungenGridWidth;
                }
            }

            for (int i = 0; i < this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 0)
                {
                    this.verursachteVertretungenColumnWidths[i] = 2 * (int)(verursachteVertretungenGridWidth / l_verursachteVertretungenColumnCount);
                    this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = this.verursachteVertretungenColumnWidths[i];
                    this.verursachteVertretungenRatios[i] = (double)this.verursachteVertretungenColumnWidths[i] / verursachteVertretungenGridWidth;
                }
                else if (i == 2 || i == 3)
                {
                    this.verursachteVertretungenColumnWidths[i] = 2 * (int)(verursachteVertretungenGridWidth / l_verursachteVertretungenColumnCount);
                    this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = this.verursachteVertretungenColumnWidths[i];
                    this.verursachteVertretungenRatios[i] = (double)this.verursachteVertretungenColumnWidths[i] / verursachteVertretungenGridWidth;
                }
                else
                {
                    this.verursachteVertretungenColumnWidths[i] = (int)(verursachteVertretungenGridWidth / l_verursachteVertretungenColumnCount);
                    this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width = this.verursachteVertretungenColumnWidths[i];
                    this.verursachteVertretungenRatios[i] = (double)this.verursachteVertretungenColumnWidths[i] / verursachteVertretungenGridWidth;
                }
            }

            for (int i = 0; i < this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count; i++)
            {
                if (i == 1)
                {
                    this.wochentagsverteilungColumnWidths[i] = 2 * (int)(wochentagsverteilungGridWidth / l_wochentagsverteilungColumnCount);
                    this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = this.wochentagsverteilungColumnWidths[i];
                    this.wochentagsverteilungRatios[i] = (double)this.wochentagsverteilungColumnWidths[i] / wochentagsverteilungGridWidth;
                }
                else
                {
                    this.wochentagsverteilungColumnWidths[i] = (int)(wochentagsverteilungGridWidth / l_wochentagsverteilungColumnCount);
                    this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = this.wochentagsverteilungColumnWidths[i];
                    this.wochentagsverteilungRatios[i] = (double)this.wochentagsverteilungColumnWidths[i] / wochentagsverteilungGridWidth;
                }
            }
        }
        #endregion
        #endregion

        #region values and titles
        public void setVerursachteFusszeile(int absenzen, int schultage, int verursacht)
        {
            this.verursachteFusszeile.Text = absenzen + " absenzen ( " + schultage + " schultage ) und " + verursacht
                + " verursachte vertretungen";
        }

        public void setGehalteneFusszeile(int vertretungen, int frei, int uebrig)
        {
            this.gehalteneFusszeile.Text = vertretungen + " vertretungen gehalten von " + frei + " freien - " + uebrig + " übrig";
        }
        
		public void setVerursachteReiter(int verursacht)
        {
            this.tabControl1.TabPages[0].Text = string.Concat(verursacht, " verursachte vtr");
        }

        public void setGehalteneReiter(int gehalten)
        {
            this.tabControl1.TabPages[1].Text = string.Concat(gehalten, " gehaltene vtr");
        }
        
		public void setVerursacht(int vertretungen, int frei, int uebrig)
        {
            this.setVerursachteFusszeile(vertretungen, frei, uebrig);
            this.setVerursachteReiter(vertretungen);
        }

        public void setGehalten(int vertretungen, int frei, int uebrig)
        {
            this.setGehalteneFusszeile(vertretungen, frei, uebrig);
            this.setGehalteneReiter(vertretungen);
        }

        public void setTeacher(string[] teacher)
        {
            this.comboBox1.Items.Clear();
			for (int i = 0; i < teacher.Length; i++)
            {
                this.comboBox1.Items.Add(teacher[i]);
            }
        }

        public void setInitDone()
        {
            this.initDone = true;
            this.updateCharts();
            this.VtrStatistikLehrerView_Resize(null, null);
            this.initColumnSize();
        }

        public void selectItem(int index)
        {
            this.comboBox1.SelectedItem = this.comboBox1.Items[index];
        }
        
		public void setZeitraster(string[] zeit, string[] tage, int[] stunr)
        {
            this.wochentagsverteilungGrid.c1FlexGridClassic1.Rows = zeit.Length + 1;

			this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count);
			this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Add(2 + tage.Length);
			for (int i = 1; i <= zeit.Length; i++)
            {
                this.wochentagsverteilungGrid.c1FlexGridClassic1[i, 0] = stunr[i - 1].ToString();
                this.wochentagsverteilungGrid.c1FlexGridClassic1[i, 1] = zeit[i - 1];
            }

            for (int i = 2; i <= tage.Length + 1; i++)
            {
                this.wochentagsverteilungGrid.c1FlexGridClassic1[0, i] = tage[i - 2];
                this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width = 50;
                this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].DataType = typeof(Fenmelor.Forms.UntisGrid.Percentage);
                this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Format = "P1";
            }

            this.wochentagsverteilungGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        public void updateCharts()
        {
            if (this.initDone)
            {
                var selectionString = this.comboBox1.Text;

                foreach (var timeEntry in this.timeHashTable.Keys)
                {
                    if (timeEntry.ToString().Equals(selectionString))
                    {
                        Series[] list = (Series[])this.timeHashTable[timeEntry];
                        this.timeChart1.fillChart(list);
                        break;
                    }
                }
                
				foreach (var pieEntry in this.pieHashTable.Keys)
                {
                    if (pieEntry.ToString().Equals(selectionString))
                    {
                        Series pieDaten = (Series)this.pieHashTable[pieEntry];
                        this.pieChart1.fillPieChart(pieDaten, this.pieStrings, this.pieStringsLang);
                        this.pieChart1.setShadow();
                        break;
                    }
                }

                foreach (var fachstundenEntry in this.fachstundenHashTable.Keys)
                {
                    if (fachstundenEntry.ToString().Equals(selectionString))
                    {
                        string[,] list = (string[,])this.fachstundenHashTable[fachstundenEntry];
                        this.setFachstunden(list);
                    }
                }

                for (int j = 1; j < this.gehalteneVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; j++)
                {
                    this.oldIndexGehalteneVertretungen = this.setRowColorSubTotal(this.gehalteneVertretungenGrid, j);
                }

                for (int j = 1; j < this.verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; j++)
                {
                    this.oldIndexVerursachteVertretungen = this.setRowColorSubTotal(this.verursachteVertretungenGrid, j);
                }
            }
        }

        public void setFachstunden(string[,] fachstunden)
        {
			this.fachvertretungenGrid.c1FlexGridClassic1.BeginUpdate();

            this.fachvertretungenGrid.c1FlexGridClassic1.Rows = fachstunden.GetLength(0) + 1;
            this.fachvertretungenGrid.c1FlexGridClassic1.Cols = 3;
			this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
			this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);
			this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].DataType = typeof(Fenmelor.Forms.UntisGrid.DoubleStack);

            this.fachvertretungenGrid.c1FlexGridClassic1.AllowSelection = false;
            
            for (int i = 1; i <= fachstunden.GetLength(0); i++)
            {
                this.fachvertretungenGrid.c1FlexGridClassic1[i, 0] = fachstunden[i - 1, 0];
                this.fachvertretungenGrid.c1FlexGridClassic1[i, 1] = fachstunden[i - 1, 1];
            }

			this.fachvertretungenGrid.c1FlexGridClassic1.EndUpdate();

            this.fachvertretungenGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

        #endregion

        #region Input in Grid
        public Hashtable mergeVtrAbs(Hashtable vtr, Hashtable abs)
        {
            Hashtable result = new Hashtable();
            foreach (var t in this.timeHashTable.Keys)
            {
                int i = 0;
                Object[,] listVtr = (Object[,])vtr[t];
                Object[,] listAbs = abs[t] != null ? (Object[,])abs[t] : new Object[0, 9];
                Object[,] listTmp = new Object[listAbs.GetLength(0) + listVtr.GetLength(0), 9];
                foreach (String code in this.pieStrings)
                {
                    for (int j = 0; j < listVtr.GetLength(0); j++)
                    {
                        if (listVtr[j, 7].ToString().Equals(code))
                        {
                            listTmp[i, 0] = listVtr[j, 1];
                            listTmp[i, 1] = listVtr[j, 0];
                            listTmp[i, 2] = listVtr[j, 2];
                            listTmp[i, 4] = listVtr[j, 3];
                            listTmp[i, 5] = listVtr[j, 4];
                            listTmp[i, 6] = listVtr[j, 5];
                            listTmp[i, 7] = listVtr[j, 6];
                            listTmp[i, 8] = listVtr[j, 7];
                            i++;
                        }
                    }
                    for (int j = 0; j < listAbs.GetLength(0); j++)
                    {
                        if (listAbs[j, 7].ToString().Equals(code))
                        {
                            listTmp[i, 0] = listAbs[j, 1];
                            listTmp[i, 1] = listAbs[j, 0];
                            listTmp[i, 2] = listAbs[j, 2];
                            listTmp[i, 4] = listAbs[j, 3];
                            listTmp[i, 5] = listAbs[j, 4];
                            listTmp[i, 6] = listAbs[j, 5];
                            listTmp[i, 7] = listAbs[j, 6];
                            listTmp[i, 8] = listAbs[j, 7];
                            i++;
                        }
                    }
				}
                
				result.Add(t, listTmp);
            }

            return result;
        }

        public void fillVtrVerursacht(string teacher, Object[,] currentArray)
        {
            Hashtable htTmp = new Hashtable();
            htTmp.Add(teacher, currentArray);
            this.fillVtr(this.verursachteVertretungenGrid, htTmp, teacher, false);
        }

        public void fillVtrGehalten(string teacher, Object[,] currentArray)
        {
            Hashtable htTmp = new Hashtable();
            htTmp.Add(teacher, currentArray);
            this.fillVtr(this.gehalteneVertretungenGrid, htTmp, teacher, true);
        }

        private bool checkIfAbsenceReasonAppears(object[,] vtr, String absenceReason)
        {
            for (int i = 0; i < vtr.GetLength(0); i++)
            {
                if (vtr[i, 9] != null && vtr[i, 9].Equals(absenceReason))
                    return true;
            }
            return false;
        }

        private String[] GetAllAbsenceReasons(object[,] arVtr)
        {
            List<String> absenceReasons = new List<String>();
            for (int i = 0; i < arVtr.GetLength(0); i++)
            {
                String sAbsGrund = (String)arVtr[i, 9];
                if (absenceReasons.FindIndex(delegate (String str) { return str == sAbsGrund; }) < 0)
                    absenceReasons.Add(sAbsGrund);
            }
            return absenceReasons.ToArray();
        }

        private int[] GetAllAbsenceNr(object[,] arVtr)
        {
            List<int> lstAbsNr = new List<int>();
            int dummyAbsNr = -1;
            for (int i = 0; i < arVtr.GetLength(0); i++)
            {
                if (arVtr[i, 10] == null)
                    arVtr[i, 10] = dummyAbsNr--;
                int AbsNr = (int)arVtr[i, 10];
                if (lstAbsNr.FindIndex(delegate (int Nr) { return AbsNr == Nr; }) < 0)
                    lstAbsNr.Add(AbsNr);
            }
            return lstAbsNr.ToArray();
        }

        /// <summary>
        /// Fills a grid vertretungen.
        /// </summary>
        /// <param name="grid">The grid (gehaltene or verursachte vertretungen)</param>
        /// <param name="vtr">The input data.</param>
        /// <param name="teacher">The teacher.</param>
        /// <param name="allAbsenceReasons">if true list absence reasons of the input data, otherwise list the absence reasons given for this teacher partition chart</param>
        public void fillVtr(Fenmelor.Forms.UntisGrid.C1FlexGridControl grid, Hashtable vtr, string teacher, bool allAbsenceReasons)
        {
			grid.c1FlexGridClassic1.BeginUpdate();
            Object[,] arVtr = (Object[,])vtr[teacher];
            String[] absences = (allAbsenceReasons ? this.GetAllAbsenceReasons(arVtr) : this.pieStrings);

            grid.c1FlexGridClassic1.Rows = arVtr.GetLength(0) + 1;
            int row = 0;
            for (int i = 0; i < absences.GetLength(0); i++)
            {
                if (this.checkIfAbsenceReasonAppears(arVtr, absences[i]))
                {
                    if (grid.c1FlexGridClassic1.Rows <= row + 1)
                        grid.c1FlexGridClassic1.Rows++;
                    grid.c1FlexGridClassic1.set_IsSubtotal(row + 1, true);
                    grid[row + 1, 2] = absences[i];

                    int bufferRowId = row;

                    row++;
                    DateTime maxVon;
                    DateTime minVon = DateTime.MinValue;
                    maxVon = DateTime.MaxValue;
                    for (int j = 0; j < arVtr.GetLength(0); j++)
                    {
                        if (arVtr[j, 1] != null && arVtr[j, 9] != null && arVtr[j, 9].ToString().Equals(absences[i]))
                        {
                            grid.c1FlexGridClassic1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;

                            if (grid.c1FlexGridClassic1.Rows <= row + 1)
                                grid.c1FlexGridClassic1.Rows++;

                            grid.c1FlexGridClassic1.set_IsSubtotal(row + 1, false);
                            this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
							grid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);

                            grid[row + 1, 0] = ((DateTime)arVtr[j, 0]).ToString(this.DateFormat);
                            grid[row + 1, 1] = arVtr[j, 1];
                            grid[row + 1, 2] = arVtr[j, 2];
                            grid[row + 1, 3] = arVtr[j, 3];
                            grid[row + 1, 4] = arVtr[j, 4];
                            grid[row + 1, 5] = arVtr[j, 5];
                            grid[row + 1, 6] = arVtr[j, 6];
                            grid[row + 1, 7] = arVtr[j, 7];

                            try
                            {
                                if ((int)arVtr[j, 8] == 1)
                                {
                                    grid[row + 1, 8] = UntisFormsResource.checkmark;
                                }
                                else
                                {
                                    grid[row + 1, 8] = null;
                                }
                            }
                            catch (Exception)
                            {
                            }

                            if (DateTime.Compare((DateTime)arVtr[j, 0], minVon) > 0)
                            {
                                minVon = (DateTime)arVtr[j, 0];
                            }

                            if (DateTime.Compare((DateTime)arVtr[j, 0], maxVon) < 0)
                            {
                                maxVon = (DateTime)arVtr[j, 0];
                            }

                            row++;
                        }

                        if (!minVon.Equals(maxVon))
                        {
                            grid[bufferRowId + 1, 0] = maxVon.ToString(this.DateFormat) + " - " + minVon.ToString(this.DateFormat);
                        }
                        else
                        {
                            grid[bufferRowId + 1, 0] = maxVon.ToString(this.DateFormat);
                        }
                    }
                }
            }

            for (int i = 0; i < grid.c1FlexGridClassic1.RowCollection.Count; i++)
            {
                if (grid.c1FlexGridClassic1.RowCollection[i].IsNode)
                {
                    int j = i + 1;
                    int numberOfrowsToSort = 0;
                    while (j < grid.c1FlexGridClassic1.RowCollection.Count && !grid.c1FlexGridClassic1.RowCollection[j].IsNode)
                    {
                        j++;
                        numberOfrowsToSort++;
                    }

                    grid.c1FlexGridClassic1.Sort(i + 1, numberOfrowsToSort, this.myComparer);
                }
            }

			grid.SetExpandButtonColumn(0);
            grid.c1FlexGridClassic1.EndUpdate();
            grid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
		}

		public void fillVtrAllAbsences(object[,] arVtr)
		{
			this.verursachteVertretungenGrid.c1FlexGridClassic1.BeginUpdate();
			if (this.verursachteVertretungenGrid.c1FlexGridClassic1.Rows > 1)
			{
				this.verursachteVertretungenGrid.c1FlexGridClassic1.Clear(ClearFlags.All, 1, 0, this.verursachteVertretungenGrid.c1FlexGridClassic1.Rows - 1, this.verursachteVertretungenGrid.c1FlexGridClassic1.Cols - 1);
			}

			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].DataType = typeof(System.Drawing.Image);
			int[] absences = this.GetAllAbsenceNr(arVtr);

			// Row soll auf Anzahl Vertretungen gesetzt werden, nicht Lehrer
			this.verursachteVertretungenGrid.c1FlexGridClassic1.Rows = arVtr.GetLength(0) + 1;

			// Absence Zeilen
			int row = 0;
			for (int i = 0; i < absences.GetLength(0); i++)
			{
				if (this.verursachteVertretungenGrid.c1FlexGridClassic1.Rows <= row + 1)
					this.verursachteVertretungenGrid.c1FlexGridClassic1.Rows++;
				this.verursachteVertretungenGrid.c1FlexGridClassic1.set_IsSubtotal(row + 1, true);

				int bufferRowId = row;
				row++;
				DateTime maxVon;
				DateTime minVon = DateTime.MinValue;
				maxVon = DateTime.MaxValue;

				bool firstRowAdded = false;
				for (int j = 0; j < arVtr.GetLength(0); j++)
				{
					if ((int)arVtr[j, 10] == absences[i])
					{
						if (!firstRowAdded)
						{
							this.verursachteVertretungenGrid[row, 2] = arVtr[j, 9];
							this.verursachteVertretungenGrid.c1FlexGridClassic1.SetCellRangeFontBold(row, 0, row, this.verursachteVertretungenGrid.c1FlexGridClassic1.Cols - 1, true);
							firstRowAdded = true;
						}
						this.verursachteVertretungenGrid.c1FlexGridClassic1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;

						// Zeile pro Vertretung
						if (this.verursachteVertretungenGrid.c1FlexGridClassic1.Rows <= row + 1)
						{
							this.verursachteVertretungenGrid.c1FlexGridClassic1.Rows++;
						}

						this.verursachteVertretungenGrid.c1FlexGridClassic1.set_IsSubtotal(row + 1, false);
						this.verursachteVertretungenGrid.c1FlexGridClassic1.SetCellRangeFontBold(row + 1, 0, row + 1, this.verursachteVertretungenGrid.c1FlexGridClassic1.Cols - 1, false);
						this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
						this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);

						this.verursachteVertretungenGrid[row + 1, 0] = ((DateTime)arVtr[j, 0]).ToString(this.DateFormat);
                        this.verursachteVertretungenGrid[row + 1, 1] = arVtr[j, 1];
                        this.verursachteVertretungenGrid[row + 1, 2] = arVtr[j, 2];
                        this.verursachteVertretungenGrid[row + 1, 3] = arVtr[j, 3];
                        this.verursachteVertretungenGrid[row + 1, 4] = arVtr[j, 4];
                        this.verursachteVertretungenGrid[row + 1, 5] = arVtr[j, 5];
                        this.verursachteVertretungenGrid[row + 1, 6] = arVtr[j, 6];
                        this.verursachteVertretungenGrid[row + 1, 7] = arVtr[j, 7];

						try
						{
							if ((int)arVtr[j, 8] == 1)
							{
                                this.verursachteVertretungenGrid[row + 1, 8] = UntisFormsResource.checkmark;
							}
							else
							{
                                this.verursachteVertretungenGrid[row + 1, 8] = null;
							}
						}
						catch (Exception)
						{
						}

						if (DateTime.Compare((DateTime)arVtr[j, 0], minVon) > 0)
						{
							minVon = (DateTime)arVtr[j, 0];
						}

						if (DateTime.Compare((DateTime)arVtr[j, 0], maxVon) < 0)
						{
							maxVon = (DateTime)arVtr[j, 0];
						}

						row++;
					}

					if (!minVon.Equals(maxVon))
					{
						this.verursachteVertretungenGrid[bufferRowId + 1, 0] = maxVon.ToString(this.DateFormat) + " - " + minVon.ToString(this.DateFormat);
					}
					else
					{
						this.verursachteVertretungenGrid[bufferRowId + 1, 0] = maxVon.ToString(this.DateFormat);
					}
				}
			}

			for (int i = 0; i < this.verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count; i++)
			{
				if (this.verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[i].IsNode)
				{
					int j = i + 1;
					int numberOfrowsToSort = 0;
					while (j < this.verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection.Count && !this.verursachteVertretungenGrid.c1FlexGridClassic1.RowCollection[j].IsNode)
					{
						j++;
						numberOfrowsToSort++;
					}

					this.verursachteVertretungenGrid.c1FlexGridClassic1.Sort(i + 1, numberOfrowsToSort, new StringAsDateComparer(this.DateFormat));
				}
			}

			this.verursachteVertretungenGrid.SetExpandButtonColumn(0);
			this.verursachteVertretungenGrid.c1FlexGridClassic1.EndUpdate();
			this.verursachteVertretungenGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
        }

		public void fillVtrList(object[,] arVtr)
		{
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.BeginUpdate();

			this.gehalteneVertretungenGrid.c1FlexGridClassic1.Rows = arVtr.GetLength(0) + 1;
			int row = 0;
			for (int j = 0; j < arVtr.GetLength(0); j++)
			{
				this.gehalteneVertretungenGrid.c1FlexGridClassic1.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;

				if (this.gehalteneVertretungenGrid.c1FlexGridClassic1.Rows <= row + 1)
				{
					this.gehalteneVertretungenGrid.c1FlexGridClassic1.Rows++;
				}

				this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].DataType = typeof(string);
				this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].DataType = typeof(string);

				this.gehalteneVertretungenGrid[row + 1, 0] = ((DateTime)arVtr[j, 0]).ToString(this.DateFormat);
				this.gehalteneVertretungenGrid[row + 1, 1] = arVtr[j, 1];
				this.gehalteneVertretungenGrid[row + 1, 2] = arVtr[j, 2];
				this.gehalteneVertretungenGrid[row + 1, 3] = arVtr[j, 3];
				this.gehalteneVertretungenGrid[row + 1, 4] = arVtr[j, 4];
				this.gehalteneVertretungenGrid[row + 1, 5] = arVtr[j, 5];
				this.gehalteneVertretungenGrid[row + 1, 6] = arVtr[j, 6];
				this.gehalteneVertretungenGrid[row + 1, 7] = arVtr[j, 7];
				try
				{
					if ((int)arVtr[j, 8] == 1)
					{
                        this.gehalteneVertretungenGrid[row + 1, 8] = UntisFormsResource.checkmark;
					}
					else
					{
                        this.gehalteneVertretungenGrid[row + 1, 8] = null;
					}
				}
				catch (Exception)
				{

				}

				row++;
			}

			this.gehalteneVertretungenGrid.c1FlexGridClassic1.EndUpdate();
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.SelectionMode = SelectionModeEnum.Row;
		}

        #endregion

        public int setRowColorSubTotal(Fenmelor.Forms.UntisGrid.C1FlexGridControl grid, int oldIndex)
        {
            int selectedRow = grid.c1FlexGridClassic1.Selection.r1;

            CellStyle sOldOdd = grid.c1FlexGridClassic1.Styles.Add("rowSelectionOld");
            CellStyle sNew = grid.c1FlexGridClassic1.Styles.Add("rowSelectionNew");
            CellStyle sOldEven = grid.c1FlexGridClassic1.Styles.Add("rowSelectionEven");
            
			// alter style odd/even, jenachdem
            if (grid.c1FlexGridClassic1.get_IsSubtotal(oldIndex))
            {
                sOldOdd.BackColor = this.m_CTheme.CParentRowColor;
                sNew.BackColor = this.m_CTheme.CSelectedRowColor;
                CellRange oldCR = grid.c1FlexGridClassic1.GetCellRange(oldIndex, 0, oldIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                CellRange newCR = grid.c1FlexGridClassic1.GetCellRange(selectedRow, 0, selectedRow, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                oldCR.Style = sOldOdd;
                oldIndex = selectedRow;
                System.Drawing.Font myFont = new System.Drawing.Font(sNew.Font, FontStyle.Bold);
                sOldOdd.Font = myFont;
            }
            else
            {
                sOldEven.BackColor = this.m_CTheme.CChildRowColor;
                sNew.BackColor = this.m_CTheme.CSelectedRowColor;
                CellRange oldCR = grid.c1FlexGridClassic1.GetCellRange(oldIndex, 0, oldIndex, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                CellRange newCR = grid.c1FlexGridClassic1.GetCellRange(selectedRow, 0, selectedRow, grid.c1FlexGridClassic1.ColumnCollection.Count - 1);
                oldCR.Style = sOldEven;
                oldIndex = selectedRow;
            }
			// Neue Zeile fett
            if (grid.c1FlexGridClassic1.RowCollection[selectedRow].IsNode)
            {
                System.Drawing.Font myFont = new System.Drawing.Font(sNew.Font, FontStyle.Bold);
                sNew.Font = myFont;
            }
            else
            {
                System.Drawing.Font myFont = new System.Drawing.Font(sNew.Font, FontStyle.Regular);
                sNew.Font = myFont;
            }

            return selectedRow;
        }
        #region ComboBox Select Lehrer
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            var selectionString = this.comboBox1.Text;

            if (this.LehrerChanged != null)
            {
                this.LehrerChanged(sender, new LehrerChangedEventArgs(selectionString, this.startDate, this.endDate));
                selectedLehrer = this.comboBox1.Text;
            }
        }
        #endregion

		#region Toggle Charts
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.VtrStatistikLehrerView_Resize(null, null);
        }

        private void timeChartButton_Click(object sender, EventArgs e)
        {
            if (this.timeChartButtonVisible)
            {
                this.timeChart1.Visible = false;
                this.timeChartButtonVisible = false;
                ComponentResourceManager res = new ComponentResourceManager(typeof(VtrStatistikLehrerView));
                this.timeChartButton.Image = UntisFormsResource.arrowUp;
            }
            else
            {
                this.timeChart1.Visible = true;
                this.timeChartButtonVisible = true;
                ComponentResourceManager res = new ComponentResourceManager(typeof(VtrStatistikLehrerView));
                this.timeChartButton.Image = UntisFormsResource.arrowDown;

            }

            this.VtrStatistikLehrerView_Resize(null, null);
        }

        private void fachvertretungenButton_Click(object sender, EventArgs e)
        {
            if (this.fachvertretungenButtonVisible)
            {
                this.fachvertretungenGrid.Visible = false;
                this.fachvertretungenButtonVisible = false;
                ComponentResourceManager res = new ComponentResourceManager(typeof(VtrStatistikLehrerView));
                this.fachvertretungenButton.Image = UntisFormsResource.arrowUp;
            }
            else
            {
                this.fachvertretungenGrid.Visible = true;
                this.fachvertretungenButtonVisible = true;
                ComponentResourceManager res = new ComponentResourceManager(typeof(VtrStatistikLehrerView));
                this.fachvertretungenButton.Image = UntisFormsResource.arrowDown;

            }

            this.VtrStatistikLehrerView_Resize(null, null);
        }

        private void wochentagsverteilungButton_Click(object sender, EventArgs e)
        {
            if (this.wochentagsverteilungButtonVisible)
            {
                this.wochentagsverteilungGrid.Visible = false;
                this.wochentagsverteilungButtonVisible = false;
                ComponentResourceManager res = new ComponentResourceManager(typeof(VtrStatistikLehrerView));
                this.wochentagsverteilungButton.Image = UntisFormsResource.arrowUp;
            }
            else
            {
                this.wochentagsverteilungGrid.Visible = true;
                this.wochentagsverteilungButtonVisible = true;
                ComponentResourceManager res = new ComponentResourceManager(typeof(VtrStatistikLehrerView));
                this.wochentagsverteilungButton.Image = UntisFormsResource.arrowDown;
            }

            this.VtrStatistikLehrerView_Resize(null, null);
        }

        private void pieChartButton_Click(object sender, EventArgs e)
        {
            if (this.pieChartButtonVisible)
            {
                this.pieChart1.Visible = false;
                this.pieChartButtonVisible = false;
                ComponentResourceManager res = new ComponentResourceManager(typeof(VtrStatistikLehrerView));
                this.pieChartButton.Image = UntisFormsResource.arrowUp;
            }
            else
            {
                this.pieChartButtonVisible = true;
                this.pieChart1.Visible = true;
                ComponentResourceManager res = new ComponentResourceManager(typeof(VtrStatistikLehrerView));
                this.pieChartButton.Image = UntisFormsResource.arrowDown;
            }

            this.VtrStatistikLehrerView_Resize(null, null);
        }

        private void vertretungenButton_Click(object sender, EventArgs e)
        {
            if (this.vertretungenButtonVisible)
            {
                this.tabControl1.Visible = false;
                this.vertretungenButtonVisible = false;
                ComponentResourceManager res = new ComponentResourceManager(typeof(VtrStatistikLehrerView));
                this.vertretungenButton.Image = UntisFormsResource.arrowUp;
            }
            else
            {
                this.tabControl1.Visible = true;
                this.vertretungenButtonVisible = true;
                ComponentResourceManager res = new ComponentResourceManager(typeof(VtrStatistikLehrerView));
                this.vertretungenButton.Image = UntisFormsResource.arrowDown;
            }
            this.VtrStatistikLehrerView_Resize(null, null);
        }

		#endregion

		#region mousemoves on gridss
		private void fachvertretungenGrid_MouseMove(object sender, MouseEventArgs e)
        {
            HitTestInfo hr = this.fachvertretungenGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);
            
            if (hr.Column == 2 && hr.Row > 0 && hr.Column >= 0)
            {
                if (this.fachvertretungenGrid.c1FlexGridClassic1[hr.Row, hr.Column] != null)
                {
                    String[] titles = { Convert.ToString(this.timeChart1.fachPlanmäßigGehaltenToolStripMenuItem.Text), Convert.ToString(this.timeChart1.fachAußerPlanToolStripMenuItem.Text), Convert.ToString(this.timeChart1.fachNichtGehaltenToolStripMenuItem.Text) };
                    String s1 = ((Fenmelor.Forms.UntisGrid.DoubleStack)this.fachvertretungenGrid.c1FlexGridClassic1[hr.Row, hr.Column]).ToString(titles);
					String sPlain = ((Fenmelor.Forms.UntisGrid.DoubleStack)this.fachvertretungenGrid.c1FlexGridClassic1[hr.Row, hr.Column]).CreateToolTipString(s1, new String[] { "green", "darkorange", "red", "blue" }, '\n');
					this.c1SuperTooltip1.SetToolTip(this.fachvertretungenGrid.c1FlexGridClassic1, sPlain);
                    this.c1SuperTooltip1.Active = true;
                }
            }
            else
            {
                this.c1SuperTooltip1.Active = false;
                this.c1SuperTooltip1.SetToolTip(this.fachvertretungenGrid.c1FlexGridClassic1, "");
           }
        }

        private void wochentagsverteilungGrid_MouseMove(object sender, MouseEventArgs e)
        {
            HitTestInfo hr = this.wochentagsverteilungGrid.c1FlexGridClassic1.HitTest(e.X, e.Y);
            
            if (hr.Column >= 0 && hr.Row > 0)
            {
                if (this.wochentagsverteilungGrid.c1FlexGridClassic1[hr.Row, hr.Column] != null && this.wochentagsverteilungGrid.c1FlexGridClassic1[hr.Row, hr.Column] is Fenmelor.Forms.UntisGrid.Percentage)
                {
                    String s1 = this.wochentagsverteilungGrid.c1FlexGridClassic1[hr.Row, hr.Column].ToString();
                    this.c1SuperTooltip1.SetToolTip(this.wochentagsverteilungGrid.c1FlexGridClassic1, s1);
                    this.c1SuperTooltip1.Active = true;
                }
            }
            else
            {
                this.c1SuperTooltip1.Active = false;
                this.c1SuperTooltip1.SetToolTip(this.wochentagsverteilungGrid.c1FlexGridClassic1, "");
            }
        }
		#endregion

		#region error messages etc
		public void setFachvertretungenButtonText(string text)
        {
            this.fachvertretungenButton.Text = text;
        }

        public void setFachvertretungenGridColumnName(int Col, string sName)
        {
            if (Col < 0 || Col >= this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count)
                return;
            this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        public void setWochentagsverteilungGridColumnName(int Col, string sName)
        {
            if (Col < 0 || Col >= this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count)
                return;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        public void setVerursachteVertretungenGridColumnName(int Col, string sName)
        {
            if (Col < 0 || Col >= this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count)
                return;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        public void setGehalteneVertretungenGridColumnName(int Col, string sName)
        {
            if (Col < 0 || Col >= this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count)
                return;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[Col].Caption = sName;
        }

        public void setComboBoxLabelText(string text)
        {
            this.label1.Text = text;
        }

		public void setLinkLabelText(string text)
		{
			this.label7.Text = text;
		}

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

        public void setTabControlTab1Text(string text)
        {
            this.tabPage1.Text = "   " + text + "   ";
        }

        public void setTabControlTab2Text(string text)
        {
            this.tabPage2.Text = "   " + text + "   ";
        }

        public void setGehalteneVertretungenFooterText(string text)
        {
			this.gehalteneFusszeile.Text = text;
        }

        public void setVerursachteVertretungenFooterText(string text)
        {
            this.verursachteFusszeile.Text = text;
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

		#region get or set FrameworkExtensions
		private int twipsToPixel(int twips, Orientation o)
        {
            Graphics g = this.CreateGraphics();
            float DpiX = g.DpiX;
			float DpiY = g.DpiY;

            float dpi = 0f;
            
			if (o == Orientation.Vertical)
            {
                dpi = DpiY;
            }
            else if (o == Orientation.Horizontal)
            {
                dpi = DpiX;
            }

            int ret = (int)(twips * dpi / 1440);

            g.Dispose();

            return ret;
        }

        private int pixelToTwips(int pixel, Orientation o)
        {
            Graphics g = this.CreateGraphics();
            float DpiX = g.DpiX;
            float DpiY = g.DpiY;

            float dpi = 0f;

            if (o == Orientation.Vertical)
            {
                dpi = DpiY;
            }
            else if (o == Orientation.Horizontal)
            {
                dpi = DpiX;
            }

            int ret = (int)(pixel * 1440 / dpi);

            g.Dispose();

            return ret;
        }

        public int[] getFachvertretungenWidths()
        {
            int NoC = this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;

            int[] widths = new int[NoC];
            double widthSum = 0;
            double max_width;

            for (int i = 0; i < NoC; i++)
            {
                widths[i] = this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                widthSum += widths[i];
            }

            max_width = twipsToPixel(10000, Orientation.Horizontal);
            if (pixelToTwips((int)widthSum, Orientation.Horizontal) > 10000)
            {
                // ist summe pixel/ max_width > 1 teil jede breite durch die differenz
                double faktor = widthSum / max_width;
                if (faktor != 0)
                {
                    for (int i = 0; i < NoC; i++)
                    {
                        widths[i] = (int)(widths[i] / faktor);
                    }
                }
            }

            return widths;
        }

        public int[] getGehalteneVertretungenWidths()
        {
            int NoC = this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;

            int[] widths = new int[NoC];
            double widthSum = 0;
            double max_width;

            for (int i = 0; i < NoC; i++)
            {
                widths[i] = this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                widthSum += widths[i];
            }

			max_width = twipsToPixel(10000, Orientation.Horizontal);
            if (pixelToTwips((int)widthSum, Orientation.Horizontal) > 10000)
            {
                // ist summe pixel/ max_width > 1 teil jede breite durch die differenz
                double faktor = widthSum / max_width;
                if (faktor != 0)
                {
                    for (int i = 0; i < NoC; i++)
                    {
                        widths[i] = (int)(widths[i] / faktor);
                    }
                }
            }

            return widths;
        }

        public int[] getVerursachteVertretungenWidths()
        {
            int NoC = this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count;

            int[] widths = new int[NoC];
            double widthSum = 0;
            double max_width;

            for (int i = 0; i < NoC; i++)
            {
                widths[i] = this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                widthSum += widths[i];
            }

			max_width = twipsToPixel(10000, Orientation.Horizontal);
            if (pixelToTwips((int)widthSum, Orientation.Horizontal) > 10000)
            {
                // ist summe pixel/ max_width > 1 teil jede breite durch die differenz
                double faktor = widthSum / max_width;
                if (faktor != 0)
                {
                    for (int i = 0; i < NoC; i++)
                    {
                        widths[i] = (int)(widths[i] / faktor);
                    }
                }
            }

            return widths;
        }

        public int[] getWochentagsverteilungenWidths()
        {
            int NoC = this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection.Count;

            int[] widths = new int[NoC];
            double widthSum = 0;
            double max_width;

            for (int i = 0; i < NoC; i++)
            {
                widths[i] = this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[i].Width;
                widthSum += widths[i];
            }

			max_width = twipsToPixel(10000, Orientation.Horizontal);
			if (pixelToTwips((int)widthSum, Orientation.Horizontal) > 10000)
            {
                // ist summe pixel/ max_width > 1 teil jede breite durch die differenz
                double faktor = widthSum / max_width;
                if (faktor != 0)
                {
                    for (int i = 0; i < NoC; i++)
                    {
                        widths[i] = (int)(widths[i] / faktor);
                    }
                }
            }

            return widths;
        }
        #endregion

        #region Stretch & Colors
        public int[] StretchWidths(int[] arrayToStretch)
        {
            int arraySum = 0;
            int[] returnArray = new int[arrayToStretch.Length];
            for (int i = 0; i < arrayToStretch.Length; i++)
            {
                arraySum += arrayToStretch[i];
            }

            for (int i = 0; i < arrayToStretch.Length; i++)
            {
                returnArray[i] = arrayToStretch[i] * twipsToPixel(10000, Orientation.Horizontal) / arraySum;
            }
            return returnArray;
        }

        public void SetColors(VtrStatistikTheme theme)
        {
            this.timeChartButton.BackColor = theme.CForeColor;
            this.pieChartButton.BackColor = theme.CForeColor;
            this.wochentagsverteilungButton.BackColor = theme.CForeColor;
            this.vertretungenButton.BackColor = theme.CForeColor;
            this.fachvertretungenButton.BackColor = theme.CForeColor;

			this.tabControl1.SetBackgroundcolor(theme.CBackColor);

            Fenmelor.Forms.UntisGrid.CustomGridRenderer cgr = new CustomGridRenderer();
            cgr.SetColors(theme.CGridHeaderColor1, theme.CGridHeaderColor2);

            this.fachvertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            this.fachvertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            this.fachvertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            this.fachvertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            this.fachvertretungenGrid.c1FlexGridClassic1.Renderer = cgr;

            this.gehalteneVertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            this.gehalteneVertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            this.gehalteneVertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            this.gehalteneVertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.Renderer = cgr;

            this.verursachteVertretungenGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            this.verursachteVertretungenGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            this.verursachteVertretungenGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            this.verursachteVertretungenGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.Renderer = cgr;

            this.wochentagsverteilungGrid.c1FlexGridClassic1.Styles.EmptyArea.BackColor = theme.CBackColor;
            this.wochentagsverteilungGrid.SetAlternateRowColor(theme.CAlternateRowColor);
            this.wochentagsverteilungGrid.SetSelectedRowColor(theme.CSelectedRowColor);
            this.wochentagsverteilungGrid.SetSelectedCellColor(theme.CSelectedCellColor);
            this.wochentagsverteilungGrid.c1FlexGridClassic1.Renderer = cgr;

            this.timeChart1.setColors(theme.CBackColor, theme.CForeColor);
            this.pieChart1.setColors(theme.CAlternateRowColor, theme.CForeColor);

            this.m_CTheme = theme;
        }

        public static String GetSelectedLehrer()
        {
            return selectedLehrer;
        }

        private void OnPieChartSegmentClicked(object o,
            Fenmelor.Forms.Controls.PieSegmentClickedEventArgs e)
        {
            this.AbsenceReasonFilter(o, new AbsenceReasonFilterEventArgs(e.str, AbsenceReasonFilterEventArgs.AbsenceReasonElementType.Lehrer));
        }

        #endregion

        public VtrListeTabEnum GetSelectedTab()
        {
            VtrListeTabEnum tab;

            if (this.tabControl1.SelectedIndex == 0)
            {
                tab = VtrListeTabEnum.EntfallsTab;
            }
            else
            {
                tab = VtrListeTabEnum.VertretungenTab;
            }

            return tab;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Fenmelor.Forms.UntisGrid.CustomGridRenderer customGridRenderer1 = new Fenmelor.Forms.UntisGrid.CustomGridRenderer();
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VtrStatistikLehrerView));
            this.comboBox1 = new ComboBox();
            this.label1 = new Label();
            this.tabControl1 = new Fenmelor.Forms.Controls.TabControlGP();
            this.tabPage1 = new TabPage();
            this.splitContainer1 = new SplitContainer();
            this.verursachteVertretungenGrid = new Fenmelor.Forms.UntisGrid.C1FlexGridControl();
            this.verursachteFusszeile = new TextBox();
            this.tabPage2 = new TabPage();
            this.splitContainer2 = new SplitContainer();
            this.gehalteneVertretungenGrid = new Fenmelor.Forms.UntisGrid.C1FlexGridControl();
            this.gehalteneFusszeile = new TextBox();
            this.label7 = new Label();
            this.pieChart1 = new Fenmelor.Forms.Controls.PieChart();
            this.wochentagsverteilungGrid = new Fenmelor.Forms.UntisGrid.C1FlexGridControl();
            this.fachvertretungenGrid = new Fenmelor.Forms.UntisGrid.C1FlexGridControl();
            this.timeChart1 = new Fenmelor.Forms.Controls.TimeChart();
            this.timeChartButton = new Button();
            this.fachvertretungenButton = new Button();
            this.wochentagsverteilungButton = new Button();
            this.vertretungenButton = new Button();
            this.pieChartButton = new Button();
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
            this.label1.Text = Lingua.LingNet.Instance.Txt(6021);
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
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.tabPage1.Text = Lingua.LingNet.Instance.Txt(19939,1);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.verursachteVertretungenGrid);
            // 
            // splitContainer1.Panel2
            // 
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
            ((C1.Win.C1FlexGrid.C1FlexGridBase)(this.verursachteVertretungenGrid.c1FlexGridClassic1)).Renderer = customGridRenderer1;
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].Caption = Lingua.LingNet.Instance.Txt(6056,1);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].Caption = Lingua.LingNet.Instance.Txt(9035,2);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].Caption = Lingua.LingNet.Instance.Txt(26103,1);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].Caption = Lingua.LingNet.Instance.Txt(1003,2);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].Caption = Lingua.LingNet.Instance.Txt(1052,3);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].Caption = Lingua.LingNet.Instance.Txt(6030);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].Caption = Lingua.LingNet.Instance.Txt(1053,2);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].Caption = Lingua.LingNet.Instance.Txt(1054,2);
            this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].Caption = Lingua.LingNet.Instance.Txt(22138,2);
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
            this.tabPage2.Text = Lingua.LingNet.Instance.Txt(19939,2);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.gehalteneVertretungenGrid);
            // 
            // splitContainer2.Panel2
            // 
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
            this.label7.Text = Lingua.LingNet.Instance.Txt(19940);
            // 
            // pieChart1
            // 
            this.pieChart1.Location = new System.Drawing.Point(567, 536);
            this.pieChart1.Name = "pieChart1";
            this.pieChart1.pieLabelColor = System.Drawing.Color.White;
            this.pieChart1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pieChart1.Size = new System.Drawing.Size(762, 357);
            this.pieChart1.TabIndex = 16;
            this.pieChart1.PieSegmentClicked += new Fenmelor.Forms.Controls.PieChart.PieSegmentClickedEventHandler(this.OnPieChartSegmentClicked);
            // 
            // gehalteneVertretungenGrid
            // 
            this.gehalteneVertretungenGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gehalteneVertretungenGrid.Location = new System.Drawing.Point(0, 0);
            this.gehalteneVertretungenGrid.Name = "gehalteneVertretungenGrid";
            this.gehalteneVertretungenGrid.Size = new System.Drawing.Size(748, 294);
            this.gehalteneVertretungenGrid.TabIndex = 16;
            ((C1.Win.C1FlexGrid.C1FlexGridBase)(this.gehalteneVertretungenGrid.c1FlexGridClassic1)).Renderer = customGridRenderer1;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].Caption = Lingua.LingNet.Instance.Txt(6056,1);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].Caption = Lingua.LingNet.Instance.Txt(9035,2);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].Caption = Lingua.LingNet.Instance.Txt(6504);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[3].Caption = Lingua.LingNet.Instance.Txt(1003,2);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].Caption = Lingua.LingNet.Instance.Txt(19250,2);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].Caption = Lingua.LingNet.Instance.Txt(6030);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].Caption = Lingua.LingNet.Instance.Txt(1053,2);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].Caption = Lingua.LingNet.Instance.Txt(1054,2);
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].Caption = Lingua.LingNet.Instance.Txt(22138,2);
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
            this.wochentagsverteilungGrid.c1FlexGridClassic1.Styles.Alternate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.Styles.Focus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(163)))), ((int)(((byte)(199)))), ((int)(((byte)(255)))));
            ((C1.Win.C1FlexGrid.C1FlexGridBase)(this.wochentagsverteilungGrid.c1FlexGridClassic1)).Renderer = customGridRenderer1;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.ColumnCollection[0].Caption = Lingua.LingNet.Instance.Txt(9035,2);
            // 
            // fachvertretungenGrid
            // 
            this.fachvertretungenGrid.Location = new System.Drawing.Point(6, 434);
            this.fachvertretungenGrid.Name = "fachvertretungenGrid";
            this.fachvertretungenGrid.Size = new System.Drawing.Size(494, 212);
            this.fachvertretungenGrid.TabIndex = 1;
            this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.RemoveRange(0, this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Count);
            this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection.Add(3);
            this.fachvertretungenGrid.c1FlexGridClassic1.Styles.Alternate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fachvertretungenGrid.c1FlexGridClassic1.Styles.Focus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(163)))), ((int)(((byte)(199)))), ((int)(((byte)(255)))));
            ((C1.Win.C1FlexGrid.C1FlexGridBase)(this.fachvertretungenGrid.c1FlexGridClassic1)).Renderer = customGridRenderer1;

            this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[0].Caption = Lingua.LingNet.Instance.Txt(1053,2);
            this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[1].Caption = Lingua.LingNet.Instance.Txt(6020);
            this.fachvertretungenGrid.c1FlexGridClassic1.ColumnCollection[2].Caption = Lingua.LingNet.Instance.Txt(19934);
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

            this.timeChartButton.BackColor = System.Drawing.Color.Gainsboro;
            this.timeChartButton.Image = UntisFormsResource.arrowDown;
            this.timeChartButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.timeChartButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeChartButton.Location = new System.Drawing.Point(6, 77);
            this.timeChartButton.Name = "timeChartButton";
            this.timeChartButton.Size = new System.Drawing.Size(200, 21);
            this.timeChartButton.TabIndex = 21;
            this.timeChartButton.Text = Lingua.LingNet.Instance.Txt(22125);
            this.timeChartButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.timeChartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.timeChartButton.UseVisualStyleBackColor = false;
            this.timeChartButton.Click += new System.EventHandler(this.timeChartButton_Click);
            // 
            // fachvertretungenButton
            // 
            this.fachvertretungenButton.BackColor = System.Drawing.Color.Gainsboro;
            this.fachvertretungenButton.Image = UntisFormsResource.arrowDown;
            this.fachvertretungenButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.fachvertretungenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fachvertretungenButton.Location = new System.Drawing.Point(6, 394);
            this.fachvertretungenButton.Name = "fachvertretungenButton";
            this.fachvertretungenButton.Size = new System.Drawing.Size(200, 21);
            this.fachvertretungenButton.TabIndex = 22;
            this.fachvertretungenButton.Text = Lingua.LingNet.Instance.Txt(19934);
            this.fachvertretungenButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fachvertretungenButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fachvertretungenButton.UseVisualStyleBackColor = false;
            this.fachvertretungenButton.Click += new System.EventHandler(this.fachvertretungenButton_Click);
            // 
            // wochentagsverteilungButton
            // 
            this.wochentagsverteilungButton.BackColor = System.Drawing.Color.Gainsboro;
            this.wochentagsverteilungButton.Image = UntisFormsResource.arrowDown;
            this.wochentagsverteilungButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.wochentagsverteilungButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wochentagsverteilungButton.Location = new System.Drawing.Point(6, 654);
            this.wochentagsverteilungButton.Name = "wochentagsverteilungButton";
            this.wochentagsverteilungButton.Size = new System.Drawing.Size(200, 21);
            this.wochentagsverteilungButton.TabIndex = 23;
            this.wochentagsverteilungButton.Text = Lingua.LingNet.Instance.Txt(19935);
            this.wochentagsverteilungButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.wochentagsverteilungButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.wochentagsverteilungButton.UseVisualStyleBackColor = false;
            this.wochentagsverteilungButton.Click += new System.EventHandler(this.wochentagsverteilungButton_Click);
            // 
            // vertretungenButton
            // 
            this.vertretungenButton.BackColor = System.Drawing.Color.Gainsboro;
            this.vertretungenButton.Image = UntisFormsResource.arrowDown;
            this.vertretungenButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.vertretungenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vertretungenButton.Location = new System.Drawing.Point(567, 77);
            this.vertretungenButton.Name = "vertretungenButton";
            this.vertretungenButton.Size = new System.Drawing.Size(200, 21);
            this.vertretungenButton.TabIndex = 24;
            this.vertretungenButton.Text = Lingua.LingNet.Instance.Txt(19939,3);
            this.vertretungenButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vertretungenButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vertretungenButton.UseVisualStyleBackColor = false;
            this.vertretungenButton.Click += new System.EventHandler(this.vertretungenButton_Click);
            // 
            // pieChartButton
            // 
            this.pieChartButton.BackColor = System.Drawing.Color.Gainsboro;
            this.pieChartButton.Image = UntisFormsResource.arrowDown;
            this.pieChartButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.pieChartButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pieChartButton.Location = new System.Drawing.Point(567, 496);
            this.pieChartButton.Name = "pieChartButton";
            this.pieChartButton.Size = new System.Drawing.Size(200, 21);
            this.pieChartButton.TabIndex = 25;
            this.pieChartButton.Text = Lingua.LingNet.Instance.Txt(22102,2);
            this.pieChartButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pieChartButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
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

            pieChart1.putLegendRight();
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
            this.fachvertretungenGrid.c1FlexGridClassic1.MouseMove +=new System.Windows.Forms.MouseEventHandler(this.fachvertretungenGrid_MouseMove);

            this.wochentagsverteilungGrid.c1FlexGridClassic1.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.wochentagsverteilungGrid_ColResize);
            this.wochentagsverteilungGrid.c1FlexGridClassic1.VisualStyle = C1.Win.C1FlexGrid.VisualStyle.Office2010Blue;
            this.wochentagsverteilungGrid.c1FlexGridClassic1.MouseMove +=new System.Windows.Forms.MouseEventHandler(this.wochentagsverteilungGrid_MouseMove);
			// 
			// verursachteVertretungenGrid
			// 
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
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].DataType = typeof(Bitmap);

			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].AllowMerging = true;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].AllowMerging = true;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].AllowMerging = true;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].AllowMerging = true;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].AllowMerging = true;
			
			this.verursachteVertretungenGrid.c1FlexGridClassic1.Tree.Column = 0;
			this.verursachteVertretungenGrid.c1FlexGridClassic1.Tree.Style = TreeStyleFlags.Symbols | TreeStyleFlags.Lines | TreeStyleFlags.Leaf;

			// gehalteneVertretungenGrid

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
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].DataType = typeof(Bitmap);

			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[4].AllowMerging = true;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[5].AllowMerging = true;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[6].AllowMerging = true;
            this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[7].AllowMerging = true;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.ColumnCollection[8].AllowMerging = true;
			
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.Tree.Column = 0;
			this.gehalteneVertretungenGrid.c1FlexGridClassic1.Tree.Style = TreeStyleFlags.Symbols | TreeStyleFlags.Lines | TreeStyleFlags.Leaf;
		}
		#endregion

    }
}
