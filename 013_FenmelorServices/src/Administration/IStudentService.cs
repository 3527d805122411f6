using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Services.Administration
{
    public interface IStudentService
    {
        IStudent GetStudent(string name);
        IEnumerable<IStudent> GetAllStudents();
        /// <summary>
        /// Checks whether a student conflicts in his lesson assignment,
        /// i.e. he is in the managed group of a lesson he can not attend.
        /// </summary>
        bool HasConflictsInLessonAssignment(IStudent student, IEnumerable<Lesson> lessons);
    }
}
