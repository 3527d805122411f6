using Fenmelor.FrameworkExtensions.Time;
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using NodaTime;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Administration
{
    public interface ILessonService
    {
        IEnumerable<Lesson> GetAllLessons();

        Lesson GetLessonById(int id);

        IEnumerable<LessonTeacherAssignment> GetTeacherAssignmentsByLesson(Lesson lesson);

        IEnumerable<LessonTeacherAssignment> GetTeacherAssignmentsByLessonAndDate(Lesson lesson, LocalDate date);

        IEnumerable<LessonTeacherAssignment> GetAllTeacherAssignments();

        LessonTeacherAssignment CreateTeacherAssignment(LessonTeacherAssignment assignment);

        /// <summary>
        /// Looks up an existing administration lesson matching the timetable lesson; creation is
        /// handled by CreateLessonForTTLesson.
        /// </summary>
        Lesson FindSuitableLessonForTTLesson(ITTLesson ttLesson);

        Lesson CreateLesson(Lesson lesson);

        void DeleteLesson(Lesson lesson);

        /// <summary>
        /// Unlike DeleteLesson, this also removes the timetable lessons that belong to the lesson.
        /// </summary>
        void DeleteLessonAndTimetableLessons(Lesson lesson);

        void DeleteLessons(IEnumerable<Lesson> lessons);

        IEnumerable<Lesson> DeleteLessonsBySubject(Model.Administration.ISubject subject);

        /// <summary>
        /// Creates an administration lesson from a timetable lesson, limited to the given date
        /// range.
        /// </summary>
        Lesson CreateLessonForTTLesson(ITTLesson ttLesson, DateRange dateRange);

        void RebuildTeacherAssignments(Lesson lesson);

        void UpdateLesson(Lesson lesson);

        void UpdateLessonClasses(Lesson lesson);

        /// <summary>
        /// Returns teacher assignments computed for the lesson rather than the ones stored for it.
        /// </summary>
        IEnumerable<LessonTeacherAssignment> BuildLuxembourgAccountingInformation(Lesson lesson);

        IEnumerable<Lesson> GetLessonsByStudent(IStudent student);

        /// <summary>
        /// Selects all lessons that have the given subject.
        /// </summary>
        IEnumerable<Lesson> GetLessonsBySubject(Model.Administration.ISubject subject);

        /// <summary>
        /// Selects the first lesson that has the given subject and student group as first student group.
        /// </summary>
        Lesson FindFirstLessonWithSubjectAndStudentGroup(Model.Administration.ISubject subject, Model.Administration.IStudentGroup studentGroup);

        /// <summary>
        /// Selects the first lesson that has the given subject and contains all given classes in the classes list.
        /// </summary>
        Lesson FindFirstLessonWithSubjectAndClasses(Model.Administration.ISubject subject, IEnumerable<Model.Administration.IClass> classes);
    }
}
