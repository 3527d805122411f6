using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Fenmelor.Forms.UntisGrid
{
    /// <summary>
    /// Inclusive cell range. RowCount and ColumnCount count both ends, so Row1=2, RowN=4 gives 3
    /// rows. Nothing orders the corners; if RowN &lt; Row1 the counts come out zero or negative.
    /// </summary>
    public struct Range
    {
        public int Row1;
        public int Col1;
        public int RowN;
        public int ColN;

        /// <summary>
        /// RowN - Row1 + 1; a single-cell range (Row1 == RowN) yields 1.
        /// </summary>
        public int RowCount
        {
            get { return RowN - Row1 + 1; }
        }
        public int ColumnCount
        {
            get { return ColN - Col1 + 1; }
        }
    }

    /// <summary>
    /// A selection held as a list of ranges, so several disjoint blocks can be selected at once.
    /// </summary>
    public class GridSelection
    {
        /// <summary>
        /// Empty means no ranges at all; a range with zero or negative extent still counts as a
        /// selection.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return SelectedRange.Count == 0;
            }
        }
        /// <summary>
        /// Public mutable list. Range is a struct, so changing a field on an element read from this
        /// list does not change the stored element; replace it through the indexer instead.
        /// </summary>
        public List<Range> SelectedRange;

        public GridSelection()
        {
            SelectedRange = new List<Range>();
        }
    }

    public class CellControlContainer
    {
        public Control CellControl { get; set; }

        public CellControlContainer(Control control)
        {
            CellControl = control;
        }
    }

    /// <summary>
    /// Maps an int key to the container holding that cell's control.
    /// </summary>
    public class CellControlsDictionary : Dictionary<int, CellControlContainer>
    {
        public CellControlsDictionary() { }
    }

    /// <summary>
    /// Extra data kept per row or column: hosted controls, cell button mode and HTML rendering
    /// flag.
    /// </summary>
    public class RowColUserData
    {
        public List<Control> ControlList { get; private set; }

        /// <summary>
        /// Gets or sets the ShowCellButton value of the RowColUserData class.
        /// </summary>
        public ShowCellButtonSettings ShowCellButton { get; set; }
        public bool RenderAsHtml { get; set; }

        /// <summary>
        /// Defaults: no controls, cell button shown on focus, plain-text rendering.
        /// </summary>
        public RowColUserData()
        {
            ControlList = new List<Control>();
            ShowCellButton = ShowCellButtonSettings.Focus;
            RenderAsHtml = false;
        }

        /// <summary>
        /// Skips a control whose hash code matches one already in the list, so adding the same
        /// control twice keeps one entry. Controls with distinct identities that happen to share a
        /// hash code are also skipped.
        /// </summary>
        public void AddControl(Control control)
        {
            if ( ControlList.Find(delegate(Control c) { return c.GetHashCode() == control.GetHashCode(); }) != null)
            {
                return;
            }
            ControlList.Add(control);
        }
        
        /// <summary>
        /// Empties the list without disposing the controls or detaching them from any parent.
        /// </summary>
        public void RemoveAllControls()
        {
            ControlList.RemoveAll(delegate(Control c) { return true; });
        }
    }


    /// <summary>
    /// Represents a user interface control that hosts a two dimensional table which is constructed out of columns and rows with a user interface inspired from Untis.
    /// </summary>
    public abstract class UntisSimpleGrid : UserControl
    {
        /// <summary>
        /// Gets or sets the index of the selected row in the control
        /// </summary>
        public abstract int Row { get; set; }

        /// <summary>
        /// Gets or sets the index of the selected column in the control
        /// </summary>
        public abstract int Col { get; set; }

        /// <summary>
        /// Gets or sets the number of rows in the control
        /// </summary>
        public abstract int Rows { get; set; }

        /// <summary>
        /// Gets or sets the number of columns in the control
        /// </summary>
        public abstract int Cols { get; set; }

        /// <summary>
        /// Gets the number of rows that can be displayed on the visible part of the control
        /// </summary>
        public abstract int VisibleRows { get; }

        /// <summary>
        /// Gets the number of columns that can be displayed on the visible part of the control
        /// </summary>
        public abstract int VisibleCols { get; }

        /// <summary>
        /// Gets or sets the number of fixed rows in the control. Fixed rows are the ones with the headers.
        /// </summary>
        public abstract int FixedRows { get; set; }

        /// <summary>
        /// Gets or sets the number of fixed columns in the control. Fixed columns are the ones with the headers.
        /// </summary>
        public abstract int FixedCols { get; set; }

        /// <summary>
        /// Gets or sets the number of frozen rows in the control
        /// </summary>
        public abstract int FrozenRows { get; set; }

        /// <summary>
        /// Gets or sets the number of frozen columns in the control
        /// </summary>
        public abstract int FrozenCols { get; set; }

        /// <summary>
        /// Gets the index of the row the mouse is currently hovering over in the control
        /// </summary>
        public abstract int MouseRow { get; }

        /// <summary>
        /// Gets the index of the column the mouse is currently hovering over in the control
        /// </summary>
        public abstract int MouseCol { get; }

        /// <summary>
        /// Indexer method to easily set/get the value of a specific cell inside the control
        /// </summary>
        /// <param name="i">Index of the row</param>
        /// <param name="j">Index of the column</param>
        public abstract object this[int i, int j] { get; set; }

        /// <summary>
        /// Gets the true height of the control, in pixels. Rows that are out of the visible part are also counted.
        /// </summary>
        public abstract int TrueHeight { get; }

        /// <summary>
        /// Gets the true width of the control, in pixels. Columns that are out of the visible part are also counted.
        /// </summary>
        public abstract int TrueWidth { get; }

        /// <summary>
        /// Gets or sets the selections in the grid
        /// </summary>
        public abstract GridSelection Selection { get; set; }

        /// <summary>
        /// Gets or sets whether the control allows clicking into the column headers and thus sorting or not
        /// </summary>
        public abstract bool AllowSorting { get; set; }
        /// <summary>
        /// Gets or sets whether the control allows to move rows via drag and drop by clicking into the row headers
        /// </summary>
        public abstract bool AllowMoveRows { get; set; }
        /// <summary>
        /// Gets or sets whether the control allows to move columns via drag and drop by clicking into the column headers
        /// </summary>
        public abstract bool AllowMoveCols { get; set; }

        /// <summary>
        /// Sizes the specified column to display its entire contents.
        /// </summary>
        /// <param name="iCol">Index of the column</param>
        /// <param name="bWithHeader">If true, the text in the column header is also taken into account</param>
        /// <returns>The new width of the column</returns>
        public abstract int AutoSizeColumn(int iCol, bool bWithHeader);

        /// <summary>
        /// Sizes the specified column to display its entire contents.
        /// </summary>
        /// <param name="iCol">Index of the column</param>
        /// <param name="bWithHeader">If true, the text in the column header is also taken into account</param>
        /// <param name="bWithCellEditors">If true, cell editors also added to autofit width</param>
        /// <returns>The new width of the column</returns>
        public abstract int AutoSizeColumn(int iCol, bool bWithHeader, bool bWithCellEditors);

        /// <summary>
        /// Changes the font of the whole control
        /// </summary>
        /// <param name="FontName">The name of the new font. Use standard .NET names for the font families</param>
        /// <param name="bBold">True if the font should be bold, false if not</param>
        /// <param name="Size">The size of the font. Use standard .NET meaning for sizes.</param>
        public abstract void ChangeFont(string FontName, bool bBold, int Size);

        /// <summary>
        /// Changes the font of the whole control
        /// </summary>
        /// <param name="font">System.Drawing.Font object containing the font to change to</param>
        public abstract void ChangeFont(Font font);

        /// <summary>
        /// Clears the whole grid control and removes every row and every column of the grid.
        /// </summary>
        public abstract void Clear();

        /// <summary>
        /// Initializes the grid with default values configuring its look and various other options via code.
        /// </summary>
        public abstract void DefaultInit();

        /// <summary>
        /// Gets the editor control for the specified cell
        /// </summary>
        /// <param name="iRow">Index of the row</param>
        /// <param name="iCol">Index of the column</param>
        public abstract Control GetCellEditor(int iRow, int iCol);

        /// <summary>
        /// Gets the data object of the specified row
        /// </summary>
        /// <param name="iRow">Index of the row</param>
        public abstract object GetRowData(int iRow);

        /// <summary>
        /// Gets whether the specified column is visible or not
        /// </summary>
        /// <param name="iCol">Index of the column</param>
        /// <returns>True if visible, false if not</returns>
        public abstract bool IsColumnVisible(int iCol);

        /// <summary>
        /// Gets whether the specified row is visible or not
        /// </summary>
        /// <param name="iRow">Index of the row</param>
        /// <returns>True if visible, false if not</returns>
        public abstract bool IsRowVisible(int iRow);

        /// <summary>
        /// Redraws the control. Needs to be invoked if any values that influence how the uer interface looks are changed after InitializeComponent() was called, however,
        /// the UserControl base class with its autolayout features are probably already taking care of this when possible.
        /// </summary>
        public abstract void Redraw();

        /// <summary>
        /// Removes the specified column from the grid
        /// </summary>
        /// <param name="iCol">Index of the column</param>
        public abstract void RemoveColumn(int iCol);

        /// <summary>
        /// Removes the specified row from the grid
        /// </summary>
        /// <param name="iRow">Index of the row</param>
        public abstract void RemoveRow(int iRow);

        /// <summary>
        /// Resets the border of the specified cell to the one set for the cell's row or column from the UntisGridAppearance.
        /// </summary>
        /// <param name="iRow">Index of the row</param>
        /// <param name="iCol">Index of the column</param>
        public abstract void ResetCellBorder(int iRow, int iCol);

        /// <summary>
        /// Hides and disables all check box header controls of the columns
        /// </summary>
        public abstract void ResetColumnHeaderCheckboxes();

        /// <summary>
        /// Hides and disables all check box header controls of the rows
        /// </summary>
        public abstract void ResetRowHeaderCheckboxes();

        /// <summary>
        /// Sets the alignment of the entire control
        /// </summary>
        /// <param name="align">Any AlignmentSettings value</param>
        public abstract void SetAllColumnsAlignment(AlignmentSettings align);

        /// <summary>
        /// Sets the alignment of all fixed columns in the control
        /// </summary>
        /// <param name="align">Any AlignmentSettings value</param>
        public abstract void SetAllFixedColumnsAlignment(AlignmentSettings align);

        /// <summary>
        /// Sets the alignment of the text displayed inside the specified cell
        /// </summary>
        /// <param name="iRow">Index of the row</param>
        /// <param name="iCol">Index of the column</param>
        /// <param name="align">Any AlignmentSettings value</param>
        public abstract void SetCellAlignment(int iRow, int iCol, AlignmentSettings align);

        /// <summary>
        /// Sets the background color of the specified cell
        /// </summary>
        /// <param name="iRow">Index of the row</param>
        /// <param name="iCol">Index of the column</param>
        /// <param name="color">Any .NET color instance, for example of System.Drawing.Color.Aqua or System.Drawing.Color.FromArgb(255, 0, 00)</param>
        public abstract void SetCellBackgroundColor(int iRow, int iCol, Color color);

        /// <summary>
        /// Width is the border width, applied with the given color to the one cell.
        /// </summary>
        public abstract void SetCellBorder(int iRow, int iCol, int Width, Color color);

        /// <summary>
        /// Sets the image for a cell button, useful if ShowCellButton is set to ShowCellButtonSettings.Always.
        /// </summary>
        public abstract void SetCellButtonImage(int iRow, int iCol, Image image);

        /// <summary>
        /// Assigns a control as the editor for one cell.
        /// </summary>
        public abstract void SetCellEditor(int iRow, int iCol, Control editor);

        public abstract void SetCellFontBold(int iRow, int iCol, bool bBold);

        public abstract void SetCellFontName(int iRow, int iCol, string FontName);

        public abstract void SetCellFontSize(int iRow, int iCol, int FontSize);

        public abstract void SetCellFontStrikeout(int iRow, int iCol, bool bStrikeout);
        public abstract void SetCellFontItalic(int iRow, int iCol, bool bItalic);
        public abstract void SetCellFontUnderline(int iRow, int iCol, bool bUnderline);
        public abstract void SetCellForegroundColor(int iRow, int iCol, Color color);
        public abstract void SetCellImage(int iRow, int iCol, Image image);
        public abstract void SetCellImages(int iRow, int iCol, Image[] images);

        /// <summary>
        /// The four coordinates bound a block of cells, with the same corner pairing as Range
        /// (Row1/Col1 and RowN/ColN).
        /// </summary>
        public abstract void SetCellRangeBackgroundColor(int iRow1, int iCol1, int iRowN, int iColN, Color color);
        /// <summary>
        /// Direction selects which edges of the range get the border.
        /// </summary>
        public abstract void SetCellRangeBorder(int iRow1, int iCol1, int iRowN, int iColN, int Width, Color color, BorderDirection Direction);
        public abstract void SetCellRangeFontBold(int iRow1, int iCol1, int iRowN, int iColN, bool bBold);
        public abstract void SetCellRangeForegroundColor(int iRow1, int iCol1, int iRowN, int iColN, Color color);
        /// <summary>
        /// Sets text and font of one cell in a single call.
        /// </summary>
        public abstract void SetCellText(int iRow, int iCol, string Text, string FontName, bool bBold, int Size);
        public abstract void SetColumnAlignment(int iCol, AlignmentSettings align);
        /// <summary>
        /// Sets the data type of one column.
        /// </summary>
        public abstract void SetColumnDataType(int iCol, DataType datatype);
        public abstract void SetColumnEditor(int iCol, Control editor);

        /// <summary>
        /// strFormat is a format string applied to the column's cells.
        /// </summary>
        public abstract void SetColumnFormat(int iCol, string strFormat);

        /// <summary>
        /// bShow controls visibility of the header checkbox, bChecked its state; see
        /// ResetColumnHeaderCheckboxes to hide all.
        /// </summary>
        public abstract void SetColumnHeaderCheckbox(int iCol, bool bChecked, bool bShow);
        public abstract void SetColumnImageAlignment(int iCol, AlignmentSettings align);
        public abstract void SetColumnRenderAsHtml(int iCol, bool bRenderAsHtml);
        public abstract void SetColumnVisible(int iCol, bool bVisible);

        /// <summary>
        /// Two overloads: the second supplies long texts alongside the short options, one entry per
        /// option.
        /// </summary>
        public abstract void SetComboList(int Col, string[] arOptions);
        public abstract void SetComboList(int iCol, string[] arOptions, string[] arOptionsLong);

        /// <summary>
        /// Length is passed for the edit selection start.
        /// </summary>
        public abstract void SetEditSelStart(int Length);
        public abstract void SetEditText(string EditText);

        public abstract void SetFixedColumnAlignment(int iCol, AlignmentSettings align);
        /// <summary>
        /// Suspends redrawing; Redraw is used to repaint afterwards.
        /// </summary>
        public abstract void SetRedrawOff();

        /// <summary>
        /// Attaches an arbitrary object to a row; read back with GetRowData.
        /// </summary>
        public abstract void SetRowData(int iRow, object data);
        public abstract void InsertRow(int iRow);
        /// <summary>Makes the column show the outline of the node rows.</summary>
        public abstract void SetTreeColumn(int iCol);
        /// <summary>Makes the row a node of the outline at the given level (0 at the top).</summary>
        public abstract void SetNode(int iRow, int iLevel);
        public abstract void SetRowVisible(int iRow, bool bVisible);
        public abstract void SetRowHeaderCheckbox(int iRow, bool bChecked, bool bShow);
        public abstract void SetSelectionMode(SelectionModeSettings SelSettings);
        public abstract void SetShowCellButtons(int Col, ShowCellButtonSettings ShowSettings);
        public abstract void SetTextMatrix(int Row, int Col, string Text);
        public abstract void StartEditing(int iRow, int iCol);
        public abstract void FinishEditing();
        public abstract void HideRow(int iRow);
        public abstract void ShowRow(int iRow);
        public abstract void HideCol(int iCol);
        public abstract void ShowCol(int iCol);
        public abstract void HideCellText(int iRow, int iCol);
        public abstract void ShowCellText(int iRow, int iCol);
        /// <summary>
        /// Returns a point at the bottom-left corner of the cell, for example for placing a popup
        /// below it.
        /// </summary>
        public abstract Point GetCellBottomLeft(int iRow, int iCol);
        public abstract void MoveColumn(int iColOldPosition, int iColNewPosition);
        public abstract void MoveRow(int iRowOldPosition, int iRowNewPosition);
        /// <summary>
        /// The selected cell is returned as a Point; which axis holds row and which column is set
        /// by the implementing class.
        /// </summary>
        public abstract Point GetSelectedCell();
        public abstract int GetCol();
        public abstract void SetColumnWidth(int iCol, int iWidth);
        public abstract int GetColumnWidth(int iCol);
        public abstract void SetRowHeight(int iRow, int iHeight);
        public abstract int GetRowHeight(int iRow);
        public abstract void DisableColumnResize(int iCol);

        /// <summary>
        /// Derived classes assign the appearance; callers can only read it.
        /// </summary>
        public UntisGridAppearance GridAppearance { get; protected set; }

        /// <summary>
        /// Invokes the associated AfterCellEdit event handler when the user input is processed and has left the cell edit
        /// </summary>
        public event CellEventHandler AfterCellEdit;

        /// <summary>
        /// Invokes the associated ValidateCellEdit event handler when the user has left the cell edit a possibly the edit was invalid
        /// </summary>
        public event ValidateCellEditEventHandler ValidateCellEdit;

        /// <summary>
        /// Invokes the associated AfterHeaderCheckboxChanged when the checked state of a header checkbox control has changed
        /// </summary>
        public event HeaderCheckboxChangedEventHandler AfterHeaderCheckboxChanged;

        /// <summary>
        /// Invokes the associated AfterResizeColumn event hander after a column has been resized
        /// </summary>
        public event CellEventHandler AfterResizeColumn;

        /// <summary>
        /// Invokes the associated AfterSelectionChanged event handler after the selection has been changed
        /// </summary>
        public event CellRangeEventHandler AfterSelectionChanged;

        /// <summary>
        /// Invokes the associated BeforeCellEdit event handler
        /// </summary>
        public event CellEventHandler BeforeCellEdit;

        /// <summary>
        /// Invokes the associated BeforeResizeColumn event handler before a column is about to be resized.
        /// The cancel argument of the event handler's eventargs can be set to true in order to cancel the resizing process.
        /// </summary>
        public event CellEventHandler BeforeResizeColumn;

        /// <summary>
        /// Invokes the associated CellButtonClick event handler after the user has clicked one of the buttons on the right side of a cell.
        /// </summary>
        public event CellEventHandler CellButtonClick;

        /// <summary>
        /// Invokes the associated CellClick event handler after the user has clicked into a cell
        /// </summary>
        public event CellEventHandler CellClick;

        /// <summary>
        /// Invokes the associated DoubleClick event handler after the user has double-clicked inside the control
        /// </summary>
        public event EventHandler DoubleClick;

        /// <summary>
        /// Invokes the associated MouseClick event handler after the user had clicked inside the control
        /// </summary>
        public event MouseEventHandler MouseClick;

        /// <summary>
        /// Invokes the associated MouseDown event handler when a mouse button has been pressed while inside the control
        /// </summary>
        public event MouseEventHandler MouseDown;

        /// <summary>
        /// Invokes the associated SetUpEditor event handler
        /// </summary>
        public event CellEventHandler SetUpEditor;

        /// <summary>
        /// Invokes the associated StartCellEdit event handler after a user has started editing a cell's contents
        /// </summary>
        public event CellEventHandler StartCellEdit;

        /// <summary>
        /// All On* raisers below check for null and then invoke, so raising with no subscribers
        /// does nothing. Derived overrides that skip the base call suppress the event.
        /// </summary>
        protected virtual void OnAfterCellEdit(CellEventArgs e)
        {
            if (AfterCellEdit != null)
            {
                AfterCellEdit(this, e);
            }
        }

        protected virtual void OnValidateCellEdit(ValidateCellEditEventArgs e)
        {
            if (ValidateCellEdit != null)
            {
                ValidateCellEdit(this, e);
            }
        }

        protected virtual void OnAfterHeaderCheckboxChanged(HeaderCheckboxChangedEventArgs e)
        {
            if (AfterHeaderCheckboxChanged != null)
            {
                AfterHeaderCheckboxChanged(this, e);
            }
        }

        protected virtual void OnBeforeCellEdit(CellEventArgs e)
        {
            if (BeforeCellEdit != null)
            {
                BeforeCellEdit(this, e);
            }
        }

        /// <summary>
        /// Overrides the UserControl handlers and raises this class's own MouseClick, MouseDown and
        /// DoubleClick events, which hide the inherited events of the same names. The base
        /// implementation is not called, so handlers attached through a Control reference are not
        /// raised from here.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (MouseClick != null)
            {
                MouseClick(this, e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (MouseDown != null)
            {
                MouseDown(this, e);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            if (DoubleClick != null)
            {
                DoubleClick(this, e);
            }
        }

        protected virtual void OnCellButtonClick(CellEventArgs e)
        {
            if (CellButtonClick != null)
            {
                CellButtonClick(this, e);
            }
        }

        protected virtual void OnCellClick(CellEventArgs e)
        {
            if (CellClick != null)
            {
                CellClick(this, e);
            }
        }

        /// <summary>
        /// Handlers may set e.Cancel to true; the implementation must check it after this returns
        /// to stop the resize.
        /// </summary>
        protected virtual void OnBeforeResizeColumn(CellEventArgs e)
        {
            if (BeforeResizeColumn != null)
            {
                BeforeResizeColumn(this, e);
            }
        }

        protected virtual void OnAfterResizeColumn(CellEventArgs e)
        {
            if ( AfterResizeColumn != null )
            {
                AfterResizeColumn(this, e);
            }
        }

        protected virtual void OnSetUpEditor(CellEventArgs e)
        {
            if ( SetUpEditor != null )
            {
                SetUpEditor(this, e);
            }
        }

        protected virtual void OnStartCellEdit(CellEventArgs e)
        {
            if (StartCellEdit != null)
            {
                StartCellEdit(this, e);
            }
        }

        protected virtual void OnAfterSelectionChanged(CellRangeEventArgs e)
        {
            if (AfterSelectionChanged != null)
            {
                AfterSelectionChanged(this, e);
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler for header checkboxes. The cell is the checkbox's own header,
        /// which its Tag holds (X the column, Y the row), so a change made by keyboard or in code
        /// reports it as a click does.
        /// </summary>
        protected void OnHeaderCheckboxCheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = sender as CheckBox;
            // Ignores senders that are not checkboxes.
            if ( c == null )
            {
                return;
            }

            Point cell = (Point)c.Tag;
            OnAfterHeaderCheckboxChanged(new HeaderCheckboxChangedEventArgs(cell.Y, cell.X, c.Checked));
        }

        /// <summary>
        /// Auto-sizes an inclusive column span. Bounds may be given in either order and are
        /// swapped, so (5, 2) sizes 2..5.
        /// </summary>
        public void AutoSizeColumns(int ColVon, int ColBis, bool bWithHeader)
        {
            if (ColVon > ColBis)
            {
                int temp = ColVon;
                ColVon = ColBis;
                ColBis = temp;
            }
            for (int c = ColVon; c <= ColBis; c++)
            {
                // Indexes at or past Cols are skipped silently; negative indexes are still passed
                // on.
                if ( c < Cols )
                {
                    AutoSizeColumn(c, bWithHeader);
                }
            }
        }

        /// <summary>
        /// With Cols == 0 the span is (0, -1); after the swap it becomes (-1, 0), so AutoSizeColumn
        /// is called for column -1 and then for column 0.
        /// </summary>
        public void AutoSizeAllColumns(bool bWithHeader)
        {
            AutoSizeColumns(0, Cols - 1, bWithHeader);
        }

        /// <summary>
        /// Valid rows are 0..Rows-1; anything else throws InvalidRowException carrying the bad
        /// index.
        /// </summary>
        protected void CheckRow(int Row)
        {
            if (Row < 0 || Row >= Rows)
            {
                throw new InvalidRowException(Row);
            }
        }

        /// <summary>
        /// Valid columns are 0..Cols-1; anything else throws InvalidColException.
        /// </summary>
        protected void CheckCol(int Col)
        {
            if (Col < 0 || Col >= Cols)
            {
                throw new InvalidColException(Col);
            }
        }

        /// <summary>
        /// The row is checked first, so if both are bad the row exception is the one thrown.
        /// </summary>
        protected void CheckRowCol(int Row, int Col)
        {
            CheckRow(Row);
            CheckCol(Col);
        }

        protected UntisSimpleGrid() { }
    }
}
