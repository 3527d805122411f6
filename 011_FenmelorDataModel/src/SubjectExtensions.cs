/*
 * Subject-side versions of the resource helpers: the lessons that use a subject, and the same
 * department rule.
 */
namespace Fenmelor.DataModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class SubjectExtensions
    {
        /// <summary>
        /// The current-horizon lessons of the subject's context that pass HasSubject.
        /// </summary>
        public static IEnumerable<ISchedulingUnit> GetLessons(this ISubject subject)
        {
            IEnumerable<ISchedulingUnit> lessons = subject.Context.GetLessons();
            return from lesson in lessons
                where lesson.HasSubject(subject)
                select lesson;
        }

        /// <summary>
        /// Same rule as the resource version: a null or all-departments department, or a subject
        /// with no departments, passes; otherwise membership in Departments decides.
        /// </summary>
        public static bool HasDepartment(this ISubject subject, IDepartment department)
        {
            if ((department != null) && (department == department.AllDepartments))
            {
                return true;
            }
            if (((department != null) && subject.Departments != null) && ((subject.Departments.Count<IDepartment>() != 0) && !subject.Departments.Contains<IDepartment>(department)))
            {
                return false;
            }
            return true;
        }
    }
}
