/*
 * Wraps a scheduling unit as the value of a lesson grid cell, and ToString supplies the text the
 * cell shows.
 */
using System;
using Fenmelor.Forms.Support;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{
    public class LessonGridCellData : IComparable<LessonGridCellData>
    {
        public ISchedulingUnit Lesson { get; private set; }

        public LessonGridCellData(ISchedulingUnit lesson)
        {
            this.Lesson = lesson;
        }

        public override String ToString()
        {
            // The Id and WeeklyPeriods are joined by one space, so an Id of 12 with 3 periods
            // shows "12 3".
            return Lesson.Id + " " + Lesson.WeeklyPeriods;
        }

        #region IComparable<LessonGridCellData> Members

        public int CompareTo(LessonGridCellData data)
        {
            return 0;
        }

        #endregion
    }
}
