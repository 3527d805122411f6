/*
 * Declares the LessonType kinds and the scheduling unit contract: a lesson with a type, its
 * LessonTT entries, weekly and yearly period counts, a half-hour flag and a weekly time target.
 */
namespace Fenmelor.DataModel
{
    using System;
    using System.Collections.Generic;

    public enum LessonType
    {
        WeeklyPeriods = 0,
        YearlyPeriods = 1,
        VariableDistributedPeriods = 2,
        /// <summary>No type chosen yet.</summary>
        None = 3
    }

    public interface ISchedulingUnit : IAbstractLesson, ISchedulableFactory, IEntity, ITTEntity
    {
        LessonType Type { get; }
        IEnumerable<ILessonTT> LessonTTCollection { get; }
        int WeeklyPeriods { get; set; }
        TimeSpan WeeklyTimeTarget { get; }
        bool WeeklyPeriodsWithHalfHour { get; set; }
        int YearlyPeriods { get; set; }
    }
}
