using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Classic;

namespace Fenmelor.Forms.UntisGrid
{
    public class UntisSimpleGridC1Flex : UntisSimpleGrid
    {
        #region -- fields --

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;

        public C1.Win.C1FlexGrid.C1FlexGrid BaseGrid { get { return _baseGrid; } protected set { _baseGrid = value; } }
        protected C1FlexGridEx c1FlexGrid;
        protected C1.Win.C1FlexGrid.C1FlexGrid _baseGrid;

        #endregion -- fields --

        //	-------------------------------------------------------------------
        #region -- properties --

        public C1FlexGridEx ClassicGrid { get { return c1FlexGrid; } }

        #endregion -- properties --

        //	-------------------------------------------------------------------
        #region -- methods --

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.c1FlexGrid = new Fenmelor.Forms.UntisGrid.C1FlexGridEx();
            this.BaseGrid = c1FlexGrid;
            ((System.ComponentModel.ISupportInitialize)(this.BaseGrid)).BeginInit();
            this.SuspendLayout();
            //
            // c1FlexGrid
            //
            this.BaseGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right;
            this.BaseGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BaseGrid.Location = new System.Drawing.Point(0, 0);
            this.BaseGrid.Size = new System.Drawing.Size(150, 150);
            this.BaseGrid.Renderer = new RendererC1Flex(GridAppearance);

            // 
            // UntisSimpleGridC1Flex
            // 
            this.Name = "UntisSimpleGridC1Flex";
            this.Controls.Add(this.BaseGrid);
            ((System.ComponentModel.ISupportInitialize)(this.BaseGrid)).EndInit();
            this.ResumeLayout(false);
            this.InitDelegates();
        }

