/*
 * Contract for reading teachers by name, by department or by subject qualification, for reading
 * each teacher's qualifications and time requests, and for creating and deleting teachers.
 */
using System.Collections.Generic;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTTeacherService
    {
        ITTTeacher GetTeacherByName(string name);
        IReadOnlyList<ITTTeacher> GetAllTeachers();
        IEnumerable<ITTTeacher> GetTeachersByDepartment(ITTDepartment department, DepartmentRelation relation);
        IEnumerable<ITTTeacher> GetTeachersQualifiedForSubject(ITTSubject subject);
        /// <summary>
        /// Same query as the overload above, with an added sequence of int levels.
        /// </summary>
        IEnumerable<ITTTeacher> GetTeachersQualifiedForSubject(ITTSubject subject, IEnumerable<int> levels);
        IEnumerable<ITTTeacherQualification> GetTeacherQualifications(ITTTeacher teacher);
        TTTimeRequests GetTeacherTimeRequests(ITTTeacher teacher);
        /// <summary>
        /// Returns TTUnspecificTimeRequests, a different type from the one GetTeacherTimeRequests
        /// returns.
        /// </summary>
        TTUnspecificTimeRequests GetUnspecificTeacherTimeRequests(ITTTeacher teacher);

        ITTTeacher CreateTeacher(ITTTeacher teacher);
        void DeleteTeacher(ITTTeacher teacher);
    }
}
