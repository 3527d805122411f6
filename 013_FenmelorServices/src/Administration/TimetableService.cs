/*
 * Periods of a lesson come from an injected period DAO queried by date range. One helper supplies
 * the current school year from SchoolService as that range. Another narrows a single day's periods
 * to those covering a given moment.
 */
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using NodaTime;
using System.Collections.Generic;
using System.Linq;
using Period = Fenmelor.Model.Administration.Period;

namespace Fenmelor.Services.Administration
{
    public sealed class TimetableService : ITimetableService
    {
        public static TimetableService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TimetableService();
                }
                return _instance;
            }
        }

        private static TimetableService _instance;

        private IPeriodDao _periodDao;

        public IPeriodDao PeriodDao
        {
            set { _periodDao = value; }
        }

        public IEnumerable<Period> GetPeriodsForLesson(Lesson lesson)
        {
            SchoolYear currentYear = SchoolService.Instance.GetCurrentSchoolYear();
            return GetPeriodsByLessonAndDateRange(lesson, currentYear.DateRange);
        }

        public IEnumerable<Period> GetPeriodsByLessonAndDateRange(Lesson lesson, DateRange dateRange)
        {
            return _periodDao.GetByLessonAndDateRange(lesson, dateRange);
        }

        public IEnumerable<Period> GetPeriodsByLessonAndDateTime(Lesson lesson, LocalDateTime dateTime)
        {
            // Start and end are both the moment's date, which limits the DAO query to that date.
            // The lazy filter below then keeps only periods whose Time contains the moment; for
            // example, 10:15 keeps a 10:00–10:45 period.
            DateRange dayAsRange = new DateRange(dateTime.Date, dateTime.Date);
            IEnumerable<Period> periodsWithinDay = GetPeriodsByLessonAndDateRange(lesson, dayAsRange);
            periodsWithinDay = periodsWithinDay.Where(p => p.Time.Contains(dateTime));
            return periodsWithinDay;
        }
    }
}
