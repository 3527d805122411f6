/*
 * Builds the top-level JSON for a scheduling unit by nesting its lessons and periods through their
 * own ToJson extensions and reducing the period distribution and time grid to strings. Through
 * those nested calls it reaches the lesson, room-requirement, date-scheme, period and slot
 * converters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Fenmelor.FrameworkExtensions.Time.Json;

namespace Fenmelor.Model.Timetabling.Json
{
    [DataContract]
    public class JsonTTSchedulingUnit
    {
        [DataMember]
        public int id { get; set; }
        [DataMember]
        public List<JsonTTLesson> ttlessons { get; set; }
        [DataMember]
        public JsonDateRange dateRange { get; set; }
        [DataMember]
        public List<JsonTTPeriod> periods { get; set; }
        [DataMember]
        public string periodDistribution { get; set; }
        [DataMember]
        public int weeklyPeriods { get; set; }
        [DataMember]
        public int yearlyPeriods { get; set; }
        [DataMember]
        public string timeGrid { get; set; }
    }

    public static class JsonTTSchedulingUnitExtensions
    {
        public static JsonTTSchedulingUnit ToJson(this ITTSchedulingUnit ttunit)
        {
            JsonTTSchedulingUnit jttsu = new JsonTTSchedulingUnit();
            jttsu.id = ttunit.Id;
            jttsu.ttlessons = ttunit.Lessons.Select(ttlesson => ttlesson.ToJson()).ToList();
            // DateRange and TimeGrid may be null; either one then exports as null.
            jttsu.dateRange = ttunit.DateRange?.ToJson();
            jttsu.periods = ttunit.Periods.Select(period => period.ToJson()).ToList();
            jttsu.periodDistribution = ttunit.PeriodDistribution.ToJson();
            // WeeklyPeriods is scaled by ten and cast to int to keep one decimal place: 2.5
            // becomes 25, while 2.57 becomes 25.7 and is truncated to 25.
            jttsu.weeklyPeriods = (int) (ttunit.WeeklyPeriods * 10);
            jttsu.yearlyPeriods = ttunit.YearlyPeriods;
            jttsu.timeGrid = ttunit.TimeGrid?.Name;
            return jttsu;
        }

        public static string ToJson(this PeriodDistributionType periodtype)
        {
            switch (periodtype)
            {
                case PeriodDistributionType.VariableDistributedPeriods:
                    return "VariableDistributedPeriods";
                case PeriodDistributionType.WeeklyPeriods:
                    return "WeeklyPeriods";
                case PeriodDistributionType.YearlyPeriods:
                    return "YearlyPeriods";
            }
            // Any value not matched above falls through to an empty string.
            return "";
        }
    }
}
