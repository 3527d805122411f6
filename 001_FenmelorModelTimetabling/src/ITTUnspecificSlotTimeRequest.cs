/*
 * A weighted request pairing a slot-of-day integer range with a count.
 */
using Fenmelor.FrameworkExtensions.Range;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTUnspecificSlotTimeRequest : IEntity
	{
		IntegerRange SlotOfDayRange { get; }
		int Count { get; }
		TimeRequestWeight Weight { get; }
	}
}
