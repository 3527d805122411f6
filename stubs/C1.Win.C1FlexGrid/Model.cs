// Stand-in for ComponentOne C1FlexGrid (C1.Win.C1FlexGrid): rows, columns, cells, styles, ranges,
// event arguments and enums. Written from the calls the project makes; only those members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// Only the members in use are declared, so most enums here number their members differently
    /// from the library's. For example, the library's AllowMergingEnum puts Spill and Nodes after
    /// several Restrict and FixedOnly values, and its TextAlignEnum starts with LeftTop. As a
    /// result, integer casts and default values give other members in this stub than they do in the
    /// library.
    /// </summary>
    public enum AllowDraggingEnum { None, Columns, Rows, Both }
    public enum AllowMergingEnum { None, Free, Spill, Nodes }
    public enum AllowSortingEnum { None, SingleColumn, MultiColumn }
    public enum SelectionModeEnum { Default, Cell, Row, Column, ListBox, RowRange }
    public enum ImageAlignEnum { LeftCenter, CenterCenter, RightCenter }
    public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter }
    public enum BorderDirEnum { Both, Horizontal, Vertical }
    public enum BorderStyleEnum { Flat, None }
    public enum CheckEnum { None, Checked, Unchecked }
    [Flags] public enum ClearFlags { Content = 1, Style = 2, All = 3 }
    public enum DisplayEnum { Overlay, ImageOnly }
    public enum DragModeEnum { Manual }
    public enum DropModeEnum { None, Manual }
    public enum FocusRectEnum { Light, None }
    [Flags] public enum ScrollFlags { None = 0 }
    public enum DrawModeEnum { Normal, OwnerDraw }
    [Flags] public enum DrawCellFlags { Background = 1, Border = 2, Content = 4, All = 7 }
    [Flags] public enum TreeStyleFlags { Lines = 1, Symbols = 2, Leaf = 4 }
    public enum VisualStyle { Custom, Office2010Blue }
    public enum ShowButtonsEnum { Never, Always }
    [Flags] public enum SortFlags { None = 0, Ascending = 1, Descending = 2 }
    public enum HitTestTypeEnum { None, Cell, ColumnHeader, RowHeader }
    public enum TextDirectionEnum { Normal }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);
    public delegate void RangeEventHandler(object sender, RangeEventArgs e);
    public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);
    public delegate void BeforeMouseDownEventHandler(object sender, BeforeMouseDownEventArgs e);
    public delegate void SortColEventHandler(object sender, SortColEventArgs e);
    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
    public delegate void DragRowColEventHandler(object sender, DragRowColEventArgs e);
    public delegate void KeyEditEventHandler(object sender, KeyEditEventArgs e);

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
    }

    public class ValidateEditEventArgs : RowColEventArgs
    {
        public ValidateEditEventArgs(int row, int col, CheckEnum checkbox) : base(row, col) { Checkbox = checkbox; }
        public CheckEnum Checkbox { get; }
    }

    public class RangeEventArgs : EventArgs
    {
        public RangeEventArgs(CellRange oldRange, CellRange newRange) { OldRange = oldRange; NewRange = newRange; }
        public CellRange OldRange { get; }
        public CellRange NewRange { get; }
        public bool Cancel { get; set; }
    }

    public class BeforeMouseDownEventArgs : EventArgs
    {
        public BeforeMouseDownEventArgs(MouseEventArgs e) { Button = e.Button; X = e.X; Y = e.Y; }
        public MouseButtons Button { get; }
        public int X { get; }
        public int Y { get; }
        public bool Cancel { get; set; }
    }

    public class SortColEventArgs : EventArgs
    {
        public SortColEventArgs(int col, SortFlags order) { Col = col; Order = order; }
        public int Col { get; }
        public SortFlags Order { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>Raised around row and column dragging, which this stand-in does not offer.</summary>
    public class DragRowColEventArgs : RowColEventArgs
    {
        public DragRowColEventArgs(int row, int col) : base(row, col) { }
    }

    public class KeyEditEventArgs : KeyEventArgs
    {
        public KeyEditEventArgs(int row, int col, Keys keyData) : base(keyData) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
    }

    /// <summary>One cell being painted; DrawCell paints the parts asked for with the current Style and Text.</summary>
    public class OwnerDrawCellEventArgs : EventArgs
    {
        private readonly C1FlexGridBase _grid;

        internal OwnerDrawCellEventArgs(C1FlexGridBase grid, Graphics g, int row, int col, CellStyle style, Rectangle bounds, string text, Image image)
        {
            _grid = grid; Graphics = g; Row = row; Col = col; Style = style; Bounds = bounds; Text = text; Image = image;
        }

        public Graphics Graphics { get; }
        public int Row { get; }
        public int Col { get; }
        public Rectangle Bounds { get; }
        public CellStyle Style { get; set; }
        public string Text { get; set; }
        internal Image Image { get; }
        public bool Handled { get; set; }

        public void DrawCell(DrawCellFlags flags)
        {
            if ((flags & DrawCellFlags.Background) != 0)
            {
                using (var b = new SolidBrush(Style.BackColor)) Graphics.FillRectangle(b, Bounds);
            }
            if ((flags & DrawCellFlags.Content) != 0)
            {
                _grid.DrawContent(this);
            }
            if ((flags & DrawCellFlags.Border) != 0 && Style.Border.Style != BorderStyleEnum.None)
            {
                var border = Style.Border;
                using (var p = new Pen(border.Color, Math.Max(1, border.Width)))
                {
                    if (border.Direction != BorderDirEnum.Vertical)
                        Graphics.DrawLine(p, Bounds.Left, Bounds.Bottom - 1, Bounds.Right - 1, Bounds.Bottom - 1);
                    if (border.Direction != BorderDirEnum.Horizontal)
                        Graphics.DrawLine(p, Bounds.Right - 1, Bounds.Top, Bounds.Right - 1, Bounds.Bottom - 1);
                }
            }
        }
    }

    public class HitTestInfo
    {
        internal HitTestInfo(int row, int col, HitTestTypeEnum type) { Row = row; Column = col; Type = type; }
        public int Row { get; }
        public int Column { get; }
        public HitTestTypeEnum Type { get; }
    }

    /// <summary>What one cell holds beyond its row and column.</summary>
    internal class Cell
    {
        public object Data;
        public CellStyle Style;
        public Image Image;
    }

    public abstract class RowCol
    {
        internal RowColCollection Owner;
        private bool _visible = true;
        private Type _dataType;

        public C1FlexGridBase Grid => Owner?.Grid;
        public int Index => Owner == null ? -1 : Owner.Items.IndexOf(this);
        public object UserData { get; set; }
        public string Format { get; set; }
        public string ComboList { get; set; }
        public abstract string Caption { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Grid?.OnLayoutChanged(); }
        }

        /// <summary>Values put into the row or column are converted to this type.</summary>
        public Type DataType
        {
            get { return _dataType; }
            set { _dataType = value; Grid?.Invalidate(); }
        }

        public void Move(int index)
        {
            Owner.Items.Remove(this);
            Owner.Items.Insert(Math.Max(0, Math.Min(index, Owner.Items.Count)), this);
            Grid.OnLayoutChanged();
        }
    }

    public class Row : RowCol
    {
        internal readonly Dictionary<Column, Cell> Cells = new Dictionary<Column, Cell>();
        private int _height = -1;
        private bool _selected;

        public object this[int col]
        {
            get { return Grid[Index, col]; }
            set { Grid[Index, col] = value; }
        }

        public override string Caption
        {
            get { return Grid.Cols.Count > 0 ? Grid[Index, 0] as string : null; }
            set { if (Grid.Cols.Count > 0) Grid[Index, 0] = value; }
        }

        public int HeightDisplay
        {
            get { return _height < 0 ? Owner.DefaultSize : _height; }
            set { _height = value; Grid.OnLayoutChanged(); }
        }

        /// <summary>The row's own selected flag, used by the ListBox selection mode.</summary>
        public bool Selected
        {
            get { return _selected; }
            set { if (_selected != value) { _selected = value; Grid.Invalidate(); } }
        }

        /// <summary>Node rows head the rows below them up to the next node row.</summary>
        public bool IsNode { get; set; }
        internal int Level;

        /// <summary>This row's node, or for a plain row the node it lies under (null above the first node).</summary>
        public Node Node
        {
            get
            {
                var items = Owner.Items;
                for (int i = Index; i >= 0; i--)
                {
                    var r = (Row)items[i];
                    if (r.IsNode) return new Node(r);
                }
                return null;
            }
        }

        internal Cell GetCell(Column col, bool create)
        {
            Cell cell;
            if (!Cells.TryGetValue(col, out cell) && create)
                Cells[col] = cell = new Cell();
            return cell;
        }
    }

    public class Column : RowCol
    {
        private int _width = -1;
        private TextAlignEnum? _textAlign, _textAlignFixed;
        private ImageAlignEnum? _imageAlign;

        public override string Caption
        {
            get { return Grid.Rows.Count > 0 ? Grid[0, Index] as string : null; }
            set { if (Grid.Rows.Count > 0) Grid[0, Index] = value; }
        }

        public int Width
        {
            get { return _width < 0 ? Owner.DefaultSize : _width; }
            set { _width = value; Grid?.OnLayoutChanged(); }
        }

        public int WidthDisplay => Width;
        public bool AllowMerging { get; set; }
        public bool AllowResizing { get; set; } = true;
        public Control Editor { get; set; }

        public TextAlignEnum TextAlign
        {
            get { return _textAlign ?? Grid.Styles.Normal.TextAlign; }
            set { _textAlign = value; Grid.Invalidate(); }
        }

        public TextAlignEnum TextAlignFixed
        {
            get { return _textAlignFixed ?? Grid.Styles.Fixed.TextAlign; }
            set { _textAlignFixed = value; Grid.Invalidate(); }
        }

        public ImageAlignEnum ImageAlign
        {
            get { return _imageAlign ?? Grid.Styles.Normal.ImageAlign; }
            set { _imageAlign = value; Grid.Invalidate(); }
        }

        /// <summary>The column's own settings as a style layer for the cells of the column.</summary>
        internal CellStyle Layer(bool fixedCell)
        {
            var s = new CellStyle(null);
            var align = fixedCell ? _textAlignFixed : _textAlign;
            if (align.HasValue) s.TextAlign = align.Value;
            if (_imageAlign.HasValue) s.ImageAlign = _imageAlign.Value;
            if (!fixedCell && Editor != null) s.Editor = Editor;
            return s;
        }
    }

    public abstract class RowColCollection : IEnumerable
    {
        internal readonly List<RowCol> Items = new List<RowCol>();
        private int _fixed = 1, _frozen;

        internal RowColCollection(C1FlexGridBase grid, int defaultSize) { Grid = grid; DefaultSize = defaultSize; }

        internal C1FlexGridBase Grid { get; }
        internal int DefaultSize { get; set; }

        public int Count
        {
            get { return Items.Count; }
            set
            {
                while (Items.Count < value) Items.Add(New());
                if (Items.Count > value) Items.RemoveRange(value, Items.Count - value);
                Grid.OnLayoutChanged();
            }
        }

        public int Fixed
        {
            get { return _fixed; }
            set { _fixed = value; Grid.OnLayoutChanged(); }
        }

        public int Frozen
        {
            get { return _frozen; }
            set { _frozen = value; Grid.Invalidate(); }
        }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        internal abstract RowCol New();

        /// <summary>Removes count rows or columns from index; the fixed ones among them leave the fixed count.</summary>
        internal void RemoveRange(int index, int count)
        {
            Items.RemoveRange(index, count);
            _fixed -= Math.Max(0, Math.Min(_fixed, index + count) - index);
            Grid.OnLayoutChanged();
        }
    }

    public class RowCollection : RowColCollection
    {
        internal RowCollection(C1FlexGridBase grid) : base(grid, grid.Font.Height + 4) { }
        public Row this[int index] => (Row)Items[index];
        internal override RowCol New() => new Row { Owner = this };

        /// <summary>Inserts an empty row at index; the rows from there on move down.</summary>
        public Row Insert(int index)
        {
            var row = (Row)New();
            Items.Insert(index, row);
            Grid.OnLayoutChanged();
            return row;
        }
    }

    public class ColumnCollection : RowColCollection
    {
        internal ColumnCollection(C1FlexGridBase grid) : base(grid, 75) { }
        public Column this[int index] => (Column)Items[index];
        internal override RowCol New() => new Column { Owner = this };

        /// <summary>Appends count columns.</summary>
        public void Add(int count) => Count += count;

        public void Remove(int index) => RemoveRange(index, 1);
        public new void RemoveRange(int index, int count) => base.RemoveRange(index, count);
    }

    /// <summary>A node row of the grid's outline; collapsing hides the rows up to the next node.</summary>
    public class Node
    {
        internal Node(Row row) { Row = row; }

        public Row Row { get; }

        /// <summary>The node's depth in the outline, 0 at the top.</summary>
        public int Level
        {
            get { return Row.Level; }
            set { Row.Level = value; Row.Grid.Invalidate(); }
        }

        public bool Collapsed
        {
            get
            {
                int i = Row.Index + 1;
                return i < Row.Grid.Rows.Count && !Row.Grid.Rows[i].IsNode && !Row.Grid.Rows[i].Visible;
            }
            set
            {
                var grid = Row.Grid;
                if (value == Collapsed) return;
                var e = new RowColEventArgs(Row.Index, grid.Tree.Column);
                grid.RaiseBeforeCollapse(e);
                if (e.Cancel) return;
                for (int i = Row.Index + 1; i < grid.Rows.Count && !grid.Rows[i].IsNode; i++)
                    grid.Rows[i].Visible = !value;
                grid.RaiseAfterCollapse(new RowColEventArgs(Row.Index, grid.Tree.Column));
            }
        }

        public bool Expanded
        {
            get { return !Collapsed; }
            set { Collapsed = !value; }
        }
    }

    public class GridTree
    {
        public int Column { get; set; } = -1;
        public TreeStyleFlags Style { get; set; }
    }

    /// <summary>
    /// A set of display settings. Settings a style does not define come from its parent (Normal);
    /// the look of a cell layers its column's and its own style over Normal or Fixed.
    /// </summary>
    public class CellStyle
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        internal readonly CellStyle Parent;
        internal C1FlexGridBase Grid;

        internal CellStyle(CellStyle parent) { Parent = parent; }

        internal T Get<T>(string key)
        {
            object v;
            if (Values.TryGetValue(key, out v)) return (T)v;
            return Parent != null ? Parent.Get<T>(key) : default(T);
        }

        /// <summary>Stores the setting; the grid repaints only when it changes (a cell painter may set what it already holds).</summary>
        internal void Set(string key, object value)
        {
            object old;
            if (Values.TryGetValue(key, out old) && Equals(old, value)) return;
            Values[key] = value;
            Grid?.Invalidate();
        }

        public Color BackColor { get { return Get<Color>("BackColor"); } set { Set("BackColor", value); } }
        public Color ForeColor { get { return Get<Color>("ForeColor"); } set { Set("ForeColor", value); } }
        public Font Font { get { return Get<Font>("Font"); } set { Set("Font", value); } }
        public DisplayEnum Display { get { return Get<DisplayEnum>("Display"); } set { Set("Display", value); } }
        public Control Editor { get { return Get<Control>("Editor"); } set { Set("Editor", value); } }
        public ImageAlignEnum ImageAlign { get { return Get<ImageAlignEnum>("ImageAlign"); } set { Set("ImageAlign", value); } }
        public TextAlignEnum TextAlign { get { return Get<TextAlignEnum>("TextAlign"); } set { Set("TextAlign", value); } }
        public TextDirectionEnum TextDirection { get { return Get<TextDirectionEnum>("TextDirection"); } set { Set("TextDirection", value); } }
        public object UserData { get { return Get<object>("UserData"); } set { Set("UserData", value); } }
        public Type DataType { get { return Get<Type>("DataType"); } set { Set("DataType", value); } }
        public CellBorder Border => new CellBorder(this);

        public CellStyle Clone()
        {
            var s = new CellStyle(Parent) { Grid = Grid };
            s.Overlay(this);
            return s;
        }

        /// <summary>Takes over the settings the other style defines itself.</summary>
        internal void Overlay(CellStyle other)
        {
            if (other == null) return;
            foreach (var kv in other.Values) Values[kv.Key] = kv.Value;
        }

        /// <summary>A detached style with every setting of the chain base-first, then each layer's own.</summary>
        internal static CellStyle Compose(CellStyle baseStyle, params CellStyle[] layers)
        {
            var s = new CellStyle(null);
            var chain = new List<CellStyle>();
            for (var b = baseStyle; b != null; b = b.Parent) chain.Insert(0, b);
            foreach (var b in chain.Concat(layers)) s.Overlay(b);
            return s;
        }
    }

    /// <summary>The border settings of one style.</summary>
    public class CellBorder
    {
        private readonly CellStyle _style;
        internal CellBorder(CellStyle style) { _style = style; }

        public Color Color { get { return _style.Get<Color>("Border.Color"); } set { _style.Set("Border.Color", value); } }
        public BorderDirEnum Direction { get { return _style.Get<BorderDirEnum>("Border.Direction"); } set { _style.Set("Border.Direction", value); } }
        public BorderStyleEnum Style { get { return _style.Get<BorderStyleEnum>("Border.Style"); } set { _style.Set("Border.Style", value); } }
        public int Width { get { return _style.Get<int>("Border.Width"); } set { _style.Set("Border.Width", value); } }
    }

    public class CellStyleCollection : IEnumerable
    {
        private readonly C1FlexGridBase _grid;
        private readonly Dictionary<string, CellStyle> _styles = new Dictionary<string, CellStyle>();

        internal CellStyleCollection(C1FlexGridBase grid)
        {
            _grid = grid;
            Normal = Add("Normal", null);
            Normal.BackColor = SystemColors.Window;
            Normal.ForeColor = SystemColors.WindowText;
            Normal.Font = grid.Font;
            Normal.Display = DisplayEnum.Overlay;
            Normal.ImageAlign = ImageAlignEnum.LeftCenter;
            Normal.TextAlign = TextAlignEnum.LeftCenter;
            Normal.Border.Color = SystemColors.ControlDark;
            Normal.Border.Width = 1;
            Fixed = Add("Fixed");
            Fixed.BackColor = SystemColors.Control;
            Fixed.ForeColor = SystemColors.ControlText;
            Highlight = Add("Highlight");
            Highlight.BackColor = SystemColors.Highlight;
            Highlight.ForeColor = SystemColors.HighlightText;
            Alternate = Add("Alternate");
            Focus = Add("Focus");
            EmptyArea = Add("EmptyArea");
            EmptyArea.BackColor = SystemColors.AppWorkspace;
        }

        public CellStyle Normal { get; }
        public CellStyle Fixed { get; }
        public CellStyle Highlight { get; }
        public CellStyle Alternate { get; }
        public CellStyle Focus { get; }
        public CellStyle EmptyArea { get; }

        /// <summary>The style of that name, or null.</summary>
        public CellStyle this[string name]
        {
            get { CellStyle s; return _styles.TryGetValue(name, out s) ? s : null; }
        }

        public CellStyle Add(string name) => Add(name, Normal);

        /// <summary>Adds a style holding the settings of basedOn; a name already there returns that style.</summary>
        public CellStyle Add(string name, CellStyle basedOn)
        {
            var s = this[name];
            if (s != null) return s;
            s = new CellStyle(Normal) { Grid = _grid };
            if (basedOn != Normal) s.Overlay(basedOn);
            _styles[name] = s;
            return s;
        }

        public IEnumerator GetEnumerator() => _styles.Values.GetEnumerator();
    }

    /// <summary>A block of cells from (r1, c1) to (r2, c2).</summary>
    public struct CellRange
    {
        private readonly C1FlexGridBase _grid;
        public int r1, c1, r2, c2;

        internal CellRange(C1FlexGridBase grid, int row1, int col1, int row2, int col2)
        {
            _grid = grid; r1 = row1; c1 = col1; r2 = row2; c2 = col2;
        }

        internal IEnumerable<Tuple<int, int>> Cells()
        {
            for (int r = Math.Min(r1, r2); r <= Math.Max(r1, r2); r++)
                for (int c = Math.Min(c1, c2); c <= Math.Max(c1, c2); c++)
                    yield return Tuple.Create(r, c);
        }

        /// <summary>The style assigned to the first cell, or null.</summary>
        public CellStyle Style
        {
            get { return _grid.GetCellStyle(r1, c1); }
            set { foreach (var rc in Cells()) _grid.SetCellStyle(rc.Item1, rc.Item2, value); }
        }

        /// <summary>The cells' own style, made (and given to every cell) when there is none yet.</summary>
        public CellStyle StyleNew
        {
            get
            {
                var s = Style;
                if (s == null)
                {
                    s = new CellStyle(_grid.Styles.Normal) { Grid = _grid };
                    Style = s;
                }
                return s;
            }
        }

        /// <summary>The settings the first cell is shown with.</summary>
        public CellStyle StyleDisplay => _grid.GetStyleDisplay(r1, c1);

        public Image Image
        {
            get { return _grid.GetCellImage(r1, c1); }
            set { foreach (var rc in Cells()) _grid.SetCellImage(rc.Item1, rc.Item2, value); }
        }

        public bool Contains(int row, int col) => ContainsRow(row) && ContainsCol(col);
        public bool ContainsCol(int col) => col >= Math.Min(c1, c2) && col <= Math.Max(c1, c2);
        internal bool ContainsRow(int row) => row >= Math.Min(r1, r2) && row <= Math.Max(r1, r2);
    }
}
