/*
 * Implements a WinForms view for a lesson matrix: a main grid whose rows and columns are element
 * kinds (classes, teachers or subjects) with sum cells, plus a lesson grid and a coupling-line
 * grid below it. LessonMatrixController owns the data and settings; it calls the public Populate…,
 * Set… and Mark… methods to fill the grids, and the grid event handlers report selections, edits,
 * deletions and filter changes back to it. The controller fills the lesson grid for a matrix cell
 * through PopulateLessonGrid, and choosing a lesson row fills the coupling grid. Both lower grids
 * keep a blank last row where typing creates a new lesson or coupling line. In compare mode a
 * compare row follows each affected plan row, and differing cells are highlighted.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.Lingua;
using Fenmelor.Forms.Controls.ComboBox;

#endregion

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Binds three UntisSimpleGridC1Flex grids, two checkboxes and a top combo box to a
    /// LessonMatrixController, which the constructor creates with this view as its
    /// ILessonMatrixView.
    /// </summary>
    public class LessonMatrixView : UntisUserControl, ILessonMatrixView
    {
        /// <summary>
        /// Set once in the constructor, before InitializeComponent, because the Init… methods
        /// already read its ShowYearlyPeriods, ExpressMode and CompareMode flags. Dispose also
        /// disposes it.
        /// </summary>
        public LessonMatrixController Controller { get; protected set; }
        /// <summary>
        /// Grid that last got a mouse click. OnKeyDown uses it to decide which grid Ctrl+E
        /// auto-sizes. It starts as Matrix, so Ctrl+E works on the matrix before any click.
        /// </summary>
        private LessonMatrixGridTypeEnum m_LastClicked;

        /// <summary>
        /// Background that PopulateCellData paints over a cell holding teacher proposals when
        /// proposal highlighting is on. It is applied last, so it replaces element colors.
        /// </summary>
        public System.Drawing.Color ProposalExistsColor => Color.LightGreen;

        /// <summary>
        /// Selection captured by SaveCurrentSelection and handed back to the grid by
        /// RestoreSelection. It is null until the first save.
        /// </summary>
        protected GridSelection _SelectionSave;
        /// <summary>
        /// Drop-down forms behind the row chooser cell (1,0) and the column chooser cell (0,1).
        /// Each holds the teacher, class and subject element groups, keyed by the localized texts
        /// below.
        /// </summary>
        private ElementSelectionDropDownForm ZeilenForm { get; set; }
        private ElementSelectionDropDownForm SpaltenForm { get; set; }

        /// <summary>
        /// Localized group names, fetched once in the constructor. They are the keys into both
        /// forms' Elements and into the visibility dictionaries of the drop-down tag, so every
        /// lookup must use these same strings.
        /// </summary>
        private string LehrerText { get; set; }
        private string KlassenText { get; set; }
        private string FachText { get; set; }

        /// <summary>
        /// Maps a coupling-grid column index to its CooleComboBox editor and is filled by
        /// InitCouplingGridEditor. The coupling-grid handlers look editors up by e.Col and get null
        /// for columns that have no editor.
        /// </summary>
        protected System.Collections.Hashtable MapCooleComboBoxes;
        protected const int UNTMATRIX_HOEHEFILTER = 15;

        /// <summary>
        /// Message id checked in ProcessKeyPreview, so that only key-down messages trigger the
        /// refresh and delete shortcuts.
        /// </summary>
        protected const int WM_KEYDOWN = 0x100;
        private IContainer components;

        /// <summary>
        /// True while a Set…Checkbox… method changes a checkbox from code. The CheckedChanged
        /// handlers then return at once, so these changes are not written back into the settings.
        /// </summary>
        protected bool InApplyEinstellungen { get; set; }

        /// <summary>
        /// Row and column counts and the current cell of the matrix grid, exposed through
        /// ILessonMatrixView.
        /// </summary>
        public int Rows => this.matrixGrid.Rows;

        public int Cols => this.matrixGrid.Cols;

        public int CurrentRow => this.matrixGrid.Row;

        public int CurrentCol => this.matrixGrid.Col;

        public LessonMatrixView()
        {
            // Created first because InitLessonGrid and SetHeaderEditors, called further down,
            // query Controller flags.
            Controller = new LessonMatrixController(this);
            InitializeComponent();
            this.InitTexte();
            this.ZeilenForm = new ElementSelectionDropDownForm();
            this.SpaltenForm = new ElementSelectionDropDownForm();
            this.LehrerText = LingNet.Instance.Txt(1052, 2);
            this.KlassenText = LingNet.Instance.Txt(1051, 2);
            this.FachText = LingNet.Instance.Txt(1053,
                2);
            this.MapCooleComboBoxes = new Hashtable();
          

            this.BackColor = ColorStore.ThemeBkColor;

            // Default axis kinds: the column chooser starts on teachers and the row chooser on
            // classes.
            this.SpaltenForm.SelectedType = LessonMatrixDataTypeEnum.Teachers;
            this.ZeilenForm.SelectedType = LessonMatrixDataTypeEnum.Classes;

            // The shared drop-down's close event decides whether the controller repopulates after
            // a new row or column type has been chosen.
            this.gpC1DropDown.DropDownClosed +=
                new C1.Win.C1Input.DropDownClosedEventHandler(this.gpC1DropDown_DropDownClosed);

            this.filterCheckbox.CheckedChanged += new EventHandler(this.filterCheckbox_CheckedChanged);
            this.vorschlaegeCheckbox.CheckedChanged += new EventHandler(this.vorschlaegeCheckbox_CheckedChanged);
            this.InitMatrixGrid();
            this.InitLessonGrid();
            this.InitCouplingGrid();

            this.InApplyEinstellungen = false;
            // Finishing a selection in the top element combo box moves the matrix cursor to the
            // chosen elements through Synchronize.
            this.jalleRia1.FinishedEdit += this.jalleRia1_FinishedEdit;
            this.splitContainer2.SizeChanged += this.splitContainer2_SizeChanged;
            this.contextMenuStrip1.Opening += ContextMenuStrip1_Opening;
            this.Dock = DockStyle.Fill;

            this.m_LastClicked = LessonMatrixGridTypeEnum.Matrix;

        }

        /// <summary>
        /// Keeps the splitter between the matrix and the lower grids inside the control. If it lies
        /// below the bottom edge, it is pulled to 20 pixels above the bottom, clamped at 0.
        /// Example: with Height 300 and SplitterDistance 350 it becomes 280; with Height 10 it
        /// becomes 0.
        /// </summary>
        private void splitContainer2_SizeChanged(object sender, EventArgs e)
        {
           if( splitContainer2.SplitterDistance > this.Height)
            {
                splitContainer2.SplitterDistance = Math.Max(this.Height-20,0);
            }
        }

        /// <summary>
        /// Replaces the designer's placeholder captions of the checkboxes and context-menu items
        /// with localized texts.
        /// </summary>
        private void InitTexte()
        {
            this.filterCheckbox.Text = LingNet.Instance.Txt(61135, 1);
            this.vorschlaegeCheckbox.Text = LingNet.Instance.Txt(19949);
            this.lehrervorschlagToolStripMenuItem.Text = LingNet.Instance.Txt(6602, 1);
            this.löschenToolStripMenuItem.Text = LingNet.Instance.Txt(9038, 1);
        }

        /// <summary>
        /// Sets up the layout that the rest of the class relies on. Rows 0 and 1 and columns 0 and
        /// 1 are fixed. Row 0 and column 0 hold element headers, row 1 and column 1 hold sums,
        /// cells (0,1) and (1,0) hold the column and row type choosers, and data cells start at
        /// index 2.
        /// </summary>
        private void InitMatrixGrid()
        {
            this.matrixGrid.FixedCols = 2;
            this.matrixGrid.FixedRows = 2;
            this.matrixGrid.Cols = 5;
            this.matrixGrid.Rows = 2;

            // Cell (1,1) shows the letter S in the Symbol font, which renders as a sigma sign over
            // the sum row and column. SetSumSymbol reapplies this font and bold later.
            this.matrixGrid.SetCellText(1, 1, "S", "Symbol", true, -1);
            this.matrixGrid.SetCellAlignment(1, 1, AlignmentSettings.RIGHT);
            this.matrixGrid.MouseClick += matrixGrid_MouseClick;
            this.matrixGrid.DoubleClick += new EventHandler(this.matrixGrid_DoubleClick);
            this.matrixGrid.MouseDown += this.matrixGrid_MouseDown;

            this.matrixGrid.BeforeCellEdit += new CellEventHandler(this.matrixGrid_BeforeCellEdit);
            this.matrixGrid.AfterCellEdit += new CellEventHandler(this.matrixGrid_AfterCellEdit);
            this.matrixGrid.CellButtonClick += new CellEventHandler(this.matrixGrid_CellButtonClick);
            this.matrixGrid.AfterResizeColumn += new CellEventHandler(this.matrixGrid_AfterResizeColumn);
            this.matrixGrid.BeforeResizeColumn += new CellEventHandler(this.matrixGrid_BeforeResizeColumn);
            this.matrixGrid.SetUpEditor += new CellEventHandler(this.matrixGrid_SetUpEditor);
            this.matrixGrid.AfterHeaderCheckboxChanged +=
                new HeaderCheckboxChangedEventHandler(this.matrixGrid_AfterHeaderCheckboxChanged);
            // Selecting a data cell is reported to the controller, together with the row and
            // column elements of that cell.
            this.matrixGrid.AfterSelectionChanged += new CellRangeEventHandler(this.matrixGrid_AfterSelectionChanged);


            this.ColorStore.GridColors.ApplyToGridAppearance(this.matrixGrid.GridAppearance);


            // Only the selected cell is highlighted, not its whole row.
            this.matrixGrid.GridAppearance.UseSelectedRowBackgroundColor = false;
            this.matrixGrid.GridAppearance.UseSelectedCellBackgroundColor = true;

            this.matrixGrid.SetSelectionMode(SelectionModeSettings.CELL);
            this.matrixGrid.SetColumnDataType(0, DataType.INT);
            this.matrixGrid.AllowSorting = true;
            this.matrixGrid.AllowMoveRows = false;
            this.matrixGrid.AllowMoveCols = false;


            // Comes after the fixed rows and columns exist, because it puts editors on cells (0,1)
            // and (1,0).
            this.SetHeaderEditors();
        }


        /// <summary>
        /// Builds the 13-column coupling-line grid, wires its edit and selection handlers and
        /// attaches combo-box editors to the element columns.
        /// </summary>
        private void InitCouplingGrid()
        {
            // The 13 columns match the thirteen header texts that SetCouplingGridInfo writes.
            this.SetCouplingGridInfo(13);

            this.couplingGrid.AllowSorting = false;
            this.couplingGrid.AllowMoveCols = false;

            this.couplingGrid.AfterSelectionChanged += this.koppGrid_AfterSelectionChanged;
            this.couplingGrid.BeforeCellEdit += this.koppGrid_BeforeCellEdit;
            this.couplingGrid.SetUpEditor += this.koppGrid_SetUpEditor;
            this.couplingGrid.StartCellEdit += this.koppGrid_StartCellEdit;
            this.couplingGrid.CellClick += this.koppGrid_CellClick;
            this.couplingGrid.MouseDown += this.koppGrid_MouseDown;
            // CELL_AND_ROW lets several lines be selected. The change handler and the delete path
            // apply to every selected row.
            this.couplingGrid.SetSelectionMode(SelectionModeSettings.CELL_AND_ROW);
            this.InitCouplingGridEditors();
        }

        /// <summary>
        /// One editor per element column. Room and HomeRoom both use the room editor type, which
        /// also lists room groups.
        /// </summary>
        private void InitCouplingGridEditors()
        {
            this.InitCouplingGridEditor<ITeacher>(CouplingGridInfo.ColumnEnum.Teacher);
            this.InitCouplingGridEditor<IClass>(CouplingGridInfo.ColumnEnum.Class);
            this.InitCouplingGridEditor<ISubject>(CouplingGridInfo.ColumnEnum.Subject);
            this.InitCouplingGridEditor<IRoom>(CouplingGridInfo.ColumnEnum.Room);
            this.InitCouplingGridEditor<IRoom>(CouplingGridInfo.ColumnEnum.HomeRoom);
        }

        /// <summary>
        /// Builds a CooleComboBox for one coupling column, fills it from the model by element type,
        /// and registers it both as the grid's column editor and in MapCooleComboBoxes. Subjects
        /// come from the subject list; other types come from the schedulable resources of T, and
        /// rooms also get room groups as items.
        /// </summary>
        private void InitCouplingGridEditor<T>(
            CouplingGridInfo.ColumnEnum Col)
        {
            IComboBoxItemProvider provider_1 = null;
            IComboBoxItemProvider provider_2 = null;
            IComboBoxItemProvider provider_3 = null;
            if (typeof(T) == typeof(ISubject))
            {
                provider_1 = ComboBoxItemProviderFactory.CreateProvider(ObjectContext.NativeWrappers.Subjects);
            }
            else
            {
                provider_2 = ComboBoxItemProviderFactory.CreateProvider(ObjectContext.NativeWrappers.GetSchedulableResources<T>().Cast<IElement>());
                if (typeof(T) == typeof(IRoom))
                    provider_3 = ComboBoxItemProviderFactory.CreateProvider(ObjectContext.NativeWrappers.RoomGroups);
            }
            CooleComboBox item = new CooleComboBox();
            if (provider_1 != null)
                item.AddItems(provider_1);
            if (provider_2 != null)
                item.AddItems(provider_2);
            if (provider_3 != null)
                item.AddItems(provider_3);
            // Teacher and subject editors allow a single choice only; class and room editors keep
            // the combo's default selection mode.
            if ((typeof(T) != typeof(IClass) && typeof(T) != typeof(IRoom)) && typeof(T) != typeof(IRoomGroup))
                item.SelectionMode = CooleComboBoxSelectionModeEnum.Single;
            // Room columns show both rooms and room groups; every other editor shows only items of
            // type T.
            if (typeof(T) == typeof(IRoom))
            {
                List<Type> list = new List<Type>();
                list.Add(typeof(IRoom));
                list.Add(typeof(IRoomGroup));
                item.SetVisibleTypes(list);
            }
            else
                item.SetVisibleType(typeof(T));
            item.PictureBoxEnabled = false;
            item.DisposeFormOnFinishEdit = true;
            int columnIndex = CouplingGridInfo.GetColumnIndex(Col);
            this.couplingGrid.SetColumnEditor(columnIndex, item);
            // Keyed by the same index as the grid column, which is how koppGrid_CellClick,
            // koppGrid_SetUpEditor and koppGrid_StartCellEdit find the editor.
            this.MapCooleComboBoxes[columnIndex] = item;
        }

        

        /// <summary>
        /// The lesson grid lists the lessons of one matrix cell: lesson number, weekly periods and,
        /// when the controller shows yearly periods, a yearly column.
        /// </summary>
        private void InitLessonGrid()
        {
            this.lessonGrid.AllowMoveCols = false;
            this.lessonGrid.MouseClick += this.untGrid_MouseClick;

            this.lessonGrid.AfterSelectionChanged += new CellRangeEventHandler(this.untGrid_AfterSelectionChanged);
            this.lessonGrid.BeforeCellEdit += new CellEventHandler(this.untGrid_BeforeCellEdit);
            this.lessonGrid.AfterCellEdit += new CellEventHandler(this.untGrid_AfterCellEdit);
            this.lessonGrid.Cols = 2;
            // The third column exists only in yearly mode. PopulateLessonGrid repeats this sizing
            // on every fill.
            if (this.Controller.ShowYearlyPeriods)
                this.lessonGrid.Cols = 3;
            this.lessonGrid.Rows = 2;
            this.lessonGrid.AllowSorting = false;

            this.lessonGrid.SetColumnDataType(LessonGridColumns.LessonNumber, DataType.INT);
            this.lessonGrid.SetColumnAlignment(LessonGridColumns.LessonNumber, AlignmentSettings.CENTER);

            this.lessonGrid.SetColumnDataType(LessonGridColumns.WeeklyPeriods, DataType.INT);
            this.lessonGrid.SetColumnAlignment(LessonGridColumns.WeeklyPeriods, AlignmentSettings.CENTER);

            if (this.Controller.ShowYearlyPeriods)
            {
                this.lessonGrid.SetColumnDataType(LessonGridColumns.YearlyPeriods, DataType.INT);
                this.lessonGrid.SetColumnAlignment(LessonGridColumns.YearlyPeriods, AlignmentSettings.CENTER);
            }
        }

        /// <summary>
        /// Attaches the shared drop-down to both chooser cells and shows their cell buttons on
        /// focus in columns 0 and 1. In express or compare mode the choosers get no editor, so the
        /// axes cannot be changed there.
        /// </summary>
        private void SetHeaderEditors()
        {
            if (this.Controller.ExpressMode || this.Controller.CompareMode)
            {
                return;
            }

            this.matrixGrid.SetCellEditor(0, 1, this.gpC1DropDown);
            this.matrixGrid.SetCellEditor(1, 0, this.gpC1DropDown);

            this.matrixGrid.SetShowCellButtons(0, ShowCellButtonSettings.FOCUS);
            this.matrixGrid.SetShowCellButtons(1, ShowCellButtonSettings.FOCUS);
        }

        /// <summary>
        /// Resets the coupling grid to its header row alone and writes the localized caption of
        /// each column. The CouplingGridInfo indices decide where each caption goes.
        /// </summary>
        private void SetCouplingGridInfo(int iCols)
        {
            this.couplingGrid.Rows = 1;
            this.couplingGrid.Cols = 0;
            this.couplingGrid.Cols = iCols;
            
            this.couplingGrid[0, CouplingGridInfo.TeacherColumn] = LingNet.Instance.Txt(1052, 2);
            this.couplingGrid[0, CouplingGridInfo.SubjectColumn] = LingNet.Instance.Txt(1053, 2);
            this.couplingGrid[0, CouplingGridInfo.ClassColumn] = LingNet.Instance.Txt(1051, 2);
            this.couplingGrid[0, CouplingGridInfo.PupilsMaleColumn] = LingNet.Instance.Txt(21113, 2);
            this.couplingGrid[0, CouplingGridInfo.RoomColumn] = LingNet.Instance.Txt(1054, 2);
            this.couplingGrid[0, CouplingGridInfo.StudentGroupColumn] = LingNet.Instance.Txt(11221, 2);
            this.couplingGrid[0, CouplingGridInfo.HomeRoomColumn] = LingNet.Instance.Txt(1055, 2);
            this.couplingGrid[0, CouplingGridInfo.StatisticsColumn] = LingNet.Instance.Txt(1011, 2);
            this.couplingGrid[0, CouplingGridInfo.PupilsFemaleColumn] = LingNet.Instance.Txt(21114, 2);
            this.couplingGrid[0, CouplingGridInfo.LineText2Column] = LingNet.Instance.Txt(1031, 2);
            this.couplingGrid[0, CouplingGridInfo.LineTextColumn] = LingNet.Instance.Txt(1029, 2);
            this.couplingGrid[0, CouplingGridInfo.LineValueColumn] = LingNet.Instance.Txt(11058, 2);
            this.couplingGrid[0, CouplingGridInfo.ValueColumn] = LingNet.Instance.Txt(11057, 2);
        }

        /// <summary>
        /// Fills the lesson grid with one row per lesson of a matrix cell and stores a
        /// LessonGridCellData per row. It appends one blank row for entering a new lesson, fills
        /// the coupling grid for the first lesson and reports that lesson to the controller. With
        /// no data, the grid is reduced to the header and the blank row, and the coupling grid is
        /// emptied.
        /// </summary>
        public void PopulateLessonGrid(LessonMatrixCellData data)
        {
            this.lessonGrid.Cols = 2;
            if (this.Controller.ShowYearlyPeriods)
                this.lessonGrid.Cols = 3;

            if (data == null || data.Lessons == null)
            {
                // Header row only; the coupling grid is emptied, and the row added right after it
                // is the blank entry row.
                this.lessonGrid.Rows = 1;
                this.PopulateCouplingGrid(null, false);
                this.lessonGrid.Rows += 1;

                return;
            }
            // One row per lesson after the header; the blank entry row is added after the loop.
            this.lessonGrid.Rows = data.Lessons.Count() + 1;
            this.lessonGrid[0, LessonGridColumns.LessonNumber] = LingNet.Instance.Txt(11063, 2);
            this.lessonGrid[0, LessonGridColumns.WeeklyPeriods] = LingNet.Instance.Txt(1000, 2);
            if (this.Controller.ShowYearlyPeriods)
                this.lessonGrid[0, LessonGridColumns.YearlyPeriods] = LingNet.Instance.Txt(19136, 2);

            LessonGridCellData lessonGridCellData = null;
            for (int index = 0; index < data.Lessons.Count(); ++index)
            {
                // The entry for the first lesson is kept so that the coupling grid can be filled
                // for it after the loop.
                LessonGridCellData data1 = new LessonGridCellData(data.Lessons[index]);
                if (index == 0)
                    lessonGridCellData = data1;

                int iId = data.Lessons[index].Id;
                this.lessonGrid[index + 1, LessonGridColumns.LessonNumber] = iId.ToString();
                // Supervisory lessons show no weekly value; their periods appear in the yearly
                // column instead.
                if (data.Lessons[index].Type != LessonType.Supervisory)
                {
                    int num3 = data.Lessons[index].WeeklyPeriods;

                    string text = num3.ToString();

                    // A half period is stored as one extra whole period plus the flag, so the
                    // display subtracts one and appends .5. Example: WeeklyPeriods 3 with the flag
                    // set shows 2.5, and untGrid_AfterCellEdit turns 2.5 back into 3.
                    if (data.Lessons[index].WeeklyPeriodsWithHalfHour)
                    {
                        num3 = data.Lessons[index].WeeklyPeriods - 1;
                        text = num3.ToString();
                        text = text + ".5";
                    }

                    this.lessonGrid[index + 1, LessonGridColumns.WeeklyPeriods] = text;
                }
                else
                    this.lessonGrid[index + 1, LessonGridColumns.WeeklyPeriods] = "";

                if (this.Controller.ShowYearlyPeriods)
                {
                    // Yearly periods are shown only for supervisory lessons, with the same
                    // half-period encoding, driven by the weekly half-hour flag.
                    if (data.Lessons[index].Type == LessonType.Supervisory)
                    {
                        int num3 = data.Lessons[index].YearlyPeriods;

                        string text = num3.ToString();

                        if (data.Lessons[index].WeeklyPeriodsWithHalfHour)
                        {
                            num3 = data.Lessons[index].YearlyPeriods - 1;
                            text = num3.ToString();
                            text = text + ".5";
                        }

                        this.lessonGrid[index + 1, LessonGridColumns.YearlyPeriods] = text;
                    }
                    else
                        this.lessonGrid[index + 1, LessonGridColumns.YearlyPeriods] = "";
                }

                // Row data lets selection, editing and deletion find the lesson of a row without
                // parsing its text.
                this.lessonGrid.SetRowData(index + 1, data1);
            }

            // The coupling grid shows the first lesson, matching Row = 1 below.
            this.PopulateCouplingGrid(lessonGridCellData, false);
            // Extra empty row: it has no row data, so an edit there makes untGrid_AfterCellEdit
            // request a new lesson for the current matrix cell.
            this.lessonGrid.Rows += 1;
            this.lessonGrid.Row = 1;
            if (lessonGridCellData.Lesson != null)
                this.Controller.NotifyLessonSelected(lessonGridCellData.Lesson);
        }

        /// <summary>
        /// Moves the lesson-grid cursor to the row whose lesson is the given one. It scans from the
        /// first data row and stops at the first match. Rows without row data, such as the blank
        /// entry row, are skipped.
        /// </summary>
        private void SelectLessonUntGrid(ISchedulingUnit lesson)
        {
            for (int index = 1; index < this.lessonGrid.Rows; ++index)
            {
                LessonGridCellData rowData = this.lessonGrid.GetRowData(index) as LessonGridCellData;
                if (rowData != null)
                {
                    if (lesson != null)
                    {
                        if (rowData.Lesson == lesson)
                        {
                            this.lessonGrid.Row = index;
                            return;
                        }
                    }
                    else
                    {
                        ISchedulingUnit schedulingUnit = rowData.Lesson;
                        ILessonTT oItem = lesson as ILessonTT;
                        if (schedulingUnit.LessonTTCollection.Contains(oItem))
                        {
                            this.lessonGrid.Row = index;
                            for (int index2 = 1; index2 < this.couplingGrid.Rows; ++index2)
                            {
                                if (this.couplingGrid.GetRowData(index2) as ILessonTT == oItem)
                                {
                                    this.couplingGrid.Row = index2;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the coupling lines of one lesson: one row per ILessonTT with subject, classes,
        /// teachers, pupil counts, rooms, texts, statistic code, value operator and value. Each row
        /// carries its ILessonTT as row data, and a blank row follows for adding a line. A null
        /// argument empties the grid to its header.
        /// </summary>
        private void PopulateCouplingGrid(LessonGridCellData data, bool bKeepSelection)
        {
            if (data == null)
            {
                this.couplingGrid.Rows = 1;
                return;
            }
            ISchedulingUnit lesson = data.Lesson;
            this.couplingGrid.Rows = lesson.LessonTTCollection.Count() + 1;
            // The value column gets a fixed light-grey background on every data row.
            this.couplingGrid.SetCellRangeBackgroundColor(1, CouplingGridInfo.ValueColumn, this.couplingGrid.Rows - 1, CouplingGridInfo.ValueColumn, Color.FromArgb(0xff, 0xdc, 220, 220));

            int index = 0;
                foreach (ILessonTT lessonTT in lesson.LessonTTCollection)
                {
                    if (lessonTT.Subject != null)
                        this.couplingGrid[index + 1, CouplingGridInfo.SubjectColumn] = lessonTT.Subject.Name;
                    else
                        this.couplingGrid[index + 1, CouplingGridInfo.SubjectColumn] = "";
                    this.couplingGrid[index + 1, CouplingGridInfo.ClassColumn] = LessonMatrixController.ElementListToString(lessonTT.GetClasses());
                    this.couplingGrid[index + 1, CouplingGridInfo.TeacherColumn] = LessonMatrixController.ElementListToString(lessonTT.GetTeachers());
                    int pupilsMale = lessonTT.PupilsMale;
                    int pupilsFemale = lessonTT.PupilsFemale;
                    // Pupil counts of zero are shown blank rather than as 0; the same applies to
                    // the female count below.
                    if (pupilsMale > 0)
                        this.couplingGrid[index + 1, CouplingGridInfo.PupilsMaleColumn] = pupilsMale;
                    else
                        this.couplingGrid[index + 1, CouplingGridInfo.PupilsMaleColumn] = "";
                    if (pupilsFemale > 0)
                        this.couplingGrid[index + 1, CouplingGridInfo.PupilsFemaleColumn] = pupilsFemale;
                    else
                        this.couplingGrid[index + 1, CouplingGridInfo.PupilsFemaleColumn] = "";
                    // The same room requirements are rendered twice: the flag selects home rooms
                    // for one column and subject rooms for the other.
                    this.couplingGrid[index + 1, CouplingGridInfo.HomeRoomColumn] = LessonMatrixController.RoomRequirementListToString(lessonTT.RoomRequirements, true);
                    this.couplingGrid[index + 1, CouplingGridInfo.RoomColumn] = LessonMatrixController.RoomRequirementListToString(lessonTT.RoomRequirements, false);
                    this.couplingGrid[index + 1, CouplingGridInfo.LineTextColumn] = lessonTT.Text1;
                    this.couplingGrid[index + 1, CouplingGridInfo.LineText2Column] = lessonTT.Text2;
                    this.couplingGrid[index + 1, CouplingGridInfo.StatisticsColumn] = lessonTT.StatisticalCode;
                    this.couplingGrid[index + 1, CouplingGridInfo.LineValueColumn] = this.ValueOrFactorString(lessonTT);
                    // Uses the controller's DecimalFormat, the same format ValueOrFactorString
                    // uses for the line-value column.
                    this.couplingGrid[index + 1, CouplingGridInfo.ValueColumn] = lessonTT.Value.ToString(this.Controller.DecimalFormat);
                    if (lessonTT.StudentGroup != null)
                        this.couplingGrid[index + 1, CouplingGridInfo.StudentGroupColumn] = lessonTT.StudentGroup.Name;
                    else
                        this.couplingGrid[index + 1, CouplingGridInfo.StudentGroupColumn] = "";
                    this.couplingGrid.SetRowData(index + 1, lessonTT);
                    ++index;
                }
                // Blank last row for a new coupling line; koppGrid_AfterCellEdit recognizes it as
                // Rows - 1.
                this.couplingGrid.Rows += 1;
                // Reports the first line as selected, even when the grid cursor is cleared below.
                this.Controller.NotifyLessonSelected(lesson.LessonTTCollection.First());
                // Callers that just edited lines pass true to keep the user's row. Otherwise the
                // cursor is removed by setting Row to -1.
                if (bKeepSelection)
                    return;
                this.couplingGrid.Row = -1;
            
        }

        /// <summary>
        /// Writes the column headers. Cell (0,1) shows the current column type, and each element
        /// gets a header in column index+2. With filter mode on, each column header gets a
        /// checkbox, checked if the element is in the controller's column filter. An empty list
        /// shrinks the grid to its two fixed columns.
        /// </summary>
        public void PopulateMatrixHeadlineRow(IEnumerable<IElement> elements)
        {
            this.matrixGrid[0, 1] = this.SpaltenForm.ToString();

            if (elements.Count() == 0)
            {
                this.matrixGrid.Cols = 2;

                return;
            }
            this.matrixGrid.ResetColumnHeaderCheckboxes();
            // Ensures the two fixed rows exist before columns are added.
            if (this.matrixGrid.Rows == 0)
                this.matrixGrid.Rows = 2;

            // Example: 5 elements give 7 columns, with the elements in columns 2 to 6.
            this.matrixGrid.Cols = elements.Count() + 2;
            int index = 0;
            foreach(IElement element in elements)
            {
                this.matrixGrid[0, index + 2] = this.Controller.GetGroupingName(element);
                this.matrixGrid.SetColumnImageAlignment(index + 2, AlignmentSettings.CENTER);
                this.matrixGrid.SetCellAlignment(0, index + 2, AlignmentSettings.LEFT);

                bool bCheck = Controller.FilterColumnElements.Contains(element);
                if(Controller.Settings.FilterModus)
                {
                    this.matrixGrid.SetColumnHeaderCheckbox(index + 2, bCheck, true);
                }
                
                index++;
	        }
        }

        /// <summary>
        /// Writes the row headers the same way PopulateMatrixHeadlineRow writes column headers. In
        /// compare mode, an element listed in the compare info gets a second row directly below for
        /// its compare data, so the row count grows by the number of compare elements. Example:
        /// elements A, B, C with only B compared give rows 2 A, 3 B, 4 B again, 5 C, for 6 rows in
        /// all.
        /// </summary>
        public void PopulateMatrixHeadlineColumn(IEnumerable<IElement> elements)
        {
            this.matrixGrid[1, 0] = this.ZeilenForm.ToString();

            if (elements.Count() == 0)
            {
                this.matrixGrid.Rows = 2;

                return;
            }

            this.matrixGrid.ResetRowHeaderCheckboxes();
            if (this.matrixGrid.Cols == 0)
                this.matrixGrid.Cols = 2;
            if (!Controller.CompareMode)
                this.matrixGrid.Rows = elements.Count() + 2;
            else
                this.matrixGrid.Rows = elements.Count() + Controller.CompareInfo.RowElementsCompare.Count + 2;

            int index = 0;
            foreach (IElement element in elements)
            {
                this.matrixGrid[index + 2, 0] = Controller.GetGroupingName(element);

                bool bCheck = Controller.FilterRowElements.Contains(element);
                // Row checkboxes are not offered in compare mode.
                if (Controller.Settings.FilterModus && !Controller.CompareMode)
                {
                    this.matrixGrid.SetRowHeaderCheckbox(index + 2, bCheck, true);
                }
                // Incremented before the compare check, so the duplicate header lands on the next
                // row.
                index++;


                if ( Controller.CompareMode && Controller.CompareInfo.ContainsRowElement( element))
                {
                    this.matrixGrid[index + 2, 0] = Controller.GetGroupingName(element);
                    index++;
                }
            }

            
        }


        /// <summary>
        /// Registers the same element list for one type in both the row form and the column form,
        /// under its localized group name. An existing group with that name is removed first, so
        /// the call replaces it. Types other than teachers and subjects go to the class group.
        /// </summary>
        public void SetFormElements(LessonMatrixDataTypeEnum type, IElement[] elements)
        {
            string key = this.KlassenText;
            if (type == LessonMatrixDataTypeEnum.Teachers)
                key = this.LehrerText;
            else if (type == LessonMatrixDataTypeEnum.Subjects)
                key = this.FachText;
            ElementSelectionDropDownForm dropDownForm1 = this.SpaltenForm;
            ElementSelectionDropDownForm dropDownForm2 = this.ZeilenForm;
            if (dropDownForm1.Elements.ContainsKey(key))
                dropDownForm1.Elements.Remove(key);
            dropDownForm1.AddElements(key, elements);
            if (dropDownForm2.Elements.ContainsKey(key))
                dropDownForm2.Elements.Remove(key);
            dropDownForm2.AddElements(key, elements);
        }

        /// <summary>
        /// Lets the controller put another editor on the row chooser cell (1,0).
        /// matrixGrid_BeforeCellEdit puts the shared drop-down back there unless express mode is
        /// on.
        /// </summary>
        public void SetRowEditor(Control editor)
        {
            this.matrixGrid.SetCellEditor(1, 0, editor);
        }

        /// <summary>
        /// Counterpart for the column chooser cell (0,1), with the same reattachment in
        /// matrixGrid_BeforeCellEdit.
        /// </summary>
        public void SetColumnEditor(Control editor)
        {
            this.matrixGrid.SetCellEditor(0, 1, editor);
        }

        /// <summary>
        /// The flag is raised around the change, as in the Checked setters below.
        /// </summary>
        public void SetFilterCheckboxVisible(bool bVisible)
        {
            this.InApplyEinstellungen = true;
            this.filterCheckbox.Visible = bVisible;
            this.InApplyEinstellungen = false;
        }

        public void SetProposalCheckboxVisible(bool bVisible)
        {
            this.InApplyEinstellungen = true;
            this.vorschlaegeCheckbox.Visible = bVisible;
            this.InApplyEinstellungen = false;
        }

        /// <summary>
        /// Changes the checkbox from code. The flag makes filterCheckbox_CheckedChanged return
        /// early, so neither the settings nor the filter state change through this call.
        /// </summary>
        public void SetFilterCheckboxChecked(bool bChecked)
        {
            this.InApplyEinstellungen = true;
            this.filterCheckbox.Checked = bChecked;
            this.InApplyEinstellungen = false;
        }

        /// <summary>
        /// Same pattern for proposal highlighting: vorschlaegeCheckbox_CheckedChanged skips its
        /// settings write and repopulation while the flag is set.
        /// </summary>
        public void SetProposalCheckboxChecked(bool bChecked)
        {
            this.InApplyEinstellungen = true;
            this.vorschlaegeCheckbox.Checked = bChecked;
            this.InApplyEinstellungen = false;
        }

        /// <summary>
        /// Disables the filter and proposal checkboxes for the duration of the comparison and
        /// rebuilds the matrix through the controller.
        /// </summary>
        public void StartCompareMode()
        {
           
                this.filterCheckbox.Enabled = false;
                this.vorschlaegeCheckbox.Enabled = false;
            
            Controller.Populate();
        
        

        }


        /// <summary>
        /// Re-enables the checkboxes and clears CompareInfo before repopulating, so the rebuild no
        /// longer has compare data.
        /// </summary>
        public void EndCompareMode()
        {
           
                this.filterCheckbox.Enabled = true;
                this.vorschlaegeCheckbox.Enabled = true;
           this.Controller.CompareInfo = null;
            Controller.Populate();
        }

        /// <summary>
        /// Reapplies the sigma look of cell (1,1) set up in InitMatrixGrid.
        /// </summary>
        public void SetSumSymbol()
        {
            matrixGrid.SetCellFontName(1, 1, "Symbol");
            matrixGrid.SetCellFontBold(1,1, true);
        }
        public void ChangeMatrixGridFont(Font font)
        {
            this.matrixGrid.ChangeFont(font);
        }

        public void ChangeLessonGridFont(Font font)
        {
            this.lessonGrid.ChangeFont(font);
        }

        public void ChangeCouplingGridFont(Font font)
        {
            this.couplingGrid.ChangeFont(font);
        }

        public bool IsColumnVisible(int iCol)
        {
            return this.matrixGrid.IsColumnVisible(iCol);
        }
        
        /// <summary>
        /// Row sums live in column 1.
        /// </summary>
        public object GetSumForRow(int iRow)
        {
            return this.matrixGrid[iRow, 1];
        }

        /// <summary>
        /// Writes a row sum into column 1 and centers it. Outside compare mode the text color is
        /// reset to black.
        /// </summary>
        public void SetSumForRow(int iRow, object sum)
        {
            this.matrixGrid[iRow, 1] = sum;

            if (!this.Controller.CompareMode)
                this.matrixGrid.SetCellForegroundColor(iRow, 1, Color.Black);
            this.matrixGrid.SetCellAlignment(iRow, 1, AlignmentSettings.CENTER);

        }

        public bool IsRowVisible(int iRow)
        {
            return this.matrixGrid.IsRowVisible(iRow);
        }

        /// <summary>
        /// Column sums live in row 1.
        /// </summary>
        public void SetSumForColumn(int iCol, object sum)
        {
            this.matrixGrid[1, iCol] = sum;
            this.matrixGrid.SetCellAlignment(1, iCol, AlignmentSettings.CENTER);

        }

        /// <summary>
        /// Resets a data cell's font styles and image, then stores the cell data object itself in
        /// the grid. The cell gets element colors when UseElementFarben is on and it has a first
        /// element; otherwise it is black on white. Images are a count badge for more than one
        /// lesson and a chain when coupling marking is on and a lesson is coupled.
        /// </summary>
        public void PopulateCellData(int iRow, int iCol, LessonMatrixCellData data)
        {
            this.matrixGrid.SetCellFontBold(iRow, iCol, false);
            this.matrixGrid.SetCellFontItalic(iRow, iCol, false);
            this.matrixGrid.SetCellFontUnderline(iRow, iCol, false);
            this.matrixGrid.SetCellImage(iRow, iCol, null);

            this.matrixGrid[iRow, iCol] = data;

                if (data.Elements != null && data.Elements.Length > 0 && data.Elements[0] != null)
                {
                    if (this.Controller.Settings.UseElementFarben)
                    {
                        this.matrixGrid.SetCellBackgroundColor(iRow, iCol, data.BackColor);
                        this.matrixGrid.SetCellForegroundColor(iRow, iCol, data.ForeColor);
                    }
                    else
                    {

                        this.matrixGrid.SetCellBackgroundColor(iRow, iCol, Color.White);
                        this.matrixGrid.SetCellForegroundColor(iRow, iCol, Color.Black);
                    }


                }
                else
                {
                    this.matrixGrid.SetCellBackgroundColor(iRow, iCol, Color.White);
                    this.matrixGrid.SetCellForegroundColor(iRow, iCol, Color.Black);
                }

                List<Image> list = new List<Image>();
                if (data.Lessons != null && data.Lessons.Length > 1)     // bei mehr als 1 Lesson soll Zahlensymbol erscheinen 
                    list.Add(this.CreateNumberOfLessonsBitmap(data.Lessons));

            

            
                if (this.Controller.Settings.KopplungMarkieren && this.Controller.ContainsCoupling(data.Lessons))
                    list.Add(UntisFormsResource.Chain);


                this.matrixGrid.SetCellImages(iRow, iCol, list.ToArray());

                // Applied after the element colors, so proposal cells show ProposalExistsColor
                // whatever the element colors are.
                if (data != null && this.Controller.Settings.VorschlagFarblich && data.ContainsTeacherProposals)
                {
                    this.matrixGrid.SetCellBackgroundColor(iRow, iCol, this.ProposalExistsColor);
                }
        }


        /// <summary>
        /// Returns the compare string of the cell directly above, which is the plan-row partner of
        /// a compare row. It returns empty when that cell holds no cell data.
        /// </summary>
        private string GetPartnerCompareString(int iRow, int iCol)
        {
            LessonMatrixCellData data = this.matrixGrid[iRow - 1, iCol] as LessonMatrixCellData;

            if (data == null)
                return "";
            return data.GetCompareString();
                
        }

        /// <summary>
        /// Highlights one cell as differing according to CompareSettings. Bold, red, italic and
        /// underline are each set or cleared. The color then goes to the background when
        /// MarkBackground is on; otherwise it becomes the text color, replacing the red or black
        /// chosen before. Compare cells use Color2 and plan cells Color1.
        /// </summary>
        public void MarkDifference(int iRow, int iCol)
        {


            System.Drawing.Color color = Controller.CompareSettings.Color1;
            if (this.Controller.IsCompareCell(iRow, iCol))
                color = Controller.CompareSettings.Color2;


            if (this.Controller.CompareSettings.DifferencesInBold)
            {
                this.matrixGrid.SetCellFontBold(iRow, iCol, true);
            }
            else
            {
                this.matrixGrid.SetCellFontBold(iRow, iCol, false);
            }

            if (this.Controller.CompareSettings.DifferencesInRed)
            {
                this.matrixGrid.SetCellForegroundColor(iRow, iCol, Color.Red);
            }
            else
            {
                this.matrixGrid.SetCellForegroundColor(iRow, iCol, Color.Black);
            }

            if (this.Controller.CompareSettings.DifferencesItalics)
            {
                this.matrixGrid.SetCellFontItalic(iRow, iCol, true);
            }
            else
            {
                this.matrixGrid.SetCellFontItalic(iRow, iCol, false);
            }

            if (this.Controller.CompareSettings.DifferencesUnderline)
            {
                this.matrixGrid.SetCellFontUnderline(iRow, iCol, true);
            }
            else
            {
                this.matrixGrid.SetCellFontUnderline(iRow, iCol, false);
            }

            if (this.Controller.CompareSettings.MarkBackground)
            {
                this.matrixGrid.SetCellBackgroundColor(iRow, iCol, color);


            }
            else
            {
                this.matrixGrid.SetCellForegroundColor(iRow, iCol, color);
            }

            // Data cells are flagged through ContainsDifferences. Other non-null values get
            // wrapped in exclamation marks when DifferencesExclamation is set; for example, a
            // value 12 becomes !12!.
            LessonMatrixCellData cd  = GetMatrixCellData(iRow, iCol);
            if (cd != null)
                cd.ContainsDifferences = true;
            else
            {

                if (this.matrixGrid[iRow, iCol] != null && this.Controller.CompareSettings.DifferencesExclamation)
                    this.matrixGrid[iRow, iCol] = "!" + this.matrixGrid[iRow, iCol] + "!";
                
            }

        }

        /// <summary>
        /// Fills a compare-row cell from CompareInfo, using the controller's mapping from grid row
        /// to compare element index, and compares it with the plan cell directly above. A
        /// difference is one side missing or CompareTo not returning 0. In that case both cells are
        /// marked; otherwise the compare cell is drawn black on white. Example: a plan cell with
        /// data above an empty compare cell counts as a difference.
        /// </summary>
        public void PopulateCompareCell(int iRow, int iCol)
        {
            this.matrixGrid.SetCellFontBold(iRow, iCol, false);
            int iModeElementIndex = Controller.GetElementIndexInCompareMode(iRow);
            LessonMatrixCellData dataBefore = GetMatrixCellData(iRow-1, iCol);
            LessonMatrixCellData dataInsert = Controller.CompareInfo.GetCompareCellData(iModeElementIndex, iCol);

            this.matrixGrid[iRow, iCol] = dataInsert;
            if( 
                (dataBefore == null && dataInsert != null)
                ||
                (dataInsert == null && dataBefore != null)
                ||
                (dataBefore != null && dataBefore.CompareTo(dataInsert) != 0)
                )
            {
                MarkDifference(iRow, iCol);
                MarkDifference(iRow - 1, iCol);
            }
            else
            {
                this.matrixGrid.SetCellBackgroundColor(iRow, iCol, Color.White);
                this.matrixGrid.SetCellForegroundColor(iRow, iCol, Color.Black);
            }
        }

        /// <summary>
        /// Draws a badge with the lesson count: a white ellipse with a dark red 2-pixel outline and
        /// the number in bold Arial 8. The bitmap is 16x16, widened to 22 for counts of 10 or more
        /// so that two digits fit. The ellipse is 2 pixels smaller than the bitmap each way.
        /// Example: 12 lessons give a 22x16 image with a 20x14 ellipse.
        /// </summary>
        private Bitmap CreateNumberOfLessonsBitmap(ISchedulingUnit[] lessons)
        {
            int Breite = 16;
            int Hoehe = 16;
            int iCountOfLessons = lessons.Length;
            if( iCountOfLessons >= 10)
                Breite = 22;

            Bitmap bitmap = new Bitmap(Breite, Hoehe);
            Graphics graphics = Graphics.FromImage(bitmap);
            Brush whiteBrush = new SolidBrush(Color.White);
            Brush darkRedBrush = new SolidBrush(Color.DarkRed);
            Rectangle rect = new Rectangle(0, 0, Breite-2, Hoehe-2);
            graphics.FillEllipse(whiteBrush, rect);
            graphics.DrawEllipse(new Pen(darkRedBrush,2), rect);
            
            graphics.DrawString(iCountOfLessons.ToString(), new Font("Arial", 8, FontStyle.Bold), 
                darkRedBrush, new Rectangle(2, 1, Breite-2, Hoehe-2));
            
            return bitmap;
        }

        /// <summary>
        /// Lesson of the lesson grid's current row, or null for the blank entry row, a row without
        /// LessonGridCellData or a negative row.
        /// </summary>
        public ISchedulingUnit GetSelectedLesson()
        {
            int row = this.lessonGrid.Row;
            if (row >= 0)
            {
                object rowData = this.lessonGrid.GetRowData(row);
                if (rowData is LessonGridCellData)
                    return ((LessonGridCellData)rowData).Lesson;
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetSelectedLesson, but it returns the whole row entry, which
        /// PopulateCouplingGrid(bool) needs.
        /// </summary>
        private LessonGridCellData GetSelectedUntGridCellData()
        {
            int row = this.lessonGrid.Row;
            if (row >= 0)
            {
                object rowData = this.lessonGrid.GetRowData(row);
                if (rowData is LessonGridCellData)
                    return (LessonGridCellData)rowData;
            }
            return null;
        }

        /// <summary>
        /// Maps a type to its localized group name; any type other than subject or class maps to
        /// the teacher text.
        /// </summary>
        private string GetStringForEntityType(LessonMatrixDataTypeEnum Type)
        {
            if (Type == LessonMatrixDataTypeEnum.Subjects)
                return this.FachText;
            if (Type == LessonMatrixDataTypeEnum.Classes)
                return this.KlassenText;
            return LehrerText;
        }

        /// <summary>
        /// Appends the filter description in brackets to the checkbox caption. An empty string
        /// restores the plain caption.
        /// </summary>
        public void SetFilterText(string sFilterText)
        {
            if (sFilterText != "")
            {
                filterCheckbox.Text = LingNet.Instance.Txt(61135, 1) + " (" + sFilterText + ")";
                return;
            }

            filterCheckbox.Text = LingNet.Instance.Txt(61135, 1);
        }

        /// <summary>
        /// Applies one width to every column from the controller's StartCol on. Widths of zero or
        /// less are ignored.
        /// </summary>
        public void SetMatrixColumnWidth(int ColumnWidth)
        {
            if (ColumnWidth <= 0)
                return;
            for (int index = this.Controller.StartCol; index < this.matrixGrid.Cols; ++index)
            {
                this.matrixGrid.SetColumnWidth(index, ColumnWidth);
            }
            
        
        }

        /// <summary>
        /// Removes the coupling borders from all data cells, from StartRow and StartCol onward.
        /// </summary>
        private void ClearBorders()
        {
            for (int iRow = Controller.StartRow; iRow < this.matrixGrid.Rows; ++iRow)
            {
                for (int iCol = Controller.StartCol; iCol < this.matrixGrid.Cols; ++iCol)
                {
                    this.matrixGrid.ResetCellBorder(iRow, iCol);
                }
            }
        }
        /// <summary>
        /// Outlines in blue, 2 pixels wide, every data cell that contains a coupled lesson of the
        /// given cell. Old borders are cleared first, so null data only clears them. Each coupled
        /// lesson costs one scan over all data cells.
        /// </summary>
        public void MarkCellsWithCoupling(LessonMatrixCellData data)
        {
            this.ClearBorders();
            if (data == null || data.Lessons == null)
            {
                return;
            }

            foreach (ISchedulingUnit lesson in data.Lessons)
            {
                ISchedulingUnit currentCoupling = lesson;
                if (this.Controller.IsCoupling(currentCoupling))
                {
                    for (int iRow = Controller.StartRow; iRow < this.matrixGrid.Rows; ++iRow)
                    {
                        for (int iCol = Controller.StartCol; iCol < this.matrixGrid.Cols; ++iCol)
                        {
                            LessonMatrixCellData compare = matrixGrid[iRow, iCol] as LessonMatrixCellData;
                            if ( compare != null && compare.ContainsLesson( lesson))
                            {
                                matrixGrid.SetCellBorder(iRow, iCol, 2, Color.Blue);
                            }
                        }
                    }
                }
            }
        }

        public void SetRowVisible(int iRow, bool bVisible)
        {
            this.matrixGrid.SetRowVisible(iRow, bVisible);
        }

        public void SetColumnVisible(int iCol, bool bVisible)
        {
            this.matrixGrid.SetColumnVisible(iCol, bVisible);
        }

        /// <summary>
        /// Undoes filtering of rows and columns from StartRow and StartCol on; the fixed rows and
        /// columns are not touched.
        /// </summary>
        public void MakeAllRowsColumnsVisible()
        {
            for (int index = this.Controller.StartRow; index < this.matrixGrid.Rows; ++index)
                this.matrixGrid.SetRowVisible(index, true);
            for (int index = this.Controller.StartCol; index < this.matrixGrid.Cols; ++index)
                this.matrixGrid.SetColumnVisible(index, true);
        }

        

        /// <summary>
        /// Fits the header and sum columns to their content, then widens each by 20 pixels.
        /// </summary>
        public void AutoSizeFixedCols()
        {
            this.matrixGrid.AutoSizeColumn(0, true, false);
            this.matrixGrid.AutoSizeColumn(1, true, false);
            this.matrixGrid.SetColumnWidth(0, this.matrixGrid.GetColumnWidth(0) + 20);
            this.matrixGrid.SetColumnWidth(1, this.matrixGrid.GetColumnWidth(1) + 20);
        }

        /// <summary>
        /// Sets the heights of visible data rows as multiples of the header row height. Single-line
        /// mode gives every such row that height. Multi-line mode uses the largest RowCount among
        /// the row's cells and changes only rows that need more than one line. Example: a header
        /// height of 18 and a cell with RowCount 3 give 54.
        /// </summary>
        public void AdjustRowHeights()
        {
            int rowHeight = this.matrixGrid.GetRowHeight(0);
            for (int index1 = this.Controller.StartRow; index1 < this.matrixGrid.Rows; ++index1)
            {
                if (this.matrixGrid.IsRowVisible(index1))
                {
                    if ( !this.Controller.Settings.MatrixMehrzeilig )
                        this.matrixGrid.SetRowHeight(index1, rowHeight);
                    else
                    {
                        int newRowHeight = 1;
                        for (int index2 = this.Controller.StartCol; index2 < this.matrixGrid.Cols; ++index2)
                        {
                            LessonMatrixCellData matrixGrid = 
                                this.matrixGrid[index1, index2] as LessonMatrixCellData;
                            if (matrixGrid != null && matrixGrid.RowCount > newRowHeight)
                                newRowHeight = matrixGrid.RowCount;
                        }
                        if (newRowHeight > 1)
                            this.matrixGrid.SetRowHeight(index1, rowHeight * newRowHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Scans row by row from the first data cell and makes the first cell containing the lesson
        /// current. Nothing changes if no cell contains it.
        /// </summary>
        private void SelectFirstCellThatMatches(ISchedulingUnit lesson)
        {
            for (int iRow = this.Controller.StartRow; iRow < this.matrixGrid.Rows; ++iRow)
            {
                for (int iCol = this.Controller.StartCol; iCol < this.matrixGrid.Cols; ++iCol)
                {
                    LessonMatrixCellData oItem = this.matrixGrid[iRow, iCol] as LessonMatrixCellData;
                    if (oItem != null && oItem.ContainsLesson(lesson))
                    {
                        this.matrixGrid.Row = iRow;
                        this.matrixGrid.Col = iCol;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Compares a sum in column 1 with its partner row. A plan row is compared with the compare
        /// row below it, and a compare row with the plan row above it. Both sides are compared as
        /// text, and a missing value counts as empty.
        /// </summary>
        public bool HasCellDifferencesSumCol(int iRow)
        {
            object left = null;
            object right = null;
            if ( !Controller.IsCompareCell(iRow, 1))
            {
                left  = this.matrixGrid[iRow, 1];
                if (left != null)
                    left = left.ToString();
                right = this.matrixGrid[iRow + 1, 1];
            }
            else
            {
                left = this.matrixGrid[iRow, 1];
                right = this.matrixGrid[iRow - 1, 1];
                if (right != null)
                    right = right.ToString();
            }

            string sLeft = "";
            if (left != null)
                sLeft = left.ToString();
            string sRight = "";
            if (right != null)
                sRight = right.ToString();
            // Example: plan sum 12 against compare sum 12 gives false; 12 against an empty cell
            // gives true.
            if (sLeft != sRight)
                return true;

            return false;
        }

        /// <summary>
        /// With no selection or a single selected cell, returns the controller's visible row
        /// elements. For a larger selection it returns the row element of each row in the first
        /// selected range, in grid order.
        /// </summary>
        public List<IElement> GetVisibleRowElements()
        {
            GridSelection selection = this.matrixGrid.Selection;
            if (selection.SelectedRange.Count == 0)
                return this.Controller.VisibleRowElements;
            Range range = selection.SelectedRange[0];
            if (range.RowCount != 1 ||
                (range = selection.SelectedRange[0]).ColumnCount != 1)
            {
                List<IElement> elementList = new List<IElement>();
                for (int row = selection.SelectedRange[0].Row1; row <= selection.SelectedRange[0].RowN; ++row)
                    elementList.Add(this.Controller.GetRowElement(row));
                return elementList;
            }
            return this.Controller.VisibleRowElements;
        }

        /// <summary>
        /// Column counterpart of GetVisibleRowElements, walking Col1 to ColN of the first range.
        /// </summary>
        public List<IElement> GetVisibleColumnElements()
        {
            GridSelection selection = this.matrixGrid.Selection;
            if (selection.SelectedRange.Count == 0)
                return this.Controller.VisibleColumnElements;
            Range range = selection.SelectedRange[0];
            if (range.RowCount != 1 ||
                (range = selection.SelectedRange[0]).ColumnCount != 1)
            {
                List<IElement> elementList = new List<IElement>();
                for (int col = selection.SelectedRange[0].Col1; col <= selection.SelectedRange[0].ColN; ++col)
                    elementList.Add(this.Controller.GetColumnElement(col));
                return elementList;
            }
            return this.Controller.VisibleColumnElements;
        }

        /// <summary>
        /// Closes the drop-down of the top element combo box.
        /// </summary>
        public void CloseComboBox()
        {
            this.jalleRia1.CloseUp();
        }

        /// <summary>
        /// Visibility map of the row form's group for the given type. Undefined yields a new empty
        /// map.
        /// </summary>
        public Dictionary<string, bool> GetRowVisibilities(LessonMatrixDataTypeEnum type)
        {
            Dictionary<string, bool> dictionary = new Dictionary<string, bool>();
            if (type == LessonMatrixDataTypeEnum.Teachers)
                dictionary = this.ZeilenForm.Elements[this.LehrerText].Visibility;
            else if (type == LessonMatrixDataTypeEnum.Classes)
                dictionary = this.ZeilenForm.Elements[this.KlassenText].Visibility;
            else if (type == LessonMatrixDataTypeEnum.Subjects)
                dictionary = this.ZeilenForm.Elements[this.FachText].Visibility;
            return dictionary;
        }

        /// <summary>
        /// Same as GetRowVisibilities, read from the column form.
        /// </summary>
        public Dictionary<string, bool> GetColumnVisibilities(LessonMatrixDataTypeEnum type)
        {
            Dictionary<string, bool> dictionary = new Dictionary<string, bool>();
            if (type == LessonMatrixDataTypeEnum.Teachers)
                dictionary = this.SpaltenForm.Elements[this.LehrerText].Visibility;
            else if (type == LessonMatrixDataTypeEnum.Classes)
                dictionary = this.SpaltenForm.Elements[this.KlassenText].Visibility;
            else if (type == LessonMatrixDataTypeEnum.Subjects)
                dictionary = this.SpaltenForm.Elements[this.FachText].Visibility;
            return dictionary;
        }

        /// <summary>
        /// Sorted elements of a type's group in the row form. Undefined gives an empty array.
        /// </summary>
        public IElement[] GetRowFormElements(LessonMatrixDataTypeEnum type)
        {
            IElement[] elementArray = null;
            if (type == LessonMatrixDataTypeEnum.Teachers)
                elementArray = this.ZeilenForm.Elements[this.LehrerText].SortedElements;
            else if (type == LessonMatrixDataTypeEnum.Classes)
                elementArray = this.ZeilenForm.Elements[this.KlassenText].SortedElements;
            else if (type == LessonMatrixDataTypeEnum.Subjects)
                elementArray = this.ZeilenForm.Elements[this.FachText].SortedElements;
            else
                elementArray = new IElement[0];
            return elementArray;
        }

        /// <summary>
        /// Same as GetRowFormElements, read from the column form.
        /// </summary>
        public IElement[] GetColumnFormElements(LessonMatrixDataTypeEnum type)
        {
            IElement[] elementArray = null;
            if (type == LessonMatrixDataTypeEnum.Teachers)
                elementArray = this.SpaltenForm.Elements[this.LehrerText].SortedElements;
            else if (type == LessonMatrixDataTypeEnum.Classes)
                elementArray = this.SpaltenForm.Elements[this.KlassenText].SortedElements;
            else if (type == LessonMatrixDataTypeEnum.Subjects)
                elementArray = this.SpaltenForm.Elements[this.FachText].SortedElements;
            else
                elementArray = new IElement[0];
            return elementArray;
        }

        /// <summary>
        /// Selects the group for the type in the row form. Undefined passes an empty name.
        /// </summary>
        public void SetSelectedFormType(LessonMatrixDataTypeEnum type)
        {
            string empty = string.Empty;
            if (type == LessonMatrixDataTypeEnum.Teachers)
                empty = this.LehrerText;
            else if (type == LessonMatrixDataTypeEnum.Classes)
                empty = this.KlassenText;
            else if (type == LessonMatrixDataTypeEnum.Subjects)
                empty = this.FachText;
            this.ZeilenForm.SetSelectedType(empty);
        }

        /// <summary>
        /// Column-form counterpart of SetSelectedFormType.
        /// </summary>
        public void SetSelectedColumnType(LessonMatrixDataTypeEnum type)
        {
            String empty = string.Empty;
            if (type == LessonMatrixDataTypeEnum.Teachers)
                empty = this.LehrerText;
            else if (type == LessonMatrixDataTypeEnum.Classes)
                empty = this.KlassenText;
            else if (type == LessonMatrixDataTypeEnum.Subjects)
                empty = this.FachText;
            this.SpaltenForm.SetSelectedType(empty);
        }

        public int GetMatrixCurrentRow()
        {
            return this.matrixGrid.Row;
        }

        public int GetMatrixCurrentColumn()
        {
            return this.matrixGrid.Col;
        }

        /// <summary>
        /// Rebuilds the coupling grid for the lesson grid's current row; with no lesson row, it
        /// empties the grid.
        /// </summary>
        public void PopulateCouplingGrid( bool bKeepSelection)
        {
            this.PopulateCouplingGrid(this.GetSelectedUntGridCellData(), bKeepSelection);
        }

        /// <summary>
        /// In express mode the lower grids are hidden. Otherwise the lower panel is sized to the
        /// taller of the lesson and coupling grids, each plus a scroll bar height if its content is
        /// wider than the grid, plus one more scroll bar height. The splitter moves only when the
        /// container is taller than that. Example: lesson 80, coupling 100 with a 17-pixel scroll
        /// bar, container 339: 134 needed, so the splitter goes to 205.
        /// </summary>
        public void NormalizeLayout()
        {
            if(Controller.ExpressMode)
            {
                this.splitContainer2.Panel2Collapsed = true;
                return;
            }
            int num = this.lessonGrid.TrueHeight;
            if (this.lessonGrid.Width < this.lessonGrid.TrueWidth)
                num += SystemInformation.HorizontalScrollBarHeight;
            int val2 = this.couplingGrid.TrueHeight;
            if (this.couplingGrid.Width < this.couplingGrid.TrueWidth)
                val2 += SystemInformation.HorizontalScrollBarHeight;
            int val1 = Math.Max(num, val2) + SystemInformation.HorizontalScrollBarHeight;
            if (this.splitContainer2.Height <= val1)
                return;
                this.splitContainer2.SplitterDistance = this.splitContainer2.Height - val1;
        }

        /// <summary>
        /// Deletes lessons chosen in the matrix. A single selected cell hands over to the
        /// lesson-grid path, which may in turn delete coupling lines. A larger selection collects
        /// each distinct lesson in the first range's cells, asks for confirmation listing their
        /// ids, destroys them, notifies the controller for each and repopulates. Nothing happens
        /// when no lesson is found or the user answers No.
        /// </summary>
        public void DeleteSelection()
        {
            GridSelection selection = this.matrixGrid.Selection;
            if (selection.IsEmpty)
                return;
            Range range = selection.SelectedRange[0];
            if (range.RowCount == 1 && range.ColumnCount == 1)
            {
                this.DeleteSelectionLessonGrid();
            }
            else
            {
                List<ISchedulingUnit> list1 = new List<ISchedulingUnit>();
                List<string> list2 = new List<string>();
                for (int row = range.Row1; row <= range.RowN; ++row)
                {
                    for (int col = range.Col1; col <= range.ColN; ++col)
                    {
                        if (this.matrixGrid[row, col] is LessonMatrixCellData matrixGrid && matrixGrid.Lessons != null)
                        {
                            foreach (ISchedulingUnit lesson in matrixGrid.Lessons)
                            {
                                // A lesson can appear in several cells; this check keeps it to one
                                // deletion and one id in the prompt.
                                if (!list1.Contains(lesson))
                                {
                                    list2.Add(lesson.Id.ToString());
                                    list1.Add(lesson);
                                }
                            }
                        }
                    }
                }
                if (list1.Count == 0 ||
                    MessageBox.Show(LingNet.Instance.Txt(6505) + "\n" + string.Join(", ", list2.ToArray()), "", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                foreach (ISchedulingUnit entity in list1)
                {
                    entity.Context.DestroyEntity(entity);
                    this.Controller.NotifyLessonDeleted(entity);
                }
                this.Controller.Populate();
            }
        }


        /// <summary>
        /// With one selected range and a coupling row chosen (row above 0), deletes coupling lines
        /// instead. Otherwise it deletes each distinct lesson of the selected lesson-grid rows
        /// after confirmation, then repopulates the matrix and the lesson grid. Rows without lesson
        /// data, such as the header and the blank entry row, are skipped.
        /// </summary>
        protected void DeleteSelectionLessonGrid()
        {
            List<ISchedulingUnit> list1 = new List<ISchedulingUnit>();
            List<string> list2 = new List<string>();
            GridSelection selection = this.lessonGrid.Selection;
            if (selection.IsEmpty)
                return;
            if (selection.SelectedRange.Count == 1 && this.couplingGrid.Row > 0)
            {
                this.DeleteSelectionCouplingGrid();
            }
            else
            {
                foreach (Range range in selection.SelectedRange)
                {
                    for (int row = range.Row1; row <= range.RowN; ++row)
                    {
                        if (this.lessonGrid.GetRowData(row) is LessonGridCellData rowData && !list1.Contains(rowData.Lesson))
                        {
                            list2.Add(rowData.Lesson.Id.ToString());
                            list1.Add(rowData.Lesson);
                        }
                    }
                }
                if (list1.Count == 0 || 
                    (MessageBox.Show(LingNet.Instance.Txt(6505) + "\n" + string.Join(", ", list2.ToArray()), "", MessageBoxButtons.YesNo) == DialogResult.No))
                    return;
                foreach (ISchedulingUnit entity in list1)
                {
                    entity.Context.DestroyEntity(entity);
                    this.Controller.NotifyLessonDeleted(entity);
                }
                this.Controller.Populate();
                this.Controller.PopulateLessonGrid();
            }
        }

        /// <summary>
        /// Deletes the selected coupling lines after a confirmation listing each line as teacher
        /// and subject. If the selection covers every line of the lesson, the whole lesson is
        /// destroyed instead; otherwise the controller removes just those lines. The lesson is
        /// taken from the first line, because the grid lists the lines of one lesson only.
        /// </summary>
        protected void DeleteSelectionCouplingGrid()
        {
            List<ILessonTT> list1 = new List<ILessonTT>();
            List<string> selection1 = new List<string>();
            foreach (Range range in this.couplingGrid.Selection.SelectedRange)
            {
                for (int row = range.Row1; row <= range.RowN; ++row)
                {
                    if (this.couplingGrid.GetRowData(row) is ILessonTT rowData && !list1.Contains(rowData))
                    {
                        string str = "";
                        if (rowData.GetTeacher() != null)
                            str = str + rowData.GetTeacher().Name + ", ";
                        if (rowData.Subject != null)
                            str += rowData.Subject.Name;
                        selection1.Add(str);
                        list1.Add(rowData);
                    }
                }
            }

            if (list1.Count == 0
                ||
                MessageBox.Show(LingNet.Instance.Txt(19169) + "\n" +
                string.Join("\n", selection1.ToArray()), "", MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            ISchedulingUnit schedulingUnit = list1[0].SchedulingUnit;
            // Equal counts mean every line of the lesson is selected. Example: a lesson with 3
            // lines and 3 selected is destroyed; with 2 selected, two lines are removed.
            if (schedulingUnit.LessonTTCollection.Count() == list1.Count)
            {
                // Cleared so that the line-deletion request below is skipped once the whole lesson
                // is gone.
                list1.Clear();
                schedulingUnit.Context.DestroyEntity(schedulingUnit);
                this.Controller.NotifyLessonDeleted(schedulingUnit);
            }
            if (list1.Count > 0)
            {
                IEnumerable<ILessonTT> couplingLines = list1.Cast<ILessonTT>();
                this.Controller.RequestDeleteCouplingLines(couplingLines);
            }
            this.Controller.Populate();
        }

        /// <summary>
        /// Moves the matrix cursor to an element: to its row if it is a row element, otherwise to
        /// its column. An element on neither axis is ignored.
        /// </summary>
        public void Synchronize(IElement currentElement)
        {
            int rowIndex = this.Controller.GetRowIndex(currentElement);
            if (rowIndex >= 0)
            {
                this.matrixGrid.Row = rowIndex;
            }
            else
            {
                int columnIndex = this.Controller.GetColumnIndex(currentElement);
                if (columnIndex < 0)
                    return;
                this.matrixGrid.Col = columnIndex;
            }
        }

        /// <summary>
        /// Keeps the current cell if it already contains the lesson; otherwise jumps to the first
        /// cell that does. It then selects the lesson in the lesson grid.
        /// </summary>
        public void Synchronize(ISchedulingUnit lesson)
        {
            LessonMatrixCellData oItem = null;
            if (this.matrixGrid.Row >= 0 && this.matrixGrid.Col >= 0)
                oItem = this.matrixGrid[this.matrixGrid.Row, this.matrixGrid.Col] as LessonMatrixCellData;
            if (oItem == null || !oItem.ContainsLesson(lesson))
                this.SelectFirstCellThatMatches(lesson);
            this.SelectLessonUntGrid(lesson);
        }

        /// <summary>
        /// Moves to cell (2,2), the first data cell, when at least one data row and one data column
        /// exist.
        /// </summary>
        public void SelectFirstCell()
        {
            if (this.matrixGrid.Rows <= 2 || this.matrixGrid.Cols <= 2)
                return;
            this.matrixGrid.Row = 2;
            this.matrixGrid.Col = 2;
        }

        /// <summary>
        /// Coupling line of the current row. With no row chosen it falls back to the first data
        /// row. It returns null for an empty grid or for the blank entry row, which has no row
        /// data.
        /// </summary>
        public ILessonTT GetSelectedCoupling()
        {
            int row = this.couplingGrid.Row;
            if (row < 1)
            {
                if (this.couplingGrid.Rows <= 1)
                    return null;
                row = 1;
            }
            return this.couplingGrid.GetRowData(row) as ILessonTT;
        }

        /// <summary>
        /// Classes of the rows covered by the first selected range, gathered only when the rows are
        /// classes. If only the columns are classes, or neither axis is, the list is empty.
        /// </summary>
        public IEnumerable<IClass> GetSelectedClasses()
        {
            List<IClass> classList = new List<IClass>();
            GridSelection selection = this.matrixGrid.Selection;
            if (selection.SelectedRange.Count == 0)
                return classList;
            Range range = selection.SelectedRange[0];
            if (this.Controller.Settings.ZeilenArt != LessonMatrixDataTypeEnum.Classes && this.Controller.Settings.SpaltenArt != LessonMatrixDataTypeEnum.Classes)
                return classList;
            if (this.Controller.Settings.ZeilenArt == LessonMatrixDataTypeEnum.Classes)
            {
                for (int row = range.Row1; row <= range.RowN; ++row)
                {
                    IClass element = this.Controller.GetRowElement(row) as IClass;
                    classList.Add(element);
                }
            }
            

            return classList;


        }

        /// <summary>
        /// Commits any pending cell edits in the lesson and coupling grids.
        /// </summary>
        public void FinishEditing()
        {
            this.lessonGrid.FinishEditing();
            this.couplingGrid.FinishEditing();
        }

        /// <summary>
        /// Text for the line-value column. It is empty when there is no operator and the factor is
        /// 1. It is the bare number when there is no operator or the operator is Default; otherwise
        /// the number is prefixed with =, +, * or /. Example: Multiply with 1.5 shows *1.5,
        /// formatted with the controller's DecimalFormat. Any other operator type gives empty.
        /// </summary>
        protected string ValueOrFactorString(ILessonTT coupling)
        {
            if (coupling.OperatorForValue == null && coupling.ValueOrFactor == 1.0)
                return "";
            string str = coupling.ValueOrFactor.ToString(this.Controller.DecimalFormat);
            if (coupling.OperatorForValue == null)
                return str;
            if (coupling.OperatorType == ValueCalculationOperatorEnum.Default)
                return str;
            if (coupling.OperatorType == ValueCalculationOperatorEnum.Assign)
                return "=" + str;
            if (coupling.OperatorType == ValueCalculationOperatorEnum.Add)
                return "+" + str;
            if (coupling.OperatorType == ValueCalculationOperatorEnum.Multiply)
                return "*" + str;
            if (coupling.OperatorType == ValueCalculationOperatorEnum.Divide)
                return "/" + str;
            return "";
        }

      
        /// <summary>
        /// Ctrl+E auto-sizes the columns of the grid clicked last. For the matrix, the header and
        /// sum columns are then sized again, with their extra margin. Every key is still passed to
        /// the base handler.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {

            bool bCtrlE = e.KeyCode == Keys.E;
            bool bControl = (ModifierKeys & Keys.Control) == Keys.Control;
            if (bCtrlE && bControl)
            {
                if (this.m_LastClicked == LessonMatrixGridTypeEnum.Matrix)
                {
                    this.matrixGrid.AutoSizeAllColumns(true);
                    this.AutoSizeFixedCols();
                }
                if (this.m_LastClicked == LessonMatrixGridTypeEnum.Lesson)
                {
                    this.lessonGrid.AutoSizeAllColumns(true);
                }
                if (this.m_LastClicked == LessonMatrixGridTypeEnum.Coupling)
                {
                    this.couplingGrid.AutoSizeAllColumns(true);
                }
            }

                base.OnKeyDown(e);
        }

        /// <summary>
        /// Intercepts two key codes on key-down before child controls see them: one refreshes
        /// through the controller, the other deletes the selection. Returning true marks them as
        /// handled; other messages return false.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {

            if (m.Msg == WM_KEYDOWN)
            {
                if ((int)m.WParam == 0x74)
                {
                    Controller.Refresh();
                    
                    return true;

                }
                if( (int) m.WParam == 0x2E)
                {
                    DeleteSelection();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Resizing any data column applies its width to every data column from 2 on and stores it
        /// in GridColumnWidth; header and sum columns resize alone. Example: dragging column 4 to
        /// 60 makes every data column 60 wide.
        /// </summary>
        private void matrixGrid_AfterResizeColumn(object sender, CellEventArgs e)
        {
            if (e.Col <= 1)
                return;
            int columnWidth = this.matrixGrid.GetColumnWidth(e.Col);
            for (int col = 2; col < this.matrixGrid.Cols; ++col)
                this.matrixGrid.SetColumnWidth(col, columnWidth);
            this.Controller.Settings.GridColumnWidth = columnWidth;
            this.Controller.NotifiySettingsChanged();
        }

        private void matrixGrid_BeforeResizeColumn(object sender, CellEventArgs e)
        {
        }

        /// <summary>
        /// With proposal highlighting on, a click on a cell with teacher proposals requests a
        /// proposal for the first line of its first lesson; with highlighting on and no proposals,
        /// nothing happens. With highlighting off, the new-lesson dialog opens.
        /// </summary>
        private void matrixGrid_CellButtonClick(object sender, CellEventArgs e)
        {
            if (Controller.Settings.VorschlagFarblich)
            {
                LessonMatrixCellData cellData = this.matrixGrid[e.Row, e.Col] as LessonMatrixCellData;

                if (cellData != null && cellData.ContainsTeacherProposals)
                {
                    ISchedulingUnit lesson = cellData.Lessons[0];

                    Controller.RequestProposal(lesson.LessonTTCollection.First());
                    return;
                }
            }
            else
            {
                Controller.ShowNewLessonDialog();
            }
        }

        /// <summary>
        /// Compare mode makes the matrix read-only. The chooser cells refill their form from the
        /// controller's current lists and reattach the shared drop-down, which also undoes any
        /// editor set by SetRowEditor or SetColumnEditor. Data cells get a teacher button image
        /// when they hold proposals and the controller is in proposal-teacher mode, and the column
        /// gets a one-item combo list.
        /// </summary>
        private void matrixGrid_BeforeCellEdit(object sender, CellEventArgs e)
        {
            if( Controller.CompareMode)
            {
                e.Cancel = true;
                return;
            }
            int row = e.Row;
            int col = e.Col;

            if (row == 0 && col == 1)
            {
                if(!this.Controller.ExpressMode)
                {
                    this.InitSpaltenForm();
                    this.matrixGrid.SetCellEditor(0, 1, this.gpC1DropDown);
                }
                return;
            }
            if (row == 1 && col == 0)
            {
                if(!this.Controller.ExpressMode)
                {
                    this.InitZeilenForm();
                    this.matrixGrid.SetCellEditor(1, 0, this.gpC1DropDown);
                    
                }
                return;
            }

            this.matrixGrid.SetCellButtonImage(row, col, null);

            if (!this.Controller.ExpressMode && this.Controller.Settings.VorschlagFarblich && 
                    this.Controller.IsProposalTeachers())
            {
                LessonMatrixCellData data = matrixGrid[row, col] as LessonMatrixCellData;
                if (data != null && data.ContainsTeacherProposals)
                {
                    this.matrixGrid.SetCellButtonImage(row, col, UntisFormsResource.Teacher);
                }
            }
             
            string[] strs = new String[] { "..." };
            this.matrixGrid.SetComboList(col, strs);
        }

        /// <summary>
        /// Points the shared drop-down at the column form for cell (0,1) and at the row form for
        /// cell (1,0); other cells leave it unchanged.
        /// </summary>
        private void matrixGrid_SetUpEditor(object sender, CellEventArgs e)
        {
            int row = e.Row;
            int col = e.Col;
            if (row == 0 && col == 1)
            {
                this.gpC1DropDown.DropDownForm = this.SpaltenForm;
            }
            if (row != 1 || col != 0)
            {
                return;
            }
            this.gpC1DropDown.DropDownForm = this.ZeilenForm;

            
        }

        /// <summary>
        /// Both forms reload their contents whenever the drop-down opens, whichever cell opened it.
        /// </summary>
        private void gpC1DropDownControl1_DropDownOpened(object sender, EventArgs e)
        {
            this.SpaltenForm.ElementSelectionDropDownForm_Load(this, EventArgs.Empty);
            this.ZeilenForm.ElementSelectionDropDownForm_Load(this, EventArgs.Empty);

        }


        /// <summary>
        /// Repopulates the matrix only when the form reports a valid selection, then ends the
        /// chooser edit in either case.
        /// </summary>
        private void gpC1DropDown_DropDownClosed(object sender, C1.Win.C1Input.DropDownClosedEventArgs e)
        {
            ElementSelectionDropDownForm selectionDropDownForm = ((ElementSelectionDropDownForm) gpC1DropDown.DropDownForm);
            
            ElementSelectionDropDownFormValues tag = ((ElementSelectionDropDownFormValues)gpC1DropDown.Tag);


            if( selectionDropDownForm.IsSelectionOK)
            {
                this.Controller.Populate();
            }
            this.matrixGrid.FinishEditing();
        }


        /// <summary>
        /// After a chooser edit, the header text is refreshed from its form and the cursor leaves
        /// the header.
        /// </summary>
        private void matrixGrid_AfterCellEdit(object sender, CellEventArgs e)
        {
            if (e.Row == 0 && e.Col == 1)
            {
                this.matrixGrid[0, 1] = this.SpaltenForm.ToString();
                this.QuitElementForm();
            }
            if (!(e.Row == 1 && e.Col == 0))
            {
                return;
            }
            this.matrixGrid[1, 0] = this.ZeilenForm.ToString();
            this.QuitElementForm();
        }

        /// <summary>
        /// Moves the cursor to (0,0), then to the first data cell if one exists, with redraw
        /// suspended until done.
        /// </summary>
        private void QuitElementForm()
        {
            this.matrixGrid.SetRedrawOff();
            this.matrixGrid.Col = 0;
            this.matrixGrid.Row = 0;
            if (this.Controller.StartCol < this.matrixGrid.Cols)
                this.matrixGrid.Col = this.Controller.StartCol;
            if (this.Controller.StartRow < this.matrixGrid.Rows)
                this.matrixGrid.Row = this.Controller.StartRow;
            this.matrixGrid.Redraw();
        }

        private void matrixGrid_DoubleClick(object sender, EventArgs e)
        {
            if (Controller.CompareMode)
                return;
            Controller.ShowNewLessonDialog();
        }

       

        /// <summary>
        /// A press on a chooser cell starts editing it and opens the drop-down at once, so a single
        /// click shows the list. Ignored in express and compare modes.
        /// </summary>
        private void matrixGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if(Controller.ExpressMode || Controller.CompareMode)
            {
                return;
            }
            int mouseRow = this.matrixGrid.MouseRow;
            int mouseCol = this.matrixGrid.MouseCol;
            if (mouseRow == 0 && mouseCol == 1)
            {
                this.matrixGrid.StartEditing(0, 1);
                this.gpC1DropDown.OpenDropDown();
                return;
            }
            if (mouseRow != 1 || mouseCol != 0)
            {
                return;
            }
                this.matrixGrid.StartEditing(1, 0);
                this.gpC1DropDown.OpenDropDown();

        }

        /// <summary>
        /// A right-click opens the context menu at the mouse. Showing it raises Opening, whose
        /// handler disables both items when there is no coupling line, overriding what
        /// PrepareContextMenuItems set.
        /// </summary>
        private void matrixGrid_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.Controller.ExpressMode)
                return;
            if (e.Button == MouseButtons.Right)
            {

                PrepareContextMenuItems();
                this.contextMenuStrip1.Show(System.Windows.Forms.Cursor.Position);
                
            }
        }

        private void PrepareContextMenuItems()
        {
            this.lehrervorschlagToolStripMenuItem.Enabled = true;
            this.löschenToolStripMenuItem.Enabled = true;
            
            
        }

        /// <summary>
        /// Uses the top-left cell of the new range and ignores header and sum rows and columns. The
        /// controller gets the cell data, which is null for an empty cell, and both the row and the
        /// column element are reported as selected.
        /// </summary>
        private void matrixGrid_AfterSelectionChanged(object sender, CellRangeEventArgs e)
        {


           
            int row = e.NewRange.Row1;
            int col = e.NewRange.Col1;
           
            if (row <= 1)
                return;
            if (col <= 1)
                return;
            LessonMatrixCellData cellData = this.matrixGrid[row, col] as LessonMatrixCellData;
           
           
            
           

          
                this.Controller.ChangeCurrentMatrixCellData(cellData);

                IElement rowElement = this.Controller.GetRowElement(row);
                if (rowElement != null)
                    this.Controller.NotifyElementSelected(rowElement);
                IElement colElement = this.Controller.GetColumnElement(col);
                if (colElement != null)
                    this.Controller.NotifyElementSelected(colElement);

        }

        /// <summary>
        /// A checkbox in row 0 changes the column filter for that column's element; a checkbox in
        /// any other row changes the row filter.
        /// </summary>
        private void matrixGrid_AfterHeaderCheckboxChanged(object sender, HeaderCheckboxChangedEventArgs e)
        {
            int row = e.Row;
            int col = e.Col;
            IElement element = null;
            if (row == 0)
            {
                element = this.Controller.GetColumnElement(col);
                if (e.NewValue)
                    this.Controller.AddElementToColumnFilter(element);
                else
                    this.Controller.RemoveElementColumnFilter(element);
            }
            else
            {
                element = this.Controller.GetRowElement(row);
                if (e.NewValue)
                    this.Controller.AddElementToRowFilter(element);
                else
                    this.Controller.RemoveElementRowFilter(element);
            }
        }

        /// <summary>
        /// Shows the coupling lines of the newly selected lesson row and reports the lesson. The
        /// blank entry row empties the coupling grid, and the header row is ignored.
        /// </summary>
        private void untGrid_AfterSelectionChanged(object sender, CellRangeEventArgs e)
        {
            int row = this.lessonGrid.Row;
            int col = this.lessonGrid.Col;
            int matrixRow = this.matrixGrid.Row;
            int matrixCol = this.matrixGrid.Col;
            if (row <= 0)
                return;
            LessonGridCellData cellData = this.lessonGrid.GetRowData(row) as LessonGridCellData;
            this.PopulateCouplingGrid(cellData, false);
            if (cellData != null)
                this.Controller.NotifyLessonSelected(cellData.Lesson);
            
        }

        private void untGrid_MouseClick(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Only the weekly periods of normal lessons are editable: for other lesson types the
        /// weekly column is locked, and for normal lessons every other column is. Rows without
        /// lesson data stay editable so that new lessons can be typed.
        /// </summary>
        private void untGrid_BeforeCellEdit(object sender, CellEventArgs e)
        {
            LessonGridCellData rowData = this.lessonGrid.GetRowData(e.Row) as LessonGridCellData;
            if (rowData != null && rowData.Lesson != null)
            {
                if (rowData.Lesson.Type != LessonType.Lesson && e.Col == LessonGridColumns.WeeklyPeriods)
                    e.Cancel = true;
                if (rowData.Lesson.Type == LessonType.Lesson && e.Col != LessonGridColumns.WeeklyPeriods)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Rewrites a row's period cells from the lesson model, used after rejected input.
        /// Supervisory lessons show yearly periods and others weekly periods; rows without a lesson
        /// are blanked.
        /// </summary>
        private void UpdateUntGridRow(int Row)
        {
            LessonGridCellData rowData = this.lessonGrid.GetRowData(Row) as LessonGridCellData;
            if (rowData != null && rowData.Lesson != null)
            {
                if (rowData.Lesson.Type == LessonType.Supervisory)
                {
                    if (this.Controller.ShowYearlyPeriods)
                        this.lessonGrid[Row, LessonGridColumns.YearlyPeriods] = rowData.Lesson.YearlyPeriods;
                    this.lessonGrid[Row, LessonGridColumns.WeeklyPeriods] = "";
                }
                else
                {
                    this.lessonGrid[Row, LessonGridColumns.WeeklyPeriods] = rowData.Lesson.WeeklyPeriods;
                    if (this.Controller.ShowYearlyPeriods)
                        this.lessonGrid[Row, LessonGridColumns.YearlyPeriods] = "";
                }
            }
            else
            {
                this.lessonGrid[Row, LessonGridColumns.WeeklyPeriods] = "";
                if (this.Controller.ShowYearlyPeriods)
                    this.lessonGrid[Row, LessonGridColumns.YearlyPeriods] = "";
            }
        }

        /// <summary>
        /// Parses the typed periods, allowing a trailing .5 for a half period, which is stored as
        /// one more whole period with WeeklyPeriodsWithHalfHour set. Example: 4.5 stores 5 with the
        /// flag; 4 stores 4 and clears it. Text that is not a number, or a value above 255,
        /// restores the old display. On the blank row, a new lesson is requested for the current
        /// matrix cell, as yearly periods when typed in the yearly column.
        /// </summary>
        private void untGrid_AfterCellEdit(object sender, CellEventArgs e)
        {
            int row = this.lessonGrid.Row;
            int col = this.lessonGrid.Col;
            LessonGridCellData rowData = this.lessonGrid.GetRowData(row) as LessonGridCellData;
            string s = this.lessonGrid[row, col] as string ?? "";
            bool bHalfHour = false;
            if( s.EndsWith(".5"))
            {
                bHalfHour = true;
                s = s.Replace(".5", "");
            }
            int iWert = 0;
            if (!int.TryParse(s, out iWert))
            {
                UpdateUntGridRow(row);
                return;
            }
            if (iWert > 255)
            {
                UpdateUntGridRow(row);
                return;
            }
            if (rowData != null)
            {

                if( bHalfHour)
                {
                    iWert++;
                    rowData.Lesson.WeeklyPeriodsWithHalfHour = true;
                }
                else
                {
                    if (rowData.Lesson.WeeklyPeriodsWithHalfHour == true)
                        rowData.Lesson.WeeklyPeriodsWithHalfHour = false;
                }
                if (col == LessonGridColumns.WeeklyPeriods)
                    rowData.Lesson.WeeklyPeriods = iWert;
                else
                    rowData.Lesson.YearlyPeriods = iWert;

                this.Controller.NotifyLessonChanged(rowData.Lesson);
            }
            else
            {
                this.Controller.RequestCreateLessonCurrentCell(iWert, col == LessonGridColumns.YearlyPeriods);
            }
        }

        /// <summary>
        /// Reports the coupling line of the newly selected row. Rows without an ILessonTT, such as
        /// the blank row, and a negative row are ignored.
        /// </summary>
        private void koppGrid_AfterSelectionChanged(object sender, CellRangeEventArgs e)
        {
            int row = this.couplingGrid.Row;
            if (row < 0)
                return;
            ILessonTT data = this.couplingGrid.GetRowData(row) as ILessonTT;
            if (data == null)
                return;
            this.Controller.NotifyLessonSelected(data);
        }

        /// <summary>
        /// The header row of the coupling grid cannot be edited.
        /// </summary>
        private void koppGrid_BeforeCellEdit(object sender, CellEventArgs e)
        {
            if (e.Row <= 0 || e.Col < 0)
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// On a data cell with exactly one single-row range selected, starts editing. If the click
        /// landed on the combo editor's form button, its drop-down opens at once.
        /// </summary>
        private void koppGrid_CellClick(object sender, CellEventArgs e)
        {
            if (e.Row <= 0 || e.Col < 0)
            {
                return;
            }
            GridSelection selection = this.couplingGrid.Selection;
            if (selection == null || selection.SelectedRange.Count != 1)
            {
                return;
            }
            if (selection.SelectedRange[0].RowCount != 1)
            {
                return;
            }
            this.couplingGrid.StartEditing(e.Row, e.Col);
            CooleComboBox cooleCombo = this.MapCooleComboBoxes[e.Col] as CooleComboBox;
            if (cooleCombo != null && cooleCombo.HitTest(System.Windows.Forms.Cursor.Position.X,
                System.Windows.Forms.Cursor.Position.Y).Type == CooleComboBoxHitTypeEnum.ButtonBoxForm)
                cooleCombo.DropDown();
        }

        private void koppGrid_MouseDown(object sender, MouseEventArgs e)
        {
            int row = this.couplingGrid.MouseRow;
            int col = this.couplingGrid.MouseCol;
            if (row < 0)
                return;
            
        }

        /// <summary>
        /// Preselects the line's current elements in the column's combo editor: its subject or
        /// teacher, its classes, or the subject or home rooms of its room requirements. Lines
        /// without data, such as the blank row, get an empty preselection, and columns without an
        /// editor are left alone.
        /// </summary>
        private void koppGrid_SetUpEditor(object sender, CellEventArgs e)
        {
            if (e.Row <= 0 || e.Col < 0)
                return;
            CouplingGridInfo.ColumnEnum coupGridColEnumFromGridIndex = CouplingGridInfo.GetCouplingGridInfo(e.Col);
            ILessonTT rowData = this.couplingGrid.GetRowData(e.Row) as ILessonTT;
            List<IElement> elementList = new List<IElement>();
            if (rowData != null)
            {
                switch (coupGridColEnumFromGridIndex)
                {
                    case CouplingGridInfo.ColumnEnum.Subject:
                        elementList.Add(rowData.Subject);
                        break;
                    case CouplingGridInfo.ColumnEnum.Teacher:
                        elementList.Add(rowData.GetTeacher());
                        break;
                    case CouplingGridInfo.ColumnEnum.Class:
                        elementList.AddRange(rowData.GetClasses());
                        break;
                    case CouplingGridInfo.ColumnEnum.Room:
                        elementList.AddRange(rowData.RoomRequirements.Select(rq => rq.SubjectRoom));
                        break;
                    case CouplingGridInfo.ColumnEnum.HomeRoom:
                        elementList.AddRange(rowData.RoomRequirements.Select(rq => rq.HomeRoom));
                        break;
                }
            }

            CooleComboBox combo = this.MapCooleComboBoxes[e.Col] as CooleComboBox;
            if (combo != null)
            {
                combo.Visible = true;
                combo.SetSelectedItems(elementList, false);
            }
        }

      

        /// <summary>
        /// Initializes the column's combo editor and hides it when a cell edit starts;
        /// koppGrid_SetUpEditor sets it visible again.
        /// </summary>
        private void koppGrid_StartCellEdit(object sender, CellEventArgs e)
        {
            if (e.Row <= 0 || e.Col < 0)
                return;
            CooleComboBox cooleCombo = this.MapCooleComboBoxes[e.Col] as CooleComboBox;
            if (cooleCombo == null)
                return;
            cooleCombo.Init();
            cooleCombo.Visible = false;
        }

        /// <summary>
        /// Frame moves are passed on to the top combo box and to every coupling editor in
        /// MapCooleComboBoxes; the size and close overrides below do the same.
        /// </summary>
        public override void OnParentFrameMove(ParentFrameMoveEventArgs e)
        {
            base.OnParentFrameMove(e);
            if (this.jalleRia1 != null)
                this.jalleRia1.OnParentFrameMove(e);
            foreach (object obj in this.MapCooleComboBoxes.Values)
                ((CooleComboBox)obj).OnParentFrameMove(e);
        }

        public override void OnParentFrameSize(ParentFrameSizeEventArgs e)
        {
            base.OnParentFrameSize(e);
            if (this.jalleRia1 != null)
                this.jalleRia1.OnParentFrameSize(e);
            foreach (object obj in this.MapCooleComboBoxes.Values)
                ((CooleComboBox)obj).OnParentFrameSize(e);
        }

        public override void OnParentFrameClose(EventArgs e)
        {
            base.OnParentFrameClose(e);
            if (this.jalleRia1 != null)
                this.jalleRia1.OnParentFrameClose(e);
            foreach (object obj in this.MapCooleComboBoxes.Values)
                ((CooleComboBox)obj).OnParentFrameClose(e);
        }

        /// <summary>
        /// Calls Synchronize for each chosen element, in order. Row elements set the row and column
        /// elements set the column, so choosing one of each lands the cursor on their cell, for
        /// example a class on the row axis and a teacher on the column axis.
        /// </summary>
        private void jalleRia1_FinishedEdit(object sender, CooleComboBoxFinishedEditEventArgs e)
        {
            foreach (IComboBoxItem obj in e.SelectedElements)
            {
                if (obj.GetOrigin() is IElement)
                    this.Synchronize((IElement)obj.GetOrigin());
            }
        }

        /// <summary>
        /// Both items are usable only when GetSelectedCoupling finds a line.
        /// </summary>
        private void ContextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.GetSelectedCoupling() == null)
            {
                this.lehrervorschlagToolStripMenuItem.Enabled = false;
                this.löschenToolStripMenuItem.Enabled = false;
                return;
            }
            this.lehrervorschlagToolStripMenuItem.Enabled = true;
            this.löschenToolStripMenuItem.Enabled = true;
        }

        private void lehrervorschlagToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Controller.RequestTeacherProposal();
        }

        /// <summary>
        /// Runs the same deletion as the key-preview shortcut.
        /// </summary>
        private void löschenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DeleteSelection();
        }

        private void splitContainer1_SplitterMoved( object sender, SplitterEventArgs e)
        {
        }

        /// <summary>
        /// Below 21 pixels, the coupling grid's minimum height, the lower split is hidden entirely.
        /// </summary>
        private void splitContainer1_SizeChanged(object sender, System.EventArgs e)
        {
            if(this.splitContainer1.Height < 21)
            {
                this.splitContainer1.Visible = false;
                return;
            }
            splitContainer1.Visible = true;
        }

        /// <summary>
        /// Bounds-checked read: out-of-range indices or cells that do not hold cell data give null.
        /// </summary>
        public LessonMatrixCellData GetMatrixCellData( int iRow, int iCol)
        {
            if (iRow < 0)
                return null;
            if (iRow >= this.matrixGrid.Rows)
                return null;
            if (iCol < 0)
                return null;
            if (iCol >= this.matrixGrid.Cols)
                return null;

            object o = this.matrixGrid[iRow, iCol];
            if( o is LessonMatrixCellData)
                return (LessonMatrixCellData) o;
            return null;
        }


        /// <summary>
        /// Bounds-checked write; out-of-range indices are ignored.
        /// </summary>
        public void SetMatrixCellData( int iRow, int iCol, LessonMatrixCellData data)
        {
            if (iRow < 0)
                return ;
            if (iRow >= this.matrixGrid.Rows)
                return ;
            if (iCol < 0)
                return ;
            if (iCol >= this.matrixGrid.Cols)
                return ;
            this.matrixGrid[iRow, iCol] = data;
            
        }

        /// <summary>
        /// Position in the form's type list: 0 is classes, 1 teachers, 2 subjects; any other index
        /// is Undefined.
        /// </summary>
        private LessonMatrixDataTypeEnum GetDataTypeFromElementSelectionForm(int Index)
        {
            if (Index == 0) return LessonMatrixDataTypeEnum.Classes;
            if (Index == 1) return LessonMatrixDataTypeEnum.Teachers;
            if (Index == 2) return LessonMatrixDataTypeEnum.Subjects;

            return LessonMatrixDataTypeEnum.Undefined;
        }
        
        /// <summary>
        /// Applies a new axis type chosen in a chooser form. If the chosen type is already on the
        /// other axis, the axes swap: the other axis takes this axis's old type and the filter
        /// elements swap too. Then the axis type and that type's visibility map, taken from the tag
        /// by localized name, are stored, and the settings change is announced. Example: rows
        /// classes, columns teachers, classes picked for columns: rows become teachers, columns
        /// classes.
        /// </summary>
        public void gpC1DropDown_ValueChanged(object sender, System.EventArgs e)
        {
            ElementSelectionDropDownForm selectionDropDownForm = ((ElementSelectionDropDownForm) gpC1DropDown.DropDownForm);


            bool IsMyZeilenForm = selectionDropDownForm == this.ZeilenForm;
            bool IsMySpaltenForm = selectionDropDownForm == this.SpaltenForm;

            ElementSelectionDropDownFormValues tag = ((ElementSelectionDropDownFormValues)gpC1DropDown.Tag);

                   
            // No tag, or a tag flagged DontUseData, means the value change carries no selection to
            // apply.
            if (tag == null || tag.DontUseData)
                return;

         
            if (IsMySpaltenForm)
            {
                LessonMatrixDataTypeEnum Type = GetDataTypeFromElementSelectionForm(selectionDropDownForm.elementSelectionForm1.GetSelectedIndex());

                if (this.Controller.Settings.ZeilenArt == Type)
                {
                    this.Controller.Settings.ZeilenArt = this.Controller.Settings.SpaltenArt;
                    this.Controller.SwapFilterElements();
                }

                if (Type == LessonMatrixDataTypeEnum.Teachers)
                {
                    this.Controller.Settings.SpaltenArt = LessonMatrixDataTypeEnum.Teachers;
                    this.Controller.TeacherVisibilities = tag.Visibilities[LehrerText];
                }
                else if (Type == LessonMatrixDataTypeEnum.Classes)
                {
                    this.Controller.Settings.SpaltenArt = LessonMatrixDataTypeEnum.Classes;
                    this.Controller.ClassesVisibilities = tag.Visibilities[KlassenText];
                }
                else if (Type == LessonMatrixDataTypeEnum.Subjects)
                {
                    this.Controller.Settings.SpaltenArt = LessonMatrixDataTypeEnum.Subjects;
                    this.Controller.SubjectsVisibilities = tag.Visibilities[FachText];
                }
            }
            else if (IsMyZeilenForm)
            {
                LessonMatrixDataTypeEnum Type = GetDataTypeFromElementSelectionForm(selectionDropDownForm.elementSelectionForm1.GetSelectedIndex());

                if (this.Controller.Settings.SpaltenArt == Type)
                {
                    this.Controller.Settings.SpaltenArt = this.Controller.Settings.ZeilenArt;
                    this.Controller.SwapFilterElements();
                }

                if (Type == LessonMatrixDataTypeEnum.Teachers)
                {
                    this.Controller.Settings.ZeilenArt = LessonMatrixDataTypeEnum.Teachers;
                    this.Controller.TeacherVisibilities = tag.Visibilities[LehrerText];
                }
                else if (Type == LessonMatrixDataTypeEnum.Classes)
                {
                    this.Controller.Settings.ZeilenArt = LessonMatrixDataTypeEnum.Classes;
                    this.Controller.ClassesVisibilities = tag.Visibilities[KlassenText];
                }
                else if (Type == LessonMatrixDataTypeEnum.Subjects)
                {
                    this.Controller.Settings.ZeilenArt = LessonMatrixDataTypeEnum.Subjects;
                    this.Controller.SubjectsVisibilities = tag.Visibilities[FachText];
                }
            }
            this.Controller.NotifiySettingsChanged();
        }

        /// <summary>
        /// Refills the column form from scratch with the controller's current teachers, classes and
        /// subjects and their visibility maps, in that group order.
        /// </summary>
        private void InitSpaltenForm()
        {
            this.SpaltenForm.Elements.Clear();
            this.SpaltenForm.AddElements(this.LehrerText, this.Controller.Teachers,
                this.Controller.TeacherVisibilities);
            this.SpaltenForm.AddElements(this.KlassenText, this.Controller.Classes,
                this.Controller.ClassesVisibilities);
            this.SpaltenForm.AddElements(this.FachText, this.Controller.Subjects,
                this.Controller.SubjectsVisibilities);
        }

        /// <summary>
        /// Same as InitSpaltenForm, for the row form.
        /// </summary>
        private void InitZeilenForm()
        {
            this.ZeilenForm.Elements.Clear();
            this.ZeilenForm.AddElements(this.LehrerText, this.Controller.Teachers, 
                this.Controller.TeacherVisibilities);
            this.ZeilenForm.AddElements(this.KlassenText, this.Controller.Classes, 
                this.Controller.ClassesVisibilities);
            this.ZeilenForm.AddElements(this.FachText, this.Controller.Subjects, 
                this.Controller.SubjectsVisibilities);
        }

        /// <summary>
        /// Applies an edit in the coupling grid. Combo values arrive as tab-separated text, and
        /// only the first part is used. On the blank last row, a non-empty value creates a new line
        /// through the controller. On other rows the value is applied to every selected line; then
        /// the grid is refilled keeping the selection, and the matrix is updated for the lesson.
        /// </summary>
        private void koppGrid_AfterCellEdit(object sender, CellEventArgs e)
        {
            // Edits that finish while the control is being disposed are ignored.
            if (Disposing)
                return;
            int row = e.Row;
            int col = e.Col;

            string[] strs = (this.couplingGrid[row, col] as string)?.Split('\t');

            
            string newValue = "";
            if (strs != null && strs.Count() > 0)
                newValue = strs[0];

            // The last row is the blank entry row appended by PopulateCouplingGrid.
            if (row == this.couplingGrid.Rows - 1)
            {
                if (newValue == null || newValue == "")
                    return;
                ISchedulingUnit sul = GetSelectedLesson();
                CouplingGridInfo.ColumnEnum CompartmentColEnumFromGridIndex =
                    CouplingGridInfo.GetCouplingGridInfo(col);
                ISubject subject = null;
                ITeacher teacher = null;
                // First we have to get the Element corresponding to the cell value
                string sSubject = "";
                if (this.couplingGrid[row, CouplingGridInfo.SubjectColumn] != null)
                    sSubject = (this.couplingGrid[row, CouplingGridInfo.SubjectColumn]).ToString();

                // The subject text in the new row is resolved by exact name; text that names no
                // subject is cleared from the cell. The teacher text below is handled the same
                // way.
                Dictionary<string, ISubject> SubjectsDic =
                        this.Controller.Subjects.ToDictionary(item => item.Name, item => (ISubject)item);

                if (SubjectsDic.ContainsKey(sSubject))
                    subject = SubjectsDic[sSubject];
                else
                    sSubject = "";
                    
                this.couplingGrid[row, CouplingGridInfo.SubjectColumn] = sSubject;

                
                
                string sTeacher = "";
                if (this.couplingGrid[row, CouplingGridInfo.TeacherColumn] != null)
                    sTeacher = (this.couplingGrid[row, CouplingGridInfo.TeacherColumn]).ToString();

                Dictionary<string, ITeacher> TeachersDic =
                        this.Controller.Teachers.ToDictionary(item => item.Name, item => (ITeacher)item);

                if (TeachersDic.ContainsKey(sTeacher))
                    teacher = TeachersDic[sTeacher];
                else
                    sTeacher = "";

                this.couplingGrid[row, CouplingGridInfo.TeacherColumn] = sTeacher;


                
                    // The controller receives the edited column's kind and value, together with
                    // the resolved subject and teacher, which may be null.
                    this.Controller.RequestCreateCouplingLine(CompartmentColEnumFromGridIndex, newValue,
                        subject, teacher);
                
            }
            else
            {
                GridSelection selection = this.couplingGrid.Selection;
                CouplingGridInfo.ColumnEnum CompartmentColEnumFromGridIndex =
                    CouplingGridInfo.GetCouplingGridInfo(col);

                List<ILessonTT> data = new List<ILessonTT>();
                ISchedulingUnit su = null;
                foreach (Range range in selection.SelectedRange)
                {
                    for (int index = range.Row1; index <= range.RowN; ++index)
                    {
                        ILessonTT lessonTt = this.couplingGrid.GetRowData(index) as ILessonTT;
                        if (lessonTt != null)
                        {
                            su = lessonTt.SchedulingUnit;

                            if (newValue != null)
                                data.Add(lessonTt);
                        }
                    }
                }
                this.Controller.RequestChangeCouplingLines(CompartmentColEnumFromGridIndex, newValue, data);
                // su is the lesson of the last selected line; the grid shows a single lesson, so
                // all selected lines share it.
                Controller.NotifyLessonChanged(su);
                this.PopulateCouplingGrid(true);
                Controller.UpdateMatrixGrid(su);
            }
        }

        /// <summary>
        /// Adds the elements to the top combo box through an item provider; a null array is
        /// ignored.
        /// </summary>
        public void AddElementsToComboBox(IElement[] elements)
        {
            if (elements == null)
                return;
            List<IElement> list = new List<IElement>();
            foreach (IElement i in elements)
            {
                list.Add(i);
            }
            this.jalleRia1.AddItems(ComboBoxItemProviderFactory.CreateProvider(elements));
        }

        /// <summary>
        /// A user change of filter mode is stored and announced, then the header checkboxes are
        /// updated.
        /// </summary>
        private void filterCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.InApplyEinstellungen)
                return;
            this.Controller.Settings.FilterModus = this.filterCheckbox.Checked;
            this.Controller.NotifiySettingsChanged();
            this.OnFilterModusChanged();
        }

        /// <summary>
        /// Stores proposal highlighting and repopulates, so cell backgrounds follow the new
        /// setting.
        /// </summary>
        private void vorschlaegeCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.InApplyEinstellungen)
                return;
            this.Controller.Settings.VorschlagFarblich = this.vorschlaegeCheckbox.Checked;
            this.Controller.NotifiySettingsChanged();
            Controller.Populate();
        }

        /// <summary>
        /// Turning filter mode off clears the controller's filter. In both cases every header
        /// checkbox is reset to unchecked and shown only in filter mode, with redraw paused.
        /// </summary>
        private void OnFilterModusChanged()
        {
            this.matrixGrid.SetRedrawOff();
            if (!this.Controller.Settings.FilterModus)
                this.Controller.ClearFilter();
            for (int col = 2; col < this.matrixGrid.Cols; ++col)
            {
                this.matrixGrid.SetColumnHeaderCheckbox(col, false, this.Controller.Settings.FilterModus);
            }
            for (int row = 2; row < this.matrixGrid.Rows; ++row)
            {
                this.matrixGrid.SetRowHeaderCheckbox(row, false, this.Controller.Settings.FilterModus);
            }

            this.matrixGrid.Redraw();

        }

        /// <summary>
        /// Clicking an empty area of the top panel closes the element combo box.
        /// </summary>
        private void panel3_MouseClick(object sender, MouseEventArgs e)
        {
            this.jalleRia1.CloseUp();

        }


        /// <summary>
        /// Bounds-checked raw cell value; null outside the grid.
        /// </summary>
        public object GetCellValue(int Row, int Col)
        {
            if (Row < 0)
                return null;
            if (Row >= this.matrixGrid.Rows)
                return null;

            if (Col < 0)
                return null;
            if (Col >= this.matrixGrid.Cols)
                return null;

            return this.matrixGrid[Row, Col];
        }

        /// <summary>
        /// Text of any cell. Cells before StartRow or StartCol use ToString of whatever they hold.
        /// Data cells use the cell data's ToString or a plain string, and are empty otherwise.
        /// Out-of-range indices give empty.
        /// </summary>
        public string GetCellText(int Row, int Col)
        {
            if (Row < 0)
                return "";
            if (Row >= this.matrixGrid.Rows)
                return "";

            if (Col < 0)
                return "";
            if (Col >= this.matrixGrid.Cols)
                return "";

            if (Row < Controller.StartRow ||
                Col < Controller.StartCol)
            {


                object o = this.matrixGrid[Row, Col];
                if (o != null)
                    return o.ToString();
                return "";
            }

            LessonMatrixCellData o2 = this.matrixGrid[Row, Col] as LessonMatrixCellData;
            if( o2 == null)
            {
                string s = this.matrixGrid[Row, Col] as string;
                if (s != null)
                {
                    return s;
                }
                return "";

            }
            return o2.ToString();
        }

        /// <summary>
        /// A row is printed exactly when it is visible.
        /// </summary>
        public bool IsPrintRow(int iRow)
        {
            if (!IsRowVisible(iRow))
                return false;

            return true;
        }


        /// <summary>
        /// A column is printed exactly when it is visible.
        /// </summary>
        public bool IsPrintCol(int iCol)
        {
            if (!IsColumnVisible(iCol))
                return false;

            return true;
        }


        /// <summary>
        /// Print rows: the controller's total when nothing or a single cell is selected; otherwise
        /// the first range's rows plus the fixed rows. Example: rows 5 to 9 selected give 5 + 2 =
        /// 7.
        /// </summary>
        public int GetMatrixPrintRows()
        {
            GridSelection selection = this.matrixGrid.Selection;
            if(selection.SelectedRange.Count == 0)
                return this.Controller.GetTotalPrintRows();
            if( selection.SelectedRange[0].RowCount == 1 &&
                selection.SelectedRange[0].ColumnCount == 1)
                return this.Controller.GetTotalPrintRows();

            return selection.SelectedRange[0].RowCount + this.matrixGrid.FixedRows;
        }


        /// <summary>
        /// Print columns: like GetMatrixPrintRows, but the range counts only the columns the
        /// controller reports as visible, plus the fixed columns.
        /// </summary>
        public int GetMatrixPrintCols() 
        {
            GridSelection selection = this.matrixGrid.Selection;
            if(selection.SelectedRange.Count == 0)
                return this.Controller.GetTotalPrintCols();
            if( selection.SelectedRange[0].RowCount == 1 &&
                selection.SelectedRange[0].ColumnCount == 1)
                return this.Controller.GetTotalPrintCols();
           

            return this.Controller.GetMatrixVisibleColumnCount(selection.SelectedRange[0].Col1, selection.SelectedRange[0].ColN) 
            + this.matrixGrid.FixedCols;
        }
        internal bool IsMatrixRowVisible(int iRow)
        {
            return this.matrixGrid.IsRowVisible(iRow);
        }

        internal bool IsMatrixColVisible(int iCol)
        {
            return this.matrixGrid.IsColumnVisible(iCol);
        }
        /// <summary>
        /// Pair with ResumeDrawing around bulk matrix updates; ResumeDrawing triggers the repaint.
        /// </summary>
        public void SuspendDrawing()
        {
            this.matrixGrid.SetRedrawOff();
        }

        public void ResumeDrawing()
        {
            this.matrixGrid.Redraw();
        }

        public void SaveCurrentSelection()
        {
            _SelectionSave = this.matrixGrid.Selection;
        }

        /// <summary>
        /// Assigns the object captured by SaveCurrentSelection back to the grid.
        /// </summary>
        public void RestoreSelection()
        {

            this.matrixGrid.Selection = _SelectionSave;
        }

        private void LessonMatrix_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The three click handlers record which grid was clicked last, for Ctrl+E auto-sizing.
        /// </summary>
        private void matrixGrid_MouseClick_1(object sender, MouseEventArgs e)
        {
            m_LastClicked = LessonMatrixGridTypeEnum.Matrix;
        }

        private void lessonGrid_MouseClick(object sender, MouseEventArgs e)
        {
            m_LastClicked = LessonMatrixGridTypeEnum.Lesson;
        }

        private void couplingGrid_MouseClick(object sender, MouseEventArgs e)
        {
            m_LastClicked = LessonMatrixGridTypeEnum.Coupling;

        }

        /// <summary>
        /// Resizing the control re-fits the lower panel through NormalizeLayout.
        /// </summary>
        private void LessonMatrixView_SizeChanged_1(object sender, EventArgs e)
        {
            NormalizeLayout();
        }

        /// <summary>
        /// Besides the designer components, also disposes the controller that the constructor
        /// created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            this.Controller.Dispose();

            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        /// <summary>
        /// Top grid: the element-by-element matrix with fixed header and sum rows and columns.
        /// </summary>
        private UntisSimpleGridC1Flex matrixGrid;
        /// <summary>
        /// Lower left grid: the lessons of the selected matrix cell.
        /// </summary>
        private UntisSimpleGridC1Flex lessonGrid;
        /// <summary>
        /// One drop-down editor shared by both chooser cells; matrixGrid_SetUpEditor swaps its
        /// form.
        /// </summary>
        private GpC1DropDownControl gpC1DropDown;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Lower right grid: the coupling lines of the selected lesson.
        /// </summary>
        private UntisSimpleGridC1Flex couplingGrid;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem lehrervorschlagToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem;
        /// <summary>
        /// Horizontal split: the matrix on top, the lesson and coupling grids below.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// Element combo box in the top panel; finishing a choice there moves the matrix cursor to
        /// the chosen elements.
        /// </summary>
        private CooleComboBox jalleRia1;
        private GpCheckBox filterCheckbox;
        private GpCheckBox vorschlaegeCheckbox;

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridSelection selection = new GridSelection();
            GridSelection selection2 = new GridSelection();
            GridSelection selection3 = new GridSelection();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lessonGrid = new UntisSimpleGridC1Flex();
            this.couplingGrid = new UntisSimpleGridC1Flex();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.vorschlaegeCheckbox = new Fenmelor.Forms.Controls.GpCheckBox();
            this.filterCheckbox = new Fenmelor.Forms.Controls.GpCheckBox();
            this.jalleRia1 = new CooleComboBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.matrixGrid = new UntisSimpleGridC1Flex();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lehrervorschlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gpC1DropDown = new Fenmelor.Forms.Controls.GpC1DropDownControl();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpC1DropDown)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lessonGrid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.couplingGrid);
            this.splitContainer1.Size = new System.Drawing.Size(844, 166);
            this.splitContainer1.SplitterDistance = 112;
            this.splitContainer1.TabIndex = 3;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            this.splitContainer1.SizeChanged += new System.EventHandler(this.splitContainer1_SizeChanged);
            // 
            // lessonGrid
            // 
            this.lessonGrid.AllowMoveCols = true;
            this.lessonGrid.AllowMoveRows = true;
            this.lessonGrid.AllowSorting = true;
            this.lessonGrid.Col = 1;
            this.lessonGrid.Cols = 10;
            this.lessonGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lessonGrid.FixedCols = 1;
            this.lessonGrid.FixedRows = 1;
            this.lessonGrid.FrozenCols = 0;
            this.lessonGrid.FrozenRows = 0;
            this.lessonGrid.Location = new System.Drawing.Point(0, 0);
            this.lessonGrid.Name = "lessonGrid";
            this.lessonGrid.Row = 1;
            this.lessonGrid.Rows = 50;
            this.lessonGrid.Selection = selection;
            this.lessonGrid.Size = new System.Drawing.Size(112, 166);
            this.lessonGrid.TabIndex = 2;
            this.lessonGrid.MouseClick += new Fenmelor.Forms.UntisGrid.MouseEventHandler(this.lessonGrid_MouseClick);
            // 
            // couplingGrid
            // 
            this.couplingGrid.AllowMoveCols = true;
            this.couplingGrid.AllowMoveRows = true;
            this.couplingGrid.AllowSorting = true;
            this.couplingGrid.Col = 1;
            this.couplingGrid.Cols = 10;
            this.couplingGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.couplingGrid.FixedCols = 1;
            this.couplingGrid.FixedRows = 1;
            this.couplingGrid.FrozenCols = 0;
            this.couplingGrid.FrozenRows = 0;
            this.couplingGrid.Location = new System.Drawing.Point(0, 0);
            this.couplingGrid.MinimumSize = new System.Drawing.Size(0, 21);
            this.couplingGrid.Name = "couplingGrid";
            this.couplingGrid.Row = 1;
            this.couplingGrid.Rows = 50;
            this.couplingGrid.Selection = selection2;
            this.couplingGrid.Size = new System.Drawing.Size(728, 166);
            this.couplingGrid.TabIndex = 3;
            this.couplingGrid.AfterCellEdit += new Fenmelor.Forms.UntisGrid.CellEventHandler(this.koppGrid_AfterCellEdit);
            this.couplingGrid.MouseClick += new Fenmelor.Forms.UntisGrid.MouseEventHandler(this.couplingGrid_MouseClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(844, 50);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.vorschlaegeCheckbox);
            this.panel3.Controls.Add(this.filterCheckbox);
            this.panel3.Controls.Add(this.jalleRia1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(844, 58);
            this.panel3.TabIndex = 2;
            this.panel3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseClick);
            // 
            // vorschlaegeCheckbox
            // 
            this.vorschlaegeCheckbox.AutoSize = true;
            this.vorschlaegeCheckbox.iMouseDownPosX = 0;
            this.vorschlaegeCheckbox.iMouseDownPosY = 0;
            this.vorschlaegeCheckbox.Location = new System.Drawing.Point(349, 30);
            this.vorschlaegeCheckbox.Name = "vorschlaegeCheckbox";
            this.vorschlaegeCheckbox.Size = new System.Drawing.Size(154, 17);
            this.vorschlaegeCheckbox.TabIndex = 8;
            this.vorschlaegeCheckbox.Text = "$Vorschlaege hervorheben";
            this.vorschlaegeCheckbox.UseVisualStyleBackColor = true;
            // 
            // filterCheckbox
            // 
            this.filterCheckbox.AutoSize = true;
            this.filterCheckbox.iMouseDownPosX = 0;
            this.filterCheckbox.iMouseDownPosY = 0;
            this.filterCheckbox.Location = new System.Drawing.Point(349, 10);
            this.filterCheckbox.Name = "filterCheckbox";
            this.filterCheckbox.Size = new System.Drawing.Size(54, 17);
            this.filterCheckbox.TabIndex = 7;
            this.filterCheckbox.Text = "$Filter";
            this.filterCheckbox.UseVisualStyleBackColor = true;
            // 
            // jalleRia1
            // 
            this.jalleRia1.ArrowKeyOpensForm = true;
            this.jalleRia1.ComboBoxText = "";
            this.jalleRia1.DefaultLabelVisible = true;
            this.jalleRia1.DisplayNameOption = CooleComboBoxDisplayNameEnum.ShortName;
            this.jalleRia1.DisposeFormOnFinishEdit = false;
            this.jalleRia1.EditSelLength = 0;
            this.jalleRia1.EditSelStart = 0;
            this.jalleRia1.InternalText = "";
            this.jalleRia1.Location = new System.Drawing.Point(16, 14);
            this.jalleRia1.MinSelectCountDisplayCross = 1;
            this.jalleRia1.Name = "jalleRia1";
            this.jalleRia1.PictureBoxCrossEnabled = true;
            this.jalleRia1.PictureBoxEnabled = true;
            this.jalleRia1.PictureBoxSpyglassEnabled = true;
            this.jalleRia1.ReturnDisplayNameForGrid = false;
            this.jalleRia1.SelectionMode = CooleComboBoxSelectionModeEnum.Multiple;
            this.jalleRia1.Size = new System.Drawing.Size(168, 21);
            this.jalleRia1.TabIndex = 14;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.splitContainer2);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 50);
            this.panel6.MinimumSize = new System.Drawing.Size(586, 169);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(844, 339);
            this.panel6.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.matrixGrid);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new System.Drawing.Size(844, 339);
            this.splitContainer2.SplitterDistance = 169;
            this.splitContainer2.TabIndex = 10;
            // 
            // matrixGrid
            // 
            this.matrixGrid.AllowMoveCols = true;
            this.matrixGrid.AllowMoveRows = true;
            this.matrixGrid.AllowSorting = true;
            this.matrixGrid.Col = 1;
            this.matrixGrid.Cols = 10;
            this.matrixGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.matrixGrid.FixedCols = 1;
            this.matrixGrid.FixedRows = 1;
            this.matrixGrid.FrozenCols = 0;
            this.matrixGrid.FrozenRows = 0;
            this.matrixGrid.Location = new System.Drawing.Point(0, 0);
            this.matrixGrid.Name = "matrixGrid";
            this.matrixGrid.Row = 1;
            this.matrixGrid.Rows = 50;
            this.matrixGrid.Selection = selection3;
            this.matrixGrid.Size = new System.Drawing.Size(844, 169);
            this.matrixGrid.TabIndex = 1;
            this.matrixGrid.MouseClick += new Fenmelor.Forms.UntisGrid.MouseEventHandler(this.matrixGrid_MouseClick_1);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lehrervorschlagToolStripMenuItem,
            this.löschenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(159, 48);
            // 
            // lehrervorschlagToolStripMenuItem
            // 
            this.lehrervorschlagToolStripMenuItem.Name = "lehrervorschlagToolStripMenuItem";
            this.lehrervorschlagToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.lehrervorschlagToolStripMenuItem.Text = "Lehrervorschlag";
            this.lehrervorschlagToolStripMenuItem.Click += new System.EventHandler(this.lehrervorschlagToolStripMenuItem_Click);
            // 
            // löschenToolStripMenuItem
            // 
            this.löschenToolStripMenuItem.Name = "löschenToolStripMenuItem";
            this.löschenToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.löschenToolStripMenuItem.Text = "Löschen";
            this.löschenToolStripMenuItem.Click += new System.EventHandler(this.löschenToolStripMenuItem_Click);
            // 
            // gpC1DropDown
            // 
            this.gpC1DropDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gpC1DropDown.DropDownFormClassName = "Fenmelor.ElementSelectionDropDownForm";
            this.gpC1DropDown.Enabled = true;
            this.gpC1DropDown.ImagePadding = new System.Windows.Forms.Padding(0);
            this.gpC1DropDown.Location = new System.Drawing.Point(0, 0);
            this.gpC1DropDown.Name = "gpC1DropDown";
            this.gpC1DropDown.Size = new System.Drawing.Size(23, 18);
            this.gpC1DropDown.TabIndex = 4;
            this.gpC1DropDown.Tag = null;
            this.gpC1DropDown.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.gpC1DropDown.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.gpC1DropDown.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.gpC1DropDown.DropDownOpened += new System.EventHandler(this.gpC1DropDownControl1_DropDownOpened);
            this.gpC1DropDown.ValueChanged += new System.EventHandler(this.gpC1DropDown_ValueChanged);
            // 
            // LessonMatrixView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel2);
            this.Name = "LessonMatrixView";
            this.Size = new System.Drawing.Size(844, 389);
            this.Load += new System.EventHandler(this.LessonMatrix_Load);
            this.SizeChanged += new System.EventHandler(this.LessonMatrixView_SizeChanged_1);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpC1DropDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

    

    }
