/*
 * Builds a planning control around three grids: matrixGrid is the main matrix with two fixed
 * header rows and columns, untGrid lists lessons and koppGrid edits coupling rows through
 * per-column JalleRia pickers. The constructor must run in its fixed order: it sets texts,
 * defaults and event handlers, then initializes the three grids, then creates the default settings
 * object. Settings, compare mode and the sum row and column flags are applied through property
 * setters, and each setter immediately changes the grids or layout. Cell edits, drop-down closes
 * and lesson entity notifications come back into the control through the handlers attached in the
 * constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Lingua;
using Fenmelor.Notification;
using C1.Win.C1Input;

namespace Fenmelor.Forms.Controls
{
    public partial class UntMatrix : UntisUserControl
    {
        public const string CUSTOM_NOTIFICATION_EINSTELLUNGEN_CHANGED = "CUSTOM_NOTIFICATION_EINSTELLUNGEN_CHANGED";

        protected const int UNTMATRIX_HOEHEFILTER = 15;

        /// <summary>
        /// Same numeric value as the Win32 WM_KEYDOWN window message identifier.
        /// </summary>
        protected const int WM_KEYDOWN = 0x0100;

        private IElement[] m_classes;

        private IElement[] m_teacher;

        private IElement[] m_subjects;

        /// <summary>
        /// The three visibility maps are keyed by string and are created empty in the constructor.
        /// </summary>
        private Dictionary<string, bool> m_bTeacherVisibility;

        private Dictionary<string, bool> m_bClassesVisibility;

        private Dictionary<string, bool> m_bSubjectsVisibility;

        /// <summary>
        /// Both sum flags start as true in the constructor, which writes the fields directly, so
        /// the hiding logic in the property setters does not run at construction.
        /// </summary>
        private bool m_bSumRowActive;

        private bool m_bSumColActive;

        private string m_bezeichnungKlasse;

        private string m_bezeichnungLehrer;

        private string m_bezeichnungFach;

        /// <summary>
        /// The constructor writes this backing field directly instead of using the Einstellungen
        /// setter, so ApplyEinstellungen is not called while the grids are still being built.
        /// </summary>
        private UntMatrixEinstellungen _Einstellungen;

        protected bool _CompareMode;

        /// <summary>
        /// The filter lists are created empty in the constructor, while the visible and new-visible
        /// lists below remain null after construction until something assigns them.
        /// </summary>
        protected List<IElement> FilterRowElements;

        protected List<IElement> FilterColumnElements;

        protected List<IElement> VisibleRowElements;

        protected List<IElement> VisibleColumnElements;

        protected List<IElement> NewVisibleRowElements;

        protected List<IElement> NewVisibleColumnElements;

        /// <summary>
        /// Maps a koppGrid column index (boxed int) to the JalleRia editor created for that column
        /// by InitKoppGridEditor; a second call for the same column replaces the entry.
        /// </summary>
        protected Hashtable MapCooleComboBoxes;

        private IContainer components;

        private Panel panel2;

        private Panel panel3;

        private Panel panel6;

        private UntisSimpleGridC1Flex matrixGrid;

        private UntisSimpleGridC1Flex untGrid;

        private GpC1DropDownControl gpC1DropDown;

        private SplitContainer splitContainer1;

        private UntisSimpleGridC1Flex koppGrid;

        private ContextMenuStrip contextMenuStrip1;

        private ToolStripMenuItem lehrervorschlagToolStripMenuItem;

        private ToolStripMenuItem löschenToolStripMenuItem;

        private SplitContainer splitContainer2;

        private JalleRia jalleRia1;

        private GpCheckBox filterCheckbox;

        private GpCheckBox vorschlaegeCheckbox;

        #region Tabellengröße

        /// <summary>
        /// Both axis types start as UNDEFINED in the constructor and can only be changed from
        /// inside this class.
        /// </summary>
        public UntMatrix.EntityType HoricontalType { get; private set; }

        public UntMatrix.EntityType VerticalType { get; private set; }

        /// <summary>
        /// Every assignment reruns ApplyEinstellungen, even when the same instance is assigned
        /// again, and a null value is passed on unchanged.
        /// </summary>
        public UntMatrixEinstellungen Einstellungen
        {
            get
            {
                return this._Einstellungen;
            }
            set
            {
                this._Einstellungen = value;
                this.ApplyEinstellungen();
            }
        }

        private ElementSelectionDropDownForm ZeilenForm { get; set; }

        private ElementSelectionDropDownForm SpaltenForm { get; set; }
        
        private string LehrerText { get; set; }

        private string KlassenText { get; set; }

        private string FachText { get; set; }

        /// <summary>
        /// Row 1 is the second fixed row of matrixGrid; true blanks its cell text from column 1
        /// onward and false shows it again, with column 0 left untouched. The loop reads the
        /// current Cols, so columns added later are not covered until the setter runs again.
        /// </summary>
        public bool SumRowActive
        {
            get
            {
                return this.m_bSumRowActive;
            }
            set
            {
                this.m_bSumRowActive = value;
                if (value)
                {
                    for (int i = 1; i < this.matrixGrid.Cols; i++)
                    {
                        this.matrixGrid.HideCellText(1, i);
                    }
                    return;
                }
                for (int j = 1; j < this.matrixGrid.Cols; j++)
                {
                    this.matrixGrid.ShowCellText(1, j);
                }
            }
        }

        /// <summary>
        /// True hides column 1, the second fixed column of matrixGrid, entirely; false makes it
        /// visible again.
        /// </summary>
        public bool SumColumnActive
        {
            get
            {
                return this.m_bSumColActive;
            }
            set
            {
                this.m_bSumColActive = value;
                if (value)
                {
                    this.matrixGrid.HideCol(1);
                    return;
                }
                this.matrixGrid.ShowCol(1);
            }
        }

        /// <summary>
        /// Matches FixedRows = 2 in InitMatrixGrid, so data rows start at index 2; StartCol below
        /// matches FixedCols the same way.
        /// </summary>
        public int StartRow
        {
            get
            {
                return 2;
            }
        }

        public int StartCol
        {
            get
            {
                return 2;
            }
        }

        public Color ProposalExistsColor
        {
            get
            {
                return Color.LightGreen;
            }
        }

        /// <summary>
        /// Built in the constructor as "N" plus the user's decimal-digit option; for example, 2
        /// gives "N2", the .NET standard numeric format with two decimals.
        /// </summary>
        public string DecimalFormat { get; set; }

        protected bool CanNotify { get; set; }

        #endregion

        #region EditedProperties

        protected bool InApplyEinstellungen { get; set; }

        #endregion

        /// <summary>
        /// ShowYearlyPeriods is set to false before InitUntGrid, so untGrid is created with two
        /// columns. ExpressMode and _CompareMode are still false when InitMatrixGrid calls
        /// SetHeaderEditors, so the header editors are installed here. Setting ExpressMode
        /// afterwards does not remove them.
        /// </summary>
        public UntMatrix()
        {
            this.InitializeComponent();
            this.InitTexte();
            this.ZeilenForm = new ElementSelectionDropDownForm();
            this.SpaltenForm = new ElementSelectionDropDownForm();
            // Localized captions are fetched from LingNet by text id and kept for later use.
            this.LehrerText = LingNet.Instance.Txt(1052, 2);
            this.KlassenText = LingNet.Instance.Txt(1051, 2);
            this.FachText = LingNet.Instance.Txt(1053, 2);
            this.ShowYearlyPeriods = false;
            this.m_bSumRowActive = true;
            this.m_bSumColActive = true;
            this.m_bSubjectsVisibility = new Dictionary<string, bool>();
            this.m_bTeacherVisibility = new Dictionary<string, bool>();
            this.m_bClassesVisibility = new Dictionary<string, bool>();
            this.MapCooleComboBoxes = new Hashtable();
            base.BackColor = ColorStore.ThemeBkColor;
            this.CanNotify = true;
            this.HoricontalType = UntMatrix.EntityType.UNDEFINED;
            this.VerticalType = UntMatrix.EntityType.UNDEFINED;
            // By default the column selector starts on teachers and the row selector on classes.
            this.SpaltenForm.SelectedType = LessonMatrixDataTypeEnum.Teachers;
            this.ZeilenForm.SelectedType = LessonMatrixDataTypeEnum.Classes;
            this.gpC1DropDown.DropDownClosed += this.gpC1DropDown_DropDownClosed;
            // The control subscribes to its own public event, so OnMatrixCellDataChanged runs
            // whenever the event is raised, alongside any outside subscribers.
            this.MatrixCellDataChanged += this.OnMatrixCellDataChanged;
            this.filterCheckbox.CheckedChanged += this.filterCheckbox_CheckedChanged;
            this.vorschlaegeCheckbox.CheckedChanged += this.vorschlaegeCheckbox_CheckedChanged;
            this.InitMatrixGrid();
            this.InitUntGrid();
            this.InitKoppGrid();
            this._Einstellungen = new UntMatrixEinstellungen();
            this._Einstellungen.Zellen = UntMatrixEinstellungen.ZellenEnum.WST_ANZEIGEN;
            this.FilterRowElements = new List<IElement>();
            this.FilterColumnElements = new List<IElement>();
            this.InApplyEinstellungen = false;
            this.ExpressMode = false;
            this._CompareMode = false;
            // Reads the decimal-digit count from the user settings. The value feeds DecimalFormat
            // below.
            int decimalDigits = ObjectContext.NativeWrappers.UserSettings.ReadOption<int>("ValueCalculation", "DecimalDigits");
            this.DecimalFormat = string.Concat(new object[]
            {
                "N", 
                decimalDigits
            });
            this.jalleRia1.FinishedEdit += this.jalleRia1_FinishedEdit;
            // Lesson entity changes reported through NotificationCenter reach OnEntityChanged.
            NotificationCenter.Instance.SubscribeEntityNotifications(new EntityChangedEventHandler(this.OnEntityChanged), typeof(ILesson));
            splitContainer2.SizeChanged += splitContainer2_SizeChanged;
        }

        /// <summary>
        /// Keeps the splitter inside the control when the distance exceeds the control height. For
        /// example, Height 300 with a distance of 350 becomes 280. If the height is below 20,
        /// Math.Max clamps the distance to 0.
        /// </summary>
        private void splitContainer2_SizeChanged(object sender, EventArgs e)
        {
            if (this.splitContainer2.SplitterDistance > this.Height)
            {
                this.splitContainer2.SplitterDistance = Math.Max(this.Height - 20, 0);
            }
        }

        private void InitTexte()
        {
            this.filterCheckbox.Text = LingNet.Instance.Txt(61135, 1);
            this.vorschlaegeCheckbox.Text = LingNet.Instance.Txt(19949);
            this.lehrervorschlagToolStripMenuItem.Text = LingNet.Instance.Txt(6602, 1);
            this.löschenToolStripMenuItem.Text = LingNet.Instance.Txt(9038, 1);
        }

        /// <summary>
        /// Read when InitUntGrid runs to decide between two and three untGrid columns and whether
        /// the yearly-periods column is formatted.
        /// </summary>
        public bool ShowYearlyPeriods { get; set; }

        #region GridInit

        /// <summary>
        /// With 2 fixed rows and columns, Cols = 5 leaves three data columns and Rows = 2 leaves no
        /// data rows at first. Cell (1,1) is the corner where the second fixed row and second fixed
        /// column meet, and it gets the centered "S" text. Column 0 is typed as integer so sorting
        /// orders it numerically.
        /// </summary>
        private void InitMatrixGrid()
        {
            this.matrixGrid.FixedCols = 2;
            this.matrixGrid.FixedRows = 2;
            this.matrixGrid.Cols = 5;
            this.matrixGrid.Rows = 2;
            this.matrixGrid.SetCellText(1, 1, "S", "Symbol", true, -1);
            this.matrixGrid.SetCellAlignment(1, 1, AlignmentSettings.Center);
            this.matrixGrid.MouseClick += this.matrixGrid_MouseClick;
            this.matrixGrid.DoubleClick += this.matrixGrid_DoubleClick;
            this.matrixGrid.MouseDown += this.matrixGrid_MouseDown;
            this.matrixGrid.BeforeCellEdit += this.matrixGrid_BeforeCellEdit;
            this.matrixGrid.AfterCellEdit += this.matrixGrid_AfterCellEdit;
            this.matrixGrid.CellButtonClick += this.matrixGrid_CellButtonClick;
            this.matrixGrid.AfterResizeColumn += this.matrixGrid_AfterResizeColumn;
            this.matrixGrid.BeforeResizeColumn += this.matrixGrid_BeforeResizeColumn;
            this.matrixGrid.SetUpEditor += this.matrixGrid_SetUpEditor;
            this.matrixGrid.AfterHeaderCheckboxChanged += this.matrixGrid_AfterHeaderCheckboxChanged;
            this.matrixGrid.AfterSelectionChanged += this.matrixGrid_AfterSelectionChanged;
            ColorStore.GridColors.ApplyToGridAppearance(this.matrixGrid.GridAppearance);
            this.matrixGrid.GridAppearance.UseSelectedRowBackgroundColor = false;
            this.matrixGrid.GridAppearance.UseSelectedCellBackgroundColor = true;
            this.matrixGrid.SetSelectionMode(SelectionModeSettings.Free);
            this.matrixGrid.SetColumnDataType(0, DataType.Integer);
            this.matrixGrid.AllowSorting = true;
            this.SetHeaderEditors();
        }

        private void InitKoppGrid()
        {
            // Selection runs in ListBox mode, and sorting and column moves are turned off, so
            // koppGrid column indexes stay fixed for the editors mapped to them.
            this.SetKoppGridInfo(12);
            this.koppGrid.AllowSorting = false;
            this.koppGrid.AllowMoveCols = false;
            this.koppGrid.AfterSelectionChanged += this.koppGrid_AfterSelectionChanged;
            this.koppGrid.BeforeCellEdit += this.koppGrid_BeforeCellEdit;
            this.koppGrid.SetUpEditor += this.koppGrid_SetUpEditor;
            this.koppGrid.StartCellEdit += this.koppGrid_StartCellEdit;
            this.koppGrid.CellClick += this.koppGrid_CellClick;
            this.koppGrid.MouseDown += this.koppGrid_MouseDown;
            this.koppGrid.SetSelectionMode(SelectionModeSettings.ListBox);
            this.InitKoppGridEditors();
        }

        /// <summary>
        /// The column layout is 0 teacher, 1 subject, 2 class, and 3 and 4 rooms. Each column gets
        /// its own editor instance, even the two room columns.
        /// </summary>
        private void InitKoppGridEditors()
        {
            this.InitKoppGridEditor<ITeacher>(0);
            this.InitKoppGridEditor<IClass>(2);
            this.InitKoppGridEditor<ISubject>(1);
            this.InitKoppGridEditor<IRoom>(3);
            this.InitKoppGridEditor<IRoom>(4);
        }

        /// <summary>
        /// Builds the item sources for one column. ISubject uses the subject list. Every other type
        /// uses the schedulable resources of T, and IRoom also adds room groups. Teacher and
        /// subject columns become single-select, while class and room columns keep the JalleRia
        /// default selection mode. The finished editor is set on koppGrid and recorded in
        /// MapCooleComboBoxes.
        /// </summary>
        private void InitKoppGridEditor<T>(int Col)
        {
            IComboBoxItemProvider subjects = null;
            IComboBoxItemProvider groups = null;
            IComboBoxItemProvider roomGroups = null;
            if (typeof(T) == typeof(ISubject))
            {
                subjects = ComboBoxItemProviderFactory.CreateProvider(ObjectContext.NativeWrappers.Subjects);
            }
            else
            {
                // Cast<IElement> is lazy, so an item that is not an IElement throws
                // InvalidCastException only when the provider enumerates the sequence.
                groups = ComboBoxItemProviderFactory.CreateProvider(((IEnumerable)ObjectContext.NativeWrappers.GetSchedulableResources<T>()).Cast<IElement>());
                if (typeof(T) == typeof(IRoom))
                {
                    roomGroups = ComboBoxItemProviderFactory.CreateProvider(ObjectContext.NativeWrappers.RoomGroups);
                }
            }
            JalleRia field = new JalleRia();
            if (subjects != null)
            {
                field.AddElements(subjects);
            }
            if (groups != null)
            {
                field.AddElements(groups);
            }
            if (roomGroups != null)
            {
                field.AddElements(roomGroups);
            }
            if (typeof(T) != typeof(IClass) && typeof(T) != typeof(IRoom) && typeof(T) != typeof(IRoomGroup))
            {
                field.SelectionMode = SelectionMode.SINGLESELECT;
            }
            // Room columns show both rooms and room groups; every other column shows only the type
            // T.
            if (typeof(T) == typeof(IRoom))
            {
                List<Type> visibleTypes = new List<Type>();
                visibleTypes.Add(typeof(IRoom));
                visibleTypes.Add(typeof(IRoomGroup));
                field.SetVisibleTypes(visibleTypes);
            }
            else
            {
                field.SetVisibleType(typeof(T));
            }
            field.PictureBoxEnabled = false;
            // The picker form is disposed when an edit finishes, so each edit works with a new
            // form.
            field.DisposeFormOnFinishEdit = true;
            this.koppGrid.SetColumnEditor(Col, field);
            this.MapCooleComboBoxes[Col] = field;
        }

        /// <summary>
        /// Moving columns and sorting are turned off, so the UntGridColumns indexes keep pointing
        /// at the same data.
        /// </summary>
        private void InitUntGrid()
        {
            this.untGrid.AllowMoveCols = false;
            this.untGrid.MouseClick += this.untGrid_MouseClick;
            this.untGrid.AfterSelectionChanged += this.untGrid_AfterSelectionChanged;
            this.untGrid.BeforeCellEdit += this.untGrid_BeforeCellEdit;
            this.untGrid.AfterCellEdit += this.untGrid_AfterCellEdit;
            this.untGrid.Cols = 2;
            if (this.ShowYearlyPeriods)
            {
                this.untGrid.Cols = 3;
            }
            this.untGrid.Rows = 2;
            this.untGrid.AllowSorting = false;
            this.untGrid.SetColumnDataType(UntGridColumns.LessonNumber, DataType.Integer);
            this.untGrid.SetColumnAlignment(UntGridColumns.LessonNumber, AlignmentSettings.Right);
            this.untGrid.SetColumnDataType(UntGridColumns.WeeklyPeriods, DataType.Integer);
            this.untGrid.SetColumnAlignment(UntGridColumns.WeeklyPeriods, AlignmentSettings.Right);
            if (this.ShowYearlyPeriods)
            {
                this.untGrid.SetColumnDataType(UntGridColumns.YearlyPeriods, DataType.Integer);
                this.untGrid.SetColumnAlignment(UntGridColumns.YearlyPeriods, AlignmentSettings.Right);
            }
        }

        /// <summary>
        /// In express or compare mode, no header editors are installed and the method returns
        /// early. Otherwise the shared gpC1DropDown becomes the editor for cell (0,1) and cell
        /// (1,0), the two header cells used to pick the axis types, and cell buttons stay visible
        /// for index 0 and 1.
        /// </summary>
        private void SetHeaderEditors()
        {
            if (this.ExpressMode || this.CompareMode)
            {
                return;
            }
            this.matrixGrid.SetCellEditor(0, 1, this.gpC1DropDown);
            this.matrixGrid.SetCellEditor(1, 0, this.gpC1DropDown);
            this.matrixGrid.SetShowCellButtons(0, ShowCellButtonSettings.Always);
            this.matrixGrid.SetShowCellButtons(1, ShowCellButtonSettings.Always);
        }

        #endregion

        /// <summary>
        /// True collapses the lower panel of splitContainer2 and disables both checkboxes. False
        /// restores them and clears CompareInfo before repopulating. Both paths end in
        /// PopulateMatrixNormal, so every assignment rebuilds the matrix, even when the value is
        /// unchanged.
        /// </summary>
        public bool CompareMode
        {
            get
            {
                return this._CompareMode;
            }
            set
            {
                this._CompareMode = value;
                if (value)
                {
                    this.splitContainer2.Panel2Collapsed = true;
                    this.filterCheckbox.Enabled = false;
                    this.vorschlaegeCheckbox.Enabled = false;
                }
                else
                {
                    this.splitContainer2.Panel2Collapsed = false;
                    this.filterCheckbox.Enabled = true;
                    this.vorschlaegeCheckbox.Enabled = true;
                    this.CompareInfo = null;
                }
                this.PopulateMatrixNormal();
            }
        }

        protected UntMatrixCompareInfo CompareInfo { get; set; }

        public UntMatrixCompareEinstellungen CompareEinstellungen { get; set; }

        #region Events

        /// <summary>
        /// MatrixCellDataChanged always has at least one handler, because the constructor attaches
        /// OnMatrixCellDataChanged to it.
        /// </summary>
        public event UntMatrix.MatrixCellDataChangedEventHandler MatrixCellDataChanged;

        public event UntMatrix.ContextMenuClickedEventHandler ContextMenuClicked;

        public event UntMatrix.UnterrichtCreatedEventHandler UnterrichtCreated;

        public event UntMatrix.KopplungCreatedEventHandler KopplungCreated;

        public event UntMatrix.KopplungenDeletedEventHandler KopplungenDeleted;

        public event UntMatrix.KopplungChangedEventHandler KopplungChanged;

        public event UntMatrix.ProposalRequestedEventHandler ProposalRequested;

        #endregion

        /// <summary>
        /// Read by SetHeaderEditors; when true at that point, the header drop-down editors are not
        /// installed.
        /// </summary>
        public bool ExpressMode { get; set; }
    }
}
