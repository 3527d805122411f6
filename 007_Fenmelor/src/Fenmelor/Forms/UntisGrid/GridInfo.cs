/*
 * Describes a grid's size along with each column's title, format string and value type.
 */
using System;

namespace Fenmelor.Forms.UntisGrid
{
    public class GridInfo
    {
        public Int32 Rows { get; set; }
        public Int32 Cols { get; set; }

        public string[] ColumnTitles { get; set; }

        public string[] ColumnFormat { get; set; }

        public Type[] ColumnTypes { get; set; }
    }
}
