/*
 * Declares access to and upkeep of timetable lessons. Lessons are fetched by id, teacher, class or
 * administration lesson, each optionally narrowed to one horizon. They are created singly or
 * generated for an administration lesson, and deleted singly or for a whole administration lesson.
 * A second group handles scheduling units by id, listing, create, delete and update, and an export
 * text is built per lesson.
 */
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using NodaTime;
using System.Collections.Generic;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTLessonService
    {
        ITTLesson GetLessonById(int id);
        ITTLesson GetLessonByIdAndHorizon(int id, ITTHorizon horizon);
        IEnumerable<ITTLesson> GetAllLessons();
        IEnumerable<ITTLesson> GetLessonsByHorizon(ITTHorizon horizon);
        IEnumerable<ITTLesson> GetLessonsByTeacher(ITTTeacher teacher);
        IEnumerable<ITTLesson> GetLessonsByTeacherAndHorizon(ITTTeacher teacher, ITTHorizon horizon);
        IEnumerable<ITTLesson> GetLessonsByClass(ITTClass aClass);
        IEnumerable<ITTLesson> GetLessonsByAdminLesson(Lesson lesson);
        IEnumerable<ITTLesson> GetLessonsByAdminLessonAndHorizon(Lesson lesson, ITTHorizon horizon);
        IEnumerable<ITTLesson> GetLessonsByClassAndHorizon(ITTClass clazz, ITTHorizon horizon);

        IEnumerable<ITTLesson> CreateLessonsForAdminLesson(Lesson lesson);
        ITTLesson CreateLesson(ITTLesson lesson);
        void DeleteLesson(ITTLesson lesson);
        void DeleteLessonsOfAdminLesson(Lesson lesson);
        void UpdateLesson(ITTLesson ttLesson);

        string GetTTLessonTextForExport(ITTLesson ttLesson);

        ITTSchedulingUnit GetSchedulingUnitById(int id);
        IReadOnlyList<ITTSchedulingUnit> GetAllSchedulingUnits();
        ITTSchedulingUnit CreateSchedulingUnit(ITTSchedulingUnit unit);
        void DeleteSchedulingUnit(ITTSchedulingUnit unit);
        void UpdateSchedulingUnit(ITTSchedulingUnit unit);

        /// <summary>
        /// Returns timetable lessons, not scheduling units, for the given student.
        /// </summary>
        IEnumerable<ITTLesson> GetSchedulingUnitByStudent(ITTStudent student);
    }
}
