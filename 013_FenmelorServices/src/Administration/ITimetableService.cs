/*
 * Declares queries for a lesson's timetable periods: all of them, those in a date range, or those
 * at one date and time.
 */
using System.Collections.Generic;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using NodaTime;
using Period = Fenmelor.Model.Administration.Period;

namespace Fenmelor.Services.Administration
{
    public interface ITimetableService
    {
        IEnumerable<Period> GetPeriodsForLesson(Lesson lesson);
        IEnumerable<Period> GetPeriodsByLessonAndDateRange(Lesson lesson, DateRange dateRange);
        IEnumerable<Period> GetPeriodsByLessonAndDateTime(Lesson lesson, LocalDateTime dateTime);
    }
}
