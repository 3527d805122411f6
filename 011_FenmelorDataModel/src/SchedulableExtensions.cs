/*
 * Derives a schedulable's duration as EndTime minus StartTime; the result is negative when the
 * times are reversed.
 */
namespace Fenmelor.DataModel
{
    using System;

    public static class SchedulableExtensions
    {
        public static TimeSpan GetDuration(this ISchedulable schedulable)
        {
            return (schedulable.EndTime - schedulable.StartTime);
        }
    }
}
