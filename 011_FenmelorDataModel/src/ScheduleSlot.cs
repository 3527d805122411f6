/*
 * Describes a timetable slot: a date range, from and to values, a time grid number and a day
 * number. Which kind of value From and To hold depends on the constructor: period numbers or HHmm
 * times.
 */
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions;

namespace Fenmelor.DataModel
{
    public class ScheduleSlot
    {
        public DateTimeRange DateRange { get; set; }
        public int PeriodNumberFrom { get; set; }
        public int PeriodNumberTo { get; set; }
        public int TimeGridNumber { get; set; }
        public int Day { get; set; } 

        public ScheduleSlot(DateTimeRange daterange, int periodfrom, int periodto, int timegrid)
        {
            this.DateRange = daterange;
            this.PeriodNumberFrom = periodfrom;
            this.PeriodNumberTo = periodto;
            this.TimeGridNumber = timegrid;
            this.Day = 0; //0 stands for: don't care ...
        }

        /// <summary>
        /// Here From and To hold clock times, so 08:00 to 09:45 is stored as 800 and 945 in the
        /// period properties.
        /// </summary>
        public ScheduleSlot(DateTimeRange daterange, int day, int timefrom, int timeto, int timegrid) //timefrom and timeto are HHmm
        {
            this.DateRange = daterange;
            this.PeriodNumberFrom = timefrom;
            this.PeriodNumberTo = timeto;
            this.TimeGridNumber = timegrid;
            this.Day = day;
        }

        /// <summary>
        /// A single period: From and To both get it, so period 3 gives the range 3 to 3.
        /// </summary>
        public ScheduleSlot(DateTimeRange daterange, int period, int timegrid)
        {
            this.DateRange = daterange;
            this.PeriodNumberFrom = period;
            this.PeriodNumberTo = period;
            this.TimeGridNumber = timegrid;
            this.Day = 0; //0 stands for: don't care ...
        }
    }
}
