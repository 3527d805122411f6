using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// Helpers that turn a minut period into a regular time from its scheduling unit's date scheme
    /// and the period's week time.
    /// </summary>
    public static class TTMinutPeriodExtensions
    {
        /// <summary>
        /// Converts a minut period to a regular time.
        /// </summary>
        /// <param name="minutPeriod">The minut period.</param>
        /// <returns>The regular time.</returns>
        /// <exception cref="DataModelError">The date scheme in the regular time must not be null.</exception>
        public static TTRegularTime GetRegularTime(this ITTMinutPeriod minutPeriod)
        {
            // Combines the date schemes of every lesson in the unit; throws if a lesson lacks its
            // LessonDateScheme.
            DateScheme rtdScheme = minutPeriod.SchedulingUnit.GetDateScheme();
            if (rtdScheme == null)
                throw new DataModelError("The date scheme in the regular time must not be null.");
            // A null scheme is rejected above, so every returned regular time carries a date
            // scheme.
            return new TTRegularTime() { DateScheme = rtdScheme, WeekTime = minutPeriod.WeekTime };
        }

        /// <summary>
        /// Converts a minut period to a regular time.
        /// </summary>
        /// <param name="minutPeriod">The minut period.</param>
        /// <returns>The regular time.</returns>
        /// <exception cref="DataModelError">The date scheme in the regular time must not be null.</exception>
        public static TTRegularTime GetRegularTimeForTeacher(this ITTMinutPeriod minutPeriod, ITTTeacher teacher)
        {
            // Only the lessons of this teacher contribute; throws DataModelError if the teacher
            // has no lesson in the unit.
            DateScheme rtdScheme = minutPeriod.SchedulingUnit.GetDateSchemeForTeacher(teacher);
            if (rtdScheme == null)
                throw new DataModelError("The date scheme in the regular time must not be null.");
            return new TTRegularTime() { DateScheme = rtdScheme, WeekTime = minutPeriod.WeekTime };
        }
    }
}