        protected void InitDelegates()
        {
            this.BaseGrid.Click += new System.EventHandler(this.OnClick);
            this.BaseGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.OnAfterEdit);
            this.BaseGrid.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.OnBeforeEdit);
            this.BaseGrid.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.OnStartEdit);
            this.BaseGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.BaseGrid.DoubleClick += new System.EventHandler(this.OnDoubleClick);
            this.BaseGrid.AfterResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.OnAfterResizeColumn);
            this.BaseGrid.BeforeResizeColumn += new C1.Win.C1FlexGrid.RowColEventHandler(this.OnBeforeResizeColumn);
            this.BaseGrid.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.OnCellButtonClick);
            this.BaseGrid.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.OnSetUpEditor);
            this.BaseGrid.AfterSelChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.OnAfterSelChange);
            this.BaseGrid.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.OnValidateEdit);
            this.BaseGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);

            this.BaseGrid.Paint += new System.Windows.Forms.PaintEventHandler(OnPaint);
            this.BaseGrid.AfterScroll += new C1.Win.C1FlexGrid.RangeEventHandler(this.OnAfterScroll);
        }

        public UntisSimpleGridC1Flex()
        {
            this.InitColors();
            this.InitializeComponent();
            this.DefaultInit();
            this.InitStyles();
        }

        protected void InitColors()
        {
            GridAppearance = new UntisGridAppearance();
        }

        protected void InitStyles()
        {
            this.BaseGrid.Styles.Fixed.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.RightCenter;
            this.BaseGrid.Styles.Normal.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
            this.BaseGrid.Styles.Highlight.ForeColor = GridAppearance.SelectedRowForegroundColor;
            this.BaseGrid.Styles.Highlight.BackColor = GridAppearance.SelectedCellBackgroundColor;

            var track = this.BaseGrid.Styles.Add("track");
            var flextrackColor = GridAppearance.TrackColor;
            track.BackColor = Color.FromArgb(150, flextrackColor.R, flextrackColor.G, flextrackColor.B);

            c1FlexGrid.Styles.Add("filter_integer").DataType = typeof(string);
            var track_sort = c1FlexGrid.Styles.Add("track_sort");
            track_sort.BackColor = Color.FromArgb(150, flextrackColor.R, flextrackColor.G, flextrackColor.B);
            track_sort.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.RightCenter;

            var theme = this.BaseGrid.Styles.Add("theme");
            var ThemeColor = GridAppearance.ThemeColor;
            theme.BackColor = Color.FromArgb(150, ThemeColor.R, ThemeColor.G, ThemeColor.B);

            var symbol = this.BaseGrid.Styles.Add("Symbol");
            var normalFontSize = this.BaseGrid.Styles.Normal.Font.Size;
            symbol.Font = new Font("Symbol", normalFontSize, System.Drawing.FontStyle.Bold);

            var marlett = this.BaseGrid.Styles.Add("Marlett");
            marlett.Font = new Font("Marlett", normalFontSize, System.Drawing.FontStyle.Bold);
        }

        public override void DefaultInit()
        {
            this.BaseGrid.DragMode = C1.Win.C1FlexGrid.DragModeEnum.Manual;
            this.BaseGrid.DropMode = C1.Win.C1FlexGrid.DropModeEnum.Manual;
            this.BaseGrid.AllowDrop = true;
            this.BaseGrid.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.None;
            this.BaseGrid.Dock = DockStyle.Fill;
            this.BaseGrid.Styles.EmptyArea.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Horizontal;
            this.BaseGrid.Styles.EmptyArea.Border.Style = C1.Win.C1FlexGrid.BorderStyleEnum.None;
            this.BaseGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.BaseGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.BaseGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Both;
            this.BaseGrid.Styles.EmptyArea.BackColor = GridAppearance.ThemeColorForBk;
            this.BaseGrid.Styles.Normal.BackColor = Color.White;
            this.BaseGrid.Styles.Normal.ForeColor = Color.Black;
            this.BaseGrid.Styles.Normal.Border.Color = GridAppearance.ThemeColor;
            this.BaseGrid.Styles.Fixed.Border.Color = GridAppearance.GridLineColor;
        }

        /// <summary>
        /// Get/set the position of the active cell.
        /// </summary>
        public override int Row
        {
            get { return this.BaseGrid.Row; }
            set { this.BaseGrid.Row = value; }
        }

        /// <summary>
        /// Get/set the index of the active column.
        /// </summary>
        public override int Col
        {
            get { return this.BaseGrid.Col; }
            set { this.BaseGrid.Col = value; }
        }

        /// <summary>
        /// Get/set the number of rows in the grid.
        /// </summary>
        public override int Rows
        {
            get { return this.BaseGrid.Rows.Count; }
            set { this.BaseGrid.Rows.Count = value; }
        }

        /// <summary>
        /// Get/set the number of columns in the grid.
        /// </summary>
        public override int Cols
        {
            get { return this.BaseGrid.Cols.Count; }
            set { this.BaseGrid.Cols.Count = value; }
        }

        public override int VisibleRows
        {
            get
            {
                int vis = 0;

                for (int i = 0; i < Rows; i++)
                {
                    if (IsRowVisible(i))
                    {
                        vis++;
                    }
                }
                return vis;
            }
        }

        public override int VisibleCols
        {
            get
            {
                int vis = 0;

                for (int i = 0; i < Cols; i++)
                {
                    if (IsColumnVisible(i))
                    {
                        vis++;
                    }
                }
                return vis;
            }
        }

        /// <summary>
        /// Get/set the number of fixed rows in the grid.
        /// </summary>
        public override int FixedRows
        {
            get { return this.BaseGrid.Rows.Fixed; }
            set { this.BaseGrid.Rows.Fixed = value; }
        }

        /// <summary>
        /// Get/set the number of fixed columns in the grid.
        /// </summary>
        public override int FixedCols
        {
            get { return this.BaseGrid.Cols.Fixed; }
            set { this.BaseGrid.Cols.Fixed = value; }
        }

        /// <summary>
        /// Get/set the number of frozen rows in the grid.
        /// </summary>
        public override int FrozenRows
        {
            get { return this.BaseGrid.Rows.Frozen; }
            set { this.BaseGrid.Rows.Frozen = value; }
        }

        /// <summary>
        /// Get/set the number of frozen columns in the grid.
        /// </summary>
        public override int FrozenCols
        {
            get { return this.BaseGrid.Cols.Frozen; }
            set { this.BaseGrid.Cols.Frozen = value; }
        }

        /// <summary>
        /// Row where the mouse is over.
        /// </summary>
        public override int MouseRow { get { return BaseGrid.MouseRow; } }
        /// <summary>
        /// Column where the mouse is over.
        /// </summary>
        public override int MouseCol { get { return BaseGrid.MouseCol; } }

        /// <summary>
        /// Get/set the content of a cell.
        /// </summary>
        public override object this[int iRow, int iCol]
        {
            get { return BaseGrid[iRow, iCol]; }
            set { BaseGrid[iRow, iCol] = value; }
        }

        public override int TrueHeight
        {
            get
            {
                int vis = 0;
                int res = 0;

                for (int i = 0; i < Rows; i++)
                {
                    res = 0;
                    if (BaseGrid.Rows[i].Visible)
                    {
                        res = BaseGrid.Rows[i].HeightDisplay;
                    }
                    vis += res;
                }
                return vis;
            }
        }

        public override int TrueWidth
        {
            get
            {
                int vis = 0;
                int res = 0;

                for (int i = 0; i < Cols; i++)
                {
                    res = 0;
                    if (BaseGrid.Cols[i].Visible)
                    {
                        res = BaseGrid.Cols[i].WidthDisplay;
                    }
                    vis += res;
                }
                return vis;
            }
        }

        public override GridSelection Selection
        {
            get
            {
                GridSelection infoRes = new GridSelection();
                if (BaseGrid.SelectionMode == C1.Win.C1FlexGrid.SelectionModeEnum.ListBox)
                {
                    int rowWatch = -1;
                    int rowMaxWatch = -1;
                    foreach (C1.Win.C1FlexGrid.Row row in BaseGrid.Rows)
                    {
                        if (row.Selected || row.Index == BaseGrid.Row)
                        {
                            if (rowWatch < 0)
                            {
                                rowWatch = row.Index;
                            }
                            rowMaxWatch = row.Index;
                        }
                        else
                        {
                            if (rowWatch >= 0)
                            {
                                infoRes.SelectedRange.Add(new Range() { Row1 = rowWatch, RowN = rowMaxWatch, Col1 = 0, ColN = Cols - 1 });
                                rowWatch = -1;
                            }
                        }
                    }
                    if (rowWatch >= 0 && rowMaxWatch >= 0)
                    {
                        infoRes.SelectedRange.Add(new Range() { Row1 = rowWatch, RowN = rowMaxWatch, Col1 = 0, ColN = Cols - 1 });
                    }

                }
                else
                {
                    infoRes.SelectedRange.Add(new Range() { Row1 = BaseGrid.Selection.r1, RowN = BaseGrid.Selection.r2, Col1 = BaseGrid.Selection.c1, ColN = BaseGrid.Selection.c2 });
                }
                return infoRes;
            }
            set
            {
                if (BaseGrid.SelectionMode != C1.Win.C1FlexGrid.SelectionModeEnum.ListBox)
                {
                    if (value.SelectedRange.Count == 0)
                    {
                        return;
                    }
                    var selfirst = value.SelectedRange[0];
                    BaseGrid.Select(selfirst.Row1, selfirst.Col1, selfirst.RowN, selfirst.ColN);
                }

            }
        }

        public override bool AllowSorting
        {
            get { return BaseGrid.AllowSorting == C1.Win.C1FlexGrid.AllowSortingEnum.SingleColumn || BaseGrid.AllowSorting == C1.Win.C1FlexGrid.AllowSortingEnum.MultiColumn; }
            set { if (value) { BaseGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.SingleColumn; } else { BaseGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None; } }
        }

        public override bool AllowMoveRows
        {
            get
            {
                return BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Both || BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Rows;
            }
            set
            {
                if (value)
                {
                    //active OK
                    if (BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Both || BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Rows)
                    {
                        return;
                    }
                    else if (BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Columns)
                    {
                        this.BaseGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Both;
                        return;
                    }
                    this.BaseGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Rows;
                }
                else
                {
                    if (this.BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Both)
                    {
                        this.BaseGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Columns;
                        return;
                    }
                    else if (this.BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Rows)
                    {
                        this.BaseGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
                    }
                }
            }
        }

        public override bool AllowMoveCols
        {
            get
            {
                return BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Both || BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Columns;
            }
            set
            {
                if (value)
                {
                    //active OK
                    if (BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Both || BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Columns)
                    {
                        return;
                    }
                    else if (BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Rows)
                    {
                        this.BaseGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Both;
                        return;
                    }
                    this.BaseGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Columns;
                }
                else
                {
                    if (this.BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Both)
                    {
                        this.BaseGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Rows;
                        return;
                    }
                    else if (this.BaseGrid.AllowDragging == C1.Win.C1FlexGrid.AllowDraggingEnum.Columns)
                    {
                        this.BaseGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
                    }
                }
            }
        }

        protected C1.Win.C1FlexGrid.TextAlignEnum GetC1AlignSetting(AlignmentSettings align)
        {
            C1.Win.C1FlexGrid.TextAlignEnum settings = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
            switch (align)
            {
                case (AlignmentSettings.Left):
                    settings = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                    break;
                case (AlignmentSettings.Center):
                    settings = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                    break;
            }
            return settings;
        }

        protected C1.Win.C1FlexGrid.ImageAlignEnum GetC1ImageAlignmentSetting(AlignmentSettings align)
        {
            C1.Win.C1FlexGrid.ImageAlignEnum settings = C1.Win.C1FlexGrid.ImageAlignEnum.RightCenter;
            switch (align)
            {
                case (AlignmentSettings.Left):
                    settings = C1.Win.C1FlexGrid.ImageAlignEnum.LeftCenter;
                    break;
                case (AlignmentSettings.Center):
                    settings = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
                    break;
            }
            return settings;
        }

        private C1.Win.C1FlexGrid.BorderDirEnum GetC1FlexBorderDirection(BorderDirection BorderDirection)
        {
            switch (BorderDirection)
            {
                case (BorderDirection.Both):
                    {
                        return C1.Win.C1FlexGrid.BorderDirEnum.Both;
                    }
                case (BorderDirection.Horizontal):
                    {
                        return C1.Win.C1FlexGrid.BorderDirEnum.Horizontal;
                    }
            }
            return C1.Win.C1FlexGrid.BorderDirEnum.Vertical;
        }

        private C1.Win.C1FlexGrid.SelectionModeEnum GetC1FlexSelectionMode(SelectionModeSettings SelSettings)
        {
            switch (SelSettings)
            {
                case (SelectionModeSettings.Free):
                    {
                        return C1.Win.C1FlexGrid.SelectionModeEnum.Default;
                    }
                case (SelectionModeSettings.ByRow):
                    {
                        return C1.Win.C1FlexGrid.SelectionModeEnum.Row;
                    }
                case (SelectionModeSettings.ByColumn):
                    {
                        return C1.Win.C1FlexGrid.SelectionModeEnum.Column;
                    }
                case (SelectionModeSettings.ListBox):
                    {
                        return C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
                    }
                case (SelectionModeSettings.Cell):
                    {
                        return C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
                    }
                case (SelectionModeSettings.Row | SelectionModeSettings.RowsSpanned):
                    {
                        return C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
                    }
            }
            return C1.Win.C1FlexGrid.SelectionModeEnum.Default;
        }

        protected Type GetDataType(DataType datatype)
        {
            switch (datatype)
            {
                case (DataType.Bool):
                    return typeof(bool);
                case (DataType.Date):
                    return typeof(DateTime);
                case (DataType.Float):
                    return typeof(double);
                case (DataType.Integer):
                    return typeof(int);
                case (DataType.String):
                    return typeof(string);
            }
            return null;
        }

        protected string GetStyleName(Color BackColor, Color ForeColor, C1.Win.C1FlexGrid.BorderDirEnum BorderDir, int BorderWidth, Color BorderColor, System.Drawing.FontStyle fStyle, string FontName, C1.Win.C1FlexGrid.TextAlignEnum TextAlign, C1.Win.C1FlexGrid.ImageAlignEnum ImageAlign, C1.Win.C1FlexGrid.DisplayEnum Display, System.Windows.Forms.Control Editor)
        {
            int texthash = 0;
            texthash = texthash * 31 + BackColor.GetHashCode();
            texthash = texthash * 31 + ForeColor.GetHashCode();
            texthash = texthash * 31 + BorderDir.GetHashCode();
            texthash = texthash * 31 + BorderWidth.GetHashCode();
            texthash = texthash * 31 + BorderColor.GetHashCode();
            texthash = texthash * 31 + fStyle.HasFlag(FontStyle.Bold).GetHashCode();
            texthash = texthash * 31 + fStyle.HasFlag(FontStyle.Italic).GetHashCode();
            texthash = texthash * 31 + fStyle.HasFlag(FontStyle.Regular).GetHashCode();
            texthash = texthash * 31 + fStyle.HasFlag(FontStyle.Strikeout).GetHashCode();
            texthash = texthash * 31 + fStyle.HasFlag(FontStyle.Underline).GetHashCode();
            texthash = texthash * 31 + FontName.GetHashCode();
            texthash = texthash * 31 + TextAlign.GetHashCode();
            texthash = texthash * 31 + ImageAlign.GetHashCode();
            texthash = texthash * 31 + Display.GetHashCode();
            if (Editor != null)
            {
                texthash = texthash * 31 + Editor.GetHashCode();
            }
            else
            {
                int n = 0;
                texthash = texthash * 31 + n.GetHashCode();
            }
            return texthash.ToString();
        }

        protected void UpdateCellControls()
        {
            if (this.BaseGrid.Controls.Count == 0)
            {
                return;
            }

            RendererC1Flex renderer = this.BaseGrid.Renderer as RendererC1Flex;
            if (renderer == null)
            {
                return;
            }

            for (int i = 0; i < this.Cols; i++)
            {
                RowColUserData data = BaseGrid.Cols[i].UserData as RowColUserData;
                if (data != null && data.ControlList.Count > 0)
                {
                    Rectangle r = BaseGrid.GetCellRect(0, i, false);
                    renderer.RenderHeaderControlList(data.ControlList, BaseGrid, r, false);
                }
            }

            for (int i = 0; i < this.Rows; i++)
            {
                var data = BaseGrid.Rows[i].UserData as RowColUserData;
                if (data != null && data.ControlList.Count > 0)
                {
                    Rectangle r = this.BaseGrid.GetCellRect(i, 0, false);
                    renderer.RenderHeaderControlList(data.ControlList, this.BaseGrid, r, true);
                }
            }

            //update cells controls
            for (int i = this.FixedRows; i < this.Rows; i++)
            {
                for (int j = this.FixedCols; j < this.Cols; j++)
                {
                    Rectangle r = BaseGrid.GetCellRect(i, j, false);
                    renderer.RenderCellControls(i, j, r, this.BaseGrid);
                }
            }
        }

        /// <summary>
        /// Automatically resize a specified column.
        /// </summary>
        /// <param name="iCol"> The column to resize. </param>
        /// <param name="bWithHeader"> include the header if true </param>
        /// <returns>Size</returns>
        public override int AutoSizeColumn(int iCol, bool bWithHeader)
        {
            return AutoSizeColumn(iCol, bWithHeader, true);
        }

        /// <summary>
        /// Automatically resize a specified column.
        /// </summary>
        /// <param name="iCol">The column to resize.</param>
        /// <param name="bWithHeader"> include the header if true </param>
        /// <param name="bWithCellEditors"> Include column Editors if true</param>
        /// <returns>Size</returns>
        public override int AutoSizeColumn(int iCol, bool bWithHeader, bool bWithCellEditors)
        {
            CheckCol(iCol);

            bool bVisibleSave = BaseGrid.Cols[iCol].Visible;
            BaseGrid.Cols[iCol].Visible = true;

            string strSave = "";
            if (!bWithHeader)
            {
                if (BaseGrid[0, iCol] != null)
                {
                    strSave = (string)BaseGrid[0, iCol];
                    BaseGrid[0, iCol] = "";
                }
            }

            int WidthEditorsMax = 0;
            if (bWithCellEditors)
            {
                foreach (var ctrl in BaseGrid.Rows.Cast<Row>().Select(r => BaseGrid.GetCellStyle(r.Index, iCol)).Where(cs => cs != null).Select(cs => cs.Editor).Where(e => e != null))
                {
                    WidthEditorsMax = Math.Max(WidthEditorsMax, ctrl.Bounds.Width);
                }
            }
            BaseGrid.AutoSizeCol(iCol, WidthEditorsMax);

            if (!bWithHeader)
            {
                BaseGrid[0, iCol] = strSave;
            }

            BaseGrid.Cols[iCol].Visible = bVisibleSave;
            return BaseGrid.Cols[iCol].Width;
        }

        /// <summary>
        /// Set the font of a row or the whole grid.
        /// </summary>
        /// <param name="FontName">Name of the font (Ex. "Arial").</param>
        /// <param name="bBold">True to activate the 'bold' option.</param>
        /// <param name="Size">Size of the font. (0 to unchanged the size</param>
        public override void ChangeFont(string FontName, bool bBold, int Size)
        {
            //set
            FontStyle fStyle = FontStyle.Regular;
            if (bBold)
            {
                fStyle = FontStyle.Bold;
            }
            Font baseFont = new Font(FontName, Size > 0 ? Size : this.BaseGrid.Font.Size, fStyle);
            this.BaseGrid.Font = baseFont;
            foreach (object oItem in BaseGrid.Styles)
            {
                CellStyle cell = (CellStyle)oItem;
                cell.Font = baseFont;
            }
        }

        /// <summary>
        /// Set the font of the whole grid.
        /// </summary>
        /// <param name="font">The font to apply.</param>
        public override void ChangeFont(Font font)
        {
            this.BaseGrid.Font = font;
            foreach (object oItem in BaseGrid.Styles)
            {
                CellStyle cell = (CellStyle)oItem;
                cell.Font = font;
            }
        }
         
        /// <summary>
        /// Clear the contents of the grid.
        /// </summary>
        public override void Clear()
        {
            Rows = 0;
            Cols = 0;
        }

        /// <summary>
        /// Editor (if any) for a given cell.
        /// </summary>
        /// <param name="iRow">The row of the cell.</param>
        /// <param name="iCol">The column of the cell.</param>
        /// <returns>The editor control or null if none.</returns>
        public override Control GetCellEditor(int iRow, int iCol)
        {
            CheckRowCol(iRow, iCol);
            return this.BaseGrid.GetCellRange(iRow, iCol).Style.Editor;
        }

        /// <summary>
        /// Get additional data items for a row.
        /// </summary>
        /// <param name="iRow">The row on which to retrieve the data.</param>
        public override object GetRowData(int iRow)
        {
            CheckRow(iRow);
            return BaseGrid.Rows[iRow].UserData;
        }

        /// <summary>
        /// Check if a column is visible.
        /// </summary>
        /// <param name="iCol">The column to check.</param>
        public override bool IsColumnVisible(int iCol)
        {
            CheckCol(iCol);
            return BaseGrid.Cols[iCol].Visible;
        }

        /// <summary>
        /// Check if a row is visible.
        /// </summary>
        /// <param name="iRow">The row to check.</param>
        public override bool IsRowVisible(int iRow)
        {
            CheckRow(iRow);
            return BaseGrid.Rows[iRow].Visible;
        }

        /// <summary>
        /// Refresh the view of the grid (used to handle redrawing).
        /// </summary>
        public override void Redraw()
        {
            this.BaseGrid.EndUpdate();
        }

        /// <summary>
        /// Remove a column.
        /// </summary>
        /// <param name="iCol">The index of the column to remove.</param>
        public override void RemoveColumn(int iCol)
        {
            BaseGrid.Cols.Remove(iCol);
        }

        /// <summary>
        /// Remove a row.
        /// </summary>
        /// <param name="iRow">The index of the row to remove.</param>
        public override void RemoveRow(int iRow)
        {
            BaseGrid.RemoveItem(iRow);
        }

        /// <summary>
        /// Reset a cell's border.
        /// </summary>
        /// <param name="iRow">Index of the row of the cell on which to set the border.</param>
        /// <param name="iCol">Index of the column of the cell on which to set the border.</param>
        public override void ResetCellBorder(int iRow, int iCol)
        {
            SetCellBorder(iRow, iCol, 1, GridAppearance.ThemeColor);
        }

        /// <summary>
        /// Reset the checkboxes of all headers in the grid.
        /// </summary>
        public override void ResetColumnHeaderCheckboxes()
        {
            for (int i = 0; i < BaseGrid.Cols.Count; i++)
            {
                SetColumnHeaderCheckbox(i, false, false);
            }
        }

        /// <summary>
        /// Reset the checkboxes of all headers in the grid.
        /// </summary>
        public override void ResetRowHeaderCheckboxes()
        {
            for (int i = 0; i < BaseGrid.Rows.Count; i++)
            {
                SetRowHeaderCheckbox(i, false, false);
            }
        }

        /// <summary>
        /// Set the horizontal alignment (justification) of the data in all columns.
        /// </summary>
        /// <param name="align">Alignment, Left, Right or Center.</param>
        public override void SetAllColumnsAlignment(AlignmentSettings align)
        {
            for (int i = 0; i < Cols; i++)
            {
                SetColumnAlignment(i, align);
            }
        }

        /// <summary>
        /// Set the horizontal alignment (justification) of the data in all columns.
        /// </summary>
        /// <param name="align">Alignment, Left, Right or Center.</param>
        public override void SetAllFixedColumnsAlignment(AlignmentSettings align)
        {
            for (int i = 0; i < Cols; i++)
            {
                SetFixedColumnAlignment(i, align);
            }
        }

        /// <summary>
        /// Set the horizontal alignment (justification) of the data in a specific cell.
        /// </summary>
        /// <param name="iRow">The row of cell to change.</param>
        /// <param name="iCol">The column of cell to change.</param>
        /// <param name="align">Alignment, Left, Right or Center.</param>
        public override void SetCellAlignment(int iRow, int iCol, AlignmentSettings align)
        {
            CheckRowCol(iRow, iCol);
            C1.Win.C1FlexGrid.TextAlignEnum settings = GetC1AlignSetting(align);
            C1.Win.C1FlexGrid.CellRange cellRange = BaseGrid.GetCellRange(iRow, iCol);
            CellStyle baseStyle = cellRange.StyleNew;
            string stylename = GetStyleName(
                baseStyle.BackColor,
                baseStyle.ForeColor,
                baseStyle.Border.Direction,
                baseStyle.Border.Width,
                baseStyle.Border.Color,
                baseStyle.Font.Style,
                baseStyle.Font.Name + "|" + baseStyle.Font.Size,
                settings,
                baseStyle.ImageAlign,
                baseStyle.Display,
                baseStyle.Editor);
            //check if already exists
            CellStyle cs = this.BaseGrid.Styles[stylename];
            if (cs == null)
            {
                //create new
                cs = this.BaseGrid.Styles.Add(stylename, baseStyle);
                cs.TextAlign = settings;
            }
            cellRange.Style = cs;
        }

        /// <summary>
        /// Set the color of a cell's background.
        /// </summary>
        /// <param name="iRow">The row of the cell on which to set the background color.</param>
        /// <param name="iCol">The column of the cell on which to set the background color.</param>
        /// <param name="color">Background color.</param>
        public override void SetCellBackgroundColor(int iRow, int iCol, Color color)
        {
            CheckRow(iRow);
            CheckCol(iCol);
            C1.Win.C1FlexGrid.CellRange cellRange = BaseGrid.GetCellRange(iRow, iCol);
            CellStyle baseStyle = cellRange.StyleNew;
            if (baseStyle.BackColor == color)
            {
                return;
            }
            string stylename = GetStyleName(
                color,
                baseStyle.ForeColor,
                baseStyle.Border.Direction,
                baseStyle.Border.Width,
                baseStyle.Border.Color,
                baseStyle.Font.Style,
                baseStyle.Font.Name + "|" + baseStyle.Font.Size,
                baseStyle.TextAlign,
                baseStyle.ImageAlign,
                baseStyle.Display,
                baseStyle.Editor);


            CellStyle cs = this.BaseGrid.Styles.Add(stylename, baseStyle);
            cs.BackColor = color;
            cs.UserData = null;
            cellRange.Style = cs;
        }

        /// <summary>
        /// Set the border thickness and color of a cell.
        /// </summary>
        /// <param name="iRow">The row of the cell on which to set the border.</param>
        /// <param name="iCol">The column of the cell on which to set the border.</param>
        /// <param name="Width">Width of the border.</param>
        /// <param name="color">Border color.</param>
        public override void SetCellBorder(int iRow, int iCol, int Width, Color color)
        {
            CheckRowCol(iRow, iCol);
            C1.Win.C1FlexGrid.CellRange cellRange = BaseGrid.GetCellRange(iRow, iCol);
            CellStyle baseStyle = cellRange.StyleNew;
            string stylename = GetStyleName(baseStyle.BackColor, baseStyle.ForeColor, C1.Win.C1FlexGrid.BorderDirEnum.Both, Width, color, baseStyle.Font.Style, baseStyle.Font.Name + "|" + baseStyle.Font.Size, baseStyle.TextAlign, baseStyle.ImageAlign, baseStyle.Display, baseStyle.Editor);
            //check if already exists
            CellStyle cs = this.BaseGrid.Styles[stylename];
            if (cs == null)
            {
                //create new
                cs = this.BaseGrid.Styles.Add(stylename, baseStyle);
                cs.Border.Width = Width;
                cs.Border.Color = color;
                cs.Border.Direction = C1.Win.C1FlexGrid.BorderDirEnum.Both;
            }
            cellRange.Style = cs;
        }

        /// <summary>
        /// Set the column button image.
        /// 
        /// </summary>
        /// <param name="iRow"></param>
        /// <param name="iCol"></param>
        /// <param name="image"></param>
        public override void SetCellButtonImage(int iRow, int iCol, Image image)
        {
            this.BaseGrid.CellButtonImage = image;
        }

        public override void SetCellEditor(int iRow, int iCol, Control editor)
        {
            CheckRowCol(iRow, iCol);
            C1.Win.C1FlexGrid.CellRange cellRange = this.BaseGrid.GetCellRange(iRow, iCol);
            CellStyle baseStyle = cellRange.StyleNew;
            string stylename = GetStyleName(baseStyle.BackColor, baseStyle.ForeColor, C1.Win.C1FlexGrid.BorderDirEnum.Both, this.Width, baseStyle.Border.Color, baseStyle.Font.Style, baseStyle.Font.Name + "|" + baseStyle.Font.Size, baseStyle.TextAlign, baseStyle.ImageAlign, baseStyle.Display, editor);
            //check if already exists
            CellStyle cs = this.BaseGrid.Styles[stylename];
            if (cs == null)
            {
                //create new
                cs = this.BaseGrid.Styles.Add(stylename, baseStyle);
                cs.Editor = editor;
            }
            cellRange.Style = cs;
        }

        /// <summary>
        /// Set the text of a cell to 'Bold'.
        /// </summary>
        /// <param name="iRow">The row of cell to change.</param>
        /// <param name="iCol">The column of cell to change.</param>
        /// <param name="bBold">True to bold this cell.</param>
        public override void SetCellFontBold(int iRow, int iCol, bool bBold)
        {
            CheckRowCol(iRow, iCol);
            C1.Win.C1FlexGrid.CellRange cellRange = this.BaseGrid.GetCellRange(iRow, iCol);
            CellStyle baseStyle = cellRange.StyleNew;
            FontStyle fStyle = baseStyle.Font.Style;
            if (bBold)
            {
                fStyle = fStyle | FontStyle.Bold;
            }
            else
            {
                fStyle = fStyle & ~FontStyle.Bold;
            }
            if (fStyle == baseStyle.Font.Style)
            {
                return;
            }

            string stylename = GetStyleName(baseStyle.BackColor, baseStyle.ForeColor, baseStyle.Border.Direction, baseStyle.Border.Width, baseStyle.Border.Color, fStyle, baseStyle.Font.Name + "|" + baseStyle.Font.Size, baseStyle.TextAlign, baseStyle.ImageAlign, baseStyle.Display, baseStyle.Editor);
            //check if already exists
            CellStyle cs = this.BaseGrid.Styles[stylename];
            if (cs == null)
            {
                //create new
                cs = this.BaseGrid.Styles.Add(stylename, baseStyle);
                Font newfont = new Font(baseStyle.Font, fStyle);
                cs.Font = newfont;
            }
            cellRange.Style = cs;
        }


        public override void SetCellFontName(int iRow, int iCol, string FontName)
        {
            CheckRowCol(iRow, iCol);
            C1.Win.C1FlexGrid.CellRange cellRange = this.BaseGrid.GetCellRange(iRow, iCol);
            CellStyle baseStyle = cellRange.StyleNew;
            Font newfont = new Font(FontName, baseStyle.Font.Size, baseStyle.Font.Style);
            baseStyle.Font = newfont;
        }

        public override void SetCellFontSize(int iRow, int iCol, int FontSize)
        {
            CheckRowCol(iRow, iCol);
            C1.Win.C1FlexGrid.CellRange cellRange = this.BaseGrid.GetCellRange(iRow, iCol);
            CellStyle baseStyle = cellRange.StyleNew;
            Font newfont = new Font(baseStyle.Font.Name, FontSize, baseStyle.Font.Style);
            baseStyle.Font = newfont;
        }

        public override void SetCellFontStrikeout(int iRow, int iCol, bool bStrikeout)
        {
            CheckRowCol(iRow, iCol);
            C1.Win.C1FlexGrid.CellRange cellRange = this.BaseGrid.GetCellRange(iRow, iCol);
            CellStyle baseStyle = cellRange.StyleNew;
            FontStyle fStyle = baseStyle.Font.Style;
            if (bStrikeout)
            {
                fStyle = fStyle | FontStyle.Strikeout;
            }
            else
            {
                fStyle = fStyle & ~FontStyle.Strikeout;
            }
            if (fStyle == baseStyle.Font.Style)
            {
                return;
            }
            string stylename = GetStyleName(baseStyle.BackColor, baseStyle.ForeColor, baseStyle.Border.Direction, baseStyle.Border.Width, baseStyle.Border.Color, fStyle, baseStyle.Font.Name + "|" + baseStyle.Font.Size, baseStyle.TextAlign, baseStyle.ImageAlign, baseStyle.Display, baseStyle.Editor);
            //check if already exists
            CellStyle cs = this.BaseGrid.Styles[stylename];
            if (cs == null)
            {
                //create new
                cs = this.BaseGrid.Styles.Add(stylename, baseStyle);
                Font newfont = new Font(baseStyle.Font, fStyle);
                cs.Font = newfont;
            }
            cellRange.Style = cs;
        }

        public override void SetCellFontItalic(int iRow, int iCol, bool bItalic)
        {
            CheckRowCol(iRow, iCol);
            C1.Win.C1FlexGrid.CellRange cellRange = this.BaseGrid.GetCellRange(iRow, iCol);
            CellStyle baseStyle = cellRange.StyleNew;
            FontStyle fStyle = baseStyle.Font.Style;
            if (bItalic)
            {
                fStyle = fStyle | FontStyle.Italic;
            }
            else
            {
                fStyle = fStyle & ~FontStyle.Italic;
            }
            if (fStyle == baseStyle.Font.Style)
            {
                return;
            }
            string stylename = GetStyleName(baseStyle.BackColor, baseStyle.ForeColor, baseStyle.Border.Direction, baseStyle.Border.Width, baseStyle.Border.Color, fStyle, baseStyle.Font.Name + "|" + baseStyle.Font.Size, baseStyle.TextAlign, baseStyle.ImageAlign, baseStyle.Display, baseStyle.Editor);
            //check if already exists
            CellStyle cs = this.BaseGrid.Styles[stylename];
            if (cs == null)
            {
                //create new
                cs = this.BaseGrid.Styles.Add(stylename, baseStyle);
                Font newfont = new Font(baseStyle.Font, fStyle);
                cs.Font = newfont;
            }
            cellRange.Style = cs;
        }

        public override void SetCellFontUnderline(int iRow, int iCol, bool bUnderline)
        {
            CheckRowCol(iRow, iCol);
            C1.Win.C1FlexGrid.CellRange cellRange = this.BaseGrid.GetCellRange(iRow, iCol);
            CellStyle baseStyle = cellRange.StyleNew;
            FontStyle fStyle = baseStyle.Font.Style;
            if (bUnderline)
            {
                fStyle = fStyle | FontStyle.Underline;
            }
            else
            {
                fStyle = fStyle & ~FontStyle.Underline;
            }
            if (fStyle == baseStyle.Font.Style)
            {
                return;
            }
            string stylename = GetStyleName(baseStyle.BackColor, baseStyle.ForeColor, baseStyle.Border.Direction, baseStyle.Border.Width, baseStyle.Border.Color, fStyle, baseStyle.Font.Name + "|" + baseStyle.Font.Size, baseStyle.TextAlign, baseStyle.ImageAlign, baseStyle.Display, baseStyle.Editor);
            //check if already exists
            CellStyle cs = this.BaseGrid.Styles[stylename];
            if (cs == null)
            {
                //create new
                cs = this.BaseGrid.Styles.Add(stylename, baseStyle);
                Font newfont = new Font(baseStyle.Font, fStyle);
                cs.Font = newfont;
            }
            cellRange.Style = cs;
        }

        /// <summary>
        /// Set the color of a cell's foreground.
        /// </summary>
        /// <param name="iRow">The row of the cell on which to set the foreground color.</param>
        /// <param name="iCol">The column of the cell on which to set the foreground color.</param>
        /// <param name="color">Foreground color.</param>
        public override void SetCellForegroundColor(int iRow, int iCol, Color color)
        {
            CheckRow(iRow);
            CheckCol(iCol);
            C1.Win.C1FlexGrid.CellRange cellRange = this.BaseGrid.GetCellRange(iRow, iCol);
            CellStyle baseStyle = cellRange.StyleNew;
            if (baseStyle.ForeColor == color)
            {
                return;
            }
            string stylename = GetStyleName(baseStyle.BackColor, color, baseStyle.Border.Direction, baseStyle.Border.Width, baseStyle.Border.Color, baseStyle.Font.Style, baseStyle.Font.Name + "|" + baseStyle.Font.Size, baseStyle.TextAlign, baseStyle.ImageAlign, baseStyle.Display, baseStyle.Editor);

            CellStyle cs = this.BaseGrid.Styles.Add(stylename, baseStyle);
            cs.ForeColor = color;
            cellRange.Style = cs;
        }

        public override void SetCellImage(int iRow, int iCol, Image image)
        {
            CheckRowCol(iRow, iCol);
            C1.Win.C1FlexGrid.CellRange cellRange = this.BaseGrid.GetCellRange(iRow, iCol);
            cellRange.Image = image;
            if (image != null || cellRange.Style != null && cellRange.Style.Display == DisplayEnum.ImageOnly)
            {
                // The cell gets a named style of its own showing the image alone, or its text again once the image
                // goes: its style may be shared with other cells.
                DisplayEnum display = image != null ? DisplayEnum.ImageOnly : DisplayEnum.Overlay;
                CellStyle baseStyle = cellRange.StyleNew;
                string stylename = GetStyleName(baseStyle.BackColor, baseStyle.ForeColor, baseStyle.Border.Direction, baseStyle.Border.Width, baseStyle.Border.Color, baseStyle.Font.Style, baseStyle.Font.Name + "|" + baseStyle.Font.Size, baseStyle.TextAlign, baseStyle.ImageAlign, display, baseStyle.Editor);
                CellStyle cs = this.BaseGrid.Styles.Add(stylename, baseStyle);
                cs.Display = display;
                cellRange.Style = cs;
            }
        }

        public override void SetCellImages(int iRow, int iCol, Image[] images)
        {
            if (images == null || images.Length == 0)
            {
                SetCellImage(iRow, iCol, null);
                return;
            }
            CheckRowCol(iRow, iCol);

            int w = 0;
            int h = 0;
            foreach (var img in images)
            {
                w += img.Width;
                h = img.Height;
            }

            Bitmap bm = new Bitmap(w, h);
            Graphics gc = Graphics.FromImage(bm);
            int offsetX = 0;
            foreach (var img in images)
            {
                gc.DrawImage(img, new Point(offsetX, 0));
                offsetX += img.Width;
            }
            SetCellImage(iRow, iCol, bm);
        }

        /// <summary>
        /// Set the color of all cell's background (in a specific range of cells).
        /// </summary>
        /// <param name="iRow1">The first row to consider.</param>
        /// <param name="iCol1">The first column to consider.</param>
        /// <param name="iRowN">The last row to consider.</param>
        /// <param name="iColN">The last column to consider.</param>
        /// <param name="color">Background color.</param>
        public override void SetCellRangeBackgroundColor(int iRow1, int iCol1, int iRowN, int iColN, Color color)
        {
            for (int i = iRow1; i <= iRowN; i++)
            {
                for (int j = iCol1; j <= iColN; j++)
                {
                    SetCellBackgroundColor(i, j, color);
                }
            }
        }

        /// <summary>
        /// Set the border thickness and color of a range of cells.
        /// </summary>
        /// <param name="iRow1">The first row to consider.</param>
        /// <param name="iCol1">The first column to consider.</param>
        /// <param name="iRowN">The last row to consider.</param>
        /// <param name="iColN">The last column to consider.</param>
        /// <param name="Width">Width of the border.</param>
        /// <param name="color">Foreground color.</param>
        /// <param name="Direction">Direction where the border should be applyed.</param>
        public override void SetCellRangeBorder(int iRow1, int iCol1, int iRowN, int iColN, int Width, Color color, BorderDirection Direction)
        {
            C1.Win.C1FlexGrid.BorderDirEnum border = GetC1FlexBorderDirection(Direction);
            for (int i = iRow1; i <= iRowN; i++)
            {
                for (int j = iCol1; j <= iColN; j++)
                {
                    CheckRowCol(i, j);
                    C1.Win.C1FlexGrid.CellRange cellRange = BaseGrid.GetCellRange(i, j);
                    CellStyle baseStyle = cellRange.StyleNew;

                    string stylename = GetStyleName(baseStyle.BackColor, baseStyle.ForeColor, border, Width, color, baseStyle.Font.Style, baseStyle.Font.Name + "|" + baseStyle.Font.Size, baseStyle.TextAlign, baseStyle.ImageAlign, baseStyle.Display, baseStyle.Editor);
                    //check if already exists
                    CellStyle cs = this.BaseGrid.Styles[stylename];
                    if (cs == null)
                    {
                        //create new
                        cs = this.BaseGrid.Styles.Add(stylename, baseStyle);
                        cs.Border.Width = Width;
                        cs.Border.Color = color;
                        cs.Border.Direction = border;
                    }
                    cellRange.Style = cs;
                }
            }
        }

        /// <summary>
        /// Set the text of all cells in a range of cells to 'Bold'.
        /// </summary>
        /// <param name="iRow1">The first row to consider.</param>
        /// <param name="iCol1">The first column to consider.</param>
        /// <param name="iRowN">The last row to consider.</param>
        /// <param name="iColN">The last column to consider.</param>
        /// <param name="bBold">True to set the cells in 'Bold'.</param>
        public override void SetCellRangeFontBold(int iRow1, int iCol1, int iRowN, int iColN, bool bBold)
        {
            for (int i = iRow1; i <= iRowN; i++)
            {
                for (int j = iCol1; j <= iColN; j++)
                {
                    SetCellFontBold(i, j, bBold);
                }
            }
        }

        /// <summary>
        /// Set the color of all cell's foregrounds in a range of cells.
        /// </summary>
        /// <param name="iRow1">The first row to consider.</param>
        /// <param name="iCol1">The first column to consider.</param>
        /// <param name="iRowN">The last row to consider.</param>
        /// <param name="iColN">The last column to consider.</param>
        /// <param name="color">Foreground color.</param>
        public override void SetCellRangeForegroundColor(int iRow1, int iCol1, int iRowN, int iColN, Color color)
        {
            for (int i = iRow1; i <= iRowN; i++)
            {
                for (int j = iCol1; j <= iColN; j++)
                {
                    SetCellForegroundColor(i, j, color);
                }
            }
        }

        /// <summary>
        /// Set the value, font, and bold of a cell in batch.
        /// </summary>
        /// <param name="iRow">Index of the row of the cell on which to operate.</param>
        /// <param name="iCol">Index of the column of the cell on which to operate.</param>
        /// <param name="Text">Text to set in the cell.</param>
        /// <param name="FontName">Font name (Ex. "Arial").</param>
        /// <param name="bBold">True to set the text in 'Bold'.</param>
        /// <param name="Size">Font size of the text.</param>
        public override void SetCellText(int iRow, int iCol, String Text, String FontName, bool bBold, int Size)
        {
            CheckRowCol(iRow, iCol);
            BaseGrid[iRow, iCol] = Text;
            SetCellFontName(iRow, iCol, FontName);
            SetCellFontBold(iRow, iCol, bBold);
            if (Size > 0)
            {
                SetCellFontSize(iRow, iCol, Size);
            }
        }

        /// <summary>
        /// Set the horizontal alignment (justification) of the data in a column.
        /// </summary>
        /// <param name="iCol">The column on which to set the alignment.</param>
        /// <param name="align">The alignment of the column (Left, Right, or Center).</param>
        public override void SetColumnAlignment(int iCol, AlignmentSettings align)
        {
            CheckCol(iCol);
            BaseGrid.Cols[iCol].TextAlign = GetC1AlignSetting(align);
        }

        /// <summary>
        /// Set the datatype of the column.
        /// </summary>
        /// <param name="iCol">The column on which to set the data type.</param>
        /// <param name="datatype">Type of values in the specified column.</param>
        public override void SetColumnDataType(int iCol, DataType datatype)
        {
            CheckCol(iCol);
            BaseGrid.Cols[iCol].DataType = GetDataType(datatype);
        }

        /// <summary>
        /// Sets the editor (if any) for a specific column.
        /// </summary>
        /// <param name="iCol">The column for which to set the editor.</param>
        /// <param name="editor">The editor control.</param>
        public override void SetColumnEditor(int iCol, Control editor)
        {
            CheckCol(iCol);
            BaseGrid.Cols[iCol].Editor = editor;
        }

        /// <summary>
        /// Format a given column of the grid.
        /// </summary>
        /// <param name="iCol">Column to format.</param>
        /// <param name="strFormat">Format to apply on the column to format.</param>
        public override void SetColumnFormat(int iCol, string strFormat)
        {
            CheckCol(iCol);
            BaseGrid.Cols[iCol].Format = strFormat;
        }

        /// <summary>
        /// Set the header's checkbox of a column.
        /// </summary>
        /// <param name="iCol">Column index for which to set the checkbox.</param>
        /// <param name="bChecked">True if the checkbox should be checked.</param>
        /// <param name="bShow">Show or hide the checkbox.</param>
        public override void SetColumnHeaderCheckbox(int iCol, bool bChecked, bool bShow)
        {
            CheckCol(iCol);
            RowColUserData data = BaseGrid.Cols[iCol].UserData as RowColUserData;
            if (data == null)
            {
                data = new RowColUserData();
                BaseGrid.Cols[iCol].UserData = data;
            }

            if (bShow)
            {
                CheckBox checkbox = new CheckBox();
                checkbox.Width = checkbox.PreferredSize.Width;
                checkbox.Height = checkbox.PreferredSize.Height;
                checkbox.Checked = bChecked;
                checkbox.Tag = new Point(iCol, 0);
                checkbox.CheckedChanged += new EventHandler(OnHeaderCheckboxCheckedChanged);
                checkbox.Visible = true;
                data.AddControl(checkbox);
            }
            else
            {
                foreach (Control ctrl in data.ControlList)
                {
                    BaseGrid.Controls.Remove(ctrl);
                    ctrl.Visible = false;
                }
                data.RemoveAllControls();
            }
        }

        /// <summary>
        /// Set the horizontal alignment (justification) of the cell images in a column.
        /// </summary>
        /// <param name="iCol">Column index to align.</param>
        /// <param name="align">Alignment (Left, Right or Center).</param>
        public override void SetColumnImageAlignment(int iCol, AlignmentSettings align)
        {
            CheckCol(iCol);
            BaseGrid.Cols[iCol].ImageAlign = GetC1ImageAlignmentSetting(align);
        }

        /// <summary>
        /// Set whether a column should display string as html.
        /// </summary>
        /// <param name="iCol">Column index to align.</param>
        /// <param name="bRenderAsHtml">True to render as html, false to render as simple text</param>
        public override void SetColumnRenderAsHtml(int iCol, bool bRenderAsHtml)
        {
            CheckCol(iCol);
            RowColUserData data = BaseGrid.Cols[iCol].UserData as RowColUserData;
            if (data == null)
            {
                data = new RowColUserData();
                BaseGrid.Cols[iCol].UserData = data;
            }
            data.RenderAsHtml = bRenderAsHtml;
        }

        /// <summary>
        /// Set the visibility of the specified column ON or OFF.
        /// </summary>
        /// <param name="iCol">The column on which to set visible or hide.</param>
        /// <param name="bVisible">True to make the column visible.</param>
        public override void SetColumnVisible(int iCol, bool bVisible)
        {
            CheckCol(iCol);
            BaseGrid.Cols[iCol].Visible = bVisible;
        }

        /// <summary>
        /// Set comboBox list foe the specified column
        /// </summary>
        /// <param name="Col">Column index</param>
        /// <param name="arOptions">String items</param>
        public override void SetComboList(int Col, string[] arOptions)
        {
            SetComboList(Col, arOptions, null);
        }

        /// <summary>
        /// Set comboBox list foe the specified column
        /// </summary>
        /// <param name="iCol">Column index</param>
        /// <param name="arOptions">String items</param>
        /// <param name="arOptionsLong">String items to display when open the list</param>
        public override void SetComboList(int iCol, string[] arOptions, string[] arOptionsLong)
        {
            C1.Win.C1FlexGrid.RowCol col = BaseGrid.Cols[iCol];

            if (arOptions == null)
            {
                col.ComboList = null;
                return;
            }

            if (arOptions.Length == 1 && arOptions[0] == "...")
            {
                col.ComboList = "...";
                return;
            }

            bool bNoLongList = false;
            if (arOptionsLong == null || arOptions.Length != arOptionsLong.Length)
            {
                bNoLongList = true;
            }

            string strOptions = "";
            int i = 0;
            foreach (string strItem in arOptions)
            {
                strOptions += "|" + strItem;

                if (!bNoLongList)
                {
                    strOptions += "\t" + arOptionsLong[i];
                }
                i++;
            }
            col.ComboList = strOptions;

        }

        /// <summary>
        /// Set the text selection on the chosen cell editor.
        /// </summary>
        /// <param name="Length">The position of the last character before the caret.</param>
        public override void SetEditSelStart(int Length)
        {
            if (BaseGrid.Editor != null)
            {
                if (BaseGrid.Editor is TextBox)
                {
                    (BaseGrid.Editor as TextBox).SelectionStart = Length;
                }
                if (BaseGrid.Editor is ComboBox)
                {
                    (BaseGrid.Editor as ComboBox).SelectionStart = Length;
                }
            }
        }

        /// <summary>
        /// Get or set the text in the chosen cell editor.
        /// </summary>
        /// <param name="EditText">The data being edited</param>
        public override void SetEditText(string EditText)
        {
            if (BaseGrid.Editor != null)
            {
                BaseGrid.Editor.Text = EditText;
            }
        }

        /// <summary>
        /// Set the horizontal alignment (justification) of the data in a column's header.
        /// </summary>
        /// <param name="iCol">The column on which to set the alignment.</param>
        /// <param name="align">The alignment of the column's header (Left, Right, or Center).</param>
        public override void SetFixedColumnAlignment(int iCol, AlignmentSettings align)
        {
            CheckCol(iCol);
            BaseGrid.Cols[iCol].TextAlignFixed = GetC1AlignSetting(align);
        }

        /// <summary>
        /// Set additional data items for a row.
        /// </summary>
        /// <param name="iRow">The row for which to set the additional data.</param>
        /// <param name="data">The data to set. </param>
        public override void SetRowData(int iRow, object data)
        {
            CheckRow(iRow);
            BaseGrid.Rows[iRow].UserData = data;
        }

        /// <summary>
        /// Insert an empty row; the rows from iRow on move down by one.
        /// </summary>
        /// <param name="iRow">The index the new row gets.</param>
        public override void InsertRow(int iRow)
        {
            BaseGrid.Rows.Insert(iRow);
        }

        /// <summary>
        /// Show the outline of the node rows in a column.
        /// </summary>
        /// <param name="iCol">The column of the outline.</param>
        public override void SetTreeColumn(int iCol)
        {
            BaseGrid.Tree.Column = iCol;
        }

        /// <summary>
        /// Make a row a node of the outline.
        /// </summary>
        /// <param name="iRow">The row to make a node.</param>
        /// <param name="iLevel">The node's level, 0 at the top.</param>
        public override void SetNode(int iRow, int iLevel)
        {
            CheckRow(iRow);
            BaseGrid.Rows[iRow].IsNode = true;
            BaseGrid.Rows[iRow].Node.Level = iLevel;
        }

        /// <summary>
        /// Set the visibility of the specified row ON or OFF.
        /// </summary>
        /// <param name="iRow">The row on which to set visible or hide.</param>
        /// <param name="bVisible">True to make the row visible.</param>
        public override void SetRowVisible(int iRow, bool bVisible)
        {
            CheckRow(iRow);
            BaseGrid.Rows[iRow].Visible = bVisible;
        }

        /// <summary>
        /// Set the row header's checkbox for a row.
        /// </summary>
        /// <param name="iRow">Row index for which to set the checkbox.</param>
        /// <param name="bChecked">True if the checkbox should be checked.</param>
        /// <param name="bShow">Show or hide the checkbox.</param>
        public override void SetRowHeaderCheckbox(int iRow, bool bChecked, bool bShow)
        {
            CheckRow(iRow);
            RowColUserData data = BaseGrid.Rows[iRow].UserData as RowColUserData;
            if (data == null)
            {
                data = new RowColUserData();
                BaseGrid.Rows[iRow].UserData = data;
            }

            if (bShow)
            {
                CheckBox checkbox = new CheckBox();
                checkbox.Width = checkbox.PreferredSize.Width;
                checkbox.Height = checkbox.PreferredSize.Height;
                checkbox.Checked = bChecked;
                checkbox.Tag = new Point(0, iRow);
                checkbox.CheckedChanged += new EventHandler(this.OnHeaderCheckboxCheckedChanged);
                checkbox.Visible = true;
                data.AddControl(checkbox);
            }
            else
            {
                foreach (Control ctrl in data.ControlList)
                {
                    BaseGrid.Controls.Remove(ctrl);
                    ctrl.Visible = false;
                }
                data.RemoveAllControls();
            }
        }

        /// <summary>
        /// Set selection mode.
        /// </summary>
        /// <param name="SelSettings">Selection setting.</param>
        public override void SetSelectionMode(SelectionModeSettings SelSettings)
        {
            C1.Win.C1FlexGrid.SelectionModeEnum modeC1 = GetC1FlexSelectionMode(SelSettings);
            BaseGrid.SelectionMode = modeC1;
        }

        /// <summary>
        /// Set if a row or column can display buttons in its cells.
        /// </summary>
        /// <param name="Col">Column to set.</param>
        /// <param name="ShowSettings">Show button settings.</param>
        public override void SetShowCellButtons(int Col, ShowCellButtonSettings ShowSettings)
        {
            CheckCol(Col);
            RowColUserData data = BaseGrid.Cols[Col].UserData as RowColUserData;
            if (data == null)
            {
                data = new RowColUserData();
                BaseGrid.Cols[Col].UserData = data;
            }
            data.ShowCellButton = ShowSettings;
        }

        /// <summary>
        /// Desactivate redraw in the grid.
        /// Used to desactivate the grid rendering during batch operations.
        /// </summary>
        public override void SetRedrawOff()
        {
            this.BaseGrid.BeginUpdate();
        }

        public override void SetTextMatrix(int Row, int Col, string Text)
        {
            this[Row, Col] = Text;
        }

        /// <summary>
        /// Make a row visible in the grid.
        /// </summary>
        /// <param name="iRow">The row to show.</param>
        public override void ShowRow(int iRow)
        {
            CheckRow(iRow);
            BaseGrid.Rows[iRow].Visible = true;
        }

        /// <summary>
        /// Show a column.
        /// </summary>
        /// <param name="iCol">The column to show.</param>
        public override void ShowCol(int iCol)
        {
            CheckCol(iCol);
            BaseGrid.Cols[iCol].Visible = true;
        }

        /// <summary>
        /// Hide a row.
        /// </summary>
        /// <param name="iRow">The row to hide.</param>
        public override void HideRow(int iRow)
        {
            CheckRow(iRow);
            BaseGrid.Rows[iRow].Visible = false;
        }

        /// <summary>
        /// Hide a column.
        /// </summary>
        /// <param name="iCol">The column to hide.</param>
        public override void HideCol(int iCol)
        {
            CheckCol(iCol);
            BaseGrid.Cols[iCol].Visible = false;
        }

        /// <summary>
        /// Hide the text in a cell.
        /// </summary>
        /// <param name="iRow">Index of the row of the cell on which to hide the text.</param>
        /// <param name="iCol">Index of the column of the cell on which to hide the text.</param>
        public override void HideCellText(int iRow, int iCol)
        {
            CellStyle style = this.BaseGrid.GetCellStyle(iRow, iCol);
            if (style == null)
            {
                CellStyle invtext = this.BaseGrid.Styles.Add("hidableText");
                invtext.ForeColor = System.Drawing.Color.Transparent;
                this.BaseGrid.SetCellStyle(iRow, iCol, invtext);
            }
            else
            {
                SetCellStyleWithForeColor(iRow, iCol, style, System.Drawing.Color.Transparent);
            }
        }

        /// <summary>
        /// Moves the cell to the named style that has the cell's properties with the given text colour,
        /// so that the style the cell shares with other cells stays as it is.
        /// </summary>
        private void SetCellStyleWithForeColor(int iRow, int iCol, CellStyle style, System.Drawing.Color foreColor)
        {
            string name = GetStyleName(style.BackColor, foreColor, style.Border.Direction, style.Border.Width, style.Border.Color, style.Font.Style, style.Font.Name + "|" + style.Font.Size, style.TextAlign, style.ImageAlign, style.Display, style.Editor);
            CellStyle named = this.BaseGrid.Styles[name];
            if (named == null)
            {
                named = this.BaseGrid.Styles.Add(name, style);
            }
            named.ForeColor = foreColor;
            this.BaseGrid.SetCellStyle(iRow, iCol, named);
        }

        /// <summary>
        /// Show the text in a cell.
        /// </summary>
        /// <param name="iRow">Index of the row of the cell on which to show the text.</param>
        /// <param name="iCol">Index of the column of the cell on which to show the text.</param>
        public override void ShowCellText(int iRow, int iCol)
        {
            CellStyle style = this.BaseGrid.GetCellStyle(iRow, iCol);
            if (style == null)
            {
                CellStyle invtext = this.BaseGrid.Styles.Add("hidableText");
                invtext.ForeColor = System.Drawing.Color.Black;
                this.BaseGrid.SetCellStyle(iRow, iCol, invtext);
            }
            else
            {
                SetCellStyleWithForeColor(iRow, iCol, style, System.Drawing.Color.Black);
            }
        }

        /// <summary>
        /// Get the position of the bottom left corner of a cell.
        /// </summary>
        /// <param name="iRow">The row of the cell to be considered.</param>
        /// <param name="iCol">The column of the cell to be considered.</param>
        /// <returns></returns>
        public override System.Drawing.Point GetCellBottomLeft(int iRow, int iCol)
        {
            CheckRow(iRow);
            CheckCol(iCol);
            int x = BaseGrid.GetCellRect(iRow, iCol).Left;
            int y = BaseGrid.GetCellRect(iRow, iCol).Bottom;
            return new System.Drawing.Point(x, y);
        }

        /// <summary>
        /// Move a column at a new position in the grid.
        /// </summary>
        /// <param name="iColOldPosition">The position of the column to move.</param>
        /// <param name="iColNewPosition">The new position of the column.</param>
        public override void MoveColumn(int iColOldPosition, int iColNewPosition)
        {
            CheckCol(iColOldPosition);
            CheckCol(iColNewPosition);
            BaseGrid.Cols[iColOldPosition].Move(iColNewPosition);
        }

        /// <summary>
        /// Move a row at a new position in the grid.
        /// </summary>
        /// <param name="iRowOldPosition">The position of the row to move.</param>
        /// <param name="iRowNewPosition">The new position of the row.</param>
        public override void MoveRow(int iRowOldPosition, int iRowNewPosition)
        {
            CheckRow(iRowOldPosition);
            CheckRow(iRowNewPosition);
            this.BaseGrid.Rows[iRowOldPosition].Move(iRowNewPosition);
        }

        /// <summary>
        /// Get the current selected cell position in the grid.
        /// </summary>
        public override System.Drawing.Point GetSelectedCell()
        {
            return new System.Drawing.Point() { X = BaseGrid.Selection.c1, Y = BaseGrid.Selection.r1, };
        }

        /// <summary>
        /// Get the current column where the cursor is.
        /// </summary>
        /// <returns></returns>
        public override int GetCol()
        {
            return this.BaseGrid.Col;
        }

        /// <summary>
        /// Set the width of a column.
        /// </summary>
        public override void SetColumnWidth(int iCol, int iWidth)
        {
            CheckCol(iCol);
            this.BaseGrid.Cols[iCol].Width = iWidth;
        }

        /// <summary>
        /// Get the width of a column.
        /// </summary>
        public override int GetColumnWidth(int iCol)
        {
            CheckCol(iCol);
            return this.BaseGrid.Cols[iCol].Width;
        }

        /// <summary>
        /// Set the displayed height of a row.
        /// </summary>
        public override void SetRowHeight(int iRow, int iHeight)
        {
            CheckRow(iRow);
            this.BaseGrid.Rows[iRow].HeightDisplay = iHeight;
        }

        /// <summary>
        /// Get the displayed height of a row.
        /// </summary>
        public override int GetRowHeight(int iRow)
        {
            CheckRow(iRow);
            return BaseGrid.Rows[iRow].HeightDisplay;
        }

        public override void DisableColumnResize(int iCol)
        {
            CheckCol(iCol);
            this.BaseGrid.Cols[iCol].AllowResizing = false;
        }

        #endregion -- methods --

        #region Grid event handlers

        private void OnPaint(object sender, PaintEventArgs e)
        {
        }

        private void OnAfterScroll(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            UpdateCellControls();
        }

        private void OnAfterEdit(object o, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            CellEventArgs args = new CellEventArgs(e.Row, e.Col);
            OnAfterCellEdit(args);
        }

        private void OnValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
        {
            string value = ClassicGrid.EditText;
            switch (e.Checkbox)
            {
                case C1.Win.C1FlexGrid.CheckEnum.None:
                    break;

                case C1.Win.C1FlexGrid.CheckEnum.Checked:
                    value = "x";
                    break;

                default:
                    value = " ";
                    break;
            }
            ValidateCellEditEventArgs args = new ValidateCellEditEventArgs(e.Row, e.Col, value);
            OnValidateCellEdit(args);
            if (args.Cancel)
            {
                e.Cancel = true;
            }
        }

        private void OnBeforeEdit(object o, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            CellEventArgs args = new CellEventArgs(e.Row, e.Col);
            OnBeforeCellEdit(args);
            if (args.Cancel)
            {
                e.Cancel = true;
            }
        }

        private void OnStartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            CellEventArgs args = new CellEventArgs(e.Row, e.Col);
            OnStartCellEdit(args);
            if (args.Cancel)
            {
                e.Cancel = true;
            }
        }

        private void OnMouseClick(object o, MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void OnDoubleClick(object o, EventArgs e)
        {
            OnDoubleClick(e);
        }

        private void OnAfterResizeColumn(object o, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            CellEventArgs CellArgs = new CellEventArgs(e.Row, e.Col);
            OnAfterResizeColumn(CellArgs);
        }

        private void OnBeforeResizeColumn(object o, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            CellEventArgs CellArgs = new CellEventArgs(e.Row, e.Col);
            OnBeforeResizeColumn(CellArgs);
            if (CellArgs.Cancel)
            {
                e.Cancel = true;
            }
        }

        private void OnClick(object sender, EventArgs e)
        {
            CellEventArgs args = new CellEventArgs(BaseGrid.MouseRow, BaseGrid.MouseCol);
            OnCellClick(args);
        }

        private void OnCellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            CellEventArgs args = new CellEventArgs(e.Row, e.Col);
            OnCellButtonClick(args);
        }

        private void OnSetUpEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            CellEventArgs args = new CellEventArgs(e.Row, e.Col);
            OnSetUpEditor(args);
        }

        private void OnAfterSelChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {
            if (BaseGrid.SelectionMode == C1.Win.C1FlexGrid.SelectionModeEnum.Cell || BaseGrid.SelectionMode == C1.Win.C1FlexGrid.SelectionModeEnum.Default)
            {
                if (GridAppearance.UseSelectedRowBackgroundColor)
                {
                    BaseGrid.Refresh();
                }
            }
            // Set GridRange instances from C1.Win.C1FlexGrid.Range instances.
            var oldRange = new GridRange(e.OldRange.r1, e.OldRange.c1, e.OldRange.r2, e.OldRange.c2);
            var newRange = new GridRange(e.NewRange.r1, e.NewRange.c1, e.NewRange.r2, e.NewRange.c2);
            CellRangeEventArgs args = new CellRangeEventArgs(oldRange, newRange);
            OnAfterSelectionChanged(args);
        }

        public override void StartEditing(int iRow, int iCol)
        {
            CheckCol(iCol);
            CheckRow(iRow);
            BaseGrid.StartEditing(iRow, iCol);
        }

        public override void FinishEditing()
        {
            BaseGrid.FinishEditing();
        }

        #endregion event handlers
    }
}
