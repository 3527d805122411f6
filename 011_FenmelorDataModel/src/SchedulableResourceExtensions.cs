/*
 * Resource-centred queries. A resource's lessons are the current-horizon lessons of its context
 * that list it among their SchedulableResources, and the GetCommonLessons overloads narrow that
 * set further. Department membership, teacher qualification, the weekly target check and
 * subject-group expansion are separate predicates.
 */
namespace Fenmelor.DataModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class SchedulableResourceExtensions
    {
        /// <summary>
        /// Reads resource.Context, so the resource must have a context; each enumeration rescans
        /// every current-horizon lesson.
        /// </summary>
        public static IEnumerable<ISchedulingUnit> GetLessons(this ISchedulableResource resource)
        {
            IEnumerable<ISchedulingUnit> lessons = resource.Context.GetLessons();
            return from lesson in lessons
                where lesson.SchedulableResources.Contains<ISchedulableResource>(resource)
                select lesson;
        }

        /// <summary>
        /// The lessons of thisResource that also pass HasAllResources for both resources.
        /// </summary>
        public static IEnumerable<ISchedulingUnit> GetCommonLessons(this ISchedulableResource thisResource, ISchedulableResource resource)
        {
            return from lesson in thisResource.GetLessons() where lesson.HasAllResources(thisResource, resource) select lesson;
        }

        /// <summary>
        /// The lessons of thisResource that pass HasSubjectAndResource for the subject.
        /// </summary>
        public static IEnumerable<ISchedulingUnit> GetCommonLessons(this ISchedulableResource thisResource, ISubject subject)
        {
            return from lesson in thisResource.GetLessons() where lesson.HasSubjectAndResource(subject, thisResource) select lesson;
        }

        /// <summary>
        /// The lessons of thisResource that pass HasSubjectGroupAndResource for the group name.
        /// </summary>
        public static IEnumerable<ISchedulingUnit> GetCommonLessons(this ISchedulableResource thisResource, string sSubjectGroup)
        {
            return from lesson in thisResource.GetLessons() where lesson.HasSubjectGroupAndResource(sSubjectGroup, thisResource) select lesson;
        }

        /// <summary>
        /// A null department, or the all-departments one that equals its own AllDepartments, admits
        /// every resource. So does a resource whose Departments list is null or empty. Otherwise
        /// the department must be in that list. Example: a resource with departments {A, B} gives
        /// true for A and false for C.
        /// </summary>
        public static bool HasDepartment(this ISchedulableResource thisResource, IDepartment department)
        {
            if ((department != null) && (department == department.AllDepartments))
            {
                return true;
            }
            if (((department != null) && thisResource.Departments != null) && ((thisResource.Departments.Count<IDepartment>() != 0) && !thisResource.Departments.Contains<IDepartment>(department)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null subject is never qualified. A qualification matches on the same subject, or on
        /// the same SubjectGroup when the subject's group is not the empty string, so a
        /// qualification for a group covers every subject in that group.
        /// </summary>
        public static bool IsQualified(this ITeacher teacher, ISubject subject)
        {
            if (subject == null)
            {
                return false;
            }
            return (from qualification in teacher.Qualifications where (qualification.Subject == subject) || ((subject.SubjectGroup != "") && (qualification.SubjectGroup == subject.SubjectGroup)) select qualification).Count<ITeacherQualification>() > 0;
        }

        /// <summary>
        /// Returns true once lesson plus reduction value reaches the weekly target.
        /// Example: 22 + 2 against 24 gives true; 20 + 2 gives false.
        /// </summary>
        public static bool HasReachedTargetValue(this ITeacher teacher)
        {
            return ((teacher.LessonValue + teacher.ReductionValue) >= teacher.WeeklyTarget);
        }

        /// <summary>
        /// Every subject in the qualification's context with the same SubjectGroup, without
        /// department filtering; it reads qualification.Context.
        /// </summary>
        public static IEnumerable<ISubject> GetSubjectsInSubjectGroup(this ITeacherQualification qualification)
        {
            return from s in qualification.Context.Subjects where s.SubjectGroup == qualification.SubjectGroup select s;
        }
    }
}
