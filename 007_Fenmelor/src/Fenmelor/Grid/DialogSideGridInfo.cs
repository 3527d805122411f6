namespace Fenmelor.Grid
{
    /// <summary>
    /// class GridInfo: contains information on a flexgrid's structure
    /// </summary>
    public class GridInfo
    {
        /// <summary>
        /// The shown code keeps no link between Rows, Cols and the lengths of the column arrays;
        /// callers keep them consistent.
        /// </summary>
        public int Rows { get; set; }
        public int Cols { get; set; }
        public string[] ColumnTitles { get; set; }
        public string[] ColumnFormat  { get; set; }
        public System.Type[] ColumnTypes { get; set; }
    }
}
