using System;
using C1.Win.C1FlexGrid;

public partial class UntisGridRendererC1Flex
{
    /// <summary>
    /// Paints the cell as the cell type given, or as a fixed or a normal cell when none is given.
    /// </summary>
    public virtual void OnDrawCell(C1FlexGridBase flex, OwnerDrawCellEventArgs e, Enum cellType)
    {
        bool isFixed = e.Row < flex.Rows.Fixed || e.Col < flex.Cols.Fixed;
        base.OnDrawCell(flex, e, cellType as CellType? ?? (isFixed ? CellType.Fixed : CellType.Normal));
    }
}
