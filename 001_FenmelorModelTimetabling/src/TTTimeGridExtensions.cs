using Fenmelor.Model;
using Fenmelor.Model.Administration;
using NodaTime;
using System;
using System.Linq;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// Slot lookups in a time grid; each lookup throws when no slot matches.
    /// </summary>
    public static class TTTimeGridExtensions
    {
        /// <summary>
        /// Gets the slot from the slot of week identifier.
        /// </summary>
        /// <param name="timeGrid">The time grid.</param>
        /// <param name="slotOfWeek">The slot of week.</param>
        /// <returns>The first matching slot.</returns>
        public static TTTimeGridSlot GetSlot(this ITTTimeGrid timeGrid, int slotOfWeek)
        {
            // Several slots may share a SlotOfWeek; the first in grid order wins.
            var slots = timeGrid.Slots.Where(s => s.SlotOfWeek.Equals(slotOfWeek));
            if (slots.Count() == 0)
                throw new ArgumentException("No slot with that SlotOfWeek number.");
            return slots.First();
        }

        /// <summary>
        /// Gets the slot from the day and slot identifier.
        /// </summary>
        /// <param name="timeGrid">The time grid.</param>
        /// <param name="day">The day.</param>
        /// <param name="slotOfDay">The slot of day.</param>
        /// <returns>The first matching slot.</returns>
        public static TTTimeGridSlot GetSlot(this ITTTimeGrid timeGrid, IsoDayOfWeek day, int slotOfDay)
        {
            // A slot counts for every day its week time covers, then is filtered by SlotOfDay; the
            // first match wins.
            var slots = timeGrid.Slots.Where(s => s.WeekTime.GetDays().Contains(day)).Where(s => s.SlotOfDay.Equals(slotOfDay));
            if (slots.Count() == 0)
                throw new ArgumentException("No slot with that SlotOfDay number at that day.");
            return slots.First();
        }

        /// <summary>
        /// Minimal slot of day index.
        /// </summary>
        /// <param name="timeGrid">The time grid.</param>
        /// <param name="day">The day.</param>
        public static int GetMinSlotOfDay(this ITTTimeGrid timeGrid, IsoDayOfWeek day)
        {
            // Throws InvalidOperationException if the grid has no slot on that day, since Min over
            // nothing fails.
            return timeGrid.Slots.Where(s => s.WeekTime.GetDays().Contains(day)).Min(s => s.SlotOfDay);
        }

        /// <summary>
        /// Maximal slot of day index.
        /// </summary>
        /// <param name="timeGrid">The time grid.</param>
        /// <param name="day">The day.</param>
        public static int GetMaxSlotOfDay(this ITTTimeGrid timeGrid, IsoDayOfWeek day)
        {
            // Throws InvalidOperationException if the grid has no slot on that day, since Max over
            // nothing fails.
            return timeGrid.Slots.Where(s => s.WeekTime.GetDays().Contains(day)).Max(s => s.SlotOfDay);
        }
    }
}
