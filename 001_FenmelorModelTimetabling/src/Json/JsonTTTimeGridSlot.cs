/*
 * Maps a TTTimeGridSlot onto JSON, keeping its week and day indices, grid id, time of day, week
 * time range and the double-period and offsite flags.
 */
using System.Runtime.Serialization;
using Fenmelor.FrameworkExtensions.Time.Json;

namespace Fenmelor.Model.Timetabling.Json
{
    [DataContract]
    public class JsonTTTimeGridSlot
    {
        [DataMember]
        public int slot { get; set; }
        [DataMember]
        public int day { get; set; }
        [DataMember]
        public int period { get; set; }
        [DataMember]
        public int timegridid { get; set; }
        [DataMember]
        public string timeOfDay { get; set; }
        [DataMember]
        public JsonWeekTimeRange weekTimeRange { get; set; }

        [DataMember]
        public bool canBeginDoublePeriod { get; set; }

        [DataMember]
        public bool canBeOffsiteBefore { get; set; }

        [DataMember]
        public bool canBeOffsiteAfter { get; set; }
    }

    public static class JsonTTTimeGridSlotExtensions
    {
        public static JsonTTTimeGridSlot ToJson(this TTTimeGridSlot ttslot)
        {
            // day is taken from the start of the slot's week time, so a slot's day is where its
            // range begins; slot holds SlotOfWeek and period holds SlotOfDay.
            return new JsonTTTimeGridSlot
            {
                slot = ttslot.SlotOfWeek,
                day = ttslot.WeekTime.Start.Day.ToJson(),
                period = ttslot.SlotOfDay,
                timegridid = ttslot.TimeGridId,
                timeOfDay = ttslot.TimeOfDay.ToJson(),
                weekTimeRange = ttslot.WeekTime.ToJson(),
                canBeginDoublePeriod = ttslot.CanBeginDoublePeriod,
                canBeOffsiteBefore = ttslot.CanBeOffsiteBefore,
                canBeOffsiteAfter = ttslot.CanBeOffsiteAfter
            };
        }
    }
}
