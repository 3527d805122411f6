using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// Represents OffSite time in a time-schedule, which spans multiple subsequent time-grid slots
    /// occupying exactly one day (i.e. not expanding to many days).
    /// </summary>
    public interface ITTMinutPeriod : IEntity
    {
        /// <summary>
        /// The range must stay within a single day. It can cover several consecutive grid slots.
        /// </summary>
        int Id { get; }
        ITTSchedulingUnit SchedulingUnit { get; }
        WeekTimeRange WeekTime { get; }
    }
}
