/*
 * Finds the scheduling units of a department in its context and narrows them by resource, subject
 * or subject group. Each GetCommonLessons overload builds on GetLessons. All results are lazy LINQ
 * queries, so they run against the context's lessons again each time they are enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.DataModel
{
    public static class DepartmentExtensions
    {
        public static IEnumerable<ISchedulingUnit> GetLessons(this IDepartment department)
        {
            // Matches by reference, so a lesson counts only when it holds this very department
            // object, not an equal one.
            var retval = department.Context.GetLessons().Where(lesson => ReferenceEquals(lesson.Department, department));
            return retval;
        }

        public static IEnumerable<ISchedulingUnit> GetCommonLessons(this IDepartment thisDepartment,
                                                                    ISchedulableResource resource)
        {
            var retval = thisDepartment.GetLessons().Where(lesson => lesson.SchedulableResources.Contains(resource));
            return retval;
        }

        public static IEnumerable<ISchedulingUnit> GetCommonLessons(this IDepartment thisDepartment, ISubject subject)
        {
            var retval = thisDepartment.GetLessons().Where(lesson => lesson.HasSubject(subject));
            return retval;
        }

        public static IEnumerable<ISchedulingUnit> GetCommonLessons(this IDepartment thisDepartment,
                                                                    string sSubjectGroup)
        {
            var retval = thisDepartment.GetLessons().Where(lesson => lesson.HasSubjectGroup(sSubjectGroup));
            return retval;
        }
    }
}
