/*
 * A teacher resource with qualifications, standby checks and weekly values; HasReachedTargetValue
 * compares LessonValue plus ReductionValue with WeeklyTarget.
 */
namespace Fenmelor.DataModel
{
    using System.Collections.Generic;

    public interface ITeacher : ISchedulableResource, ITTEntity, IEntity, IAbstractTeacher, IElement
    {
        IEnumerable<ITeacherQualification> Qualifications { get; }
        bool IsQuestionMarkTeacher { get; }
        bool IsStandby(ScheduleSlot slot);
        double WeeklyTarget { get; }
        double LessonValue { get; }
        double ReductionValue { get; }
    }
}
