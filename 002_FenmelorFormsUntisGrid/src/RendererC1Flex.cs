/*
 * Custom painting for C1FlexGrid cells, driven by the colours and switches in UntisGridAppearance
 * and optionally adjusted by an IRenderStyleCustomizer. OnDrawCell is the entry point for each
 * cell. It works out what kind of cell it is, runs the customizer's before-hook, then chooses
 * header, fixed-column or normal painting. Cells under the mouse or in the selection are painted
 * over afterwards, and the after-hook runs last. Every painting path ends in RenderContent, which
 * picks the style and draws the text, any hosted cell controls and any combo buttons. Header
 * controls stored in RowColUserData are placed as child controls of the grid.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1SuperTooltip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Fenmelor.Forms.UntisGrid
{
    /// <summary>
    /// A customizer with no effects, to be subclassed. Each null it returns means "no override", so
    /// the renderer falls back to its own colour and style logic.
    /// </summary>
    public abstract class RendererStyleCustomizerDefault : IRenderStyleCustomizer
    {
        public virtual void BeforeRenderingCell(C1FlexGridBase flex, OwnerDrawCellEventArgs e) { }

        public virtual void AfterRenderingCell(C1FlexGridBase flex, OwnerDrawCellEventArgs e) { }

        /// <summary>
        /// Returning null makes RenderNormal build the background from the cell style or the
        /// even/odd colours.
        /// </summary>
        public virtual IList<Color> GetBackgroundColors(C1FlexGridBase flex, OwnerDrawCellEventArgs e)
        {
            return null;
        }

        /// <summary>
        /// Returning null makes RenderContent use the style of the cell range.
        /// </summary>
        public virtual CellStyle GetCustomStyle(C1FlexGridBase flex, OwnerDrawCellEventArgs e)
        {
            return null;
        }
    }




    public class RendererC1Flex : C1FlexGridRenderer
    {
        /// <summary>
        /// Holds the cell type exactly as the grid passed it in, before OnDrawCell turns row
        /// headers in fixed rows into column headers.
        /// </summary>
        protected C1FlexGridRenderer.CellType _cellType;

        /// <summary>
        /// One label is shared by all cells. RenderCellContent sets its font and text before every
        /// HTML draw, so nothing carries over from one cell to the next.
        /// </summary>
        protected C1SuperLabel c1SuperLabel;

        /// <summary>
        /// Gap in pixels between a header's right edge and its rightmost header control.
        /// </summary>
        private const int MarginX = 3;

        private const int MarginY = 3;

        protected UntisGridAppearance GridAppearance { get; private set; }

        protected IRenderStyleCustomizer RenderStyleCustomizer { get; private set; }

        /// <summary>
        /// OnDrawCell reads flex.MouseRow and flex.MouseCol to find the tracked cell, and this
        /// renderer reports that it follows the mouse.
        /// </summary>
        public override bool TracksMouse
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Without a customizer, RenderStyleCustomizer stays null and every hook check is skipped.
        /// </summary>
        public RendererC1Flex(UntisGridAppearance appearance)
        {
            GridAppearance = appearance;

            c1SuperLabel = new C1SuperLabel();
        }

        public RendererC1Flex(UntisGridAppearance appearance, IRenderStyleCustomizer styleCustomizer)
        {
            GridAppearance = appearance;

            RenderStyleCustomizer = styleCustomizer;

            c1SuperLabel = new C1SuperLabel();
        }

        #region Override C1FlexGridRenderer;
        public override void OnDrawCell(C1FlexGridBase flex, OwnerDrawCellEventArgs e, C1FlexGridRenderer.CellType celltype)
        {
            _cellType = celltype;
            // An empty cell has nothing to paint, so Handled is left false and the grid draws the
            // cell itself.
            if (e.Bounds.IsEmpty)
            {
                e.Handled = false;
                return;
            }

            // A row-header cell that lies inside the fixed rows is painted as a column header, so
            // the top fixed band looks the same all the way across.
            if (celltype == CellType.RowHeader)
            {
                if (e.Row < flex.Rows.Fixed)
                {
                    celltype = CellType.ColumnHeader;
                }
            }

            if (this.RenderStyleCustomizer != null)
            {
                this.RenderStyleCustomizer.BeforeRenderingCell(flex, e);
            }

            bool TrackedCell = e.Row == flex.MouseRow && e.Col == flex.MouseCol;

            bool RenderAsTrackedCell = false;

            // Tracking is tested first and selection only when the cell is not tracked. Both lead
            // to the same overpaint with TrackColor.
            if (TrackedCell && GridAppearance.UseTrackColor)
            {
                RenderAsTrackedCell = true;
            }
            else if (flex.Selection.Contains(e.Row, e.Col) && GridAppearance.UseSelectedCellBackgroundColor)
            {
                RenderAsTrackedCell = true;
            }

            // Setting Handled to true stops the grid from drawing its default look over this
            // painting.
            if (celltype == CellType.TopLeft || celltype == CellType.ColumnHeader)
            {
                RenderHeader(flex, e, false);
                e.Handled = true;
            }
            else if (celltype == CellType.RowHeader)
            {
                if (GridAppearance.UseColumnHeaderStyleForRowHeaders)
                {
                    RenderHeader(flex, e, false);
                }
                else
                {
                    RenderFixedColumn(flex, e);
                }
            }
            else if (celltype == CellType.RowHeaderSelected || celltype == CellType.RowHeaderHot || celltype == CellType.RowHeaderSelectedHot)
            {
                RenderHeader(flex, e, true);
                e.Handled = true;
            }
            else if (celltype == CellType.ColumnHeaderSelected || celltype == CellType.ColumnHeaderHot || celltype == CellType.ColumnHeaderSelectedHot)
            {
                // A hot or selected column header gets the TrackColor gradient only when its
                // column is part of the selection.
                if (flex.Selection.ContainsCol(e.Col))
                {
                    RenderHeader(flex, e, true);
                }
                else
                {
                    RenderHeader(flex, e, false);
                }

                e.Handled = true;
            }
            else
            {
                RenderNormal(flex, e);

                e.Handled = true;
            }

            // This runs after the normal painting, so TrackColor covers the whole cell.
            // RenderMouseCell then draws the content again on top.
            if (RenderAsTrackedCell == true)
            {
                RenderMouseCell(flex, e, celltype);

                e.Handled = true;
            }

            // The after-hook runs last, so anything it draws lies above all of the renderer's own
            // painting.
            if (this.RenderStyleCustomizer != null)
            {
                this.RenderStyleCustomizer.AfterRenderingCell(flex, e);
            }
        }
        #endregion Override C1FlexGridRenderer;

        #region private methods
        /// <summary>
        /// Fills the cell with TrackColor, draws the tracked-cell border and redraws the content.
        /// Header controls are repositioned only for the hot header types.
        /// </summary>
        protected void RenderMouseCell(C1FlexGridBase flex, OwnerDrawCellEventArgs e, C1FlexGridRenderer.CellType cellType)
        {
            PaintSolid(GridAppearance.TrackColor, e);

            PaintBorder(e.Style.Border.Color, e, flex, true);

            RenderContent(flex, e);

            if (cellType == CellType.ColumnHeaderHot || cellType == CellType.RowHeaderHot || cellType == CellType.ColumnHeaderSelectedHot || cellType == CellType.RowHeaderSelectedHot)
            {
                RenderHeaderControls(flex, e);
            }
        }

        protected void RenderFixedColumn(C1FlexGridBase flex, OwnerDrawCellEventArgs e)
        {
            // The fixed column gets either its own solid colour or the same even/odd striping as
            // the data rows.
            if (GridAppearance.UseFixedColumnBackgroundColor)
            {
                PaintSolid(GridAppearance.FixedColumnBackgroundColor, e);
                PaintBorder(GridAppearance.GridLineColor, e, null, false);
            }
            else
            {
                Color color = GetEvenOddBackgroundColor(flex.Rows[e.Row]);

                PaintSolid(color, e);
                PaintBorder(GridAppearance.GridLineColor, e, null, false);
            }

            RenderContent(flex, e);
        }

        /// <summary>
        /// For rows in an outline tree, the scan starts at the row of this row's node and walks
        /// down while each row reports the same node row. The first selected row found gives true.
        /// Reaching a row of a different node ends the scan with false.
        /// </summary>
        protected bool ShouldRenderRowAsSelected(Row row)
        {
            if (row.Node != null)
            {
                for (int i = row.Grid.Rows[row.Node.Row.Index].Index; i < row.Grid.Rows.Count; i++)
                {
                    // For merged rows; only the first merged row is enough to be considered.
                    var otherRow = row.Grid.Rows[i];
                    if (otherRow.Node.Row != row.Node.Row)
                    {
                        return false;
                    }
                    if (IsRowSelected(otherRow))
                    {
                        return true;
                    }
                }

                return false;
            }

            return IsRowSelected(row);
        }

        protected bool IsRowSelected(Row row)
        {
            // ListBox mode uses each row's own Selected flag. Other modes use the range between
            // Row and RowSel; for example, Row 3 and RowSel 6 mark rows 3 through 6.
            if (row.Grid.SelectionMode == SelectionModeEnum.ListBox)
            {
                if (row.Selected)
                {
                    return true;
                }
            }
            else
            {
                if (row.Index >= row.Grid.Row && row.Index <= row.Grid.RowSel)
                {
                    return true;
                }

            }


            return false;
        }

        protected bool ShouldRenderColAsSelected(Row row, int col)
        {
            // A row drawn as selected never also gets the column highlight, so the two colours do
            // not stack in one cell.
            if (ShouldRenderRowAsSelected(row))
            {
                return false;
            }

            if (row.Grid.Selection.ContainsCol(col))
            {
                return true;
            }


            return false;
        }

        protected bool ShouldRenderCellAsSelected(Row row, int col)
        {
            // A cell counts as selected only when its row is drawn as selected and its column is
            // inside the selection.
            if (ShouldRenderRowAsSelected(row) == false)
            {
                return false;
            }

            if (row.Grid.Selection.ContainsCol(col))
            {
                return true;
            }

            return false;
        }
        protected void RenderNormal(C1FlexGridBase flex, OwnerDrawCellEventArgs e)
        {
            var row = flex.Rows[e.Row];
            IList<Color> colors = null;

            // Background colours come first from the customizer, then from a cell style other than
            // Normal, and last from the even/odd striping.
            if (RenderStyleCustomizer != null)
            {
                colors = RenderStyleCustomizer.GetBackgroundColors(flex, e);

            }

            if (colors == null)
            {
                colors = new List<Color>();


                var style = flex.GetCellStyle(e.Row, e.Col);
                if (style != null && style != flex.Styles.Normal)
                {
                    colors.Add(style.BackColor);
                }
            }

            if (colors.Count == 0)
            {
                // Backcolor is not set by user or customizer, default to logic as much as possible.
                Color color = GetEvenOddBackgroundColor(flex.Rows[e.Row]);
                colors.Add(color);
            }

            // Each later check overwrites the earlier one, so the cell case beats the column case,
            // which beats the row case.
            Color? rowSelectColor = null;

            if (GridAppearance.UseSelectedRowBackgroundColor)
            {
                if (ShouldRenderRowAsSelected(row))
                {
                    rowSelectColor = GridAppearance.SelectedRowBackgroundColor;
                }
            }

            if (GridAppearance.UseSelectedColBackgroundColor)
            {
                if (ShouldRenderColAsSelected(row, e.Col))
                {
                    rowSelectColor = GridAppearance.SelectedColBackgroundColor;
                }
            }

            if (GridAppearance.UseSelectedCellBackgroundColor)
            {
                if (ShouldRenderCellAsSelected(row, e.Col))
                {
                    rowSelectColor = GridAppearance.SelectedRowBackgroundColor;
                }
            }

            // Two or more colours become a left-to-right gradient; a single colour is a plain
            // fill.
            if (colors.Count > 1)
            {
                PaintGradient(colors, e);
            }
            else
            {
                PaintSolid(colors[0], e);
            }

            // The selection colour is painted over the background. The default selection colours
            // have alpha 127, so the background still shows through.
            if (rowSelectColor.HasValue)
            {
                PaintSolid(rowSelectColor.Value, e);
            }

            // Content is drawn before the border so the grid lines stay on top of the text.
            RenderContent(flex, e);
            PaintBorder(flex.Styles.Normal.Border.Color, e);
        }

        protected Color GetEvenOddBackgroundColor(Row row)
        {
            // In a tree grid, odd or even is counted among the visible node rows only, so
            // collapsed or hidden rows do not break the striping. A row missing from that list
            // gets index -1, and -1 % 2 is -1, so it takes the even colour.
            if (row.Node != null)
            {
                if (Array.IndexOf(row.Grid.Nodes
                                              .Select(n => n.Row)
                                              .Where(r => r.Visible)
                                              .ToArray(), row) % 2 > 0)
                {
                    return GridAppearance.OddLineColor;
                }
                else
                {
                    return GridAppearance.EvenLineColor;
                }
            }
            else
            {
                // In a flat grid the row index decides: index 3 gives OddLineColor and index 4
                // gives EvenLineColor.
                if (row.Index % 2 > 0)
                {
                    return GridAppearance.OddLineColor;
                }
                else
                {
                    return GridAppearance.EvenLineColor;
                }
            }
        }

        protected void RenderHeader(C1FlexGridBase flex, OwnerDrawCellEventArgs e, bool selected)
        {
            // The outline is moved up and left by one pixel so it overlaps the neighbouring cell's
            // edge and does not double the line.
            Rectangle rect = e.Bounds;
            rect.X -= 1;
            rect.Y -= 1;

            Color gradientEnd = GridAppearance.ThemeColor;
            if (selected)
            {
                gradientEnd = GridAppearance.TrackColor;
            }

            SolidBrush borderBrush = new SolidBrush(flex.Styles.Fixed.Border.Color);
            SolidBrush whiteBrush = new SolidBrush(Color.White);

            Pen borderPen = new Pen(borderBrush);


            e.Graphics.FillRectangle(whiteBrush, e.Bounds);
            // A 90-degree angle makes the gradient run from white at the top to ThemeColor, or to
            // TrackColor when selected, at the bottom.
            LinearGradientBrush gradientBrush = new LinearGradientBrush(e.Bounds, Color.White, gradientEnd, 90);
            e.Graphics.FillRectangle(gradientBrush, e.Bounds);


            e.Graphics.DrawRectangle(borderPen, rect);

            RenderContent(flex, e);
            RenderHeaderControls(flex, e);
        }

        protected void RenderHeaderControls(C1FlexGridBase flex, OwnerDrawCellEventArgs e)
        {
            // Row 0 takes its controls from the column's UserData, and column 0 takes them from
            // the row's UserData. Other header cells get no controls.
            if (e.Row == 0)
            {
                var headerData = flex.Cols[e.Col].UserData as RowColUserData;

                if (headerData != null)
                {
                    RenderHeaderControlList(headerData.ControlList, flex, e, false);
                }

            }
            else if (e.Col == 0)
            {

                var rowData = flex.Rows[e.Row].UserData as RowColUserData;

                if (rowData != null)
                {
                    RenderHeaderControlList(rowData.ControlList, flex, e, true);
                }
            }
        }

        /// <summary>
        /// Renders the header controls of the respective headers
        /// </summary>
        public void RenderHeaderControlList(List<Control> controllist, C1FlexGridBase flex, Rectangle bounds, bool bRowHeader)
        {
            // Controls are laid out right to left. For example, with bounds X 100 and width 80,
            // the start is 177. The last control, 20 wide, goes to 157, and the one before it, 16
            // wide, goes to 141.
            Rectangle r = bounds;
            r.X = r.X + r.Width - MarginX;
            r.Width = 0;

            int leftmostX = GetLeftMostX(flex);

            for (int i = controllist.Count - 1; i >= 0; i--)
            {
                var c = controllist[i];
                r.X -= c.Width;


                if (bRowHeader == false)
                {
                    // In column headers, a control that would begin left of the frozen columns is
                    // hidden instead of being drawn over them. Row headers skip this check.
                    if (r.X < leftmostX)
                    {
                        c.Visible = false;
                        continue;
                    }
                }


                r.Y = r.Y + 3;
                r.Width = c.Width;
                r.Height = c.Height;

                flex.Controls.Add(c);

                c.Bounds = r;
                c.Visible = true;
            }
        }

        protected void RenderHeaderControlList(List<Control> controllist, C1FlexGridBase flex, OwnerDrawCellEventArgs e, bool bRowHeader)
        {
            RenderHeaderControlList(controllist, flex, e.Bounds, bRowHeader);
        }

        /// <summary>
        /// Adds up the widths of the fixed columns to find where the scrollable area starts. For
        /// example, widths 40 and 25 give 65.
        /// </summary>
        protected int GetLeftMostX(C1FlexGridBase flex)
        {
            int X = 0;

            for (int i = 0; i < flex.Cols.Fixed; i++)
            {
                X = X + flex.Cols[i].Width;
            }

            return X;
        }

        protected Rectangle GetVisibleRect(OwnerDrawCellEventArgs e)
        {
            return e.Bounds;
        }

        protected void PaintGradient(IList<Color> colors, OwnerDrawCellEventArgs e)
        {
            PaintGradient(colors, 255, e);
        }

        protected void PaintGradient(IList<Color> colors, int alpha, OwnerDrawCellEventArgs e)
        {
            // Spreads the blend positions evenly from 0 to 1. The guard returns 0 for the first
            // entry, so a single colour never divides 0 by 0. For example, three colours give 0,
            // 0.5 and 1.
            Func<int, int, float> devideExceptZero = (dividend, divisor) =>
           {
               if (dividend <= 0)
               {
                   return 0;
               }

               return (float)dividend / divisor;
           };
            ColorBlend blend = new ColorBlend();
            blend.Positions = Enumerable.Range(0, colors.Count)
                                                 .Select((d) => devideExceptZero((int)d, colors.Count - 1))
                                                 .ToArray();
            // Each colour keeps its RGB values but takes the given alpha in place of its own.
            blend.Colors = colors.Select(c => Color.FromArgb(alpha, c.R, c.G, c.B)).ToArray();

            // The two black end colours are placeholders; InterpolationColors replaces them.
            LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, Color.Black, Color.Black, 0f, false);
            brush.InterpolationColors = blend;
            e.Graphics.FillRectangle(brush, e.Bounds);
        }

        protected void PaintSolid(Color color, OwnerDrawCellEventArgs e)
        {
            SolidBrush brush = new SolidBrush(color);

            Rectangle r = e.Bounds;

            e.Graphics.FillRectangle(brush, r);
        }

        protected void PaintBorder(Color color, OwnerDrawCellEventArgs e, C1FlexGridBase flex = null, bool bRenderMouseCell = false)
        {

            CellStyle oriStyle = e.Style;
            // Work is done on a clone, so the cell's own style is never changed. e.Style is set
            // back to the original before the method returns.
            CellStyle clonedStyle = e.Style.Clone();

            clonedStyle.Border.Direction = BorderDirEnum.Both;

            // For a tracked cell whose style draws only one border direction, the missing
            // direction is first drawn in the Normal border colour. The clone is then given back
            // its original direction.
            if (bRenderMouseCell == true && flex != null && (e.Style.Border.Direction != BorderDirEnum.Both))
            {
                clonedStyle.Border.Color = flex.Styles.Normal.Border.Color;

                if (e.Style.Border.Direction == BorderDirEnum.Vertical)
                {
                    clonedStyle.Border.Direction = BorderDirEnum.Horizontal;
                }
                else
                {
                    clonedStyle.Border.Direction = BorderDirEnum.Vertical;
                }



                e.Style = clonedStyle;

                e.DrawCell(DrawCellFlags.Border);


                clonedStyle.Border.Direction = oriStyle.Border.Direction;

            }

            // Draws a one-pixel border in the requested colour, in both directions unless the
            // tracked-cell branch above restored a single direction.
            clonedStyle.Border.Width = 1;
            clonedStyle.Border.Color = color;

            e.Style = clonedStyle;

            e.DrawCell(DrawCellFlags.Border);

            e.Style = oriStyle;

            // Finally the cell's own border is drawn again, so a border it defines is not lost
            // under the recoloured one.
            e.DrawCell(DrawCellFlags.Border);

        }


        protected void RenderContent(C1FlexGridBase flex, OwnerDrawCellEventArgs e)
        {
            // In data rows, a DateTime at or before year 1900, such as DateTime.MinValue, is shown
            // as empty text.
            if (flex.Cols[e.Col].DataType == typeof(DateTime) &&
                flex[e.Row, e.Col] != null &&
                e.Row >= flex.Rows.Fixed
            )
            {
                if (((DateTime)flex[e.Row, e.Col]).Year <= 1900)
                {
                    e.Text = "";
                }
            }

            CellStyle styleToUse = null;

            if (RenderStyleCustomizer != null)
            {
                styleToUse = RenderStyleCustomizer.GetCustomStyle(flex, e);
            }

            // A style from the customizer wins. Otherwise the range's display style is used, and
            // if there is none the incoming e.Style is kept.
            if (styleToUse == null)
            {
                var range = flex.GetCellRange(e.Row, e.Col);
                if (range.StyleDisplay != null)
                {
                    styleToUse = range.StyleDisplay;
                }
            }

            if (styleToUse != null)
            {
                e.Style = styleToUse;
            }

            // Text comes first, then hosted controls, then combo buttons, so the buttons are drawn
            // over the text.
            RenderCellContent(flex, e);
            RenderCellControls(e.Row, e.Col, e.Bounds, flex);
            RenderCellButtons(flex, e);
        }

        /// <summary>
        /// Renders the cell text
        /// </summary>
        public void RenderCellContent(C1FlexGridBase flex, OwnerDrawCellEventArgs e)
        {
            // Any UserData type can switch on HTML drawing by exposing a RenderAsHtml property.
            // The value is cast to bool, so it must hold a bool.
            if (flex.Cols[e.Col].UserData != null)
            {
                var column = flex.Cols[e.Col].UserData as object;

                bool bRenderAsHtml = false;

                PropertyInfo propInfo = column.GetType().GetProperty("RenderAsHtml");
                if (propInfo != null)
                {
                    bRenderAsHtml = (bool)propInfo.GetValue(column, null);
                }

                if (bRenderAsHtml == true)
                {
                    // A transparent label background keeps the cell background that was painted
                    // before.
                    c1SuperLabel.BackColor = Color.Transparent;
                    c1SuperLabel.Font = e.Style.Font;
                    c1SuperLabel.Text = e.Text;
                    c1SuperLabel.DrawToGraphics(e.Graphics, e.Bounds);

                    return;
                }

                e.DrawCell(DrawCellFlags.Content);
            }
            else
            {
                e.DrawCell(DrawCellFlags.Content);
            }
        }

        /// <summary>
        /// Positions and shows the control of the cell
        /// </summary>
        public void RenderCellControls(int Row, int Col, Rectangle bounds, C1FlexGridBase flex)
        {
            // Hosted controls come from the row's UserData, keyed by column index. Each one is
            // made one pixel narrower and shorter so the grid lines stay visible.
            var rowdata = flex.Rows[Row].UserData as ICellControlRowData;
            if (rowdata != null)
            {
                if (rowdata.RowControls.ContainsKey(Col))
                {
                    Control c = rowdata.RowControls[Col].CellControl;
                    Rectangle r = bounds;
                    r.Width--;
                    r.Height--;
                    // The control is moved, shown and refreshed only when its bounds change, so a
                    // repaint does not refresh it every time.
                    if (c.Bounds != r)
                    {
                        c.Bounds = r;
                        c.Visible = true;
                        c.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// renders the interface for combobox in a cell
        /// </summary>
        protected void RenderCellButtons(C1FlexGridBase flex, OwnerDrawCellEventArgs e)
        {
            // Cells drawn as selected never get a drop-down button.
            if (ShouldRenderCellAsSelected(flex.Rows[e.Row], e.Col))
            {
                return;
            }

            var columnData = flex.Cols[e.Col].UserData as RowColUserData;
            // Draw ComboBox button if required
            if (columnData != null && columnData.ShowCellButton == ShowCellButtonSettings.Always && e.Style != null && e.Style.Editor != null)
            {
                if (Application.RenderWithVisualStyles)
                {
                    var visualStyles = new VisualStyleRenderer(VisualStyleElement.ComboBox.DropDownButton.Normal);
                    var size = visualStyles.GetPartSize(e.Graphics, e.Bounds, ThemeSizeType.True);
                    // The button is twice the themed part width plus two pixels; for example, a
                    // part 17 wide gives 36.
                    var width = (size.Width + 1) * 2;

                    var rect = e.Bounds;
                    var point = rect.Location;
                    point.X = rect.Right - width;
                    rect.Width = width;
                    rect.Location = point;

                    visualStyles.DrawBackground(e.Graphics, rect);
                }
                else
                {
                    // Without visual styles the button is 20 percent of the cell width but at
                    // least 20 pixels. For example, a width of 150 gives 30 and a width of 80
                    // gives 20.
                    var width = Math.Max(20, e.Bounds.Width * 20 / 100);
                    var rect = e.Bounds;
                    var point = rect.Location;
                    point.X = rect.Right - width;
                    rect.Location = point;
                    rect.Width = width;
                    ControlPaint.DrawComboButton(e.Graphics, rect, ButtonState.Normal);
                }
            }
        }
        #endregion
    }
}
