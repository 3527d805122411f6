/*
 * Holds a replaceable set of date-time ranges behind IEntitySelectorItemAvailabilityHelper; the
 * property stores and returns the sequence reference exactly as given, with no filtering or null
 * check.
 */
namespace Fenmelor.Forms.EntitySelector
{
    using Fenmelor.FrameworkExtensions.Time;
    using System.Collections.Generic;
    using Fenmelor.Model.Administration;
    using IElement = Fenmelor.Model.Administration.IElement;

    public class EntitySelectorItemAvailabilityHelper : IEntitySelectorItemAvailabilityHelper
    {
        private IEnumerable<DateTimeRange> m_timeRanges;

        public virtual IEnumerable<DateTimeRange> TimeRanges
        {
            get
            {
                return this.m_timeRanges;
            }
            set
            {
                this.m_timeRanges = value;
            }
        }
    }
}
