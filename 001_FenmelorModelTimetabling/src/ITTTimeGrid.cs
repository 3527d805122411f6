/*
 * A named time grid valid over a date range: an indexed read-only list of slots, the first period
 * slot, the starting weekday and a lunch-break period window.
 */
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using NodaTime;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTTimeGrid : IEntity
	{
		int Id { get; }
		string Name { get; }
		DateRange ValidDateRange { get; }
		IReadOnlyList<TTTimeGridSlot> Slots { get; }
		int FirstPeriodSlot { get; }
		IsoDayOfWeek FirstDayOfWeek { get; }
		int LunchBreakMinPeriod { get; }
		int LunchBreakMaxPeriod { get; }
	}
}
