/*
 * Argument exceptions that carry the out-of-range row or column index, thrown by the grid's
 * CheckRow and CheckCol checks.
 */
using System;

namespace Fenmelor.Forms.UntisGrid
{
    public class InvalidRowException : ArgumentException
    {
        public int Row { get; protected set; }

        public InvalidRowException(int iRow)
        {
            Row = iRow;
        }
    }

    public class InvalidColException : ArgumentException
    {
        public int Col { get; protected set; }

        public InvalidColException(int iCol)
        {
            Col = iCol;
        }
    }
}
