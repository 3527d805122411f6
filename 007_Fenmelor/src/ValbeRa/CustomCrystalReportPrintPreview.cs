/*
 * Builds printable reports from the statistic views of a window and shows them in a report viewer
 * next to a checkbox list. updateReport picks the first visible of three views, installs a fresh
 * report template with an empty 5×10 dataset through useReport, copies each grid into a dataset
 * table and a subreport, renders two charts to PNG files, and fills title, header and footer
 * formula fields. It then suppresses every section whose checkbox is cleared or whose table has at
 * most one row. The checkbox list shows one of three SectionConditionList groups held in a
 * Hashtable, and ticking an item writes the checkmark back and rebuilds the whole report. A guard
 * flag keeps list refills from being taken as clicks, and the chart files are deleted again in
 * Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using C1.Win.C1FlexGrid;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

namespace ValbeRa
{
    public partial class CustomCrystalReportPrintPreview: UserControl
    {
        /// <summary>
        /// Right-hand pane of the control; useReport points its ReportSource at the current report
        /// and aktualisieren re-renders it.
        /// </summary>
        public CrystalReportViewer crystalReportViewer1;
        private ReportDocument reportDocument1;

        /// <summary>
        /// Report every set*, swap* and section method edits; useReport replaces it, so those
        /// methods only reach the report installed by the latest useReport call.
        /// </summary>
        protected ReportDocument m_report;
        /// <summary>
        /// Dataset bound to m_report by useReport; setSimpleGrid refills its tables table0 to
        /// table4, whose column names col0 to col9 match the report's field references.
        /// </summary>
        protected DataSet m_dataSet;
        /// <summary>
        /// Keys are "MainConditions", "KlassenConditions" and "LehrerConditions", each mapped to a
        /// SectionConditionList that updateReport reads by list index.
        /// </summary>
        protected Hashtable m_sectionConditionListCollection;

        protected string m_sLizenzzeile1;
        protected string m_sLizenzzeile2;
        protected string m_sBerichtsueberschriftZeile1;
        protected string m_sBerichtsueberschriftZeile2;
        protected string m_sUntisversion;
        protected string m_sFooter;
        
        protected string m_sTextVertretungen;
        protected string m_sTextFachstundenInKlassen;
        protected string m_sTextWochentagsverteilung;
        protected string m_sTextZeitraum;
        protected string m_sTextAbsenzgruende;

        protected string m_sTextTitleMain;
        protected string m_sTextTitleKlassen;
        protected string m_sTextTitleLehrer;

        protected string m_sTextFachvertretungen;
        protected string m_sTextGehalteneVertretungen;
        protected string m_sTextVerursachteVertretungen;

        protected string m_sMainConditionText1;
        protected string m_sMainConditionText2;
        protected string m_sMainConditionText3;
        protected string m_sMainConditionText4;

        protected string m_sLehrerConditionText1;
        protected string m_sLehrerConditionText2;
        protected string m_sLehrerConditionText3;
        protected string m_sLehrerConditionText4;
        protected string m_sLehrerConditionText5;

        protected string m_sKlassenConditionText1;
        protected string m_sKlassenConditionText2;
        protected string m_sKlassenConditionText3;
        protected string m_sKlassenConditionText4;
        protected string m_sKlassenConditionText5;


        /// <summary>
        /// True while code, rather than the user, changes the checkbox list, so
        /// checkedListBox1_ItemCheck neither writes checkmarks back nor rebuilds the report.
        /// </summary>
        private bool currentlyChangingListCheckBox;
        /// <summary>
        /// Key of the group currently shown in checkedListBox1; checkedListBox1_ItemCheck uses it
        /// to map e.Index back to a SectionCondition.
        /// </summary>
        private string currentUsedSectionConditionList;

        /// <summary>
        /// Paths of chart images written by setImage; the same path is added again on every call,
        /// and Dispose deletes each listed file.
        /// </summary>
        protected List<string> TempFiles { get; set; }

        /// <summary>
        /// Window whose three views supply grids, charts and captions; updateReport reads it
        /// without a null check, so it must be set before updateReport runs.
        /// </summary>
        private VtrStatistikTotalWindow totalWindow;

        private SplitContainer splitContainer1;
        /// <summary>
        /// Caption array handed to DoubleStack.ToString when CreateDataTableWithDoubleStack formats
        /// its special column.
        /// </summary>
        private string[] m_sTextForDoubleStack;
        /// <summary>
        /// Left-hand list of section toggles; with CheckOnClick set, one click raises ItemCheck and
        /// so rebuilds the report.
        /// </summary>
        public CheckedListBox checkedListBox1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Stores the array reference only; it takes effect the next time
        /// CreateDataTableWithDoubleStack builds a table, that is on the next updateReport.
        /// </summary>
        public void SetTextForDoubleStack(string[] sText)
        {
            m_sTextForDoubleStack = sText;
        }

        /// <summary>
        /// Each condition-text setter rebuilds its whole group with every checkmark reset to true
        /// and then shows that group in the list, so setting a label drops the user's choices for
        /// that group and switches the list to it.
        /// </summary>
        public string sMainConditionText1 
        {
            get { return m_sMainConditionText1; }
            set 
            {
                m_sMainConditionText1 = value;
                setMainCheckList();
                useSectionConditionList("MainConditions");
            }
        }

        public string sMainConditionText2
        {
            get { return m_sMainConditionText2; }
            set
            {
                m_sMainConditionText2 = value;
                setMainCheckList();
                useSectionConditionList("MainConditions");
            }
        }

        public string sMainConditionText3
        {
            get { return m_sMainConditionText3; }
            set
            {
                m_sMainConditionText3 = value;
                setMainCheckList();
                useSectionConditionList("MainConditions");
            }
        }

        public string sMainConditionText4
        {
            get { return m_sMainConditionText4; }
            set
            {
                m_sMainConditionText4 = value;
                setMainCheckList();
                useSectionConditionList("MainConditions");
            }
        }

        /// <summary>
        /// Lehrer group has five entries; setting this or any Lehrer label shows the Lehrer group
        /// even when another view is visible.
        /// </summary>
        public string sLehrerConditionText1
        {
            get { return m_sLehrerConditionText1; }
            set
            {
                m_sLehrerConditionText1 = value;
                setLehrerCheckList();
                useSectionConditionList("LehrerConditions");
            }
        }

        public string sLehrerConditionText2
        {
            get { return m_sLehrerConditionText2; }
            set
            {
                m_sLehrerConditionText2 = value;
                setLehrerCheckList();
                useSectionConditionList("LehrerConditions");
            }
        }

        public string sLehrerConditionText3
        {
            get { return m_sLehrerConditionText3; }
            set
            {
                m_sLehrerConditionText3 = value;
                setLehrerCheckList();
                useSectionConditionList("LehrerConditions");
            }
        }

        public string sLehrerConditionText4
        {
            get { return m_sLehrerConditionText4; }
            set
            {
                m_sLehrerConditionText4 = value;
                setLehrerCheckList();
                useSectionConditionList("LehrerConditions");
            }
        }

        public string sLehrerConditionText5
        {
            get { return m_sLehrerConditionText5; }
            set
            {
                m_sLehrerConditionText5 = value;
                setLehrerCheckList();
                useSectionConditionList("LehrerConditions");
            }
        }
        /// <summary>
        /// Klassen group also has five entries; setting a label rebuilds the group with all items
        /// checked and displays it.
        /// </summary>
        public string sKlassenConditionText1
        {
            get { return m_sKlassenConditionText1; }
            set
            {
                m_sKlassenConditionText1 = value;
                setKlassenCheckList();
                useSectionConditionList("KlassenConditions");
            }
        }
        public string sKlassenConditionText2
        {
            get { return m_sKlassenConditionText2; }
            set
            {
                m_sKlassenConditionText2 = value;
                setKlassenCheckList();
                useSectionConditionList("KlassenConditions");
            }
        }
        public string sKlassenConditionText3
        {
            get { return m_sKlassenConditionText3; }
            set
            {
                m_sKlassenConditionText3 = value;
                setKlassenCheckList();
                useSectionConditionList("KlassenConditions");
            }
        }
        public string sKlassenConditionText4
        {
            get { return m_sKlassenConditionText4; }
            set
            {
                m_sKlassenConditionText4 = value;
                setKlassenCheckList();
                useSectionConditionList("KlassenConditions");
            }
        }
        public string sKlassenConditionText5
        {
            get { return m_sKlassenConditionText5; }
            set
            {
                m_sKlassenConditionText5 = value;
                setKlassenCheckList();
                useSectionConditionList("KlassenConditions");
            }
        }

        /// <summary>
        /// Caption read from the active view during updateReport; it only lives until the next
        /// rebuild, since every branch overwrites the captions it uses.
        /// </summary>
        private string sTextGehalteneVertretungen
        {
            get { return m_sTextGehalteneVertretungen; }
            set { m_sTextGehalteneVertretungen = value; }
        }
        private string sTextVerursachteVertretungen
        {
            get { return m_sTextVerursachteVertretungen; }
            set { m_sTextVerursachteVertretungen = value; }
        }
        private string sTextFachvertretungen
        {
            get { return m_sTextFachvertretungen; }
            set { m_sTextFachvertretungen = value; }
        }
        private string sTextZeitraum
        {
            get { return m_sTextZeitraum; }
            set { m_sTextZeitraum = value; }
        }
        private string sTextAbsenzgruende
        {
            get { return m_sTextAbsenzgruende; }
            set { m_sTextAbsenzgruende = value; }
        }

        /// <summary>
        /// Title text written to Title1 in Section2 of the main report; changes appear only after
        /// the next updateReport.
        /// </summary>
        public string sTextTitleMain
        {
            get { return m_sTextTitleMain; }
            set { m_sTextTitleMain = value; }
        }
        /// <summary>
        /// Title1 text used when the Klassen view is the visible one.
        /// </summary>
        public string sTextTitleKlassen
        {
            get { return m_sTextTitleKlassen; }
            set { m_sTextTitleKlassen = value; }
        }
        /// <summary>
        /// Title1 text used when the Lehrer view is the visible one.
        /// </summary>
        public string sTextTitleLehrer
        {
            get { return m_sTextTitleLehrer; }
            set { m_sTextTitleLehrer = value; }
        }

        private string sTextWochentagsverteilung
        {
            get { return m_sTextWochentagsverteilung; }
            set { m_sTextWochentagsverteilung = value; }
        }
        private string sTextFachstundenInKlassen
        {
            get { return m_sTextFachstundenInKlassen; }
            set { m_sTextFachstundenInKlassen = value; }
        }
        private string sTextVertretungen
        {
            get { return m_sTextVertretungen; }
            set { m_sTextVertretungen = value; }
        }


        /// <summary>
        /// Written into Footer1 of Section5 on every updateReport, like the licence, heading and
        /// version lines into Header1 to Header5.
        /// </summary>
        public string sFooter
        {
            get { return m_sFooter; }
            set { m_sFooter = value; }
        }
        public string sLizenzzeile1
        {
            get { return m_sLizenzzeile1; }
            set { m_sLizenzzeile1 = value; }
        }
        public string sLizenzzeile2
        {
            get { return m_sLizenzzeile2; }
            set { m_sLizenzzeile2 = value; }
        }
        public string sBerichtsueberschriftZeile1
        {
            get { return m_sBerichtsueberschriftZeile1; }
            set { m_sBerichtsueberschriftZeile1 = value; }
        }
        public string sBerichtsueberschriftZeile2
        {
            get { return m_sBerichtsueberschriftZeile2; }
            set { m_sBerichtsueberschriftZeile2 = value; }
        }
        public string sUntisVersion
        {
            get { return m_sUntisversion; }
            set { m_sUntisversion = value; }
        }

        /// <summary>
        /// Assigning here does not rebind the report; only useReport calls SetDataSource.
        /// </summary>
        public System.Data.DataSet dataSet
        {
            get { return m_dataSet; }
            set { m_dataSet = value; }
        }
        /// <summary>
        /// Assigning here neither updates the viewer nor closes the previous report; useReport does
        /// both.
        /// </summary>
        public CrystalDecisions.CrystalReports.Engine.ReportDocument report
        {
            get { return m_report; }
            set { m_report = value; }
        }
        /// <summary>
        /// Replacing the table removes the three groups that updateReport and the condition setters
        /// expect to find under their keys.
        /// </summary>
        public Hashtable sectionConditionListCollection
        {
            get { return m_sectionConditionListCollection; }
            set { m_sectionConditionListCollection = value; }
        }

        /// <summary>
        /// Sets up the viewer, empty captions, the three condition groups, a placeholder report and
        /// dataset, and restricts exports to PDF.
        /// </summary>
        public CustomCrystalReportPrintPreview()
        {
            InitializeComponent();
            // Three empty captions so CreateDataTableWithDoubleStack has an array to pass even if
            // SetTextForDoubleStack is never called.
            m_sTextForDoubleStack = new String[] { "", "", "" };

            totalWindow = null;

            // Must exist before the set*CheckList calls below, which add their groups to it.
            sectionConditionListCollection = new Hashtable();


            // Hides the viewer's logo, close button and tool panel.
            crystalReportViewer1.ShowLogo = false;
            crystalReportViewer1.ShowCloseButton = false;
            crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;

            sUntisVersion = "";
            sLizenzzeile1 = "";
            sLizenzzeile2 = "";
            sBerichtsueberschriftZeile1 = "";
            sBerichtsueberschriftZeile2 = "";
            sFooter = "";

            sTextVertretungen = "";
            sTextFachstundenInKlassen = "";
            sTextWochentagsverteilung = "";
            sTextZeitraum = "";
            sTextAbsenzgruende = "";

            sTextTitleMain = "";
            sTextTitleKlassen = "";
            sTextTitleLehrer = "";

            sTextFachvertretungen = "";
            sTextGehalteneVertretungen = "";
            sTextVerursachteVertretungen = "";

            // Condition fields are written directly instead of through their properties, which
            // would rebuild a group and refill the list once per assignment.
            m_sMainConditionText1 = "";
            m_sMainConditionText2 = "";
            m_sMainConditionText3 = "";
            m_sMainConditionText4 = "";
            m_sLehrerConditionText1 = "";
            m_sLehrerConditionText2 = "";
            m_sLehrerConditionText3 = "";
            m_sLehrerConditionText4 = "";
            m_sLehrerConditionText5 = "";
            m_sKlassenConditionText1 = "";
            m_sKlassenConditionText2 = "";
            m_sKlassenConditionText3 = "";
            m_sKlassenConditionText4 = "";
            m_sKlassenConditionText5 = "";

            // Builds the three groups once, with empty labels and all items checked; the list
            // itself stays empty until useSectionConditionList is called.
            setMainCheckList();
            setLehrerCheckList();
            setKlassenCheckList();


            // Placeholder report and 5-table, 10-column dataset, so useReport always finds a
            // previous report to swap out.
            report = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            dataSet = createEmptyDataSet(5, 10);

            currentlyChangingListCheckBox = false;

            TempFiles = new System.Collections.Generic.List<string>();

            // Leaves PDF as the only export format the viewer offers.
            crystalReportViewer1.AllowedExportFormats = (int)CrystalDecisions.Shared.ViewerExportFormats.PdfFormat;

        }


        /// <summary>
        /// Same setup with the window stored at once; unlike the parameterless constructor it
        /// leaves m_sTextForDoubleStack null and does not restrict the export formats, and it does
        /// not build a report yet.
        /// </summary>
        public CustomCrystalReportPrintPreview(VtrStatistikTotalWindow view)
        {
            InitializeComponent();


            totalWindow = view;

            sectionConditionListCollection = new Hashtable();


            crystalReportViewer1.ShowLogo = false;
            crystalReportViewer1.ShowCloseButton = false;
            crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;

            sUntisVersion = "";
            sLizenzzeile1 = "";
            sLizenzzeile2 = "";
            sBerichtsueberschriftZeile1 = "";
            sBerichtsueberschriftZeile2 = "";
            sFooter = "";

            sTextVertretungen = "";
            sTextFachstundenInKlassen = "";
            sTextWochentagsverteilung = "";
            sTextZeitraum = "";
            sTextAbsenzgruende = "";

            sTextTitleMain = "";
            sTextTitleKlassen = "";
            sTextTitleLehrer = "";

            sTextFachvertretungen = "";
            sTextGehalteneVertretungen = "";
            sTextVerursachteVertretungen = "";

            m_sMainConditionText1 = "";
            m_sMainConditionText2 = "";
            m_sMainConditionText3 = "";
            m_sMainConditionText4 = "";
            m_sLehrerConditionText1 = "";
            m_sLehrerConditionText2 = "";
            m_sLehrerConditionText3 = "";
            m_sLehrerConditionText4 = "";
            m_sLehrerConditionText5 = "";
            m_sKlassenConditionText1 = "";
            m_sKlassenConditionText2 = "";
            m_sKlassenConditionText3 = "";
            m_sKlassenConditionText4 = "";
            m_sKlassenConditionText5 = "";

            setMainCheckList();
            setLehrerCheckList();
            setKlassenCheckList();


            report = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            dataSet = createEmptyDataSet(5, 10);

            TempFiles = new System.Collections.Generic.List<string>();

        }

        /// <summary>
        /// Stores the window and rebuilds the report immediately, so the window's views must
        /// already hold their grids and charts.
        /// </summary>
        public void setTotalWindow(VtrStatistikTotalWindow window)
        {
            totalWindow = window;
            updateReport();
        }

        /// <summary>
        /// Tables are named "table0" up to "table{numberOfTables-1}", each with string columns
        /// "col0" up to "col{columnsPerTable-1}"; for (5, 10) that gives table0..table4 with
        /// col0..col9, the names the report formulas refer to.
        /// </summary>
        public DataSet createEmptyDataSet(int numberOfTables, int columnsPerTable)
        {
            DataSet set1 = new DataSet("dataSet");
            for (int i = 0; i < numberOfTables; i++)
            {
                set1.Tables.Add("table" + i);
                for (int j = 0; j < columnsPerTable; j++)
                {
                    set1.Tables[i].Columns.Add("col" + j);
                }
            }
            return set1;
        }

        /// <summary>
        /// Swaps in a new report and dataset, binds them, shows the report in the viewer, and then
        /// closes and disposes the report it replaced.
        /// </summary>
        public void useReport(CrystalDecisions.CrystalReports.Engine.ReportDocument doc, DataSet set)
        {
            // Fills in a report and dataset when none are set, so oldReport below is a real report
            // object.
            if (report == null)
            {
                report = new ReportDocument();
            }

            if (dataSet == null)
            {
                dataSet = createEmptyDataSet(5, 10);
            }

            // Remembers the current report so it can be released once the viewer no longer points
            // at it.
            ReportDocument oldReport = report;
            report = doc;
            dataSet = set;

            // Binding happens before the viewer gets the report, so it never shows an unbound
            // template.
            report.SetDataSource(dataSet);
            crystalReportViewer1.ReportSource = report;
            // Skipped when the same document is passed again, which would otherwise dispose the
            // report just installed.
            if (oldReport != null && oldReport != doc)
            {
                oldReport.Close();
                oldReport.Dispose();
            }
        }

        /// <summary>
        /// Copies a table into the main report only when the named section is a Detail section; for
        /// other kinds the call does nothing.
        /// </summary>
        public void setSimpleGrid(string section, int tableToUse, DataTable dataFromGrid)
        {
            if (report.ReportDefinition.Sections[section].Kind == CrystalDecisions.Shared.AreaSectionKind.Detail)
            {
                // Earlier rows are cleared so repeated calls do not stack data from previous
                // builds.
                dataSet.Tables[tableToUse].Rows.Clear();
                int count = 0;
                foreach (DataRow row in dataFromGrid.Rows)
                {
                    dataSet.Tables[tableToUse].ImportRow(dataFromGrid.Rows[count]);
                    count = count + 1;
                }
                // For every source column c, unhides object "table{n}col{c}" and points formula
                // "table{n}.col{c}" at field "{table{n}.col{c}}"; with tableToUse 1 and c 2 that
                // is object table1col2 and text {table1.col2}.
                for (count = 0; count < dataFromGrid.Columns.Count; count++)
                {
                    report.ReportDefinition.Sections[section].ReportObjects["table" + tableToUse + "col" + count].ObjectFormat.EnableSuppress = false;
                    FormulaFieldDefinition fieldDefinition = report.DataDefinition.FormulaFields["table" + tableToUse + ".col" + count];
                    fieldDefinition.Text = "{table" + tableToUse + ".col" + count + "}";
                }
            }
        }

        /// <summary>
        /// Subreport variant: every subreport uses the same object and formula names with prefix
        /// table0, and only the formula text selects which dataset table it shows.
        /// </summary>
        public void setSimpleGrid(string subreport, string section, int tableToUse, DataTable dataFromGrid, int[] columnWidthsInPixel)
        {
            if (report.Subreports[subreport].ReportDefinition.Sections[section].Kind == CrystalDecisions.Shared.AreaSectionKind.Detail)
            {
                dataSet.Tables[tableToUse].Rows.Clear();
                int count = 0;
                foreach (DataRow row in dataFromGrid.Rows)
                {
                    dataSet.Tables[tableToUse].ImportRow(dataFromGrid.Rows[count]);
                    count = count + 1;
                }
                for (count = 0; count < dataFromGrid.Columns.Count; count++)
                {
                    // With tableToUse 2 and column 0 this unhides table0col0 and sets formula
                    // table0.col0 to {table2.col0}, so one subreport layout can display any
                    // dataset table.
                    report.Subreports[subreport].ReportDefinition.Sections[section].ReportObjects["table0" + "col" + count].ObjectFormat.EnableSuppress = false;
                    FormulaFieldDefinition fieldDefinition = report.Subreports[subreport].DataDefinition.FormulaFields["table0" + ".col" + count];
                    fieldDefinition.Text = "{table" + tableToUse + ".col" + count + "}";
                }
                // After the fields are wired, the stretched widths go to the array overload of
                // setColumnWidth with 10 as the last argument.
                setColumnWidth(subreport, section, columnWidthsInPixel, 10);
            }
        }



        /// <summary>
        /// Renders a chart to a PNG of the given pixel size, saves it, then sizes and places the
        /// report's image object in twips and points its formula field at the file; the chart's
        /// legend settings are restored in the finally block.
        /// </summary>
        public void setImage(string crystalReportObjectName, string section, System.Windows.Forms.DataVisualization.Charting.Chart chart, int widthInPixel, int heightInPixel, int left, int top, Orientation legendOrientation, bool showLegendAfterReporting, Orientation legendOrientationToRestore)
        {
            // A legend is added on each call; Legends[0] is the chart's first legend, which is the
            // newly added one only when the chart had none before.
            chart.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend());
            chart.Legends[0].Enabled = true;
            if (legendOrientation == System.Windows.Forms.Orientation.Horizontal)
            {
                chart.Legends[0].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            }
            else
            {
                chart.Legends[0].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Right;
            }

            // The image object is unhidden before drawing, so it stays visible even if a later
            // step fails.
            report.ReportDefinition.Sections[section].ReportObjects[crystalReportObjectName].ObjectFormat.EnableSuppress = false;
            Graphics g = CreateGraphics();

            float dpiX = g.DpiX;
            float dpiY = g.DpiY;

            int width = widthInPixel;
            int height = heightInPixel;

            // Bitmap of exactly the requested size; with 700 × 300 the chart is drawn into a 700
            // by 300 pixel image.
            Bitmap bmp = new Bitmap(width, height);

            Rectangle imageSize = new Rectangle(0, 0, width, height);

            // PrintPaint draws the chart as it would print, filling imageSize.
            chart.Printing.PrintPaint(Graphics.FromImage(bmp), imageSize);

            // Any pixel with alpha below 50 becomes opaque white, so transparent chart areas print
            // as white instead of as the PNG's transparency; for 700 × 300 that is 210,000 pixel
            // checks.
            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    if (bmp.GetPixel(x, y).A < 50)
                    {
                        bmp.SetPixel(x, y, Color.White);
                    }
                }
            }

            // The file name comes only from the object name. Every report reuses the same
            // image1.Png and image2.Png and overwrites the previous file. The telriTo folder
            // under the roaming application data path must already exist, or Save throws.
            String path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\gp-Untis//" + crystalReportObjectName + ".Png";
            // Saving overwrites any earlier file of the same name, and the path is added to
            // TempFiles again even when already listed.
            bmp.Save(path, ImageFormat.Png);
            TempFiles.Add(path);
            try
            {
                // Object size follows the bitmap through pixelToTwips; at 96 DPI a 700 × 300
                // bitmap becomes 10500 × 4500 twips.
                report.ReportDefinition.Sections[section].ReportObjects[crystalReportObjectName].Width = pixelToTwips(bmp.Width, Orientation.Horizontal);
                report.ReportDefinition.Sections[section].ReportObjects[crystalReportObjectName].Height = pixelToTwips(bmp.Height, Orientation.Vertical);

                // left and top are pixel offsets inside the section, converted the same way.
                report.ReportDefinition.Sections[section].ReportObjects[crystalReportObjectName].Left = pixelToTwips(left, Orientation.Horizontal);
                report.ReportDefinition.Sections[section].ReportObjects[crystalReportObjectName].Top = pixelToTwips(top, Orientation.Vertical);

                // The formula field named like the object receives the file path as a quoted
                // string literal.
                report.DataDefinition.FormulaFields[crystalReportObjectName].Text = "\"" + path + "\"";

                // The file is already saved, so the bitmap can be freed before the report reads
                // the PNG.
                bmp.Dispose();
                bmp = null;
                g = null;

                GC.Collect();

            }
            catch (Exception)
            {
                // A failure while resizing or setting the formula is swallowed here; the bitmap is
                // freed, while the PNG stays on disk and in TempFiles.
                bmp.Dispose();
                bmp = null;
                GC.Collect();
            }
            finally
            {
                // Runs in every case and leaves the chart's first legend enabled or hidden as
                // requested and docked bottom for Horizontal or right for Vertical.
                if (showLegendAfterReporting == true)
                {
                    chart.Legends[0].Enabled = true; 
                }
                else
                {
                    chart.Legends[0].Enabled = false;
                }
                if (legendOrientationToRestore == System.Windows.Forms.Orientation.Horizontal)
                {
                    chart.Legends[0].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
                }
                else
                {
                    chart.Legends[0].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Right;
                }
            }
        }

        /// <summary>
        /// Unhides the text object and sets the formula field of the same name to the text wrapped
        /// in double quotes, a string literal in the report.
        /// </summary>
        public void setText(string crystalReportObjectName, string section, string title)
        {
            report.ReportDefinition.Sections[section].ReportObjects[crystalReportObjectName].ObjectFormat.EnableSuppress = false;
            report.DataDefinition.FormulaFields[crystalReportObjectName].Text = "\"" + title + "\"";
        }

        /// <summary>
        /// Like setText, but appends " start - end" built from the time chart's range.
        /// </summary>
        public void setTextWithTimeRange(string crystalReportObjectName, string section, string title, TimeChart timeChart)
        {
            string sCompleteTitel = title;
            // Only the first ten characters of each ToString result are kept, which is the date
            // part when dates print as dd.MM.yyyy; a ToString result shorter than ten characters
            // makes Substring throw.
            sCompleteTitel = sCompleteTitel + " " + timeChart.getStart().ToString().Substring(0, 10) + " - " + timeChart.getEnd().ToString().Substring(0, 10);

            report.ReportDefinition.Sections[section].ReportObjects[crystalReportObjectName].ObjectFormat.EnableSuppress = false;
            report.DataDefinition.FormulaFields[crystalReportObjectName].Text = "\"" + sCompleteTitel + "\"";
        }

        /// <summary>
        /// Sets the width of object "table0col{n}" in a subreport section; with 120 pixels at 96
        /// DPI that is 1800 twips.
        /// </summary>
        public void setColumnWidth(string subreport, string section, int crystalReportObjectNumber, int widthInPixel)
        {
            report.Subreports[subreport].ReportDefinition.Sections[section].ReportObjects["table0col" + crystalReportObjectNumber].Width = pixelToTwips(widthInPixel, Orientation.Horizontal);
        }

        /// <summary>
        /// Exchanges the texts of two formula fields in the main report, so each field shows the
        /// other's data while the objects keep their places.
        /// </summary>
        public void swapColumns(string firstColumnName, string secondColumnName, string section)
        {
            String varOld = report.DataDefinition.FormulaFields[firstColumnName].Text;
            String varNext = report.DataDefinition.FormulaFields[secondColumnName].Text;
            report.DataDefinition.FormulaFields[firstColumnName].Text = varNext;
            report.DataDefinition.FormulaFields[secondColumnName].Text = varOld;
        }

        /// <summary>
        /// Same exchange inside a subreport's formula fields.
        /// </summary>
        public void swapColumns(string subreport, string firstColumnName, string secondColumnName, string section)
        {
            String varOld = report.Subreports[subreport].DataDefinition.FormulaFields[firstColumnName].Text;
            String varNext = report.Subreports[subreport].DataDefinition.FormulaFields[secondColumnName].Text;
            report.Subreports[subreport].DataDefinition.FormulaFields[firstColumnName].Text = varNext;
            report.Subreports[subreport].DataDefinition.FormulaFields[secondColumnName].Text = varOld;
        }

        /// <summary>
        /// Resizes a main-report object from pixels, converting width with the horizontal and
        /// height with the vertical DPI.
        /// </summary>
        public void setObjectSize(string objectName, string section, int widthInPixel, int heightInPixel)
        {
            report.ReportDefinition.Sections[section].ReportObjects[objectName].Width = pixelToTwips(widthInPixel, Orientation.Horizontal);
            report.ReportDefinition.Sections[section].ReportObjects[objectName].Height = pixelToTwips(heightInPixel, Orientation.Vertical);
        }

        /// <summary>
        /// Same resize for an object inside a subreport.
        /// </summary>
        public void setObjectSize(string subreport, string objectName, string section, int widthInPixel, int heightInPixel)
        {
            report.Subreports[subreport].ReportDefinition.Sections[section].ReportObjects[objectName].Width = pixelToTwips(widthInPixel, Orientation.Horizontal);
            report.Subreports[subreport].ReportDefinition.Sections[section].ReportObjects[objectName].Height = pixelToTwips(heightInPixel, Orientation.Vertical);
        }

        /// <summary>
        /// Moves a main-report object to a pixel offset converted to twips.
        /// </summary>
        public void setObjectPosition(string objectName, string section, int left, int top)
        {
            report.ReportDefinition.Sections[section].ReportObjects[objectName].Left = pixelToTwips(left, Orientation.Horizontal);
            report.ReportDefinition.Sections[section].ReportObjects[objectName].Top = pixelToTwips(top, Orientation.Vertical);
        }

        /// <summary>
        /// Same move for an object inside a subreport.
        /// </summary>
        public void setObjectPosition(string subreport, string objectName, string section, int left, int top)
        {
            report.Subreports[subreport].ReportDefinition.Sections[section].ReportObjects[objectName].Left = pixelToTwips(left, Orientation.Horizontal);
            report.Subreports[subreport].ReportDefinition.Sections[section].ReportObjects[objectName].Top = pixelToTwips(top, Orientation.Vertical);
        }

        /// <summary>
        /// Sets a main-report section's height from pixels through the vertical DPI.
        /// </summary>
        public void setSectionHeight(string section, int heightInPixel)
        {
            report.ReportDefinition.Sections[section].Height = pixelToTwips(heightInPixel, Orientation.Vertical);
        }

        /// <summary>
        /// Turns every grid cell, all rows included, into a string column "col{c}"; the result
        /// feeds setSimpleGrid, where "col{c}" must match the dataset's column names.
        /// </summary>
        public DataTable createDataTable(C1.Win.C1FlexGrid.Classic.C1FlexGridClassic grid)
        {
            DataTable table = new DataTable();

            for (int i = 0; i < grid.Cols; i++)
            {
                string s = "col" + i;
                table.Columns.Add(s);
            }
            for (int r = 0; r < grid.Rows; r++)
            {
                DataRow row = table.NewRow();
                for (int c = 0; c < grid.Cols; c++)
                {
                    String id = "col" + c;
                    var sContent = grid[r, c];
                    String s;
                    // Empty cells become "" and bitmap cells become the placeholder "a", since the
                    // string column cannot hold images; other values use ToString.
                    if (sContent == null)
                    {
                        s = "";
                    }
                    else if (sContent is Bitmap)
                    {
                        s = "a";
                    }
                    else
                    {
                        s = sContent.ToString();
                    }
                    
                    row[id] = s;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Like createDataTable, but the column at nDoubleStackIndex is formatted with
        /// DoubleStack.ToString and the captions array.
        /// </summary>
        public DataTable CreateDataTableWithDoubleStack(C1.Win.C1FlexGrid.Classic.C1FlexGridClassic grid, int nDoubleStackIndex)
        {
            DataTable table = new DataTable();

            for (int i = 0; i < grid.Cols; i++)
            {
                string s = "col" + i;
                table.Columns.Add(s);
            }
            for (int r = 0; r < grid.Rows; r++)
            {
                DataRow row = table.NewRow();
                for (int c = 0; c < grid.Cols; c++)
                {
                    String id = "col" + c;
                    String s = "";
                    // Null cells become "" in every column, including the special one.
                    if (grid[r, c] == null)
                    {
                        s = "";
                    }
                    else if (c == nDoubleStackIndex)
                    {
                        // If the cell is not a DoubleStack the cast throws and the cell's own
                        // ToString is used instead.
                        try
                        {
                            s = ((ValbeRa.Grid.DoubleStack)grid[r, c]).ToString(m_sTextForDoubleStack);
                        }
                        catch (Exception)
                        {
                            s = grid[r, c].ToString();
                        }
                    }
                    else
                    {
                        s = grid[r, c].ToString();
                    }
                    row[id] = s;
                }
                table.Rows.Add(row);
            }
            return table;
        }


        /// <summary>
        /// Converts twips to pixels for the display DPI of the given direction: pixels = twips ×
        /// dpi / 1440, truncated; 1440 twips at 96 DPI gives 96.
        /// </summary>
        private int twipsToPixel(int twips, Orientation o)
        {

            Graphics g = CreateGraphics();

            float dpiX = g.DpiX;
            float dpiY = g.DpiY;

            float dpi = 0;


            // Vertical uses the Y resolution and Horizontal the X resolution of this control's
            // Graphics.
            if (o == System.Windows.Forms.Orientation.Vertical)
            {
                dpi = dpiY;
            }
            else if (o == System.Windows.Forms.Orientation.Horizontal)
            {
                dpi = dpiX;
            }

            int result = (int)((twips * dpi) / (1440));
            return result;
        }

        /// <summary>
        /// Inverse of twipsToPixel: twips = pixel × 1440 / dpi, truncated toward zero.
        /// </summary>
        private int pixelToTwips(int pixel, Orientation o)
        {

            Graphics g = CreateGraphics();

            float dpiX = g.DpiX;
            float dpiY = g.DpiY;

            float dpi = 0;

            if (o == System.Windows.Forms.Orientation.Vertical)
            {
                dpi = dpiY;
            }
            else if (o == System.Windows.Forms.Orientation.Horizontal)
            {
                dpi = dpiX;
            }

            // Example: 700 pixels at 96 DPI gives 700 × 1440 / 96 = 10500 twips; at 120 DPI the
            // same 700 pixels give 8400 twips.
            int result = (int)((pixel * (1440)) / dpi);
            return result;
        }

        /// <summary>
        /// Runs a garbage collection and then makes the viewer render its current ReportSource
        /// again.
        /// </summary>
        public void aktualisieren()
        {
            GC.Collect();

            crystalReportViewer1.RefreshReport();

        }

        /// <summary>
        /// Rebuilds the whole report for the first visible view, checked in the order main,
        /// Klassen, Lehrer; if none is visible nothing changes.
        /// </summary>
        public void updateReport()
        {
            // Main view: three grids in sub1 to sub3, a chart page in Section4, and four toggles.
            if (totalWindow.vtrStatistikMainView1.Visible == true)
            {
                // The window's own flag is raised while the list is switched, next to the
                // control's flag that useSectionConditionList sets.
                totalWindow.currentlyChangingListCheckBox = true;
                useSectionConditionList("MainConditions");
                totalWindow.currentlyChangingListCheckBox = false;

                // Widths are captured before the new report is built and are used both in
                // setSimpleGrid and in the later setColumnWidth calls.
                int[] stundenStreatchedWidths = totalWindow.vtrStatistikMainView1.StretchWidths(totalWindow.vtrStatistikMainView1.getStundenWidths());
                int[] fachstundenStreatchedWidths = totalWindow.vtrStatistikMainView1.StretchWidths(totalWindow.vtrStatistikMainView1.getFachstundenWidths());
                int[] wochenstundenStreatchedWidths = totalWindow.vtrStatistikMainView1.StretchWidths(totalWindow.vtrStatistikMainView1.getWochenstundenWidths());

                // A new template instance each time, so suppression and page-break settings from
                // earlier builds never carry over.
                DataSet newSet = createEmptyDataSet(5, 10);
                ReportClass newReport = new Resources.Reporting.reportpattern_VtrStatistikMainView();
                this.useReport(newReport, newSet);

                //Crystal Reports - Main-Teile der Übersicht werden befüllt
                DataTable tableStunden = this.createDataTable(totalWindow.vtrStatistikMainView1.stundenGrid.c1FlexGridClassic1);
                // Dataset tables 0, 1 and 2 go to sub1, sub2 and sub3; the fachstunden grid
                // formats column 2 as a DoubleStack.
                this.setSimpleGrid("sub1", "Section3", 0, tableStunden, stundenStreatchedWidths);
                DataTable tableFachstunden = this.CreateDataTableWithDoubleStack(totalWindow.vtrStatistikMainView1.fachstundenGrid.c1FlexGridClassic1, 2);
                this.setSimpleGrid("sub2", "Section3", 1, tableFachstunden, fachstundenStreatchedWidths);
                DataTable tableVerteilung = this.createDataTable(totalWindow.vtrStatistikMainView1.wochentagsverteilungGrid.c1FlexGridClassic1);
                this.setSimpleGrid("sub3", "Section3", 2, tableVerteilung, wochenstundenStreatchedWidths);

                //Zeige Titel nur, wenn mindestens eine Tabelle Daten hat
                if(!(((SectionCondition)((SectionConditionList)sectionConditionListCollection["MainConditions"]).list[0]).checkMark
                    && tableStunden.Rows.Count > 1))
                {
                    // Shown only when toggle 0 is checked and the table has more than one row;
                    // checked with a single row, the section is suppressed and gets no page break.
                    report.ReportDefinition.Sections["Section3"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["Section3"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    // Only EnableNewPageAfter is set for shown sections; visibility comes from the
                    // fresh template, which is why no branch sets EnableSuppress to false.
                    report.ReportDefinition.Sections["Section3"].SectionFormat.EnableNewPageAfter = true;
                }
                if (!(((SectionCondition)((SectionConditionList)sectionConditionListCollection["MainConditions"]).list[1]).checkMark
                    && tableFachstunden.Rows.Count > 1))
                {
                    report.ReportDefinition.Sections["DetailSection3"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["DetailSection3"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["DetailSection3"].SectionFormat.EnableNewPageAfter = true;
                }
                if (!(((SectionCondition)((SectionConditionList)sectionConditionListCollection["MainConditions"]).list[2]).checkMark
                    && tableVerteilung.Rows.Count > 1))
                {
                    report.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableNewPageAfter = true;
                }

                // The chart section depends only on its checkmark, since it has no table to
                // measure.
                if (!((SectionCondition)((SectionConditionList)sectionConditionListCollection["MainConditions"]).list[3]).checkMark)
                {
                    report.ReportDefinition.Sections["Section4"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["Section4"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["Section4"].SectionFormat.EnableNewPageAfter = true;
                }

                // Captions are taken from the view's button texts on every rebuild; the
                // Absenzgruende caption is always blank.
                sTextVertretungen = totalWindow.vtrStatistikMainView1.GetStundenButtonText();
                sTextFachstundenInKlassen = totalWindow.vtrStatistikMainView1.GetFachstundenButtonText();
                sTextWochentagsverteilung = totalWindow.vtrStatistikMainView1.GetWochentagsverteilungButtonText();
                sTextZeitraum = totalWindow.vtrStatistikMainView1.GetTimeChartButtonText();
                sTextAbsenzgruende = "";

                // Section2 carries the title and header lines; the other titles get the chart's
                // time range appended.
                setText("Title1", "Section2", sTextTitleMain);
                setTextWithTimeRange("Title2", "Section3", sTextVertretungen, totalWindow.vtrStatistikMainView1.timeChart1);
                setTextWithTimeRange("Title3", "DetailSection3", sTextFachstundenInKlassen, totalWindow.vtrStatistikMainView1.timeChart1);
                setTextWithTimeRange("Title4", "DetailSection4", sTextWochentagsverteilung, totalWindow.vtrStatistikMainView1.timeChart1);
                setTextWithTimeRange("Title5", "Section4", sTextZeitraum, totalWindow.vtrStatistikMainView1.timeChart1);
                setText("Title6", "Section4", sTextAbsenzgruende);

                // Header and footer lines come from the public text properties, so those must be
                // set before this runs to appear.
                setText("Header1", "Section2", sLizenzzeile1);
                setText("Header2", "Section2", sBerichtsueberschriftZeile1);
                setText("Header3", "Section2", sUntisVersion);
                setText("Header4", "Section2", sLizenzzeile2);
                setText("Header5", "Section2", sBerichtsueberschriftZeile2);
                setText("Footer1", "Section5", sFooter);

                // Both charts are 700 × 300 pixels; image2 starts at top 360, 10 pixels below
                // image1, which ends at 50 + 300 = 350.
                setImage("image1", "Section4", totalWindow.vtrStatistikMainView1.timeChart1.chart1, 700, 300, 0, 50, Orientation.Horizontal, false, Orientation.Horizontal);
                setImage("image2", "Section4", totalWindow.vtrStatistikMainView1.pieChart1.chart1, 700, 300, 0, 360, Orientation.Vertical, true, Orientation.Horizontal);

                // Applies the stretched widths once more through the array overload, with 5 as the
                // last argument.
                setColumnWidth("sub1", "Section3", stundenStreatchedWidths, 5);
                setColumnWidth("sub2", "Section3", fachstundenStreatchedWidths, 5);
                setColumnWidth("sub3", "Section3", wochenstundenStreatchedWidths, 5);

                // Rendering happens only after all fields, sections and images are set.
                aktualisieren();
            }
            else if (totalWindow.vtrStatistikKlassenView1.Visible == true)
            {                
                // Klassen view: four grids, five toggles and the Klassen titles.
                totalWindow.currentlyChangingListCheckBox = true;
                useSectionConditionList("KlassenConditions");
                totalWindow.currentlyChangingListCheckBox = false;

                int[] verursachteVertretungenStreatchedWidths = totalWindow.vtrStatistikKlassenView1.StretchWidths(totalWindow.vtrStatistikKlassenView1.getVertretungenWidths());
                int[] fachvertretungenStreatchedWidths = totalWindow.vtrStatistikKlassenView1.StretchWidths(totalWindow.vtrStatistikKlassenView1.getFachvertretungenWidths());
                int[] wochentagsverteilungStreatchedWidths = totalWindow.vtrStatistikKlassenView1.StretchWidths(totalWindow.vtrStatistikKlassenView1.getWochentagsverteilungenWidths());

                DataSet newSet = createEmptyDataSet(5, 10);
                ReportClass newReport = new Resources.Reporting.reportpattern_VtrStatistikKlassenView();
                this.useReport(newReport, newSet);

                //Crystal Reports - Main-Teile der Übersicht werden befüllt
                DataTable tableVerursVertretungen = this.createDataTable(totalWindow.vtrStatistikKlassenView1.verursachteVertretungenGrid.c1FlexGridClassic1);
                // Verursachte goes to sub4 from table 0, fachvertretungen to sub2 from table 1,
                // the weekday table to sub3 from table 2, and gehaltene to sub1 from table 3; sub1
                // reuses the verursachte widths.
                this.setSimpleGrid("sub4", "Section3", 0, tableVerursVertretungen, verursachteVertretungenStreatchedWidths);
                DataTable tableFachvertretungen = this.CreateDataTableWithDoubleStack(totalWindow.vtrStatistikKlassenView1.fachvertretungenGrid.c1FlexGridClassic1, 2);
                this.setSimpleGrid("sub2", "Section3", 1, tableFachvertretungen, fachvertretungenStreatchedWidths);
                DataTable tableVerteilung = this.createDataTable(totalWindow.vtrStatistikKlassenView1.wochentagsverteilungGrid.c1FlexGridClassic1);
                this.setSimpleGrid("sub3", "Section3", 2, tableVerteilung, wochentagsverteilungStreatchedWidths);
                DataTable tableGeltVertretungen = this.createDataTable(totalWindow.vtrStatistikKlassenView1.gehalteneVertretungenGrid.c1FlexGridClassic1);
                this.setSimpleGrid("sub1", "Section3", 3, tableGeltVertretungen, verursachteVertretungenStreatchedWidths);

                //Zeige Titel nur, wenn mindestens eine Tabelle Daten hat
                if (!(((SectionCondition)((SectionConditionList)sectionConditionListCollection["KlassenConditions"]).list[0]).checkMark
                    && tableGeltVertretungen.Rows.Count > 1))
                {
                    // Section3 is tied to the gehaltene table (table 3), matching toggle 0 in
                    // setKlassenCheckList.
                    report.ReportDefinition.Sections["Section3"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["Section3"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["Section3"].SectionFormat.EnableNewPageAfter = true;
                }
                if (!(((SectionCondition)((SectionConditionList)sectionConditionListCollection["KlassenConditions"]).list[1]).checkMark
                    && tableVerursVertretungen.Rows.Count > 1))
                {
                    // DetailSection2 is tied to the verursachte table and toggle 1.
                    report.ReportDefinition.Sections["DetailSection2"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["DetailSection2"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["DetailSection2"].SectionFormat.EnableNewPageAfter = true;
                }
                if (!(((SectionCondition)((SectionConditionList)sectionConditionListCollection["KlassenConditions"]).list[2]).checkMark
                    && tableFachvertretungen.Rows.Count > 1))
                {
                    report.ReportDefinition.Sections["DetailSection3"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["DetailSection3"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["DetailSection3"].SectionFormat.EnableNewPageAfter = true;
                }
                if (!(((SectionCondition)((SectionConditionList)sectionConditionListCollection["KlassenConditions"]).list[3]).checkMark
                    && tableVerteilung.Rows.Count > 1))
                {
                    report.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableNewPageAfter = true;
                }

                if (!((SectionCondition)((SectionConditionList)sectionConditionListCollection["KlassenConditions"]).list[4]).checkMark)
                {
                    // Toggle 4 alone decides whether the chart section Section4 is printed.
                    report.ReportDefinition.Sections["Section4"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["Section4"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["Section4"].SectionFormat.EnableNewPageAfter = true;
                }

                // Section captions for gehaltene and verursachte come from the view's tab texts,
                // the others from its buttons.
                sTextVertretungen = totalWindow.vtrStatistikKlassenView1.GetVertretungenButtonText();
                sTextWochentagsverteilung = totalWindow.vtrStatistikKlassenView1.GetWochentagsverteilungButtonText();
                sTextZeitraum = totalWindow.vtrStatistikKlassenView1.GetTimeChartButtonText();
                sTextAbsenzgruende = "";

                sTextFachvertretungen = totalWindow.vtrStatistikKlassenView1.GetFachvertretungenButtonText();
                sTextGehalteneVertretungen = totalWindow.vtrStatistikKlassenView1.GetTabControlTab2Text();
                sTextVerursachteVertretungen = totalWindow.vtrStatistikKlassenView1.GetTabControlTab1Text();

                // Title5 sits in DetailSection2 here, so the verursachte caption heads that
                // section.
                setText("Title1", "Section2", sTextTitleKlassen);
                setTextWithTimeRange("Title5", "DetailSection2", sTextVerursachteVertretungen, totalWindow.vtrStatistikKlassenView1.timeChart1);
                setTextWithTimeRange("Title2", "Section3", sTextGehalteneVertretungen, totalWindow.vtrStatistikKlassenView1.timeChart1);
                setTextWithTimeRange("Title3", "DetailSection3", sTextFachvertretungen, totalWindow.vtrStatistikKlassenView1.timeChart1);
                setTextWithTimeRange("Title4", "DetailSection4", sTextWochentagsverteilung, totalWindow.vtrStatistikKlassenView1.timeChart1);
                setTextWithTimeRange("Title6", "Section4", sTextZeitraum, totalWindow.vtrStatistikKlassenView1.timeChart1);
                setText("Title7", "Section4", sTextAbsenzgruende);

                setText("Header1", "Section2", sLizenzzeile1);
                setText("Header2", "Section2", sBerichtsueberschriftZeile1);
                setText("Header3", "Section2", sUntisVersion);
                setText("Header4", "Section2", sLizenzzeile2);
                setText("Header5", "Section2", sBerichtsueberschriftZeile2);
                setText("Footer1", "Section5", sFooter);

                // Same chart sizes and offsets as the main view, with the second legend restored
                // vertical.
                setImage("image1", "Section4", totalWindow.vtrStatistikKlassenView1.timeChart1.chart1, 700, 300, 0, 50, Orientation.Horizontal, false, Orientation.Horizontal);
                setImage("image2", "Section4", totalWindow.vtrStatistikKlassenView1.pieChart1.chart1, 700, 300, 0, 360, Orientation.Vertical, true, Orientation.Vertical);

                // sub4 and sub1 both receive the verursachte widths.
                setColumnWidth("sub4", "Section3", verursachteVertretungenStreatchedWidths, 5);
                setColumnWidth("sub1", "Section3", verursachteVertretungenStreatchedWidths, 5);
                setColumnWidth("sub2", "Section3", fachvertretungenStreatchedWidths, 5);
                setColumnWidth("sub3", "Section3", wochentagsverteilungStreatchedWidths, 5);

                aktualisieren(); 
            }
            else if (totalWindow.vtrStatistikLehrerView1.Visible == true)
            {
                // Lehrer view: four grids, five toggles and the Lehrer titles.
                totalWindow.currentlyChangingListCheckBox = true;
                useSectionConditionList("LehrerConditions");
                totalWindow.currentlyChangingListCheckBox = false;

                int[] fachvertretungenStreatchedWidths = totalWindow.vtrStatistikLehrerView1.StretchWidths(totalWindow.vtrStatistikLehrerView1.getFachvertretungenWidths());
                int[] verursachteVertretungenStreatchedWidths = totalWindow.vtrStatistikLehrerView1.StretchWidths(totalWindow.vtrStatistikLehrerView1.getVerursachteVertretungenWidths());
                int[] lehrerwagungStreatchedWidths = totalWindow.vtrStatistikLehrerView1.StretchWidths(totalWindow.vtrStatistikLehrerView1.getGehalteneVertretungenWidths());
                int[] wochentagsverteilungStreatchedWidths = totalWindow.vtrStatistikLehrerView1.StretchWidths(totalWindow.vtrStatistikLehrerView1.getWochentagsverteilungenWidths());

                DataSet newSet = createEmptyDataSet(5, 10);
                ReportClass newReport = new Resources.Reporting.reportpattern_VtrStatistikLehrerView();
                this.useReport(newReport, newSet);

                //Crystal Reports - Main-Teile der Übersicht werden befüllt
                DataTable tableFachvertretungen = this.CreateDataTableWithDoubleStack(totalWindow.vtrStatistikLehrerView1.fachvertretungenGrid.c1FlexGridClassic1, 2);
                // All four setSimpleGrid calls pass the verursachte widths; the setColumnWidth
                // calls near the end pass each grid's own widths.
                this.setSimpleGrid("sub1", "Section3", 0, tableFachvertretungen, verursachteVertretungenStreatchedWidths);
                DataTable tableVerursachteVertretungen = this.createDataTable(totalWindow.vtrStatistikLehrerView1.verursachteVertretungenGrid.c1FlexGridClassic1);
                this.setSimpleGrid("sub2", "Section3", 1, tableVerursachteVertretungen, verursachteVertretungenStreatchedWidths);
                DataTable tableGehalteneVertretungen = this.createDataTable(totalWindow.vtrStatistikLehrerView1.gehalteneVertretungenGrid.c1FlexGridClassic1);
                this.setSimpleGrid("sub3", "Section3", 2, tableGehalteneVertretungen, verursachteVertretungenStreatchedWidths);
                DataTable tableVerteilung = this.createDataTable(totalWindow.vtrStatistikLehrerView1.wochentagsverteilungGrid.c1FlexGridClassic1);
                this.setSimpleGrid("sub4", "Section3", 3, tableVerteilung, verursachteVertretungenStreatchedWidths);

                //Zeige Titel nur, wenn mindestens eine Tabelle Daten hat
                if (!(((SectionCondition)((SectionConditionList)sectionConditionListCollection["LehrerConditions"]).list[0]).checkMark
                    && tableFachvertretungen.Rows.Count > 1))
                {
                    // Section3 is tied to the fachvertretungen table (table 0) and toggle 0.
                    report.ReportDefinition.Sections["Section3"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["Section3"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["Section3"].SectionFormat.EnableNewPageAfter = true;
                }
                if (!(((SectionCondition)((SectionConditionList)sectionConditionListCollection["LehrerConditions"]).list[1]).checkMark
                    && tableVerursachteVertretungen.Rows.Count > 1))
                {
                    report.ReportDefinition.Sections["DetailSection3"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["DetailSection3"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["DetailSection3"].SectionFormat.EnableNewPageAfter = true;
                }
                if (!(((SectionCondition)((SectionConditionList)sectionConditionListCollection["LehrerConditions"]).list[2]).checkMark
                    && tableGehalteneVertretungen.Rows.Count > 1))
                {
                    report.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["DetailSection4"].SectionFormat.EnableNewPageAfter = true;
                }
                if (!(((SectionCondition)((SectionConditionList)sectionConditionListCollection["LehrerConditions"]).list[3]).checkMark
                    && tableVerteilung.Rows.Count > 1))
                {
                    // DetailSection1 is tied to the weekday table (table 3) and toggle 3, matching
                    // setLehrerCheckList.
                    report.ReportDefinition.Sections["DetailSection1"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["DetailSection1"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["DetailSection1"].SectionFormat.EnableNewPageAfter = true;
                }

                if (!((SectionCondition)((SectionConditionList)sectionConditionListCollection["LehrerConditions"]).list[4]).checkMark)
                {
                    report.ReportDefinition.Sections["Section4"].SectionFormat.EnableSuppress = true;
                    report.ReportDefinition.Sections["Section4"].SectionFormat.EnableNewPageAfter = false;
                }
                else
                {
                    report.ReportDefinition.Sections["Section4"].SectionFormat.EnableNewPageAfter = true;
                }

                // Captions are taken from the Lehrer view; the Vertretungen caption keeps its last
                // value.
                sTextWochentagsverteilung = totalWindow.vtrStatistikLehrerView1.GetWochentagsverteilungButtonText();
                sTextZeitraum = totalWindow.vtrStatistikLehrerView1.GetTimeChartButtonText();
                sTextAbsenzgruende = "";

                sTextFachvertretungen = totalWindow.vtrStatistikLehrerView1.GetFachvertretungenButtonText();
                sTextGehalteneVertretungen = totalWindow.vtrStatistikLehrerView1.GetTabControlTab2Text();
                sTextVerursachteVertretungen = totalWindow.vtrStatistikLehrerView1.GetTabControlTab1Text();

                // Title5 and Title6 both lie in Section4 and both receive the time range.
                setText("Title1", "Section2", sTextTitleLehrer);
                setTextWithTimeRange("Title2", "Section3", sTextFachvertretungen, totalWindow.vtrStatistikLehrerView1.timeChart1);
                setTextWithTimeRange("Title3", "DetailSection3", sTextVerursachteVertretungen, totalWindow.vtrStatistikLehrerView1.timeChart1);
                setTextWithTimeRange("Title4", "DetailSection4", sTextGehalteneVertretungen, totalWindow.vtrStatistikLehrerView1.timeChart1);
                setTextWithTimeRange("Title5", "Section4", sTextWochentagsverteilung, totalWindow.vtrStatistikLehrerView1.timeChart1);
                setTextWithTimeRange("Title6", "Section4", sTextZeitraum, totalWindow.vtrStatistikLehrerView1.timeChart1);
                setText("Title7", "Section4", sTextAbsenzgruende);

                setText("Header1", "Section2", sLizenzzeile1);
                setText("Header2", "Section2", sBerichtsueberschriftZeile1);
                setText("Header3", "Section2", sUntisVersion);
                setText("Header4", "Section2", sLizenzzeile2);
                setText("Header5", "Section2", sBerichtsueberschriftZeile2);
                setText("Footer1", "Section5", sFooter);

                // Same chart sizes and offsets as the other views, with the second legend restored
                // vertical.
                setImage("image1", "Section4", totalWindow.vtrStatistikLehrerView1.timeChart1.chart1, 700, 300, 0, 50, Orientation.Horizontal, false, Orientation.Horizontal);
                setImage("image2", "Section4", totalWindow.vtrStatistikLehrerView1.pieChart1.chart1, 700, 300, 0, 360, Orientation.Vertical, true, Orientation.Vertical);

                // sub1 to sub4 receive the widths of their own grids here.
                setColumnWidth("sub1", "Section3", fachvertretungenStreatchedWidths, 5);
                setColumnWidth("sub2", "Section3", verursachteVertretungenStreatchedWidths, 5);
                setColumnWidth("sub3", "Section3", lehrerwagungStreatchedWidths, 5);
                setColumnWidth("sub4", "Section3", wochentagsverteilungStreatchedWidths, 5);

                // Renders the Lehrer report once everything is filled in.
                aktualisieren(); 
            }
                   
        }

        /// <summary>
        /// Refills the checkbox list from the named group, keeping labels and checkmarks in list
        /// order; an unknown key yields a null list and the Count access throws.
        /// </summary>
        public void useSectionConditionList(string identifier)
        {
            // Raised around the refill so ItemCheck events from Items.Clear and Items.Add are
            // ignored.
            currentlyChangingListCheckBox = true;

            currentUsedSectionConditionList = identifier;
            checkedListBox1.Items.Clear();
            SectionConditionList list = (SectionConditionList)sectionConditionListCollection[identifier];
            for (int i = 0; i < list.list.Count; i++)
            {
                checkedListBox1.Items.Add(((SectionCondition)list.list[i]).label, ((SectionCondition)list.list[i]).checkMark);
            }

            currentlyChangingListCheckBox = false;
        }

        /// <summary>
        /// Writes the new check state into the shown group, then rebuilds the report; e.Index
        /// matches the group's list index because the list box is filled in that order.
        /// </summary>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            SectionConditionList list = (SectionConditionList)sectionConditionListCollection[currentUsedSectionConditionList];
            // Refills done by code are ignored here; only user clicks reach updateReport.
            if (currentlyChangingListCheckBox == false)
            {
                // e.NewValue is the state about to be applied, since ItemCheck fires before the
                // box changes.
                if (e.NewValue == System.Windows.Forms.CheckState.Unchecked)
                {
                    ((SectionCondition)list.list[e.Index]).checkMark = false;
                }
                else
                {
                    ((SectionCondition)list.list[e.Index]).checkMark = true;
                }
                // Requires totalWindow to be set, since updateReport reads it without a check.
                updateReport();
            }
        }

        private void crystalReportViewer1_ReportRefresh(object source, ViewerEventArgs e)
        {
        }
        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void checkedListBox1_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies the background colour to the viewer.
        /// </summary>
        public void setColors(Color background, Color buttoncolor)
        {
            crystalReportViewer1.BackColor = background;
        }

        /// <summary>
        /// The list order is a contract with updateReport, which reads checkmarks by index: 0
        /// Section3, 1 DetailSection3, 2 DetailSection4, 3 Section4.
        /// </summary>
        private void setMainCheckList()
        {
            currentlyChangingListCheckBox = true;

            // Any previous group is removed first, since Hashtable.Add throws on a duplicate key.
            if (sectionConditionListCollection.ContainsKey("MainConditions"))
            {
                sectionConditionListCollection.Remove("MainConditions");
            }

            SectionConditionList list = new SectionConditionList();
            list.add(new SectionCondition("Section3", m_sMainConditionText1, true));
            list.add(new SectionCondition("DetailSection3", m_sMainConditionText2, true));
            list.add(new SectionCondition("DetailSection4", m_sMainConditionText3, true));
            list.add(new SectionCondition("Section4", m_sMainConditionText4, true));
            sectionConditionListCollection.Add("MainConditions", list);

            currentlyChangingListCheckBox = false;
        }

        /// <summary>
        /// Index order for updateReport: 0 Section3, 1 DetailSection2, 2 DetailSection3, 3
        /// DetailSection4, 4 Section4.
        /// </summary>
        private void setKlassenCheckList()
        {
            currentlyChangingListCheckBox = true;

            if (sectionConditionListCollection.ContainsKey("KlassenConditions"))
            {
                sectionConditionListCollection.Remove("KlassenConditions");
            }

            SectionConditionList list = new SectionConditionList();
            list.add(new SectionCondition("Section3", m_sKlassenConditionText1, true));
            list.add(new SectionCondition("DetailSection2", m_sKlassenConditionText2, true));
            list.add(new SectionCondition("DetailSection3", m_sKlassenConditionText3, true));
            list.add(new SectionCondition("DetailSection4", m_sKlassenConditionText4, true));
            list.add(new SectionCondition("Section4", m_sKlassenConditionText5, true));
            sectionConditionListCollection.Add("KlassenConditions", list);

            currentlyChangingListCheckBox = false;
        }
        
        /// <summary>
        /// Index order for updateReport: 0 Section3, 1 DetailSection3, 2 DetailSection4, 3
        /// DetailSection1, 4 Section4.
        /// </summary>
        private void setLehrerCheckList()
        {
            currentlyChangingListCheckBox = true;

            if (sectionConditionListCollection.ContainsKey("LehrerConditions"))
            {
                sectionConditionListCollection.Remove("LehrerConditions");
            }

            SectionConditionList list = new SectionConditionList();
            list.add(new SectionCondition("Section3", m_sLehrerConditionText1, true));
            list.add(new SectionCondition("DetailSection3", m_sLehrerConditionText2, true));
            list.add(new SectionCondition("DetailSection4", m_sLehrerConditionText3, true));
            list.add(new SectionCondition("DetailSection1", m_sLehrerConditionText4, true));
            list.add(new SectionCondition("Section4", m_sLehrerConditionText5, true));
            sectionConditionListCollection.Add("LehrerConditions", list);

            currentlyChangingListCheckBox = false;
        }

        /// <summary>
        /// Shows the group of the view the window last recorded as visible, checking main, Klassen
        /// and Lehrer in that order; with no window it does nothing.
        /// </summary>
        public void UseSectionConditionList()
        {
            currentlyChangingListCheckBox = true;
            if (totalWindow == null) return;
            if (totalWindow.oldMainViewVisibility == true)
            {
                useSectionConditionList("MainConditions");
            }

            else if (totalWindow.oldKlassenViewVisibility == true)
            {
                useSectionConditionList("KlassenConditions");
            }

            else if (totalWindow.oldLehrerViewVisibility == true)
            {
                useSectionConditionList("LehrerConditions");
            }

            currentlyChangingListCheckBox = false;
        }

        /// <summary>
        /// Deletes every listed chart file on both dispose paths; File.Delete does not throw for a
        /// file that is already gone, so duplicate paths in TempFiles are harmless.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            foreach (string filename in TempFiles)
            {
                System.IO.File.Delete(filename);
            }
            
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the checkbox list in a 25-pixel left panel and the viewer filling the right panel,
        /// and wires the ItemCheck, SelectedValueChanged and ReportRefresh handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.reportDocument1 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer1.EnableDrillDown = false;
            this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ShowCloseButton = false;
            this.crystalReportViewer1.ShowGroupTreeButton = false;
            this.crystalReportViewer1.ShowParameterPanelButton = false;
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new System.Drawing.Size(460, 405);
            this.crystalReportViewer1.TabIndex = 0;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalReportViewer1.ReportRefresh += new CrystalDecisions.Windows.Forms.RefreshEventHandler(this.crystalReportViewer1_ReportRefresh);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.checkedListBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.crystalReportViewer1);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.TabIndex = 1;
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.BackColor = System.Drawing.SystemColors.Window;
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(0, 0);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(25, 405);
            this.checkedListBox1.TabIndex = 0;
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            this.checkedListBox1.SelectedValueChanged += new System.EventHandler(this.checkedListBox1_SelectedValueChanged);
            // 
            // CustomCrystalReportPrintPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "CustomCrystalReportPrintPreview";
            this.Size = new System.Drawing.Size(694, 405);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
