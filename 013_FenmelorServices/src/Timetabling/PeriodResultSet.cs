using System.Collections.Generic;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
    /// <summary>
    /// The periods and minute periods a timetable query found.
    /// </summary>
    public sealed class PeriodResultSet
    {
        public PeriodResultSet(List<ITTPeriod> periods, List<ITTMinutPeriod> minutPeriods)
        {
            Periods = periods;
            MinutPeriods = minutPeriods;
        }

        public List<ITTPeriod> Periods { get; }

        public List<ITTMinutPeriod> MinutPeriods { get; }
    }
}
