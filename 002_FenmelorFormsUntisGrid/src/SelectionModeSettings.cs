namespace Fenmelor.Forms.UntisGrid
{
    /// <summary>
    /// How a click extends the selection: free, whole row, whole column, list or single cell.
    /// </summary>
    public enum SelectionModeSettings
    {
        Free,
        ByRow,
        ByColumn,
        ListBox,
        Cell,
        /// <summary>Whole rows, as ByRow; combined with RowsSpanned the selection may span several rows.</summary>
        Row = ByRow,
        RowsSpanned = 8
    }
}
