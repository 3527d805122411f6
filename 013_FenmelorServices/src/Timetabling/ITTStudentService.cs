using System.Collections.Generic;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTStudentService
    {
        ITTStudent GetStudentByName(string name);
        IReadOnlyList<ITTStudent> GetAllStudents();
        IEnumerable<ITTStudent> GetStudentsByClass(ITTClass aClass);
        void DeleteStudent(ITTStudent student);

        ITTStudentGroup GetStudentGroupByName(string name);

        IReadOnlyList<ITTStudentGroup> GetAllStudentGroups();

        ITTStudentGroup CreateStudentGroup(ITTStudentGroup studentGroup);

        /// <summary>
        /// Deletes the group only, not its students.
        /// </summary>
        void DeleteStudentGroup(ITTStudentGroup studentGroup);

        /// <summary>
        /// Checks whether a student conflicts in his lesson assignment,
        /// i.e. he is in the managed group of a lesson he can not attend.
        /// </summary>
        bool HasConflictsInLessonAssignment(ITTStudent student, IEnumerable<ITTLesson> lessons);
    }
}
