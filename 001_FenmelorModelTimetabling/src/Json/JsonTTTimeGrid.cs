/*
 * Serializes a time grid with its id, name, valid date range, all slots through the slot
 * converter, the first period slot, the first day of the week and the lunch-break period bounds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Fenmelor.FrameworkExtensions.Time.Json;

namespace Fenmelor.Model.Timetabling.Json
{
    [DataContract]
    public class JsonTTTimeGrid
    {
        [DataMember]
        public int id { get; set; }
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public JsonDateRange dateRange { get; set; }
        [DataMember]
        public List<JsonTTTimeGridSlot> slots { get; set; }
        [DataMember]
        public int firstPeriodSlot { get; set; }
        [DataMember]
        public int firstDayOfWeek { get; set; }
        [DataMember]
        public int lunchBreakMinPeriod { get; set; }
        [DataMember]
        public int lunchBreakMaxPeriod { get; set; }
    }

    public static class JsonTTTimeGridExtensions
    {
        public static JsonTTTimeGrid ToJson(this ITTTimeGrid timegrid)
        {
            JsonTTTimeGrid jsonTimeGrid = new JsonTTTimeGrid();
            jsonTimeGrid.id = timegrid.Id;
            jsonTimeGrid.name = timegrid.Name;
            jsonTimeGrid.dateRange = timegrid.ValidDateRange.ToJson();
            // Slots keep their enumeration order and are converted by
            // JsonTTTimeGridSlotExtensions.ToJson.
            jsonTimeGrid.slots = timegrid.Slots.Select(slot => slot.ToJson()).ToList();
            jsonTimeGrid.firstPeriodSlot = timegrid.FirstPeriodSlot;
            // FirstDayOfWeek becomes an int through an imported ToJson extension, which decides
            // the numbering.
            jsonTimeGrid.firstDayOfWeek = timegrid.FirstDayOfWeek.ToJson();
            jsonTimeGrid.lunchBreakMinPeriod = timegrid.LunchBreakMinPeriod;
            jsonTimeGrid.lunchBreakMaxPeriod = timegrid.LunchBreakMaxPeriod;
            return jsonTimeGrid;
        }
    }
}
