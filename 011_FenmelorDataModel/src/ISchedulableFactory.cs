/*
 * Creates schedulables and reports their standard duration, total time target and resources; a
 * resource's GetLessons matches lessons by these resources.
 */
namespace Fenmelor.DataModel
{
    using System;
    using System.Collections.Generic;

    public interface ISchedulableFactory : IEntity
    {
        ISchedulable CreateSchedulable();
        TimeSpan SchedulableStandardDuration { get; }
        TimeSpan TotalTimeTarget { get; }
        IEnumerable<ISchedulableResource> SchedulableResources { get; }
    }
}
