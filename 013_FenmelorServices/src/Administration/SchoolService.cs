/*
 * Serves school calendar data from an ISchoolDao: the current school year, holidays, school info
 * and day-off checks. It also derives the year's school days by removing the holidays from the
 * year. Instance hands out one shared object. SchoolDao must be assigned before any getter runs,
 * because each getter calls through _schoolDao.
 */
namespace Fenmelor.Services.Administration
{
    using System;

    using Fenmelor.Model.Administration;

    using NodaTime;

    public sealed class SchoolService : ISchoolService
    {
        private static SchoolService _instance;

        private ISchoolDao _schoolDao;

        public static SchoolService Instance
        {
            get
            {
                // The instance is created on the first read, and later reads return the same
                // object.
                if (_instance == null)
                {
                    _instance = new SchoolService();
                }

                return _instance;
            }
        }

        public ISchoolDao SchoolDao
        {
            set
            {
                _schoolDao = value;
            }
        }

        public SchoolYear GetCurrentSchoolYear()
        {
            return _schoolDao.GetCurrentSchoolYear();
        }

        public LocalDate GetSchoolStartLux()
        {
            return _schoolDao.GetSchoolStartLux();
        }
        public SchoolInfo GetSchoolInfo()
        {
            return _schoolDao.GetSchoolInfo();
        }

        public DateScheme GetHolidays()
        {
            return _schoolDao.GetHolidays();
        }

        public DateScheme GetSchoolYearWithoutHolidays()
        {
            var year = this.GetCurrentSchoolYear();

            var holidays = this.GetHolidays();

            // A new scheme is built on each call. The year's range is added first so that Subtract
            // removes the holidays from it.
            var dateScheme = new DateScheme();

            dateScheme.Add(year.DateRange);

            dateScheme.Subtract(holidays);

            return dateScheme;
        }

        public LocalDate GetMondayFirstFullWeek()
        {
            return _schoolDao.GetMondayOfFirstFullWeek();
        }

        public Boolean IsDayOffFromSchool(LocalDate date)
        {
            return _schoolDao.IsDayOffFromSchool(date);
        }
    }
}
