/*
 * Contract for customizing owner-drawn C1FlexGrid cells; every member receives the grid and the
 * OwnerDrawCellEventArgs of the cell being drawn.
 */
using C1.Win.C1FlexGrid;
using System.Collections.Generic;
using System.Drawing;

namespace Fenmelor.Forms.UntisGrid
{
    public interface IRenderStyleCustomizer
    {
        void BeforeRenderingCell(C1FlexGridBase flex, OwnerDrawCellEventArgs e);
        void AfterRenderingCell(C1FlexGridBase flex, OwnerDrawCellEventArgs e);
        IList<Color> GetBackgroundColors(C1FlexGridBase flex, OwnerDrawCellEventArgs e);
        CellStyle GetCustomStyle(C1FlexGridBase flex, OwnerDrawCellEventArgs e);
    }
}
