/*
 * Contract for reading timetable periods at a given TTRegularTime for teachers, rooms, students,
 * classes and lessons, and for checking the availability of each of these except lessons.
 */
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTTimetableService
    {
        PeriodResultSet GetPeriodsByTeacher(ITTTeacher teacher, TTRegularTime regularTime);
        PeriodResultSet GetPeriodsByRoom(ITTRoom room, TTRegularTime regularTime);
        PeriodResultSet GetPeriodsByStudent(ITTStudent student, TTRegularTime regularTime);
        PeriodResultSet GetPeriodsByClass(ITTClass aClass, TTRegularTime regularTime);
        PeriodResultSet GetPeriodsByLesson(ITTLesson ttLesson, TTRegularTime regularTime);

        /// <summary>
        /// Takes the same arguments as the matching GetPeriodsBy method but returns only a bool.
        /// </summary>
        bool IsTeacherAvailable(ITTTeacher teacher, TTRegularTime regularTime);
        bool IsRoomAvailable(ITTRoom room, TTRegularTime regularTime);
        bool IsStudentAvailable(ITTStudent student, TTRegularTime regularTime);
        bool IsClassAvailable(ITTClass aClass, TTRegularTime regularTime);
    }
}
