using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using System.Linq;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// The unallocated meetings consist of TTPeriods with their TTMeetings.
    /// </summary>
    public class TTPeriodElements
    {
        public System.Collections.Generic.IEnumerable<ITTRoom> Rooms { get; }

        /// <summary>
        /// Copies the given rooms into a new list, so later changes to the source do not show here;
        /// null rooms throws.
        /// </summary>
        public TTPeriodElements(System.Collections.Generic.IEnumerable<ITTRoom> rooms)
        {
            Rooms = new System.Collections.Generic.List<ITTRoom>(rooms);
        }
    }

    public static class TTPeriodExtensions
    {
        /// <summary>
        /// Converts a period to a regular time.
        /// </summary>
        /// <param name="period">The minut period.</param>
        /// <returns>The regular time.</returns>
        /// <exception cref="DataModelError">The date scheme in the regular time must not be null.</exception>
        public static TTRegularTime GetRegularTimeForTeacher(this ITTPeriod period, ITTTeacher teacher)
        {
            // Uses only the date schemes of this teacher's lessons; throws if the teacher has none
            // in the unit.
            DateScheme rtdScheme = period.SchedulingUnit.GetDateSchemeForTeacher(teacher);
            if (rtdScheme == null)
                throw new DataModelError("The date scheme in the regular time must not be null.");
            // Week time comes from the period's slot, so Slot must be set.
            return new TTRegularTime() { DateScheme = rtdScheme, WeekTime = period.Slot.WeekTime };
        }

        /// <summary>
        /// Converts a period to a regular time.
        /// </summary>
        /// <param name="period">The minut period.</param>
        /// <returns>The regular time.</returns>
        /// <exception cref="DataModelError">The date scheme in the regular time must not be null.</exception>
        public static TTRegularTime GetRegularTime(this ITTPeriod period)
        {
            // Date scheme of all lessons combined, paired with the slot's week time.
            DateScheme rtdScheme = period.SchedulingUnit.GetDateScheme();
            if (rtdScheme == null)
                throw new DataModelError("The date scheme in the regular time must not be null.");
            return new TTRegularTime() { DateScheme = rtdScheme, WeekTime = period.Slot.WeekTime };
        }

        /// <summary>
        /// Gets the day of the period range.
        /// </summary>
        /// <param name="period">The period.</param>
        public static NodaTime.IsoDayOfWeek GetDay(this ITTPeriod period)
        {
            // A period is meant to lie within one day; a week time spanning two days has no single
            // day and throws.
            if (period.Slot.WeekTime.Start.Day != period.Slot.WeekTime.End.Day)
                throw new System.InvalidOperationException("Start day differs from end day.");
            return period.Slot.WeekTime.Start.Day;
        }
    }
}
