// Stand-in for ComponentOne C1FlexGridClassic (C1.Win.C1FlexGrid.Classic): the older, VSFlexGrid-style
// interface over the grid. Written from the calls the project makes; only those members.
using System.Drawing;
using System.Linq;

namespace C1.Win.C1FlexGrid.Classic
{
    public enum CellPropertySettings { flexcpPicture }
    public enum MergeSettings { flexMergeNever, flexMergeFree }
    public enum FillStyleSettings { flexFillSingle, flexFillRepeat }
    public enum EditableSettings { flexEDNone, flexEDKbd }
    public enum AllowUserResizeSettings { flexResizeNone, flexResizeBoth }

    public class C1FlexGridClassic : C1FlexGrid
    {
        public new int Rows
        {
            get { return base.Rows.Count; }
            set { base.Rows.Count = value; }
        }

        public new int Cols
        {
            get { return base.Cols.Count; }
            set { base.Cols.Count = value; }
        }

        public int FixedRows
        {
            get { return base.Rows.Fixed; }
            set { base.Rows.Fixed = value; }
        }

        public int FixedCols
        {
            get { return base.Cols.Fixed; }
            set { base.Cols.Fixed = value; }
        }

        public ColumnCollection ColumnCollection => base.Cols;

        /// <summary>The column layout as the designer writes it ("count,fixed,...,Columns:"): sets the column count and the fixed columns.</summary>
        public string ColumnInfo
        {
            set
            {
                var fields = value.Split(',');
                base.Cols.Count = int.Parse(fields[0]);
                base.Cols.Fixed = int.Parse(fields[1]);
            }
        }
        public bool AllowBigSelection { get; set; } = true;

        /// <summary>Whether the user may extend the selection beyond the cursor cell.</summary>
        public bool AllowSelection
        {
            get { return ExtendSelection; }
            set { ExtendSelection = value; }
        }

        /// <summary>
        /// FillStyle is only stored in this stub and changes nothing; in the classic grid,
        /// flexFillRepeat makes a property set on the cursor cell apply to the whole selection.
        /// </summary>
        public FillStyleSettings FillStyle { get; set; }
        /// <summary>
        /// These three settings are only stored in this stub, which draws no outline tree; the
        /// classic grid draws its outline with these pictures and this line colour.
        /// </summary>
        public Image NodeOpenPicture { get; set; }
        public Image NodeClosedPicture { get; set; }
        public Color TreeColor { get; set; }

        /// <summary>Whether columns (and rows) may be resized with the mouse.</summary>
        public AllowUserResizeSettings AllowUserResizing
        {
            get { return base.Cols.Cast<Column>().Any(c => c.AllowResizing) ? AllowUserResizeSettings.flexResizeBoth : AllowUserResizeSettings.flexResizeNone; }
            set { foreach (Column c in base.Cols) c.AllowResizing = value != AllowUserResizeSettings.flexResizeNone; }
        }

        public EditableSettings Editable
        {
            get { return AllowEditing ? EditableSettings.flexEDKbd : EditableSettings.flexEDNone; }
            set { AllowEditing = value != EditableSettings.flexEDNone; }
        }

        public MergeSettings MergeCells
        {
            get { return AllowMerging == AllowMergingEnum.Free ? MergeSettings.flexMergeFree : MergeSettings.flexMergeNever; }
            set { AllowMerging = value == MergeSettings.flexMergeFree ? AllowMergingEnum.Free : AllowMergingEnum.None; }
        }

        public Color GridColorFixed
        {
            get { return Styles.Fixed.Border.Color; }
            set { Styles.Fixed.Border.Color = value; }
        }

        public int OutlineCol
        {
            get { return Tree.Column; }
            set { Tree.Column = value; }
        }

        public string get_TextMatrix(int row, int col) => GetDataDisplay(row, col);
        public int get_ColWidth(int col) => base.Cols[col].Width;
        public void set_ColWidth(int col, int width) => base.Cols[col].Width = width;
        public bool get_ColHidden(int col) => !base.Cols[col].Visible;
        public void set_ColHidden(int col, bool hidden) => base.Cols[col].Visible = !hidden;
        public bool get_RowHidden(int row) => !base.Rows[row].Visible;
        public bool get_IsSelected(int row) => base.Rows[row].Selected;
        public bool get_IsSubtotal(int row) => base.Rows[row].IsNode;
        public void set_IsSubtotal(int row, bool value) => base.Rows[row].IsNode = value;

        /// <summary>Sets one property (the picture) on a block of cells.</summary>
        public void set_Cell(CellPropertySettings setting, int row1, int col1, int row2, int col2, object value)
        {
            var range = GetCellRange(row1, col1, row2, col2);
            range.Image = value as Image;
        }

        /// <summary>The row index of the index-th selected row; -1 past the last.</summary>
        public int SelectedRow(int index)
        {
            var row = base.Rows.Cast<Row>().Where(r => r.Selected).ElementAtOrDefault(index);
            return row == null ? -1 : row.Index;
        }
    }
}
