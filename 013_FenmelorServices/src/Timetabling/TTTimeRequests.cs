/*
 * Holds slot-based and week-based time requests and reduces the ones that match a regular time or
 * a period to their smallest TimeRequestWeight. Both sequences must be set before either method
 * runs.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.Services.Timetabling
{
	public sealed class TTTimeRequests
	{
		public IEnumerable<ITTSlotTimeRequest> SlotTimeRequests { get; set; }
		public IEnumerable<ITTWeekTimeRequest> WeekTimeRequests { get; set; }

		/// <summary>
		/// Takes the smallest weight among slot and week requests whose week time overlaps the
		/// given time; if none overlap, the result is TimeRequestWeight.Neutral.
		/// </summary>
		public TimeRequestWeight GetMinimumWeightForRegularTime(TTRegularTime regularTime)
		{
			var slotReqs = SlotTimeRequests.Where(tr => tr.Slot.WeekTime.IntersectsWith(regularTime.WeekTime));
			var weekReqs = WeekTimeRequests.Where(tr => tr.WeekTime.IntersectsWith(regularTime.WeekTime));

			var weights = slotReqs.Select(tr => tr.Weight).Concat(weekReqs.Select(tr => tr.Weight));
			if (weights.Any())
				return weights.Min();
			return TimeRequestWeight.Neutral;
		}

		/// <summary>
		/// Unlike the regular-time variant, slot requests match only on an equal slot, while week
		/// requests still match by week-time overlap. With one matching slot request and two
		/// matching week requests, the lowest of those three weights is returned.
		/// </summary>
		public TimeRequestWeight GetMinimumWeightForPeriod(ITTPeriod period)
		{
			var days = period.Slot.WeekTime.GetDays();
			var slotReqs = SlotTimeRequests.Where(tr => tr.Slot.Equals(period.Slot));
			var weekReqs = WeekTimeRequests.Where(tr => tr.WeekTime.IntersectsWith(period.Slot.WeekTime));

			var weights = slotReqs.Select(tr => tr.Weight).Concat(weekReqs.Select(tr => tr.Weight));
			if (weights.Any())
				return weights.Min();
			return TimeRequestWeight.Neutral;
		}
	}
}
