namespace Fenmelor.DataModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Holds every entity of one timetable and raises BecomesInvalid when it can no longer be used.
    /// </summary>
    public interface IObjectContext
    {
        event EventHandler BecomesInvalid;

        IEnumerable<IAbsenceReason> AbsenceReasons { get; }

        IEnumerable<ISchedulableFactory> SchedulableFactories { get; }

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
        /// The default filter used by the single-argument GetSchedulableResources.
        /// </summary>
        IDepartment CurrentDepartment { get; set; }
    }
}
