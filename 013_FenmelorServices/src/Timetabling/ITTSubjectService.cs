/*
 * Contract for finding, listing, creating and deleting timetable subjects, and for querying and
 * deleting subject groups. Subject groups have no create method here, and group lookups can start
 * from one subject or from a pair of subjects.
 */
using System.Collections.Generic;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
    public interface ITTSubjectService
    {
        // ReSharper disable once UnusedMember.Global
        ITTSubject GetSubjectByName(string name);
        IReadOnlyList<ITTSubject> GetAllSubjects();
        IEnumerable<ITTSubject> GetSubjectsByDepartment(ITTDepartment department, DepartmentRelation relation);
        /// <summary>
        /// Returns an ITTSubject instead of void, so callers can keep working with the returned
        /// object.
        /// </summary>
        ITTSubject CreateSubject(ITTSubject subject);
        void DeleteSubject(ITTSubject subject);
        // ReSharper disable once UnusedMember.Global
        ITTSubjectGroup GetSubjectGroupByName(string name);
        IReadOnlyList<ITTSubjectGroup> GetAllSubjectGroups();
        IEnumerable<ITTSubjectGroup> GetSubjectGroupsBySubject(ITTSubject subject);
        /// <summary>
        /// Takes two subjects where GetSubjectGroupsBySubject takes one.
        /// </summary>
        IEnumerable<ITTSubjectGroup> GetMutualSubjectGroups(ITTSubject first, ITTSubject second);
        void DeleteSubjectGroup(ITTSubjectGroup subjectGroup);
    }
}
