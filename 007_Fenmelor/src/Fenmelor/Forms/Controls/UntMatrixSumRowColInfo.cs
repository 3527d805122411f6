/*
 * Holds the printed sum row and sum column as string arrays, both null until assigned.
 */
using System;

namespace Fenmelor.Forms.Controls
{
    public class UntMatrixSumRowColInfo
    {
        public String[] SumRow;
        public String[] SumCol;

        public UntMatrixSumRowColInfo()
        {
            SumRow = null;
            SumCol = null;
        }

    }
}
