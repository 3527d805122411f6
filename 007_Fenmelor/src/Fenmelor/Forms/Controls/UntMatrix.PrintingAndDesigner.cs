/*
 * Answers row and column queries from the printing side by mapping them onto matrixGrid's
 * visibility, selection and StartRow/StartCol offsets, and also holds the control's event
 * delegates, a sum-row/column calculation, disposal and the designer layout. GetSumRowColInfo
 * shares state with the display: it temporarily swaps VisibleRowElements and VisibleColumnElements
 * (and the compare filter), rebuilds and sums the grid, reads the sum cells, then restores the
 * lists and rebuilds the normal view. Print helpers treat hidden grid rows and columns as
 * non-printing, and data cells begin at StartRow/StartCol, with header cells before them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Fenmelor.Notification;
using Fenmelor.DataModel;
using Fenmelor.Forms.UntisGrid;
using System.Linq;

namespace Fenmelor.Forms.Controls
{
    public partial class UntMatrix : UntisUserControl
    {
        #region #### Public Enums EntityType ##################################################################################

        /// <summary>
        /// Values are fixed explicitly, so casting gives LEHRER 0, KLASSE 1, FACH 2 and UNDEFINED
        /// -1.
        /// </summary>
        public enum EntityType
        {
            LEHRER = 0,
            KLASSE = 1,
            FACH = 2,
            UNDEFINED = -1
        }

        #endregion
        #region #### Public Delegates

        public delegate void ContextMenuClickedEventHandler(object sender, ContextMenuClickedEventArgs e);


        public delegate void KopplungChangedEventHandler(object sender, KopplungChangedEventArgs e);



        public delegate void UnterrichtCreatedEventHandler(object sender, UnterrichtCreatedEventArgs e);

        public delegate void KopplungCreatedEventHandler(object sender, KopplungCreatedEventArgs e);

        public delegate void ProposalRequestedEventHandler(object sender, ProposalRequestedEventArgs e);


        /// <summary>
        /// The second argument is MatrixCellDataChangedArgs, which the document declares without an
        /// EventArgs base, unlike the other event argument types used here.
        /// </summary>
        public delegate void MatrixCellDataChangedEventHandler(object sender, MatrixCellDataChangedArgs cellData);

        public delegate void KopplungenDeletedEventHandler(object sender, KopplungenDeletedEventArgs e);

        #endregion

        #region #### GetCellText, GetMatrixGridRows, GetMatrixGridCols, GetTotalPrintRows, IsPrintRow, IsPrintCol,
        #region #### GetCellText
        /// <summary>
        /// Gives the printable text of one grid cell and returns an empty string for any index
        /// outside the grid, e.g. Row = -1 or Col = Cols.
        /// </summary>
        internal string GetCellText(int Row, int Col)
        {
            if (Row < 0 || Row >= matrixGrid.Rows)
            {
                return "";
            }

            if (Col < 0 || Col >= matrixGrid.Cols)
            {
                return "";
            }
            
            // Header cells before StartRow or StartCol may hold any object and are shown through
            // its ToString.
            if (Row < StartRow || Col < StartCol)
            {
                var val = matrixGrid[Row, Col];
                if (val != null)
                {
                    return val.ToString();
                }

                return "";
            }
            else
            {

                // Data cells are only rendered when they hold an UntMatrixCellData or a string;
                // any other content prints as an empty string.
                var val = matrixGrid[Row, Col] as UntMatrixCellData;
                if (val == null)
                {
                    var valX = matrixGrid[Row, Col] as string;
                    if (valX != null)
                    {
                        return valX;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return val.ToString();
                }
            }
        }
        #endregion

        #region #### GetMatrixGridRows, GetMatrixGridCols
        internal int GetMatrixGridRows()
        {
            return matrixGrid.Rows;
        }

        internal int GetMatrixGridCols()
        {
            return matrixGrid.Cols;
        }
        #endregion
   
        #region #### GetTotalPrintRows, GetTotalPrintCols
        /// <summary>
        /// Printing follows grid visibility only, so a row hidden in the grid is never printed.
        /// </summary>
        internal bool IsPrintRow(int iRow)
        { 
            return IsMatrixRowVisible(iRow);
        }

        internal bool IsPrintCol(int iCol)
        {
            return IsMatrixColVisible(iCol);
        }

        /// <summary>
        /// Counts every visible row, fixed header rows included; e.g. 50 rows with 3 hidden gives
        /// 47.
        /// </summary>
        internal int GetTotalPrintRows()
        {
            int count = 0;
            for (int i = 0; i < matrixGrid.Rows; i++)
            {
                if (IsPrintRow(i))
                {
                    count++;
                }
            }
            return count;
        }

        internal int GetTotalPrintCols()
        {
            int count = 0;
            for (int i = 0; i < matrixGrid.Cols; i++)
            {
                if (IsPrintCol(i))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// With no selection, or only a single selected cell, the whole visible matrix is printed.
        /// Otherwise the first selected range's row count plus the fixed header rows is used, e.g.
        /// 5 selected rows with FixedRows 1 gives 6; these selected rows are counted whether hidden
        /// or not.
        /// </summary>
        internal int GetMatrixPrintRows()
        {
            var _sel = matrixGrid.Selection;
            if (_sel.SelectedRange.Count <= 0)
            {
                return GetTotalPrintRows();
            }

            if (_sel.SelectedRange[0].RowCount == 1 && _sel.SelectedRange[0].ColumnCount == 1)
            {
                return GetTotalPrintRows();

            }
            return _sel.SelectedRange[0].RowCount + matrixGrid.FixedRows;
        }
        /// <summary>
        /// Counts the elements in VisibleRowElements whose Printable flag is false.
        /// </summary>
        internal int GetNonPrintableElementRowCount()
        {
            return VisibleRowElements.Where(el => el.Printable == false).Count();
        }
        internal int GetNonPrintableElementColumnCount()
        {
            return VisibleColumnElements.Where(el => el.Printable == false).Count();
        }

        /// <summary>
        /// Both bounds are inclusive, so ColVon 2 to ColBis 4 checks three columns.
        /// </summary>
        private int GetMatrixVisibleColumnCount(int ColVon, int ColBis)
        {
            int count = 0;
            for (int i = ColVon; i <= ColBis; i++)
            {
                if (matrixGrid.IsColumnVisible(i))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Like GetMatrixPrintRows, but the selected columns are counted only where visible, then
        /// the fixed columns are added.
        /// </summary>
        internal int GetMatrixPrintCols()
        {
            var _sel = matrixGrid.Selection;
            if (_sel.SelectedRange.Count <= 0)
            {
                return GetTotalPrintCols();
            }

            if (_sel.SelectedRange[0].RowCount == 1 && _sel.SelectedRange[0].ColumnCount == 1)
            {
                return GetTotalPrintCols();

            }
            return GetMatrixVisibleColumnCount(_sel.SelectedRange[0].Col1, 
                _sel.SelectedRange[0].ColN) + matrixGrid.FixedCols;
        }
        internal int GetFirstDataRowForPrint(IList<IElement> visibleRows)
        {
            return GetFirstPrintRow(visibleRows);
        }

        internal int GetLastDataRowForPrint(IList<IElement> visibleRows)
        {
            return GetLastPrintRow(visibleRows);
        }

        /// <summary>
        /// The first data row is always StartRow, whatever list is passed.
        /// </summary>
        internal int GetFirstPrintRow(IList<IElement> visibleRows)
        {
            return StartRow;
        }

        /// <summary>
        /// Starts one before StartRow and adds one for each visible row whose element is printable
        /// and contained in visibleRows. The result is the index the last row would have if those
        /// rows were packed from StartRow, e.g. StartRow 2 with 3 qualifying rows gives 4. With
        /// none it gives StartRow - 1.
        /// </summary>
        internal int GetLastPrintRow(IList<IElement> visibleRows)
        {
            int iRow = StartRow - 1;
            for (int count = StartRow; count < matrixGrid.Rows; count++)
            {
                if (IsPrintRow(count))
                {
                    var element = GetRowElement(count);
                    if (element.Printable && visibleRows.IndexOf(element) >= 0)
                    {
                        iRow++;
                    }
                }
            }
            return iRow;
        }
        /// <summary>
        /// Returns the column's position among visible columns only; e.g. columns 0 to 4 with
        /// column 1 hidden map ColumnIndex 3 to 2. A hidden or out-of-range index gives -1.
        /// </summary>
        internal int GetVisibleColumnIndex(int ColumnIndex)
        {
            int VisibleColumns = 0;
            for (int i = 0; i < matrixGrid.Cols; i++)
            {
                if (matrixGrid.IsColumnVisible(i))
                {
                    if (i == ColumnIndex)
                    {
                        return VisibleColumns;
                    }
                    VisibleColumns++;
                }
            }
            return -1;
        }

        internal int GetFirstDataColumnForPrint(IList<IElement> colElements)
        {
            return GetFirstPrintColumn(colElements);
        }

        internal int GetLastDataColumnForPrint(IList<IElement> visibleCols)
        {
            return GetLastPrintColumn(visibleCols);
        }

        internal int GetFirstPrintColumn(IList<IElement> visibleCols)
        {
            return StartCol;
            
        }

        /// <summary>
        /// Column counterpart of GetLastPrintRow, counting from StartCol - 1 up for each visible,
        /// printable column element found in visibleCols.
        /// </summary>
        internal int GetLastPrintColumn(IList<IElement> visibleCols)
        {
            int iCol = StartCol - 1;
            for (int count = StartCol; count < matrixGrid.Cols; count++)
            {
                if (IsPrintCol(count))
                {
                    var element = GetColumnElement(count);
                    if (element.Printable && visibleCols.IndexOf(element) >= 0)
                    {
                        iCol++;
                    }
                }
            }
            return iCol;
        }
        #endregion

        internal bool IsMatrixRowVisible(int iRow)
        {
            return matrixGrid.IsRowVisible(iRow);
        }

        internal bool IsMatrixColVisible(int iCol)
        {
            return matrixGrid.IsColumnVisible(iCol);
        }

        #endregion

        #region #### SetUntMatrixSumColumnRow

        /// <summary>
        /// Keeps the order of referenceList and drops entries not contained in elements, so callers
        /// get the display order regardless of how their list is ordered. An entry repeated in
        /// referenceList appears repeatedly.
        /// </summary>
        private List<IElement> GetSortedElements(List<IElement> elements, List<IElement> referenceList)
        {
            var sortedElements = new List<IElement>();

            foreach (var reference in referenceList)
            {
                if (elements.Contains(reference))
                {
                    sortedElements.Add(reference);
                }
            }
            return sortedElements;
        }

        /// <summary>
        /// Rebuilds the matrix for a reduced set of row and column elements, computes its sums,
        /// copies the sum cells out as strings and then rebuilds the full display. Redraw stays off
        /// throughout so the intermediate layout is never painted.
        /// </summary>
        internal UntMatrixSumRowColInfo GetSumRowColInfo(List<IElement> visibleRowElements, 
            List<IElement> visibleColElements)
        {

            matrixGrid.SetRedrawOff();
            var sel = matrixGrid.Selection;
            // The current lists are kept so the normal view can be restored after the sums are
            // read.
            List<IElement> prevRowElements = VisibleRowElements;
            List<IElement> prevColElements = VisibleColumnElements;
            VisibleRowElements = GetSortedElements(visibleRowElements, VisibleRowElements);
            VisibleColumnElements = GetSortedElements(visibleColElements, VisibleColumnElements);

            // In compare mode the compare filter is applied to the narrowed lists here and undone
            // with RestoreElements further down.
            if (CompareMode)
            {
                CompareInfo.FilterElements(VisibleRowElements, VisibleColumnElements); 
            }


            SetUntMatrixHoricontal(VisibleColumnElements);
            SetUntMatrixVertical(VisibleRowElements);
            SetZellen();

            MakeAllRowsColumnsVisible();

            // The layout is cleaned and sums are computed only after the grid has been rebuilt
            // from the narrowed element lists.
            CleanSubjectGroups();
            CleanClassGrouping();

            CalculateSumCol();
            CalculateSumRow();
            UntMatrixSumRowColInfo sRowColInfo = new UntMatrixSumRowColInfo();
            List<string> sRow = new List<string>();
            List<string> sCol = new List<string>();

            // The sum cells sit just before the data region: sCol reads column StartCol - 1 for
            // each printable row and sRow reads row StartRow - 1 for each printable column. E.g.
            // StartCol 2 reads column 1.
            int iRow = StartRow - 1;
            int iCol = StartCol - 1;

            for (int count = StartRow; count < matrixGrid.Rows; count++)
            {
                if (IsPrintRow(count))
                {
                    var val = matrixGrid[count, iCol];
                    string TmpStr = "";
                    // An empty sum cell becomes an empty string, so both arrays keep one entry per
                    // printable row or column.
                    if (val != null)
                    {
                        TmpStr = val.ToString();
                    }
                    sCol.Add(TmpStr);
                }
            }
            for (int count = StartCol; count < matrixGrid.Cols; count++)
            {
                if (IsPrintCol(count))
                {
                    var val = matrixGrid[iRow, count];
                    string TmpStr = "";
                    if (val != null)
                    {
                        TmpStr = val.ToString();
                    }
                    sRow.Add(TmpStr);
                }
            }

            sRowColInfo.SumRow = sRow.ToArray();
            sRowColInfo.SumCol = sCol.ToArray();
            // The lists and the compare filter must be restored before the rebuild, otherwise the
            // grid would stay in the narrowed layout.
            VisibleRowElements = prevRowElements;
            VisibleColumnElements = prevColElements;
            if (CompareMode)
            {
                CompareInfo.RestoreElements();
            }

            SetUntMatrixHoricontal(VisibleColumnElements);
            SetUntMatrixVertical(VisibleRowElements);
            SetZellen();

            PopulateMatrixNormal();
            // The selection captured before the rebuild is reapplied before redrawing.
            matrixGrid.Selection = sel;
            matrixGrid.Redraw();
            return sRowColInfo;
        }
        #endregion

        #region #### 

        /// <summary>
        /// Wired to the Load event in InitializeComponent and does nothing.
        /// </summary>
        private void UntMatrix_Load(object sender, EventArgs e)
        {
        }

        #endregion

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Removes the OnEntityChanged subscription for ILesson entity notifications; this runs
            // whether disposing is true or false and before base disposal.
            Fenmelor.Notification.NotificationCenter.Instance
                                                  .UnsubscribeEntityNotifications(OnEntityChanged,
                                                                                  typeof (Fenmelor.DataModel.ILesson));

            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.untGrid = new Fenmelor.Forms.UntisGrid.UntisSimpleGridC1Flex();
            this.koppGrid = new Fenmelor.Forms.UntisGrid.UntisSimpleGridC1Flex();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.vorschlaegeCheckbox = new Fenmelor.Forms.Controls.GpCheckBox();
            this.filterCheckbox = new Fenmelor.Forms.Controls.GpCheckBox();
            this.jalleRia1 = new Fenmelor.Forms.Controls.JalleRia();
            this.panel6 = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.matrixGrid = new Fenmelor.Forms.UntisGrid.UntisSimpleGridC1Flex();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lehrervorschlagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gpC1DropDown = new Fenmelor.Forms.Controls.GpC1DropDownControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.untGrid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.koppGrid);
            this.splitContainer1.Size = new System.Drawing.Size(844, 166);
            this.splitContainer1.SplitterDistance = 112;
            this.splitContainer1.TabIndex = 3;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            this.splitContainer1.SizeChanged += new System.EventHandler(this.splitContainer1_SizeChanged);
            // 
            // untGrid
            // 
            this.untGrid.Col = 1;
            this.untGrid.Cols = 10;
            this.untGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.untGrid.FixedCols = 1;
            this.untGrid.FixedRows = 1;
            this.untGrid.FrozenCols = 0;
            this.untGrid.FrozenRows = 0;
            this.untGrid.Location = new System.Drawing.Point(0, 0);
            this.untGrid.Name = "untGrid";
            this.untGrid.Row = 1;
            this.untGrid.Rows = 50;
            this.untGrid.Size = new System.Drawing.Size(112, 166);
            this.untGrid.TabIndex = 2;
            // 
            // koppGrid
            // 
            this.koppGrid.Col = 1;
            this.koppGrid.Cols = 10;
            this.koppGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.koppGrid.FixedCols = 1;
            this.koppGrid.FixedRows = 1;
            this.koppGrid.FrozenCols = 0;
            this.koppGrid.FrozenRows = 0;
            this.koppGrid.Location = new System.Drawing.Point(0, 0);
            this.koppGrid.MinimumSize = new System.Drawing.Size(0, 21);
            this.koppGrid.Name = "koppGrid";
            this.koppGrid.Row = 1;
            this.koppGrid.Rows = 50;
            this.koppGrid.Size = new System.Drawing.Size(728, 166);
            this.koppGrid.TabIndex = 3;
            this.koppGrid.AfterCellEdit += new Fenmelor.Forms.UntisGrid.CellEventHandler(this.koppGrid_AfterCellEdit);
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
            this.jalleRia1.Location = new System.Drawing.Point(16, 14);
            this.jalleRia1.Name = "jalleRia1";
            this.jalleRia1.OnlyOneElementPerType = false;
            this.jalleRia1.PictureBoxEnabled = true;
            this.jalleRia1.SelectionMode = SelectionMode.MULTISELECT;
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
            this.matrixGrid.Size = new System.Drawing.Size(844, 169);
            this.matrixGrid.TabIndex = 1;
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
            this.gpC1DropDown.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(187)))), ((int)(((byte)(214)))));
            this.gpC1DropDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gpC1DropDown.DropDownFormClassName = "Fenmelor.ElementSelectionDropDownForm";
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
            // UntMatrix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel2);
            this.Name = "UntMatrix";
            this.Size = new System.Drawing.Size(844, 389);
            this.Load += new System.EventHandler(this.UntMatrix_Load);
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
        #endregion
    }
}
