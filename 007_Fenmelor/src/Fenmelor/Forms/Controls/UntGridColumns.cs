/*
 * Holds the column indices 0, 1 and 2 for lesson number, weekly periods and yearly periods.
 */
using System.Windows.Forms;

using Fenmelor.Lingua;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class UntGridColumns
    {
        public static int LessonNumber = 0;
        public static int WeeklyPeriods = 1;
        public static int YearlyPeriods = 2;



    }
}
