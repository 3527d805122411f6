namespace Fenmelor.Forms.Controls
{
    partial class TimeChart
    {
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        public System.Windows.Forms.ToolStripMenuItem fachPlanmäßigGehaltenToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem fachAußerPlanToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem fachNichtGehaltenToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem alleVorkommnisseToolStripMenuItem;
        public System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.DateTimePicker dateTimePicker1;
        public System.Windows.Forms.DateTimePicker dateTimePicker2;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        public C1.Win.C1SuperTooltip.C1SuperTooltip c1SuperTooltip1;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fachPlanmäßigGehaltenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fachAußerPlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fachNichtGehaltenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alleVorkommnisseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.c1SuperTooltip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fachPlanmäßigGehaltenToolStripMenuItem,
            this.fachAußerPlanToolStripMenuItem,
            this.fachNichtGehaltenToolStripMenuItem,
            this.alleVorkommnisseToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowCheckMargin = true;
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new System.Drawing.Size(209, 92);
            // 
            // fachPlanmäßigGehaltenToolStripMenuItem
            // 
            this.fachPlanmäßigGehaltenToolStripMenuItem.Checked = true;
            this.fachPlanmäßigGehaltenToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fachPlanmäßigGehaltenToolStripMenuItem.ForeColor = System.Drawing.Color.Green;
            this.fachPlanmäßigGehaltenToolStripMenuItem.Name = "fachPlanmäßigGehaltenToolStripMenuItem";
            this.fachPlanmäßigGehaltenToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.fachPlanmäßigGehaltenToolStripMenuItem.Text = "#SET";
            this.fachPlanmäßigGehaltenToolStripMenuItem.Click += new System.EventHandler(this.fachPlanmäßigGehaltenToolStripMenuItem_Click);
            // 
            // fachAußerPlanToolStripMenuItem
            // 
            this.fachAußerPlanToolStripMenuItem.ForeColor = System.Drawing.Color.DarkOrange;
            this.fachAußerPlanToolStripMenuItem.Name = "fachAußerPlanToolStripMenuItem";
            this.fachAußerPlanToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.fachAußerPlanToolStripMenuItem.Text = "#SET";
            this.fachAußerPlanToolStripMenuItem.Click += new System.EventHandler(this.fachAußerPlanToolStripMenuItem_Click);
            // 
            // fachNichtGehaltenToolStripMenuItem
            // 
            this.fachNichtGehaltenToolStripMenuItem.ForeColor = System.Drawing.Color.Red;
            this.fachNichtGehaltenToolStripMenuItem.Name = "fachNichtGehaltenToolStripMenuItem";
            this.fachNichtGehaltenToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.fachNichtGehaltenToolStripMenuItem.Text = "#SET";
            this.fachNichtGehaltenToolStripMenuItem.Click += new System.EventHandler(this.fachNichtGehaltenToolStripMenuItem_Click);
            // 
            // alleVorkommnisseToolStripMenuItem
            // 
            this.alleVorkommnisseToolStripMenuItem.ForeColor = System.Drawing.Color.Blue;
            this.alleVorkommnisseToolStripMenuItem.Name = "alleVorkommnisseToolStripMenuItem";
            this.alleVorkommnisseToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.alleVorkommnisseToolStripMenuItem.Text = "#SET";
            this.alleVorkommnisseToolStripMenuItem.Click += new System.EventHandler(this.alleVorkommnisseToolStripMenuItem_Click);
            // 
            // c1SuperTooltip1
            // 
            this.c1SuperTooltip1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.c1SuperTooltip1.BackgroundGradient = C1.Win.C1SuperTooltip.BackgroundGradient.None;
            this.c1SuperTooltip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.c1SuperTooltip1.IsBalloon = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dateTimePicker1);
            this.splitContainer1.Panel1.Controls.Add(this.dateTimePicker2);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel2.Controls.Add(this.chart1);
            this.splitContainer1.Size = new System.Drawing.Size(545, 249);
            this.splitContainer1.SplitterDistance = 79;
            this.splitContainer1.TabIndex = 6;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(6, 19);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(91, 20);
            this.dateTimePicker1.TabIndex = 0;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker2.Location = new System.Drawing.Point(134, 19);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(91, 20);
            this.dateTimePicker2.TabIndex = 1;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(131, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "#SET";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "#SET";
            // 
            // button1
            // 
            this.button1.Image = ValbeRaResource.unlocked;
            this.button1.Location = new System.Drawing.Point(103, 14);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 25);
            this.button1.TabIndex = 5;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // chart1
            // 
            this.chart1.BackColor = System.Drawing.Color.Transparent;
            this.chart1.BackSecondaryColor = System.Drawing.Color.White;
            chartArea1.AlignmentOrientation = System.Windows.Forms.DataVisualization.Charting.AreaAlignmentOrientations.All;
            chartArea1.AlignWithChartArea = "ChartArea1";
            chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.None;
            chartArea1.AxisX.LabelStyle.Interval = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
            chartArea1.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisX.MajorTickMark.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
            chartArea1.AxisX.MajorTickMark.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
            chartArea1.AxisX.MinorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
            chartArea1.AxisX.MinorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
            chartArea1.AxisX.ScaleView.MinSize = 1D;
            chartArea1.AxisX.ScaleView.MinSizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
            chartArea1.AxisX.ScaleView.SizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
            chartArea1.AxisX.ScaleView.SmallScrollMinSizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
            chartArea1.AxisX.ScaleView.SmallScrollSizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
            chartArea1.AxisX.ScrollBar.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisX.ScrollBar.ButtonColor = System.Drawing.Color.FromArgb(224, 224, 224);
            chartArea1.AxisX.ScrollBar.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisX.ScrollBar.Size = 10D;
            chartArea1.AxisX2.ScaleView.SizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Months;
            chartArea1.AxisY.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.BackColor = System.Drawing.Color.White;
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.BackSecondaryColor = System.Drawing.Color.LightGray;
            chartArea1.CursorX.SelectionColor = System.Drawing.Color.PaleGreen;
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 70.22606F;
            chartArea1.InnerPlotPosition.Width = 84.92699F;
            chartArea1.InnerPlotPosition.X = 8.9294F;
            chartArea1.InnerPlotPosition.Y = 5.58511F;
            chartArea1.IsSameFontSizeForAllAxes = true;
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            this.chart1.ChartAreas["ChartArea1"].AxisX.ScrollBar.ButtonStyle = System.Windows.Forms.DataVisualization.Charting.ScrollBarButtonStyles.SmallScroll;
            this.chart1.Cursor = System.Windows.Forms.Cursors.Default;
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(0, 0);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "planmaessig";
            series2.ChartArea = "ChartArea1";
            series2.Legend = "Legend1";
            series2.Name = "ausserplan";
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "nichtgehalten";
            series4.ChartArea = "ChartArea1";
            series4.Legend = "Legend1";
            series4.Name = "allevorkommnisse";
            this.chart1.Series.Add(series1);
            this.chart1.Series.Add(series2);
            this.chart1.Series.Add(series3);
            this.chart1.Series.Add(series4);
            this.chart1.Size = new System.Drawing.Size(545, 166);
            this.chart1.TabIndex = 3;
            this.chart1.Text = "chart1";
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            this.chart1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseWheel);
            // 
            // TimeChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.splitContainer1);
            this.Name = "TimeChart";
            this.Size = new System.Drawing.Size(545, 249);
            this.Load += new System.EventHandler(this.TimeChart_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TimeChart_MouseClick);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.ResumeLayout(false);

            this.fachPlanmäßigGehaltenToolStripMenuItem.CheckedChanged += new System.EventHandler(this.fachPlanmäßigGehaltenToolStripMenuItem_CheckedChanged);
            this.fachAußerPlanToolStripMenuItem.CheckedChanged += new System.EventHandler(this.fachAußerPlanToolStripMenuItem_CheckedChanged);
            this.fachNichtGehaltenToolStripMenuItem.CheckedChanged += new System.EventHandler(this.fachNichtGehaltenToolStripMenuItem_CheckedChanged);
            this.alleVorkommnisseToolStripMenuItem.CheckedChanged += new System.EventHandler(this.alleVorkommnisseToolStripMenuItem_CheckedChanged);

            this.chart1.Series["planmaessig"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            this.chart1.Series["planmaessig"].Color = System.Drawing.Color.FromArgb(100, 64, 255, 64);
            this.chart1.Series["planmaessig"].BorderColor = System.Drawing.Color.FromArgb(255, 0, 200, 0);
            this.chart1.Series["planmaessig"].BorderWidth = 2;
            this.chart1.Series["planmaessig"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            this.chart1.Series["ausserplan"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            this.chart1.Series["ausserplan"].Color = System.Drawing.Color.FromArgb(100, 255, 182, 64);
            this.chart1.Series["ausserplan"].BorderColor = System.Drawing.Color.FromArgb(255, 242, 112, 0);
            this.chart1.Series["ausserplan"].BorderWidth = 2;
            this.chart1.Series["ausserplan"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            this.chart1.Series["nichtgehalten"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            this.chart1.Series["nichtgehalten"].Color = System.Drawing.Color.FromArgb(100, 255, 49, 55);
            this.chart1.Series["nichtgehalten"].BorderColor = System.Drawing.Color.FromArgb(255, 213, 0, 6);
            this.chart1.Series["nichtgehalten"].BorderWidth = 2;
            this.chart1.Series["nichtgehalten"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            this.chart1.Series["allevorkommnisse"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Area;
            this.chart1.Series["allevorkommnisse"].Color = System.Drawing.Color.Transparent;
            this.chart1.Series["allevorkommnisse"].BorderColor = System.Drawing.Color.FromArgb(255, 6, 0, 213);
            this.chart1.Series["allevorkommnisse"].BorderWidth = 2;
            this.chart1.Series["allevorkommnisse"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            this.chart1.ChartAreas[0].AxisX.IsMarginVisible = false;
            this.chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
            this.chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;

            this.enableGreen = true;
            this.enableOrange = true;
            this.enableRed = true;
            this.enableBlue = true;
            this.initDone = false;
            this.timeChartScale = 1;
            this.locked = false;
            this.zoomFactor = 1;
            this.allowTimeRangeChangedEvent = false;

            this.dateTimePicker1.DropDown += new System.EventHandler(this.dateTimePicker_DropDown);
            this.dateTimePicker2.DropDown += new System.EventHandler(this.dateTimePicker_DropDown);
            this.dateTimePicker1.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            this.dateTimePicker2.CloseUp += new System.EventHandler(this.dateTimePicker_CloseUp);
            this.chart1.AxisViewChanged += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ViewEventArgs>(this.chart1_AxisViewChanged);
        }
    }
}
