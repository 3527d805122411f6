/*
 * Declares school calendar queries: the current school year, holidays and school days as date
 * schemes, key start dates, school info and a per-date day-off check.
 */
using Fenmelor.Model.Administration;
using NodaTime;

namespace Fenmelor.Services.Administration
{
    public interface ISchoolService
    {
        SchoolYear GetCurrentSchoolYear();
        LocalDate GetMondayFirstFullWeek();
        DateScheme GetHolidays();
        DateScheme GetSchoolYearWithoutHolidays();
        LocalDate GetSchoolStartLux();
        SchoolInfo GetSchoolInfo();
        bool IsDayOffFromSchool(LocalDate date);
    }
}
