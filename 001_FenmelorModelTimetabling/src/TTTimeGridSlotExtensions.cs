/*
 * Defines TTRegularTime, a recurring weekly time range limited to the dates of a DateScheme, and
 * an extension that builds one covering a single week.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NodaTime;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Range;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Period = NodaTime.Period;

namespace Fenmelor.Model.Timetabling
{
    public struct TTRegularTime
    {
        public DateScheme DateScheme { get; set; }
        public WeekTimeRange WeekTime { get; set; }

        /// <summary>
        /// Two times intersect only when some day inside their overlapping week range is also
        /// contained in both date schemes. The two cheaper checks return false early; then each day
        /// of the overlapping week range is tested against the intersected scheme. For example,
        /// Monday 8:00–9:00 against Monday 8:30–10:00, with schemes sharing only a Tuesday, gives
        /// false.
        /// </summary>
        public bool IntersectsWith(TTRegularTime otherTime)
        {
            if (!WeekTime.IntersectsWith(otherTime.WeekTime))
                return false;
            if (!DateScheme.IntersectsWith(otherTime.DateScheme))
                return false;
            DateScheme dateSchemeIntersection = DateScheme.GetIntersection(otherTime.DateScheme);
            return WeekTime.GetIntersection(otherTime.WeekTime).GetDays().Any(d => dateSchemeIntersection.Contains(d));
        }

        public override string ToString()
        {
            return $"{WeekTime} ({DateScheme})";
        }
    }

    public static class TTRegularTimeExtension
    {
        public static TTRegularTime UpcomingWeek(this LocalDate monday)
        {
            // The range runs from the given date to six days later, seven dates inclusive; the
            // date is used as given, without being checked to be a Monday.
            var upcomingWeek = new List<DateRange>() { new DateRange(monday, monday + Period.FromDays(6))};
            // The week time spans Monday at midnight to Sunday at noon plus eleven hours, that is
            // 23:00.
            return new TTRegularTime
            {
                DateScheme = new DateScheme(upcomingWeek),
                WeekTime = new WeekTimeRange(new WeekTime(IsoDayOfWeek.Monday, LocalTime.Midnight), new WeekTime(IsoDayOfWeek.Sunday, LocalTime.Noon.PlusHours(11))),
            };
        }
    }
}
