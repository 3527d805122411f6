/*
 * Finds the scheduling units whose classes use a given lessons table and narrows them by resource,
 * subject or subject group. Each GetCommonLessons overload filters GetLessons, which scans every
 * lesson in the table's context through HasLessonsTable. The queries are lazy and run again on
 * each enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.DataModel
{
    public static class LessonsTableExtensions
    {
        public static IEnumerable<ISchedulingUnit> GetLessons(this ILessonsTable lessonstable)
        {
            var retval = lessonstable.Context.GetLessons().Where(lesson => lesson.HasLessonsTable(lessonstable));
            return retval;
        }

        public static IEnumerable<ISchedulingUnit> GetCommonLessons(this ILessonsTable lessonstable,
                                                                    ISchedulableResource resource)
        {
            // Checks the unit's own SchedulableResources, not those of its timetable lessons.
            var retval = lessonstable.GetLessons().Where(lesson => lesson.SchedulableResources.Contains(resource));
            return retval;
        }

        public static IEnumerable<ISchedulingUnit> GetCommonLessons(this ILessonsTable lessonstable, ISubject subject)
        {
            var retval = lessonstable.GetLessons().Where(lesson => lesson.HasSubject(subject));
            return retval;
        }

        public static IEnumerable<ISchedulingUnit> GetCommonLessons(this ILessonsTable lessonstable,
                                                                    string sSubjectGroup)
        {
            var retval = lessonstable.GetLessons().Where(lesson => lesson.HasSubjectGroup(sSubjectGroup));
            return retval;
        }
    }
}
