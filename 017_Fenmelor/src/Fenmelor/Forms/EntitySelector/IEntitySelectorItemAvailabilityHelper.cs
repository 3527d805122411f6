namespace Fenmelor.Forms.EntitySelector
{
    using Fenmelor.FrameworkExtensions.Time;
    using System.Collections.Generic;

    /// <summary>
    /// The time ranges in which the items an entity selector offers are to be available.
    /// </summary>
    public interface IEntitySelectorItemAvailabilityHelper
    {
        IEnumerable<DateTimeRange> TimeRanges { get; set; }
    }
}
