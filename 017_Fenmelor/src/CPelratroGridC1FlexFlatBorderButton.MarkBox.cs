using System.Collections.Generic;

/// <summary>
/// Which edges of a button in a multi-button cell are drawn marked: corners, bars (one edge), the edges
/// of a block of buttons, all or none.
/// </summary>
public enum PelratroGridMultiButtonMarkBox
{
    CornerNone,
    CornerNotNone,
    CornerTopLeft,
    CornerTopRight,
    CornerBottomLeft,
    CornerBottomRight,
    CornerRightNotLeft,
    CornerNotRight,
    CornerNotLeft,
    BarLeft,
    BarRight,
    BarTop,
    BarBottom,
    BlockBegin,
    LeftBlockBegin,
    LeftBlockEnd
}

public partial class CPelratroGridC1FlexFlatBorderButton
{
    /// <summary>
    /// Whether each edge is drawn marked.
    /// </summary>
    private readonly Dictionary<Side, bool> m_arBorderMarked;
}
