/*
 * Answers membership questions about lessons: whether a lesson has a subject, subject group,
 * resource, teacher, class or lessons table. It handles three shapes of lesson. A scheduling unit
 * asks its LessonTTCollection and is true when any timetable lesson matches. A timetable lesson
 * checks its own Subject and SchedulableResources. A term-model lesson checks its coupling lines.
 * The IAbstractLesson overloads dispatch at run time to the scheduling-unit or timetable-lesson
 * form.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.DataModel
{
    public static class LessonExtensions
    {
        /// <summary>
        /// The as-cast selects the ILessonTT overload at compile time, so a lesson that is neither
        /// a scheduling unit nor a timetable lesson reaches that overload as null.
        /// </summary>
        public static bool HasSubject(this IAbstractLesson lesson, ISubject aSubject)
        {
            var schedulingunit = lesson as ISchedulingUnit;
            if (schedulingunit != null) return schedulingunit.HasSubject(aSubject);
            return (lesson as ILessonTT).HasSubject(aSubject);
        }

        /// <summary>
        /// Same dispatch as HasSubject; for a scheduling unit, the subject and the resource must
        /// meet on one timetable lesson.
        /// </summary>
        public static bool HasSubjectAndResource(this IAbstractLesson lesson, ISubject aSubject,
                                                 ISchedulableResource resource)
        {
            var schedulingunit = lesson as ISchedulingUnit;
            if (schedulingunit != null) return schedulingunit.HasSubjectAndResource(aSubject, resource);
            return (lesson as ILessonTT).HasSubjectAndResource(aSubject, resource);
        }

        /// <summary>
        /// Same dispatch as HasSubject, testing the subject's group instead of the subject itself.
        /// </summary>
        public static bool HasSubjectGroup(this IAbstractLesson lesson, string sSubjectGroup)
        {
            var schedulingunit = lesson as ISchedulingUnit;
            if (schedulingunit != null) return schedulingunit.HasSubjectGroup(sSubjectGroup);
            return (lesson as ILessonTT).HasSubjectGroup(sSubjectGroup);
        }

        public static bool HasSubjectGroupAndResource(this IAbstractLesson lesson, string sSubjectGroup,
                                                      ISchedulableResource resource)
        {
            var schedulingunit = lesson as ISchedulingUnit;
            if (schedulingunit != null) return schedulingunit.HasSubjectGroupAndResource(sSubjectGroup, resource);
            return (lesson as ILessonTT).HasSubjectGroupAndResource(sSubjectGroup, resource);
        }

        public static bool HasAllResources(this IAbstractLesson lesson, ISchedulableResource resource1,
                                           ISchedulableResource resource2)
        {
            var schedulingunit = lesson as ISchedulingUnit;
            if (schedulingunit != null) return schedulingunit.HasAllResources(resource1, resource2);
            return (lesson as ILessonTT).HasAllResources(resource1, resource2);
        }

        /// <summary>
        /// Takes any schedulable factory. It is true when one of the factory's classes has exactly
        /// this lessons table, compared by reference, and false for a lesson without classes.
        /// </summary>
        public static bool HasLessonsTable(this ISchedulableFactory lesson, ILessonsTable lessonstable)
        {
            var retval = GetClasses(lesson).Where(aClass => aClass.LessonsTable == lessonstable).Count() > 0;
            return retval;
        }

        /// <summary>
        /// A unit has the subject when any of its timetable lessons has it, compared by reference.
        /// Passing null matches timetable lessons without a subject, and an empty collection gives
        /// false.
        /// </summary>
        public static bool HasSubject(this ISchedulingUnit lesson, ISubject aSubject)
        {
            var retVal =
                lesson.LessonTTCollection.Where(lessontt => lessontt.Subject == aSubject).Count() > 0;
            return retVal;
        }

        /// <summary>
        /// Timetable lessons without a subject never match, even for a null group. Group names
        /// compare as strings by value, so case matters.
        /// </summary>
        public static bool HasSubjectGroup(this ISchedulingUnit lesson, string sSubjectGroup)
        {
            var retVal =
                lesson.LessonTTCollection.Where(
                    lessontt => lessontt.Subject != null && lessontt.Subject.SubjectGroup == sSubjectGroup).Count() > 0;
            return retVal;
        }

        /// <summary>
        /// Both conditions are tested per timetable lesson, not across the unit. Say lesson A has
        /// subject M and teacher X, and lesson B has subject E and teacher Y. Asking for M with Y
        /// then gives false, although the unit holds both.
        /// </summary>
        public static bool HasSubjectAndResource(this ISchedulingUnit lesson, ISubject aSubject,
                                                 ISchedulableResource resource)
        {
            var retVal =
                lesson.LessonTTCollection.Where(lessontt => lessontt.HasSubjectAndResource(aSubject, resource)).Count() >
                0;
            return retVal;
        }

        public static bool HasSubjectGroupAndResource(this ISchedulingUnit lesson, string sSubjectGroup,
                                                      ISchedulableResource resource)
        {
            var retVal =
                lesson.LessonTTCollection.Where(lessontt => lessontt.HasSubjectGroupAndResource(sSubjectGroup, resource)).
                    Count() > 0;
            return retVal;
        }

        /// <summary>
        /// Both resources must sit on the same timetable lesson, as in the example above.
        /// </summary>
        public static bool HasAllResources(this ISchedulingUnit lesson, ISchedulableResource resource1,
                                           ISchedulableResource resource2)
        {
            var retVal =
                lesson.LessonTTCollection.Where(lessontt => lessontt.HasAllResources(resource1, resource2)).Count() > 0;
            return retVal;
        }

        /// <summary>
        /// A teacher counts when it appears in GetTeachers of any timetable lesson of the unit.
        /// </summary>
        public static bool HasTeacher(this ISchedulingUnit lesson, ITeacher aTeacher)
        {
            var retVal =
                lesson.LessonTTCollection.Where(lessontt => lessontt.GetTeachers().Contains(aTeacher)).Count() > 0;
            return retVal;
        }

        public static bool HasClass(this ISchedulingUnit lesson, IClass aClass)
        {
            var retVal =
                lesson.LessonTTCollection.Where(lessontt => lessontt.GetClasses().Contains(aClass)).Count() > 0;
            return retVal;
        }

        /// <summary>
        /// The timetable-lesson forms test this one lesson only; the scheduling-unit forms above
        /// apply them, or the same tests, to each item.
        /// </summary>
        public static bool HasSubject(this ILessonTT lessontt, ISubject aSubject)
        {
            var retVal = lessontt.Subject == aSubject;
            return retVal;
        }

        /// <summary>
        /// Reads SubjectGroup only after a null check on Subject, so a lesson without a subject
        /// gives false rather than failing.
        /// </summary>
        public static bool HasSubjectGroup(this ILessonTT lessontt, string sSubjectGroup)
        {
            var retVal = lessontt.Subject != null && lessontt.Subject.SubjectGroup == sSubjectGroup;
            return retVal;
        }

        public static bool HasSubjectAndResource(this ILessonTT lessontt, ISubject aSubject,
                                                 ISchedulableResource resource)
        {
            var retVal = lessontt.Subject == aSubject && lessontt.SchedulableResources.Contains(resource);
            return retVal;
        }

        public static bool HasSubjectGroupAndResource(this ILessonTT lessontt, string sSubjectGroup,
                                                      ISchedulableResource resource)
        {
            var retVal = lessontt.Subject != null && lessontt.Subject.SubjectGroup == sSubjectGroup &&
                         lessontt.SchedulableResources.Contains(resource);
            return retVal;
        }

        public static bool HasAllResources(this ILessonTT lessontt, ISchedulableResource resource1,
                                           ISchedulableResource resource2)
        {
            var retVal = lessontt.SchedulableResources.Contains(resource1) &&
                         lessontt.SchedulableResources.Contains(resource2);
            return retVal;
        }

        public static bool HasTeacher(this ILessonTT lessontt, ITeacher aTeacher)
        {
            var retVal = lessontt.GetTeachers().Contains(aTeacher);
            return retVal;
        }

        public static bool HasClass(this ILessonTT lessontt, IClass aClass)
        {
            var retVal = lessontt.GetClasses().Contains(aClass);
            return retVal;
        }

        /// <summary>
        /// Same test as HasSubjectAndResource, with the teacher as the resource.
        /// </summary>
        public static bool TeachesSubject(this ILessonTT lessontt, ITeacher teacher, ISubject subject)
        {
            if (lessontt.Subject == subject && lessontt.SchedulableResources.Contains(teacher)) return true;
            return false;
        }

        /// <summary>
        /// Returns the first teacher in SchedulableResources order, or null when there is none; any
        /// further teachers are ignored.
        /// </summary>
        public static ITeacher GetTeacher(this ISchedulableFactory lesson)
        {
            var retVal =
                lesson.SchedulableResources.Where(resource => resource is ITeacher).Cast<ITeacher>().FirstOrDefault();
            return retVal;
        }

        /// <summary>
        /// Lazy filter: the result follows later changes to SchedulableResources, because it is
        /// evaluated only on enumeration.
        /// </summary>
        public static IEnumerable<ITeacher> GetTeachers(this ISchedulableFactory lesson)
        {
            var retVal =
                lesson.SchedulableResources.Where(resource => resource is ITeacher).Cast<ITeacher>();
            return retVal;
        }

        /// <summary>
        /// Lazy like GetTeachers; HasLessonsTable and the class queries build on it.
        /// </summary>
        public static IEnumerable<IClass> GetClasses(this ISchedulableFactory lesson)
        {
            var retVal =
                lesson.SchedulableResources.Where(resource => resource is IClass).Cast<IClass>();
            return retVal;
        }

        /// <summary>
        /// The coupling lines of a lesson of the term model: a parent lesson's couplings, or the
        /// coupling itself.
        /// </summary>
        private static IEnumerable<ICoupling> GetCouplingLines(this ILesson lesson)
        {
            // A parent lesson yields its couplings. Any other lesson yields itself when it is an
            // ICoupling, and otherwise an empty sequence, which makes every query below return
            // false.
            var parent = lesson as IParentLesson;
            return parent != null ? parent.Couplings : new[] { lesson }.OfType<ICoupling>();
        }

        /// <summary>
        /// As for a scheduling unit, a term-model lesson has the subject when one of its couplings
        /// has it.
        /// </summary>
        public static bool HasSubject(this ILesson lesson, ISubject aSubject)
        {
            return lesson.GetCouplingLines().Any(coupling => coupling.Subject == aSubject);
        }

        public static bool HasTeacher(this ILesson lesson, ITeacher aTeacher)
        {
            // Unlike the scheduling-unit form, which asks GetTeachers, this checks each coupling's
            // SchedulableResources directly.
            return lesson.GetCouplingLines().Any(coupling => coupling.SchedulableResources.Contains(aTeacher));
        }

        public static bool HasClass(this ILesson lesson, IClass aClass)
        {
            return lesson.GetCouplingLines().Any(coupling => coupling.SchedulableResources.Contains(aClass));
        }

        public static bool HasSubjectGroup(this ILesson lesson, string sSubjectGroup)
        {
            return lesson.GetCouplingLines().Any(coupling => coupling.Subject != null && coupling.Subject.SubjectGroup == sSubjectGroup);
        }

        /// <summary>
        /// Subject and resource must sit on the same coupling.
        /// </summary>
        public static bool HasSubjectAndResource(this ILesson lesson, ISubject aSubject, ISchedulableResource resource)
        {
            return lesson.GetCouplingLines().Any(coupling => coupling.Subject == aSubject && coupling.SchedulableResources.Contains(resource));
        }

        public static bool HasSubjectGroupAndResource(this ILesson lesson, string sSubjectGroup, ISchedulableResource resource)
        {
            return lesson.GetCouplingLines().Any(coupling => coupling.HasSubjectGroup(sSubjectGroup) && coupling.SchedulableResources.Contains(resource));
        }

        public static bool HasAllResources(this ILesson lesson, ISchedulableResource resource1, ISchedulableResource resource2)
        {
            // Both resources must sit on one coupling; a parent with teacher X on one coupling and
            // teacher Y on another gives false.
            return lesson.GetCouplingLines().Any(coupling => coupling.SchedulableResources.Contains(resource1) && coupling.SchedulableResources.Contains(resource2));
        }

        /// <summary>
        /// Timetable lessons without a subject are skipped; a subject shared by several timetable
        /// lessons appears once for each of them.
        /// </summary>
        public static IEnumerable<ISubject> GetSubjects(this ISchedulingUnit lesson)
        {
            var retVal =
                lesson.LessonTTCollection.Where(lessontt => lessontt.Subject != null).Select(
                    lessontt => lessontt.Subject);
            return retVal;
        }
    }
}
