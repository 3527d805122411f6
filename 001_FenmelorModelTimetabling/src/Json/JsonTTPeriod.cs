/*
 * Turns a scheduled period into JSON: its id, owning scheduling unit id, time-grid slot,
 * per-lesson element assignments, date ranges and lock flags. ElementsPerLesson, enumerated as
 * key/value pairs from lesson to TTPeriodElements, is flattened into a list of nodes, each holding
 * a lesson id and that lesson's room names. The output is therefore keyed by lesson id rather than
 * by lesson object. JsonTTSchedulingUnitExtensions.ToJson calls this for each period of a unit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.FrameworkExtensions.Time.Json;

namespace Fenmelor.Model.Timetabling.Json
{
    [DataContract]
    public class JsonTTPeriod
    {
        [DataMember]
        public int id { get; set; }
        [DataMember]
        public int suid { get; set; }
        [DataMember]
        public JsonTTTimeGridSlot slot { get; set; }
        [DataMember]
        public List<JsonTTPeriodElementListNode> elementsPerLesson { get; set; }
        [DataMember]
        public List<JsonDateRange> dateRanges { get; set; }
        [DataMember]
        public bool locked { get; set; }
        [DataMember]
        public bool dateSchemeLocked { get; set; }
    }

    [DataContract]
    public class JsonTTPeriodElementListNode
    {
        /// <summary>
        /// These are public fields, not properties; DataMember serializes them in the same way.
        /// </summary>
        [DataMember]
        public int ttlessonId;
        [DataMember]
        public JsonTTPeriodElements elements;
    }

    [DataContract]
    public class JsonTTPeriodElements
    {
        [DataMember]
        public List<string> rooms { get; set; }
    }

    public static class JsonTTPeriodExtensions
    {
        public static JsonTTPeriod ToJson(this ITTPeriod period)
        {
            JsonTTPeriod jsonPeriod = new JsonTTPeriod();
            jsonPeriod.id = period.Id;
            jsonPeriod.suid = period.SchedulingUnit.Id;
            jsonPeriod.slot = period.Slot.ToJson();
            jsonPeriod.elementsPerLesson = new List<JsonTTPeriodElementListNode>();
            // Each entry's Key is a lesson and its Value holds that lesson's elements; the nodes
            // keep the order in which ElementsPerLesson is enumerated.
            foreach (var e in period.ElementsPerLesson)
            {
                JsonTTPeriodElementListNode tsonTTPeriodElementListNode = new JsonTTPeriodElementListNode();
                tsonTTPeriodElementListNode.ttlessonId = e.Key.Id;
                tsonTTPeriodElementListNode.elements = e.Value.ToJson();
                jsonPeriod.elementsPerLesson.Add(tsonTTPeriodElementListNode);
            }
            // Date ranges come from enumerating the period's DateScheme, the same way the lesson
            // date scheme export does it.
            jsonPeriod.dateRanges = period.DateScheme.Select(dateRange => dateRange.ToJson()).ToList();
            jsonPeriod.locked = period.Locked;
            jsonPeriod.dateSchemeLocked = period.DateSchemeLocked;
            return jsonPeriod;
        }

        public static JsonTTPeriodElements ToJson(this TTPeriodElements elements)
        {
            JsonTTPeriodElements jsonPeriodElements = new JsonTTPeriodElements();
            // Only room names are taken from the elements; an empty Rooms collection gives an
            // empty list.
            jsonPeriodElements.rooms = elements.Rooms.Select(room => room.Name).ToList();
            return jsonPeriodElements;
        }
    }
}
