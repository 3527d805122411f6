using Fenmelor.FrameworkExtensions.Time;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// Represents a slot of the time grid (i.e. a cell in the time-grid table)
    /// </summary>
    public sealed class TTTimeGridSlot
    {
        public WeekTimeRange WeekTime { get; set; }
        public int SlotOfWeek { get; set; }
        public int SlotOfDay { get; set; }

        /// <summary>
        /// Id of the time-grid to which the slot belongs.
        /// </summary>
        public int TimeGridId { get; set; }

        public TimeOfDay TimeOfDay { get; set; }
        public bool CanBeginDoublePeriod { get; set; }
        /// <summary>
        /// Indicates if an offsite time can be assigned to the previous grid cell.
        /// </summary>
        public bool CanBeOffsiteBefore { get; set; }

        /// <summary>
        /// Indicates if an offsite time can be assigned to the next grid cell.
        /// </summary>
        public bool CanBeOffsiteAfter { get; set; }

        public override string ToString()
        {
            return $"{WeekTime}";
        }

        /// <summary>
        /// Slot identity is the pair of TimeGridId and SlotOfWeek. Times, flags and SlotOfDay are
        /// ignored, so two slots with different week times but the same pair are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            TTTimeGridSlot objects = obj as TTTimeGridSlot;
            if (objects != null && objects.TimeGridId.Equals(TimeGridId))
            {
                return objects.SlotOfWeek.Equals(SlotOfWeek);
            }
            return false;
        }

        /// <summary>
        /// Uses the same two keys as Equals. Changing either key while the slot sits in a hash set
        /// or dictionary makes it unreachable there.
        /// </summary>
        public override int GetHashCode()
        {
            return TimeGridId.GetHashCode() ^ SlotOfWeek.GetHashCode();
        }
    }
}
