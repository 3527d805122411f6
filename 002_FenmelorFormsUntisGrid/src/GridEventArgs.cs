/*
 * Defines the data the grid's events carry. Each cell event carries a cell's row and column plus a
 * Cancel flag that handlers may write. Subclasses add the edited text or a header checkbox's new
 * state. Selection-change events carry an old and a new GridRange. Handlers can read the row and
 * column but not change them, since those setters are protected.
 */
using System;

namespace Fenmelor.Forms.UntisGrid
{
    public class GridRange
    {
        public int Row1 { get; set; }
        public int Col1 { get; set; }
        public int RowN { get; set; }
        public int ColN { get; set; }

        /// <summary>
        /// Stores the corners exactly as given; nothing orders them or checks them against the
        /// grid, so Row1 may exceed RowN.
        /// </summary>
        public GridRange(int iRow1, int iCol1, int iRowN, int iColN)
        {
            Row1 = iRow1;
            Col1 = iCol1;
            RowN = iRowN;
            ColN = iColN;
        }
    }

    public class CellEventArgs : EventArgs
    {
        public int Row { get; protected set; }
        public int Col { get; protected set; }

        public bool Cancel { get; set; }

        public CellEventArgs(int iRow, int iCol)
        {
            Row = iRow;
            Col = iCol;
            Cancel = false;
        }
    }

    public class ValidateCellEditEventArgs : CellEventArgs
    {
        public string EditText { get; protected set; }

        public ValidateCellEditEventArgs(int iRow, int iCol, string Text)
            : base(iRow, iCol)
        {
            EditText = Text;
        }
    }

    public class CellRangeEventArgs : EventArgs
    {
        public GridRange OldRange { get; protected set; }
        public GridRange NewRange { get; protected set; }

        public CellRangeEventArgs(GridRange oldrange, GridRange newrange)
        {
            OldRange = oldrange;
            NewRange = newrange;
        }
    }

    public class HeaderCheckboxChangedEventArgs : CellEventArgs
    {
        public bool NewValue { get; protected set; }

        /// <summary>
        /// The row comes before the column here, so the grid's checkbox handler passes the Tag
        /// point's Y first and then its X.
        /// </summary>
        public HeaderCheckboxChangedEventArgs(int iRow, int iCol, bool bNewValue)
            : base(iRow, iCol)
        {
            NewValue = bNewValue;
        }
    }
}
