// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): the grid control, which holds rows,
// columns and cells, selects, sorts, merges, edits and paints a plain grid, and the renderer
// base types. Written from the calls the project makes; only those members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class C1FlexGridBase : ScrollableControl, ISupportInitialize
    {
        private static readonly C1FlexGridRenderer DefaultRenderer = new C1FlexGridRenderer();
        private SelectionModeEnum _selectionMode;
        private AllowMergingEnum _allowMerging;
        private int _row = 1, _col = 1, _rowSel = 1, _colSel = 1;
        private int _mouseRow = -1, _mouseCol = -1;
        private int _updating;
        private Control _editor;
        private bool _ownEditor;
        private int _editRow, _editCol;
        private RowCol _resizing;
        private int _resizeStart, _resizeSize;
        private int _sortCol = -1;
        private SortFlags _sortOrder;
        private CellRange _view;

        public C1FlexGridBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            AutoScroll = true;
            Styles = new CellStyleCollection(this);
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            Rows.Count = 50;
            Cols.Count = 10;
        }

        public event RowColEventHandler AfterEdit, BeforeEdit, StartEdit, SetupEditor, LeaveEdit, CellButtonClick, CellChecked, ComboCloseUp;
        public event RowColEventHandler AfterResizeColumn, BeforeResizeColumn, AfterResizeRow, BeforeResizeRow;
        public event RowColEventHandler MouseEnterCell, MouseLeaveCell, BeforeCollapse, AfterCollapse;
        public event RangeEventHandler AfterSelChange, BeforeSelChange, AfterScroll, BeforeScroll;
        public event ValidateEditEventHandler ValidateEdit;
        public event SortColEventHandler AfterSort, BeforeSort;
        public event BeforeMouseDownEventHandler BeforeMouseDown;
        public event OwnerDrawCellEventHandler OwnerDrawCell;
        public event EventHandler SelChange, EnterCell, LeaveCell;
        public event KeyEditEventHandler KeyUpEdit;
        /// <summary>Row and column dragging is not offered by this stand-in, so these never fire.</summary>
        public event DragRowColEventHandler BeforeDragColumn, AfterDragColumn, BeforeDragRow, AfterDragRow;
        public event DragEventHandler StartDrag;

        public RowCollection Rows { get; }
        public ColumnCollection Cols { get; }
        public CellStyleCollection Styles { get; }
        public GridTree Tree { get; } = new GridTree();
        public C1FlexGridRenderer Renderer { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public DrawModeEnum DrawMode { get; set; }
        public AllowDraggingEnum AllowDragging { get; set; }
        public AllowSortingEnum AllowSorting { get; set; } = AllowSortingEnum.SingleColumn;
        public bool AllowEditing { get; set; } = true;
        public DragModeEnum DragMode { get; set; }
        public DropModeEnum DropMode { get; set; }
        public FocusRectEnum FocusRect { get; set; }
        public ScrollFlags ScrollOptions { get; set; }
        public ShowButtonsEnum ShowButtons { get; set; }
        public Image CellButtonImage { get; set; }
        public int MouseRow => _mouseRow;
        public int MouseCol => _mouseCol;
        /// <summary>The control editing a cell now, or null.</summary>
        public Control Editor => _editor;
        public string EditText => _editor?.Text;
        public Node[] Nodes => Rows.Items.Cast<Row>().Where(r => r.IsNode).Select(r => new Node(r)).ToArray();

        public SelectionModeEnum SelectionMode
        {
            get { return _selectionMode; }
            set { _selectionMode = value; Invalidate(); }
        }

        public AllowMergingEnum AllowMerging
        {
            get { return _allowMerging; }
            set { _allowMerging = value; Invalidate(); }
        }

        public object this[int row, int col]
        {
            get { return GetData(row, col); }
            set { SetData(row, col, value, false); }
        }

        public object GetData(int row, int col) => Rows[row].GetCell(Cols[col], false)?.Data;

        /// <summary>
        /// Stores a value, converted to the column's (or row's) DataType in scrollable cells. A value
        /// that does not convert is kept as given, unless strict, when the cell keeps its old value.
        /// </summary>
        internal bool SetData(int row, int col, object value, bool strict)
        {
            var type = row >= Rows.Fixed ? Cols[col].DataType ?? Rows[row].DataType : null;
            if (type != null && value != null && !type.IsInstanceOfType(value))
            {
                try
                {
                    value = value as string == "" ? null : Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type);
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    if (strict) return false;
                }
            }
            Rows[row].GetCell(Cols[col], true).Data = value;
            Invalidate();
            return true;
        }

        /// <summary>The cell's value as shown: formatted with the column's Format where it has one.</summary>
        internal string GetDataDisplay(int row, int col)
        {
            var value = GetData(row, col);
            var format = row >= Rows.Fixed ? Cols[col].Format : null;
            var formattable = value as IFormattable;
            if (!string.IsNullOrEmpty(format) && formattable != null) return formattable.ToString(format, null);
            return value?.ToString() ?? "";
        }

        public CellStyle GetCellStyle(int row, int col) => Rows[row].GetCell(Cols[col], false)?.Style;

        public void SetCellStyle(int row, int col, CellStyle style)
        {
            Rows[row].GetCell(Cols[col], true).Style = style;
            Invalidate();
        }

        /// <summary>Normal (or Fixed), then Alternate on odd rows, the column's settings and the cell's style.</summary>
        internal CellStyle GetStyleDisplay(int row, int col)
        {
            bool fixedCell = row < Rows.Fixed || col < Cols.Fixed;
            var alternate = !fixedCell && (row - Rows.Fixed) % 2 == 1 ? Styles.Alternate : null;
            return CellStyle.Compose(fixedCell ? Styles.Fixed : Styles.Normal, alternate, Cols[col].Layer(fixedCell), GetCellStyle(row, col));
        }

        public Image GetCellImage(int row, int col) => Rows[row].GetCell(Cols[col], false)?.Image;

        public void SetCellImage(int row, int col, Image image)
        {
            Rows[row].GetCell(Cols[col], true).Image = image;
            Invalidate();
        }

        public CellRange GetCellRange(int row, int col) => new CellRange(this, row, col, row, col);
        public CellRange GetCellRange(int row1, int col1, int row2, int col2) => new CellRange(this, row1, col1, row2, col2);

        public void Clear(ClearFlags flags, int row1, int col1, int row2, int col2)
        {
            foreach (var rc in GetCellRange(row1, col1, row2, col2).Cells())
            {
                var cell = Rows[rc.Item1].GetCell(Cols[rc.Item2], false);
                if (cell == null) continue;
                if ((flags & ClearFlags.Content) != 0) { cell.Data = null; cell.Image = null; }
                if ((flags & ClearFlags.Style) != 0) cell.Style = null;
            }
            Invalidate();
        }

        public void RemoveItem(int row) => Rows.RemoveRange(row, 1);

        /// <summary>Makes the column as wide as its widest shown content, plus extraSpace.</summary>
        public void AutoSizeCol(int col, int extraSpace)
        {
            int width = 0;
            for (int r = 0; r < Rows.Count; r++)
            {
                if (!Rows[r].Visible) continue;
                var image = GetCellImage(r, col);
                int text = TextRenderer.MeasureText(GetDataDisplay(r, col), GetStyleDisplay(r, col).Font ?? Font).Width;
                width = Math.Max(width, text + (image?.Width ?? 0));
            }
            Cols[col].Width = width + 4 + extraSpace;
        }

        public void BeginUpdate() => _updating++;

        public void EndUpdate()
        {
            _updating = Math.Max(0, _updating - 1);
            OnLayoutChanged();
        }

        void ISupportInitialize.BeginInit() => BeginUpdate();
        void ISupportInitialize.EndInit() => EndUpdate();

        protected override void OnFontChanged(EventArgs e)
        {
            Styles.Normal.Font = Font;
            Rows.DefaultSize = Font.Height + 4;
            base.OnFontChanged(e);
            OnLayoutChanged();
        }

        /// <summary>Rows or columns came, went, moved or changed size: keeps the cursor inside and repaints.</summary>
        internal void OnLayoutChanged()
        {
            if (Rows == null || Cols == null) return;
            _row = Math.Min(_row, Rows.Count - 1);
            _rowSel = Math.Min(_rowSel, Rows.Count - 1);
            _col = Math.Min(_col, Cols.Count - 1);
            _colSel = Math.Min(_colSel, Cols.Count - 1);
            if (_updating > 0) return;
            AutoScrollMinSize = new Size(Offset(Cols, Cols.Count), Offset(Rows, Rows.Count));
            Invalidate();
        }

        #region Selection

        public int Row
        {
            get { return _row; }
            set { Select(value, _col); }
        }

        public int Col
        {
            get { return _col; }
            set { Select(_row, value); }
        }

        public int RowSel
        {
            get { return _rowSel; }
            set { Select(_row, _col, value, _colSel); }
        }

        /// <summary>False keeps the selection to the cursor cell when the user clicks with Shift.</summary>
        internal bool ExtendSelection { get; set; } = true;

        public CellRange Selection
        {
            get { return SelectionOf(_row, _col, _rowSel, _colSel); }
            set { Select(value.r1, value.c1, value.r2, value.c2); }
        }

        public void Select(int row, int col) => Select(row, col, row, col);

        /// <summary>Puts the cursor on (row1, col1) and extends the selection to (row2, col2).</summary>
        public void Select(int row1, int col1, int row2, int col2)
        {
            if (row1 == _row && col1 == _col && row2 == _rowSel && col2 == _colSel) return;
            var old = Selection;
            var e = new RangeEventArgs(old, SelectionOf(row1, col1, row2, col2));
            BeforeSelChange?.Invoke(this, e);
            if (e.Cancel) return;
            bool cursorMoves = row1 != _row || col1 != _col;
            if (cursorMoves)
            {
                FinishEditing();
                LeaveCell?.Invoke(this, EventArgs.Empty);
            }
            _row = row1; _col = col1; _rowSel = row2; _colSel = col2;
            if (cursorMoves) EnterCell?.Invoke(this, EventArgs.Empty);
            Invalidate();
            SelChange?.Invoke(this, EventArgs.Empty);
            AfterSelChange?.Invoke(this, new RangeEventArgs(old, Selection));
        }

        private CellRange SelectionOf(int row1, int col1, int row2, int col2)
        {
            switch (SelectionMode)
            {
                case SelectionModeEnum.Cell:
                    row2 = row1; col2 = col1;
                    break;
                case SelectionModeEnum.Row:
                case SelectionModeEnum.RowRange:
                case SelectionModeEnum.ListBox:
                    col1 = Cols.Fixed; col2 = Cols.Count - 1;
                    break;
                case SelectionModeEnum.Column:
                    row1 = Rows.Fixed; row2 = Rows.Count - 1;
                    break;
            }
            return new CellRange(this, Math.Min(row1, row2), Math.Min(col1, col2), Math.Max(row1, row2), Math.Max(col1, col2));
        }

        private bool IsSelected(int row, int col)
        {
            if (SelectionMode == SelectionModeEnum.ListBox) return Rows[row].Selected || row == _row;
            return Selection.Contains(row, col);
        }

        #endregion

        #region Geometry and scrolling

        private static int SizeOf(RowCol rc) => !rc.Visible ? 0 : rc is Row ? ((Row)rc).HeightDisplay : ((Column)rc).Width;

        /// <summary>Unscrolled position of an item: the sizes of the shown items before it.</summary>
        private static int Offset(RowColCollection coll, int index)
        {
            int pos = 0;
            for (int i = 0; i < index && i < coll.Count; i++) pos += SizeOf(coll.Items[i]);
            return pos;
        }

        private static int FixedExtent(RowColCollection coll) => Offset(coll, coll.Fixed);

        /// <summary>Client positions of each item's start: fixed items stay, the rest move by scroll.</summary>
        private static int[] Positions(RowColCollection coll, int scroll)
        {
            var pos = new int[coll.Count];
            int p = 0;
            for (int i = 0; i < coll.Count; i++)
            {
                pos[i] = i < coll.Fixed ? p : p + scroll;
                p += SizeOf(coll.Items[i]);
            }
            return pos;
        }

        private static int IndexAt(RowColCollection coll, int p, int scroll)
        {
            var pos = Positions(coll, scroll);
            for (int i = 0; i < coll.Count; i++)
            {
                int size = SizeOf(coll.Items[i]);
                if (size > 0 && p >= pos[i] && p < pos[i] + size) return i;
            }
            return -1;
        }

        /// <summary>The first (or last) scrollable item seen in the client area at that scroll position; -1 for none.</summary>
        private static int Shown(RowColCollection coll, int scroll, int clientSize, bool last)
        {
            var pos = Positions(coll, scroll);
            int fixedEnd = FixedExtent(coll), found = -1;
            for (int i = coll.Fixed; i < coll.Count; i++)
            {
                int size = SizeOf(coll.Items[i]);
                if (size == 0 || pos[i] + size <= fixedEnd || pos[i] >= clientSize) continue;
                if (!last) return i;
                found = i;
            }
            return found;
        }

        public int TopRow
        {
            get { return Shown(Rows, AutoScrollPosition.Y, ClientSize.Height, false); }
            set { ScrollTo(-AutoScrollPosition.X, Offset(Rows, value) - FixedExtent(Rows)); }
        }

        public int BottomRow => Shown(Rows, AutoScrollPosition.Y, ClientSize.Height, true);

        public int LeftCol
        {
            get { return Shown(Cols, AutoScrollPosition.X, ClientSize.Width, false); }
            set { ScrollTo(Offset(Cols, value) - FixedExtent(Cols), -AutoScrollPosition.Y); }
        }

        public int RightCol => Shown(Cols, AutoScrollPosition.X, ClientSize.Width, true);

        private CellRange ViewAt(Point scroll) => new CellRange(this,
            Shown(Rows, scroll.Y, ClientSize.Height, false), Shown(Cols, scroll.X, ClientSize.Width, false),
            Shown(Rows, scroll.Y, ClientSize.Height, true), Shown(Cols, scroll.X, ClientSize.Width, true));

        /// <summary>Scrolls so that the scrollable part starts x, y pixels in.</summary>
        private void ScrollTo(int x, int y)
        {
            var e = new RangeEventArgs(ViewAt(AutoScrollPosition), ViewAt(new Point(-x, -y)));
            BeforeScroll?.Invoke(this, e);
            if (e.Cancel) return;
            AutoScrollPosition = new Point(Math.Max(0, x), Math.Max(0, y));
            OnScrolled();
        }

        private void OnScrolled()
        {
            var now = ViewAt(AutoScrollPosition);
            if (now.r1 == _view.r1 && now.c1 == _view.c1 && now.r2 == _view.r2 && now.c2 == _view.c2) return;
            var old = _view;
            _view = now;
            Invalidate();
            AfterScroll?.Invoke(this, new RangeEventArgs(old, now));
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            OnScrolled();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            OnScrolled();
        }

        private Rectangle CellBounds(int row, int col)
        {
            int x = Offset(Cols, col) + (col >= Cols.Fixed ? AutoScrollPosition.X : 0);
            int y = Offset(Rows, row) + (row >= Rows.Fixed ? AutoScrollPosition.Y : 0);
            return new Rectangle(x, y, SizeOf(Cols[col]), SizeOf(Rows[row]));
        }

        public Rectangle GetCellRect(int row, int col) => GetCellRect(row, col, true);

        /// <summary>The cell's client rectangle; with show, the grid first scrolls the cell into view.</summary>
        public Rectangle GetCellRect(int row, int col, bool show)
        {
            if (show) ShowCell(row, col);
            return CellBounds(row, col);
        }

        private void ShowCell(int row, int col)
        {
            int x = -AutoScrollPosition.X, y = -AutoScrollPosition.Y;
            if (row >= Rows.Fixed && row < Rows.Count)
                y = Into(y, Offset(Rows, row) - FixedExtent(Rows), SizeOf(Rows[row]), ClientSize.Height - FixedExtent(Rows));
            if (col >= Cols.Fixed && col < Cols.Count)
                x = Into(x, Offset(Cols, col) - FixedExtent(Cols), SizeOf(Cols[col]), ClientSize.Width - FixedExtent(Cols));
            if (x != -AutoScrollPosition.X || y != -AutoScrollPosition.Y) ScrollTo(x, y);
        }

        private static int Into(int scroll, int start, int size, int view)
        {
            if (start < scroll) return start;
            if (start + size > scroll + view) return Math.Max(0, Math.Min(start, start + size - view));
            return scroll;
        }

        public HitTestInfo HitTest(int x, int y)
        {
            int row = IndexAt(Rows, y, AutoScrollPosition.Y), col = IndexAt(Cols, x, AutoScrollPosition.X);
            var type = HitTestTypeEnum.None;
            if (row >= 0 && col >= 0)
            {
                bool fixedRow = row < Rows.Fixed, fixedCol = col < Cols.Fixed;
                type = fixedRow && !fixedCol ? HitTestTypeEnum.ColumnHeader
                     : !fixedRow && fixedCol ? HitTestTypeEnum.RowHeader
                     : !fixedRow ? HitTestTypeEnum.Cell : HitTestTypeEnum.None;
            }
            return new HitTestInfo(row, col, type);
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (_updating > 0) return;
            var g = pe.Graphics;
            using (var b = new SolidBrush(Styles.EmptyArea.BackColor)) g.FillRectangle(b, ClientRectangle);
            var ys = Positions(Rows, AutoScrollPosition.Y);
            var xs = Positions(Cols, AutoScrollPosition.X);
            int fr = Math.Min(Rows.Fixed, Rows.Count), fc = Math.Min(Cols.Fixed, Cols.Count);
            int fh = FixedExtent(Rows), fw = FixedExtent(Cols), w = ClientSize.Width, h = ClientSize.Height;
            // Scrollable cells first, then the fixed rows and columns over them.
            PaintBlock(g, fr, Rows.Count, fc, Cols.Count, new Rectangle(fw, fh, w - fw, h - fh), ys, xs);
            PaintBlock(g, 0, fr, fc, Cols.Count, new Rectangle(fw, 0, w - fw, fh), ys, xs);
            PaintBlock(g, fr, Rows.Count, 0, fc, new Rectangle(0, fh, fw, h - fh), ys, xs);
            PaintBlock(g, 0, fr, 0, fc, new Rectangle(0, 0, fw, fh), ys, xs);
            base.OnPaint(pe);
        }

        private void PaintBlock(Graphics g, int row0, int row1, int col0, int col1, Rectangle clip, int[] ys, int[] xs)
        {
            if (clip.Width <= 0 || clip.Height <= 0) return;
            var state = g.Save();
            g.SetClip(clip);
            for (int r = row0; r < row1; r++)
            {
                if (ys[r] >= clip.Bottom) break;
                for (int c = col0; c < col1; c++)
                {
                    var m = GetMergedRange(r, c);
                    if (m.r1 != r || m.c1 != c) continue;
                    var rect = Rectangle.FromLTRB(xs[m.c1], ys[m.r1], xs[m.c2] + SizeOf(Cols[m.c2]), ys[m.r2] + SizeOf(Rows[m.r2]));
                    if (rect.Width > 0 && rect.Height > 0 && rect.IntersectsWith(clip)) PaintCell(g, r, c, rect);
                }
            }
            g.Restore(state);
        }

        /// <summary>
        /// The block a cell is shown in: with Free merging, equal neighbours above and below in a
        /// merging column; with Spill (or Nodes, on node rows), text runs on over the empty cells to its right.
        /// </summary>
        private CellRange GetMergedRange(int row, int col)
        {
            int r1 = row, r2 = row, c1 = col, c2 = col;
            if (AllowMerging == AllowMergingEnum.Free && Cols[col].AllowMerging)
            {
                int top = row < Rows.Fixed ? 0 : Rows.Fixed, end = row < Rows.Fixed ? Rows.Fixed : Rows.Count;
                string text = GetDataDisplay(row, col);
                if (text.Length > 0)
                {
                    while (r1 > top && GetDataDisplay(r1 - 1, col) == text) r1--;
                    while (r2 + 1 < end && GetDataDisplay(r2 + 1, col) == text) r2++;
                }
            }
            else if (AllowMerging == AllowMergingEnum.Spill || AllowMerging == AllowMergingEnum.Nodes && Rows[row].IsNode)
            {
                int left = col < Cols.Fixed ? 0 : Cols.Fixed, end = col < Cols.Fixed ? Cols.Fixed : Cols.Count;
                while (c1 > left && GetDataDisplay(row, c1).Length == 0) c1--;
                if (GetDataDisplay(row, c1).Length == 0) return GetCellRange(row, col);
                c2 = c1;
                while (c2 + 1 < end && GetDataDisplay(row, c2 + 1).Length == 0) c2++;
            }
            return GetCellRange(r1, c1, r2, c2);
        }

        private void PaintCell(Graphics g, int row, int col, Rectangle rect)
        {
            bool cursor = row == _row && col == _col;
            bool selected = row >= Rows.Fixed && col >= Cols.Fixed && IsSelected(row, col);
            var style = GetStyleDisplay(row, col);
            if (selected && !(cursor && _row == _rowSel && _col == _colSel)) style = CellStyle.Compose(style, Styles.Highlight);
            else if (cursor) style = CellStyle.Compose(style, Styles.Focus);
            var renderer = Renderer ?? DefaultRenderer;
            var e = new OwnerDrawCellEventArgs(this, g, row, col, style, rect, GetDataDisplay(row, col), GetCellImage(row, col));
            if (DrawMode == DrawModeEnum.OwnerDraw)
            {
                OwnerDrawCell?.Invoke(this, e);
                if (e.Handled) return;
            }
            renderer.OnDrawCell(this, e);
            if (!cursor || Cols[col].ComboList != "...") return;
            var button = CellButtonRect(rect);
            ControlPaint.DrawButton(g, button, ButtonState.Normal);
            if (CellButtonImage != null) g.DrawImage(CellButtonImage, button);
            else TextRenderer.DrawText(g, "...", Font, button, ForeColor);
        }

        private static Rectangle CellButtonRect(Rectangle cell) => new Rectangle(cell.Right - 17, cell.Top, 16, cell.Height - 1);

        /// <summary>What part of the grid a cell is, for the renderer.</summary>
        internal C1FlexGridRenderer.CellType CellTypeOf(int row, int col, bool tracks)
        {
            bool cursor = row == _row && col == _col;
            bool selected = row >= Rows.Fixed && col >= Cols.Fixed && IsSelected(row, col);
            bool fixedRow = row < Rows.Fixed, fixedCol = col < Cols.Fixed;
            if (fixedRow && fixedCol) return C1FlexGridRenderer.CellType.TopLeft;
            if (fixedRow || fixedCol)
            {
                bool sel = fixedRow ? Selection.ContainsCol(col) : Selection.ContainsRow(row);
                bool hot = tracks && (fixedRow ? col == _mouseCol : row == _mouseRow);
                int variant = (sel ? 1 : 0) + (hot ? 2 : 0);
                return (fixedRow ? C1FlexGridRenderer.CellType.ColumnHeader : C1FlexGridRenderer.CellType.RowHeader) + variant;
            }
            return cursor ? C1FlexGridRenderer.CellType.Cursor : selected ? C1FlexGridRenderer.CellType.Highlight : C1FlexGridRenderer.CellType.Normal;
        }

        /// <summary>Paints a cell's image and text (or a check box, in a bool column) as its style says.</summary>
        internal void DrawContent(OwnerDrawCellEventArgs e)
        {
            var s = e.Style;
            var r = Rectangle.Inflate(e.Bounds, -2, 0);
            if (e.Row >= Rows.Fixed && Cols[e.Col].DataType == typeof(bool))
            {
                var box = new Rectangle(r.X + (r.Width - 13) / 2, r.Y + (r.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(e.Graphics, box, GetData(e.Row, e.Col) is bool && (bool)GetData(e.Row, e.Col) ? ButtonState.Checked : ButtonState.Normal);
                return;
            }
            if (e.Image != null)
            {
                int ih = Math.Min(e.Image.Height, r.Height), iw = e.Image.Width * ih / Math.Max(1, e.Image.Height);
                int x = s.ImageAlign == ImageAlignEnum.LeftCenter ? r.X : s.ImageAlign == ImageAlignEnum.CenterCenter ? r.X + (r.Width - iw) / 2 : r.Right - iw;
                e.Graphics.DrawImage(e.Image, x, r.Y + (r.Height - ih) / 2, iw, ih);
            }
            if (s.Display == DisplayEnum.ImageOnly || string.IsNullOrEmpty(e.Text)) return;
            using (var brush = new SolidBrush(s.ForeColor))
            using (var format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            {
                format.Alignment = s.TextAlign == TextAlignEnum.LeftCenter ? StringAlignment.Near : s.TextAlign == TextAlignEnum.CenterCenter ? StringAlignment.Center : StringAlignment.Far;
                e.Graphics.DrawString(e.Text, s.Font ?? Font, brush, r, format);
            }
        }

        #endregion

        #region Mouse and keyboard

        /// <summary>The column (at the right edge of a header cell) or row (at the bottom edge of a row header) the mouse would resize.</summary>
        private RowCol ResizableAt(int x, int y)
        {
            var hit = HitTest(x, y);
            if (hit.Type == HitTestTypeEnum.ColumnHeader)
            {
                var r = CellBounds(hit.Row, hit.Column);
                if (x >= r.Right - 3 && Cols[hit.Column].AllowResizing) return Cols[hit.Column];
            }
            if (hit.Type == HitTestTypeEnum.RowHeader)
            {
                var r = CellBounds(hit.Row, hit.Column);
                if (y >= r.Bottom - 3) return Rows[hit.Row];
            }
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_resizing is Column) ((Column)_resizing).Width = Math.Max(1, _resizeSize + e.X - _resizeStart);
            if (_resizing is Row) ((Row)_resizing).HeightDisplay = Math.Max(1, _resizeSize + e.Y - _resizeStart);
            var hit = HitTest(e.X, e.Y);
            SetMouseCell(hit.Row, hit.Column);
            var over = _resizing ?? ResizableAt(e.X, e.Y);
            Cursor = over is Column ? Cursors.VSplit : over is Row ? Cursors.HSplit : Cursors.Default;
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            SetMouseCell(-1, -1);
            base.OnMouseLeave(e);
        }

        private void SetMouseCell(int row, int col)
        {
            if (row == _mouseRow && col == _mouseCol) return;
            if (_mouseRow >= 0 && _mouseCol >= 0) MouseLeaveCell?.Invoke(this, new RowColEventArgs(_mouseRow, _mouseCol));
            _mouseRow = row;
            _mouseCol = col;
            if (row >= 0 && col >= 0) MouseEnterCell?.Invoke(this, new RowColEventArgs(row, col));
            if ((Renderer ?? DefaultRenderer).TracksMouse) Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var before = new BeforeMouseDownEventArgs(e);
            BeforeMouseDown?.Invoke(this, before);
            if (before.Cancel) return;
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            Focus();
            var hit = HitTest(e.X, e.Y);
            SetMouseCell(hit.Row, hit.Column);
            var resizable = ResizableAt(e.X, e.Y);
            if (resizable != null)
            {
                var args = new RowColEventArgs(resizable is Row ? resizable.Index : -1, resizable is Column ? resizable.Index : -1);
                (resizable is Column ? BeforeResizeColumn : BeforeResizeRow)?.Invoke(this, args);
                if (args.Cancel) return;
                _resizing = resizable;
                _resizeStart = resizable is Column ? e.X : e.Y;
                _resizeSize = SizeOf(resizable);
                return;
            }
            if (hit.Type == HitTestTypeEnum.ColumnHeader && AllowSorting != AllowSortingEnum.None)
            {
                SortByColumn(hit.Column);
                return;
            }
            if (hit.Type != HitTestTypeEnum.Cell) return;
            if (hit.Row == _row && hit.Column == _col && Cols[hit.Column].ComboList == "..." && CellButtonRect(CellBounds(hit.Row, hit.Column)).Contains(e.Location))
            {
                CellButtonClick?.Invoke(this, new RowColEventArgs(hit.Row, hit.Column));
                return;
            }
            bool ctrl = (ModifierKeys & Keys.Control) != 0;
            if (SelectionMode == SelectionModeEnum.ListBox)
            {
                bool was = Rows[hit.Row].Selected;
                if (!ctrl) foreach (Row r in Rows) r.Selected = false;
                Rows[hit.Row].Selected = !ctrl || !was;
            }
            if ((ModifierKeys & Keys.Shift) != 0 && ExtendSelection) Select(_row, _col, hit.Row, hit.Column);
            else Select(hit.Row, hit.Column);
            if (Cols[hit.Column].DataType == typeof(bool)) ToggleCheck(hit.Row, hit.Column);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            var done = _resizing;
            _resizing = null;
            if (done is Column) AfterResizeColumn?.Invoke(this, new RowColEventArgs(-1, done.Index));
            if (done is Row) AfterResizeRow?.Invoke(this, new RowColEventArgs(done.Index, -1));
            base.OnMouseUp(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (_mouseRow >= Rows.Fixed && _mouseCol >= Cols.Fixed) StartEditing(_mouseRow, _mouseCol);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            var key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            int row = _row, col = _col;
            switch (e.KeyCode)
            {
                case Keys.Up: row--; break;
                case Keys.Down: row++; break;
                case Keys.Left: col--; break;
                case Keys.Right: col++; break;
                case Keys.F2: StartEditing(_row, _col); return;
                default: return;
            }
            if (row >= Rows.Fixed && row < Rows.Count && col >= Cols.Fixed && col < Cols.Count)
            {
                Select(row, col);
                ShowCell(row, col);
            }
            e.Handled = true;
        }

        #endregion

        #region Sorting

        /// <summary>A click on a column header: ascending, or descending when that column was just sorted ascending.</summary>
        private void SortByColumn(int col)
        {
            var order = _sortCol == col && _sortOrder == SortFlags.Ascending ? SortFlags.Descending : SortFlags.Ascending;
            var e = new SortColEventArgs(col, order);
            BeforeSort?.Invoke(this, e);
            if (e.Cancel) return;
            Sort(order, col);
            AfterSort?.Invoke(this, new SortColEventArgs(col, order));
        }

        /// <summary>Sorts the rows below the fixed ones by the column's values, descending when the order says so.</summary>
        public void Sort(SortFlags order, int col)
        {
            int sign = (order & SortFlags.Descending) != 0 ? -1 : 1;
            SortRows(Rows.Fixed, Rows.Count - Rows.Fixed, (a, b) => sign * CompareValues(a[col], b[col]));
            _sortCol = col;
            _sortOrder = order;
        }

        /// <summary>Sorts count rows from row on with the comparer, which is handed Row objects.</summary>
        public void Sort(int row, int count, IComparer comparer) => SortRows(row, count, comparer.Compare);

        private void SortRows(int start, int count, Comparison<Row> compare)
        {
            if (count <= 1) return;
            FinishEditing();
            var sorted = Rows.Items.GetRange(start, count).Cast<Row>().OrderBy(r => r, Comparer<Row>.Create(compare)).ToList();
            Rows.Items.RemoveRange(start, count);
            Rows.Items.InsertRange(start, sorted);
            OnLayoutChanged();
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        #endregion

        #region Editing

        public bool StartEditing(int row, int col) => StartEditing(row, col, Point.Empty, false);

        /// <summary>Opens the cell's editor (its style's or column's control, a combo for a ComboList, else a text box); with dropDown a combo opens its list.</summary>
        public bool StartEditing(int row, int col, Point position, bool dropDown)
        {
            if (!AllowEditing || row < Rows.Fixed || col < Cols.Fixed || row >= Rows.Count || col >= Cols.Count) return false;
            Select(row, col);
            FinishEditing();
            if (_editor != null) return false;
            var e = new RowColEventArgs(row, col);
            BeforeEdit?.Invoke(this, e);
            if (e.Cancel) return false;
            e = new RowColEventArgs(row, col);
            StartEdit?.Invoke(this, e);
            if (e.Cancel) return false;
            var custom = GetStyleDisplay(row, col).Editor;
            var list = Cols[col].ComboList;
            var editor = custom ?? (string.IsNullOrEmpty(list) || list == "..." ? new TextBox { BorderStyle = BorderStyle.None } : (Control)NewCombo(list));
            _ownEditor = custom == null;
            editor.Text = GetDataDisplay(row, col);
            editor.Bounds = GetCellRect(row, col, true);
            _editor = editor;
            _editRow = row;
            _editCol = col;
            editor.KeyDown += OnEditorKeyDown;
            editor.KeyUp += OnEditorKeyUp;
            editor.Leave += OnEditorLeave;
            Controls.Add(editor);
            SetupEditor?.Invoke(this, new RowColEventArgs(row, col));
            editor.Visible = true;
            editor.Focus();
            if (dropDown && editor is ComboBox) ((ComboBox)editor).DroppedDown = true;
            return true;
        }

        /// <summary>A list of "|"-separated items; a leading "|" lets the text be typed too.</summary>
        private ComboBox NewCombo(string list)
        {
            var combo = new ComboBox { DropDownStyle = list.StartsWith("|") ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
            combo.Items.AddRange(list.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
            combo.DropDownClosed += (s, a) => ComboCloseUp?.Invoke(this, new RowColEventArgs(_editRow, _editCol));
            return combo;
        }

        public void FinishEditing() => FinishEditing(false);

        /// <summary>Ends the edit: ValidateEdit may keep it open; else the text goes into the cell (a list item's text up to its tab).</summary>
        private void FinishEditing(bool cancel)
        {
            var editor = _editor;
            if (editor == null) return;
            int row = _editRow, col = _editCol;
            if (!cancel)
            {
                var v = new ValidateEditEventArgs(row, col, CheckEnum.None);
                ValidateEdit?.Invoke(this, v);
                if (v.Cancel) return;
            }
            _editor = null;
            editor.KeyDown -= OnEditorKeyDown;
            editor.KeyUp -= OnEditorKeyUp;
            editor.Leave -= OnEditorLeave;
            string text = editor.Text;
            if (text.IndexOf('\t') >= 0) text = text.Substring(0, text.IndexOf('\t'));
            Controls.Remove(editor);
            if (_ownEditor) editor.Dispose();
            if (!cancel && SetData(row, col, text, true)) AfterEdit?.Invoke(this, new RowColEventArgs(row, col));
            LeaveEdit?.Invoke(this, new RowColEventArgs(row, col));
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Escape) return;
            e.Handled = true;
            FinishEditing(e.KeyCode == Keys.Escape);
            Focus();
        }

        private void OnEditorKeyUp(object sender, KeyEventArgs e) => KeyUpEdit?.Invoke(this, new KeyEditEventArgs(_editRow, _editCol, e.KeyData));

        private void OnEditorLeave(object sender, EventArgs e) => FinishEditing();

        /// <summary>A click on a bool cell flips it, as an edit of its own.</summary>
        private void ToggleCheck(int row, int col)
        {
            if (!AllowEditing) return;
            var e = new RowColEventArgs(row, col);
            BeforeEdit?.Invoke(this, e);
            if (e.Cancel) return;
            bool value = !(GetData(row, col) is bool && (bool)GetData(row, col));
            var v = new ValidateEditEventArgs(row, col, value ? CheckEnum.Checked : CheckEnum.Unchecked);
            ValidateEdit?.Invoke(this, v);
            if (v.Cancel) return;
            SetData(row, col, value, true);
            CellChecked?.Invoke(this, new RowColEventArgs(row, col));
            AfterEdit?.Invoke(this, new RowColEventArgs(row, col));
        }

        #endregion

        internal void RaiseBeforeCollapse(RowColEventArgs e) => BeforeCollapse?.Invoke(this, e);

        internal void RaiseAfterCollapse(RowColEventArgs e)
        {
            AfterCollapse?.Invoke(this, e);
            OnLayoutChanged();
        }
    }

    public class C1FlexGrid : C1FlexGridBase
    {
    }

    /// <summary>Paints grid cells; the grid hands every cell to its renderer.</summary>
    public class C1FlexGridRenderer
    {
        public enum CellType
        {
            Normal, Fixed, Highlight, Cursor, FixedSelected, TopLeft,
            ColumnHeader, ColumnHeaderSelected, ColumnHeaderHot, ColumnHeaderSelectedHot,
            RowHeader, RowHeaderSelected, RowHeaderHot, RowHeaderSelectedHot
        }

        /// <summary>True makes the grid repaint as the mouse moves from cell to cell.</summary>
        public virtual bool TracksMouse => false;

        /// <summary>Called by the grid for every cell: works out the cell's type and paints it.</summary>
        public virtual void OnDrawCell(C1FlexGridBase flex, OwnerDrawCellEventArgs e) => OnDrawCell(flex, e, flex.CellTypeOf(e.Row, e.Col, TracksMouse));

        public virtual void OnDrawCell(C1FlexGridBase flex, OwnerDrawCellEventArgs e, CellType cellType) => e.DrawCell(DrawCellFlags.All);
    }

    public class GridRendererOffice2010Blue : C1FlexGridRenderer
    {
    }

    public interface IC1MultiColumnDictionary : IDictionary
    {
        string GetDisplayValue(object key);
    }

    /// <summary>Items "column\tcolumn...|..."; the key is the first column, or with autoKeys 0, 1, ...</summary>
    public class MultiColumnDictionary : Hashtable, IC1MultiColumnDictionary
    {
        private readonly int _displayColumn;

        public MultiColumnDictionary(string items, int displayColumn, bool autoKeys)
        {
            _displayColumn = displayColumn;
            var rows = (items ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < rows.Length; i++)
            {
                int tab = rows[i].IndexOf('\t');
                Add(autoKeys ? (object)i : tab < 0 ? rows[i] : rows[i].Substring(0, tab), rows[i]);
            }
        }

        /// <summary>The display column of the key's entry; "" for an unknown key.</summary>
        public string GetDisplayValue(object key)
        {
            var value = key == null ? null : this[key];
            if (value == null) return "";
            var columns = value.ToString().Split('\t');
            return _displayColumn < columns.Length ? columns[_displayColumn] : "";
        }
    }
}
