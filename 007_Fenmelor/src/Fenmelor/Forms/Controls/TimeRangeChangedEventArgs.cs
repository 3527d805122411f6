/*
 * Event data carrying a start and an end DateTime in protected fields behind read-write
 * properties.
 */
using System;

namespace Fenmelor.Forms.Controls
{
    public class TimeRangeChangedEventArgs : EventArgs
    {
        protected DateTime m_startDate;
        protected DateTime m_endDate;

        public DateTime startDate
        {
            get { return m_startDate; }
            set { m_startDate = value; }
        }

        public DateTime endDate
        {
            get { return m_endDate; }
            set { m_endDate = value; }
        }

        /// <summary>
        /// Leaves both dates at default(DateTime), which is DateTime.MinValue, until the properties
        /// are assigned.
        /// </summary>
        public TimeRangeChangedEventArgs()
        {
        }

        /// <summary>
        /// Stores both values as given, with no check of their order.
        /// </summary>
        public TimeRangeChangedEventArgs(DateTime start, DateTime end)
        {
            startDate = start;
            endDate = end;
        }
    }
}
