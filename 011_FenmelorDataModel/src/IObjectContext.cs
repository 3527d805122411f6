/*
 * Contract of the data store behind the model: read-only collections of each entity kind, entity
 * creation and removal by Type, a validity flag with its BecomesInvalid event, the current
 * department and term, and the user's settings. ObjectContextExtensions builds its typed, filtered
 * and ordered queries on these collections.
 */
namespace Fenmelor.DataModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Fenmelor.FrameworkExtensions.Configuration;

    public interface IObjectContext
    {
        event EventHandler BecomesInvalid;

        IEnumerable<IAbsenceReason> AbsenceReasons { get; }

        /// <summary>
        /// GetSchedulableFactories draws scheduling units from here by type, and GetLessons then
        /// keeps those in the current horizon.
        /// </summary>
        IEnumerable<ISchedulableFactory> SchedulableFactories { get; }

        /// <summary>
        /// The name lookups and the department and horizon filters in ObjectContextExtensions
        /// search this collection.
        /// </summary>
        IEnumerable<ISchedulableResource> SchedulableResources { get; }

        IEnumerable<IDepartment> Departments { get; }

        IEnumerable<IEvent> Events { get; }

        IEnumerable<IDescription> Descriptions { get; }

        IEnumerable<ILessonSequence> LessonSequences { get; }

        IEnumerable<ILessonTimeScheme> LessonTimeSchemes { get; }

        IEnumerable<ILessonsTable> LessonsTables { get; }

        IEnumerable<IReductionReason> ReductionReasons { get; }

        IEnumerable<IRoomGroup> RoomGroups { get; }

        IEnumerable<IExternElement> ExternElements { get; }

        IEnumerable<ISubject> Subjects { get; }

        IEnumerable<ISubstitution> Substitutions { get; }

        IEnumerable<IStudentGroup> StudentGroups { get; }

        IEnumerable<ITTElementFilter> TTElementFilters { get; }

        IEnumerable<ITeacherGroup> TeacherGroups { get; }

        bool Valid { get; }

        IEntity CreateEntity(Type type);

        bool DestroyEntity(IEntity entity);

        /// <summary>
        /// GetSchedulableResources&lt;T&gt;(context) reads this once, when it is called, and uses
        /// it as the department filter.
        /// </summary>
        IDepartment CurrentDepartment { get; set; }

        IEnumerable<ITerm> Terms { get; }

        /// <summary>
        /// Null, or a term that is its own AllTerms, lets every entity count as current.
        /// </summary>
        ITerm CurrentTerm { get; }

        /// <summary>
        /// The user's settings store, e.g. section "ValueCalculation", option "DecimalDigits".
        /// </summary>
        IUntisSettings UserSettings { get; }
    }
}
