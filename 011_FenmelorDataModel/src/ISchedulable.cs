/*
 * An entity with start and end times and resources; SchedulableExtensions.GetDuration subtracts
 * the start time from the end time.
 */
namespace Fenmelor.DataModel
{
    using System;
    using System.Collections.Generic;

    public interface ISchedulable : IEntity
    {
        DateTime StartTime { get; }
        DateTime EndTime { get; }
        IEnumerable<ISchedulableResource> Resources { get; }
    }
}
