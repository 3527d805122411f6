using System;

namespace Fenmelor.Forms.UntisGrid
{
    /// <summary>
    /// Used to determine if the cell can input specific data type.
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// Default applies no data-type restriction on what a cell accepts.
        /// </summary>
        Default,
        Integer,
        Float,
        Bool,
        Date,
        String
    }
}
