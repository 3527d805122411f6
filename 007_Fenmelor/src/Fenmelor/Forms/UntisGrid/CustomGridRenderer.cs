/*
 * Paints the fixed, highlight, cursor and fixed-selected cells of a C1FlexGrid with a vertical
 * gradient between two colors, white to light blue until SetColors changes them. Other cell types
 * get the base Office 2010 blue rendering. For each header cell, OnDrawCell gets a fresh brush
 * from GetHeaderBrush, fills the cell bounds with it, then draws the cell content without a
 * background.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;

namespace Fenmelor.Forms.UntisGrid
{
    public class CustomGridRenderer : GridRendererOffice2010Blue
    {
        private Color m_CTopColor;
        private Color m_CBottomColor;
        public CustomGridRenderer() : base()
        {
            m_CTopColor = Color.White;
            m_CBottomColor = Color.LightBlue;
        }
        /// <summary>
        /// The new colors apply from the next cell painted, because GetHeaderBrush reads both
        /// fields each time it builds a brush.
        /// </summary>
        public void SetColors(Color top, Color bottom)
        {
            m_CTopColor = top;
            m_CBottomColor = bottom;
        }
        public override void OnDrawCell(C1FlexGridBase flex, OwnerDrawCellEventArgs e, CellType cellType)
        {
            base.OnDrawCell(flex, e, cellType);
            switch (cellType)
            {
                case CellType.Fixed:
                case CellType.Highlight:
                case CellType.Cursor:
                case CellType.FixedSelected:
                    // GetHeaderBrush returns a new brush on every call, and disposing it here
                    // after each cell keeps GDI objects from piling up.
                    using (Brush brush = GetHeaderBrush(e.Bounds))
                    {
                        e.Graphics.FillRectangle(brush, e.Bounds);
                        // Leaving out the Background flag keeps the gradient just filled, while
                        // text, borders and images are drawn on top of it.
                        e.DrawCell(DrawCellFlags.All & ~DrawCellFlags.Background);
                    }
                    break;
                default:
                    base.OnDrawCell(flex, e, cellType);
                    break;


            }
        }

        private Brush GetHeaderBrush(Rectangle rect)
        {
            using(GraphicsPath path = new GraphicsPath())
            {
                Rectangle area = rect;
                Rectangle ellipseArea = area;
                ellipseArea.Inflate(area.Width / 4, area.Height / 4);
                path.AddEllipse(ellipseArea);

                // At 90 degrees the gradient runs from the top color at the cell's upper edge to
                // the bottom color at its lower edge.
                LinearGradientBrush b = new LinearGradientBrush(area, m_CTopColor, m_CBottomColor, 90f);
                return b;
            }
        }
    }
}
