/*
 * Serializes a lesson date scheme to JSON as its name, its fixed and ignored flags, and the date
 * ranges enumerated from its DateScheme.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.FrameworkExtensions.Time.Json;

namespace Fenmelor.Model.Timetabling.Json
{
    [DataContract]
    public class JsonTTLessonDateScheme
    {
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public List<JsonDateRange> dateRanges { get; set; }
        [DataMember]
        public bool isFixed { get; set; }
        [DataMember]
        public bool ignored { get; set; }
    }

    public static class JsonTTLessonDateSchemeExtensions
    {
        public static JsonTTLessonDateScheme ToJson(this ITTLessonDateScheme lessonDateScheme)
        {
            JsonTTLessonDateScheme jsonLessonDateScheme = new JsonTTLessonDateScheme();
            jsonLessonDateScheme.name = lessonDateScheme.Name;
            jsonLessonDateScheme.isFixed = lessonDateScheme.Fixed;
            jsonLessonDateScheme.ignored = lessonDateScheme.Ignored;
            // The list is created before the loop, so a scheme with no ranges serializes as an
            // empty array rather than null.
            jsonLessonDateScheme.dateRanges = new List<JsonDateRange>();

            // The DateScheme is enumerated as DateRange items, and each is converted by the
            // imported ToJson in enumeration order.
            foreach (DateRange dateRange in lessonDateScheme.DateScheme)
            {
                jsonLessonDateScheme.dateRanges.Add(dateRange.ToJson());
            }
            return jsonLessonDateScheme;
        }
    }
}
