/*
 * Query helpers over an IObjectContext that select entities by type, department, current horizon
 * and name, and sort them by SortKey. Most helpers return deferred LINQ queries, so horizon checks
 * run again on each enumeration, while a department argument is fixed when the method is called.
 * GetElements differs: it copies its matches into a list. The ordered and typed lookups branch on
 * the requested type: schedulable resources go through the department-filtered resource queries,
 * and the other kinds read their own context collection directly.
 */
namespace Fenmelor.DataModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public static class ObjectContextExtensions
    {
        /// <summary>
        /// Yields the context's scheduling units that BelongsToCurrentHorizon accepts. Deleted
        /// units and units without a context are dropped, and when a non-global current horizon is
        /// set, only units of that horizon remain. The resource and subject versions of GetLessons
        /// start from this set.
        /// </summary>
        public static IEnumerable<ISchedulingUnit> GetLessons(this IObjectContext context)
        {
            return from lesson in context.GetSchedulableFactories<ISchedulingUnit>() where lesson.BelongsToCurrentHorizon() select lesson;
        }

        /// <summary>
        /// Keeps the factories that are instances of T and casts them. With T = ISchedulingUnit,
        /// this is the source for GetLessons. A T that no factory implements gives an empty
        /// sequence, not null.
        /// </summary>
        public static IEnumerable<T> GetSchedulableFactories<T>(this IObjectContext context)
        {
            return context.SchedulableFactories.Where<ISchedulableFactory>(f => f is T).Cast<T>();
        }

        /// <summary>
        /// Uses CurrentDepartment as the department filter, so a null current department, or the
        /// all-departments one, admits every resource of type T.
        /// </summary>
        public static IEnumerable<T> GetSchedulableResources<T>(this IObjectContext context)
        {
            return from resource in context.GetSchedulableResources<T>(context.CurrentDepartment) where ((ISchedulableResource)resource).BelongsToCurrentHorizon() || ((ISchedulableResource)resource).BelongsToCompareContext() select resource;
        }

        /// <summary>
        /// Sorts by SortKey in ascending order; LINQ's OrderBy is stable, so items with equal keys
        /// keep their source order. Resource types are matched with IsAssignableFrom, so T may be
        /// ISchedulableResource or any interface derived from it, and those results inherit the
        /// current-department and horizon filters. All other kinds are matched by exact type and
        /// are not filtered. Any other T, such as ILessonsTable, returns null rather than an empty
        /// sequence, so callers must check for null.
        /// </summary>
        public static IOrderedEnumerable<T> GetOrderedElements<T>(this IObjectContext context)
        {
            Type type = typeof(T);
            if (typeof(ISchedulableResource).IsAssignableFrom(type))
            {
                return from resource in context.GetSchedulableResources<T>() orderby (resource as IElement).SortKey select resource;
            }
            if (type == typeof(ISubject))
            {
                // In each of these branches T is exactly the collection's element type, so Cast<T>
                // succeeds.
                return from subject in context.Subjects.Cast<T>() orderby (subject as IElement).SortKey select subject;
            }
            if (type == typeof(IStudentGroup))
            {
                return from sg in context.StudentGroups.Cast<T>() orderby (sg as IElement).SortKey select sg;
            }
            if (type == typeof(IRoomGroup))
            {
                return from rg in context.RoomGroups.Cast<T>() orderby (rg as IElement).SortKey select rg;
            }
            if (type == typeof(IDepartment))
            {
                return from dept in context.Departments.Cast<T>() orderby (dept as IElement).SortKey select dept;
            }
            if (type == typeof(ILessonTimeScheme))
            {
                return from ts in context.LessonTimeSchemes.Cast<T>() orderby (ts as IElement).SortKey select ts;
            }
            if (type == typeof(IDescription))
            {
                return from desc in context.Descriptions.Cast<T>() orderby (desc as IElement).SortKey select desc;
            }
            if (type == typeof(IAbsenceReason))
            {
                return from ar in context.AbsenceReasons.Cast<T>() orderby (ar as IElement).SortKey select ar;
            }
            if (type == typeof(IReductionReason))
            {
                return from rr in context.ReductionReasons.Cast<T>() orderby (rr as IElement).SortKey select rr;
            }
            if (type == typeof(IExternElement))
            {
                return from ee in context.ExternElements.Cast<T>() orderby (ee as IElement).SortKey select ee;
            }
            if (type == typeof(ITTElementFilter))
            {
                return from ee in context.TTElementFilters.Cast<T>() orderby (ee as IElement).SortKey select ee;
            }
            if (type == typeof(ITeacherGroup))
            {
                return from tg in context.TeacherGroups.Cast<T>() orderby (tg as IElement).SortKey select tg;
            }
            // Reached for any type with no branch above; no fallback search follows.
            return null;
        }

        /// <summary>
        /// Works like the parameterless overload but takes an explicit department. Resources are
        /// filtered by that department instead of CurrentDepartment, and subjects are narrowed
        /// through GetOrderedSubjects. Every other type falls back to the parameterless overload,
        /// so the department is ignored for them and unhandled types still return null.
        /// </summary>
        public static IOrderedEnumerable<T> GetOrderedElements<T>(this IObjectContext context, IDepartment department)
        {
            Type type = typeof(T);
            if (typeof(ISchedulableResource).IsAssignableFrom(type))
            {
                return from resource in context.GetSchedulableResources<T>(department) orderby (resource as IElement).SortKey select resource;
            }
            if (type == typeof(ISubject))
            {
                // GetOrderedSubjects is declared as IEnumerable<ISubject> but builds an orderby
                // query, and T is ISubject in this branch, so the as cast yields that ordered
                // sequence.
                return context.GetOrderedSubjects(department) as IOrderedEnumerable<T>;
            }
            return context.GetOrderedElements<T>();
        }

        /// <summary>
        /// Core resource filter. It keeps resources that are instances of T, pass HasDepartment for
        /// the given department, and either belong to the current horizon or pass
        /// BelongsToCompareContext. Example: a teacher listed only under department A is dropped
        /// for department B, but kept for null, for the all-departments department, or if it has no
        /// departments at all.
        /// </summary>
        public static IEnumerable<T> GetSchedulableResources<T>(this IObjectContext context, IDepartment department)
        {
            return (from resource in context.SchedulableResources where ((resource is T) && resource.HasDepartment(department)) && (resource.BelongsToCurrentHorizon() || resource.BelongsToCompareContext()) select resource).Cast<T>();
        }

        /// <summary>
        /// Searches only schedulable resources, with no department or horizon filter. Returns the
        /// first resource of type T whose Name equals name under the ordinal, case-sensitive string
        /// ==. When nothing matches it returns default(T), which is null for interface types.
        /// </summary>
        public static T GetElement<T>(this IObjectContext context, string name)
        {
            IEnumerable<ISchedulableResource> source = from resource in context.SchedulableResources where (resource is T) && (((IElement)resource).Name == name) select resource;
            if (source != null)
            {
                return (T)source.FirstOrDefault<ISchedulableResource>();
            }
            return default(T);
        }

        /// <summary>
        /// A resource is matched by name among the resources that are instances of the requested
        /// type.
        /// </summary>
        public static IElement GetElement(this IObjectContext context, Type type, string name)
        {
            // Resource types are tested with IsInstanceOfType over all SchedulableResources,
            // without department or horizon filtering. The other kinds dispatch on exact Type to
            // the single-name getters below. A type with no branch, such as IStudentGroup, returns
            // null.
            if (typeof(ISchedulableResource).IsAssignableFrom(type))
            {
                return context.SchedulableResources.FirstOrDefault<ISchedulableResource>(resource => type.IsInstanceOfType(resource) && (((IElement)resource).Name == name)) as IElement;
            }
            if (type == typeof(ISubject))
            {
                return context.GetSubject(name);
            }
            if (type == typeof(IRoomGroup))
            {
                return context.GetRoomGroup(name);
            }
            if (type == typeof(IDepartment))
            {
                return context.GetDepartment(name);
            }
            if (type == typeof(ILessonTimeScheme))
            {
                return context.GetLessonTimeScheme(name);
            }
            if (type == typeof(IDescription))
            {
                return context.GetDescription(name);
            }
            if (type == typeof(IAbsenceReason))
            {
                return context.GetAbsenceReason(name);
            }
            if (type == typeof(IReductionReason))
            {
                return context.GetReductionReason(name);
            }
            if (type == typeof(ILessonsTable))
            {
                return context.GetLessonTable(name);
            }
            if (type == typeof(IExternElement))
            {
                return context.GetExternElement(name);
            }
            if (type == typeof(ITTElementFilter))
            {
                return context.GetTTElementFilter(name);
            }
            if (type == typeof(ITeacherGroup))
            {
                return context.GetTeacherGroup(name);
            }
            return null;
        }

        /// <summary>
        /// Parses a comma-separated list of names and trims each one, so "A, B ,C" looks up A, B
        /// and C. No department or horizon filter applies. Results follow the order of
        /// SchedulableResources, not the order of the list, and a resource appears once even if its
        /// name repeats. The matches are copied into a new List, which does not change when the
        /// context's collection does. sNames must not be null, since Split is called on it.
        /// </summary>
        public static IEnumerable<T> GetElements<T>(this IObjectContext context, string sNames)
        {
            string[] names = sNames.Split(new char[] { ',' });
            for (int i = 0; i < names.Count<string>(); i++)
            {
                names[i] = names[i].Trim();
            }
            IEnumerable<ISchedulableResource> enumerable = from resource in context.SchedulableResources where (resource is T) && names.Contains<string>(((IElement)resource).Name) select resource;
            List<T> list = new List<T>();
            foreach (ISchedulableResource resource2 in enumerable)
            {
                list.Add((T)resource2);
            }
            return list;
        }

        /// <summary>
        /// Subjects that pass SubjectExtensions.HasDepartment. Any subject passes for a null or
        /// all-departments department, and a subject without departments passes for any department.
        /// </summary>
        public static IEnumerable<ISubject> GetSubjects(this IObjectContext context, IDepartment department)
        {
            return from subject in context.Subjects where subject.HasDepartment(department) select subject;
        }

        /// <summary>
        /// The same subjects sorted by SortKey; the department overload of GetOrderedElements
        /// relies on this being an ordered query when it casts the result.
        /// </summary>
        public static IEnumerable<ISubject> GetOrderedSubjects(this IObjectContext context, IDepartment department)
        {
            return from subject in context.GetSubjects(department) orderby subject.SortKey select subject;
        }

        /// <summary>
        /// Exact, case-sensitive name match. Count enumerates the query to test for any match, then
        /// First returns the earliest match in collection order. With duplicate names the first one
        /// wins, and with no match the result is null. The getters below follow the same pattern
        /// for their own collections.
        /// </summary>
        public static ISubject GetSubject(this IObjectContext context, string name)
        {
            IEnumerable<ISubject> source = from subject in context.Subjects where subject.Name == name select subject;
            if ((source == null) || (source.Count<ISubject>() == 0))
            {
                return null;
            }
            return source.First<ISubject>();
        }

        /// <summary>
        /// Room groups by exact name; with no match the result is null.
        /// </summary>
        public static IRoomGroup GetRoomGroup(this IObjectContext context, string name)
        {
            IEnumerable<IRoomGroup> source = from rg in context.RoomGroups where rg.Name == name select rg;
            if ((source == null) || (source.Count<IRoomGroup>() == 0))
            {
                return null;
            }
            return source.First<IRoomGroup>();
        }

        /// <summary>
        /// Teacher groups by exact name; GetElement uses this for typeof(ITeacherGroup).
        /// </summary>
        public static ITeacherGroup GetTeacherGroup(this IObjectContext context, string name)
        {
            IEnumerable<ITeacherGroup> source = from tg in context.TeacherGroups where tg.Name == name select tg;
            if ((source == null) || (source.Count<ITeacherGroup>() == 0))
            {
                return null;
            }
            return source.First<ITeacherGroup>();
        }

        /// <summary>
        /// Departments by exact name, returning null for an unknown name.
        /// </summary>
        public static IDepartment GetDepartment(this IObjectContext context, string name)
        {
            IEnumerable<IDepartment> source = from dept in context.Departments where dept.Name == name select dept;
            if ((source == null) || (source.Count<IDepartment>() == 0))
            {
                return null;
            }
            return source.First<IDepartment>();
        }

        public static ILessonTimeScheme GetLessonTimeScheme(this IObjectContext context, string name)
        {
            IEnumerable<ILessonTimeScheme> source = from ts in context.LessonTimeSchemes where ts.Name == name select ts;
            if ((source == null) || (source.Count<ILessonTimeScheme>() == 0))
            {
                return null;
            }
            return source.First<ILessonTimeScheme>();
        }

        public static IDescription GetDescription(this IObjectContext context, string name)
        {
            IEnumerable<IDescription> source = from desc in context.Descriptions where desc.Name == name select desc;
            if ((source == null) || (source.Count<IDescription>() == 0))
            {
                return null;
            }
            return source.First<IDescription>();
        }

        public static IAbsenceReason GetAbsenceReason(this IObjectContext context, string name)
        {
            IEnumerable<IAbsenceReason> source = from ar in context.AbsenceReasons where ar.Name == name select ar;
            if ((source == null) || (source.Count<IAbsenceReason>() == 0))
            {
                return null;
            }
            return source.First<IAbsenceReason>();
        }

        public static IReductionReason GetReductionReason(this IObjectContext context, string name)
        {
            IEnumerable<IReductionReason> source = from rr in context.ReductionReasons where rr.Name == name select rr;
            if ((source == null) || (source.Count<IReductionReason>() == 0))
            {
                return null;
            }
            return source.First<IReductionReason>();
        }

        /// <summary>
        /// Reads LessonsTables; GetElement reaches it through typeof(ILessonsTable).
        /// </summary>
        public static ILessonsTable GetLessonTable(this IObjectContext context, string name)
        {
            IEnumerable<ILessonsTable> source = from lt in context.LessonsTables where lt.Name == name select lt;
            if ((source == null) || (source.Count<ILessonsTable>() == 0))
            {
                return null;
            }
            return source.First<ILessonsTable>();
        }

        /// <summary>
        /// External elements by exact name, first match or null.
        /// </summary>
        public static IExternElement GetExternElement(this IObjectContext context, string name)
        {
            IEnumerable<IExternElement> source = from lt in context.ExternElements where lt.Name == name select lt;
            if ((source == null) || (source.Count<IExternElement>() == 0))
            {
                return null;
            }
            return source.First<IExternElement>();
        }

        /// <summary>
        /// Timetable element filters by exact name, first match or null.
        /// </summary>
        public static ITTElementFilter GetTTElementFilter(this IObjectContext context, string name)
        {
            IEnumerable<ITTElementFilter> source = from lt in context.TTElementFilters where lt.Name == name select lt;
            if ((source == null) || (source.Count<ITTElementFilter>() == 0))
            {
                return null;
            }
            return source.First<ITTElementFilter>();
        }
    }
}
