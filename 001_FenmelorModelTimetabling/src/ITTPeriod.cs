/*
 * Describes one placed period: a scheduling unit in a time-grid slot, with elements per lesson, a
 * date scheme and two lock flags.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTPeriod : IEntity
	{
		int Id { get; }
		ITTSchedulingUnit SchedulingUnit { get; }
		TTTimeGridSlot Slot { get; }
		IDictionary<ITTLesson, TTPeriodElements> ElementsPerLesson { get; }
		DateScheme DateScheme { get; }
		bool Locked { get; }
		bool DateSchemeLocked { get; }
	}
}
