/*
 * Converts a timetable lesson into a flat DataContract shape for JSON, putting ids or names in
 * place of referenced entities and nesting the JSON forms of room requirements and the date
 * scheme. JsonTTSchedulingUnitExtensions.ToJson calls it once for each lesson of a unit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.FrameworkExtensions.Time.Json;

namespace Fenmelor.Model.Timetabling.Json
{
    [DataContract]
    public class JsonTTLesson
    {
        /// <summary>
        /// id is the lesson's own Id; suid is the Id of its scheduling unit, matching the id of the
        /// enclosing JsonTTSchedulingUnit.
        /// </summary>
        [DataMember]
        public int id { get; set; }
        [DataMember]
        public int suid { get; set; }
        [DataMember]
        public int lsid { get; set; }
        [DataMember]
        public JsonDateRange dateRange { get; set; }
        [DataMember]
        public string teacher { get; set; }
        [DataMember]
        public string subject { get; set; }
        [DataMember]
        public string studentGroup { get; set; }
        [DataMember]
        public List<string> classes { get; set; }
        [DataMember]
        public List<JsonTTRoomRequirement> roomRequirements { get; set; }
        [DataMember]
        public JsonTTLessonDateScheme lessonDateScheme { get; set; }
        [DataMember]
        public string text { get; set; }
    }

    public static class JsonTTLessonExtensions
    {
        public static JsonTTLesson ToJson(this ITTLesson ttlesson)
        {
            JsonTTLesson jsonTTLesson = new JsonTTLesson();
            jsonTTLesson.id = ttlesson.Id;
            jsonTTLesson.suid = ttlesson.SchedulingUnit.Id;
            // The exported range comes from the deprecated ValidDateRange, converted by the
            // imported time JSON extension.
            jsonTTLesson.dateRange = ttlesson.ValidDateRange.ToJson();
            // Teacher and Subject may be absent; the null-conditional leaves the field null
            // instead of throwing.
            jsonTTLesson.teacher = ttlesson.Teacher?.Name;
            jsonTTLesson.subject = ttlesson.Subject?.Name;
            // Classes and RoomRequirements are materialized with ToList, so the DTO holds finished
            // lists rather than deferred queries over the entity; an empty collection gives an
            // empty list.
            jsonTTLesson.classes = ttlesson.Classes.Select(aClass => aClass.Name).ToList();
            jsonTTLesson.roomRequirements = ttlesson.RoomRequirements.Select(rq => rq.ToJson()).ToList();
            // A lesson without a date scheme yields a null lessonDateScheme instead of an empty
            // object.
            jsonTTLesson.lessonDateScheme = ttlesson.LessonDateScheme?.ToJson();
            jsonTTLesson.text = ttlesson.Text1;
            return jsonTTLesson;
        }
    }
}
