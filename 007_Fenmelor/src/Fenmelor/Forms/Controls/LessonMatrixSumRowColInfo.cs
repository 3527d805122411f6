/*
 * Holds the text for a matrix's sum row and sum column; both arrays stay null until a caller
 * assigns them.
 */
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class LessonMatrixSumRowColInfo
    {
        public string[] SumRow;
        public string[] SumCol;

        public LessonMatrixSumRowColInfo()
        {
            SumRow = null;
            SumCol = null;
        }
    }
}
