/*
 * A weighted request pairing a time of day with a count, with no fixed slot.
 */
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTUnspecificTimeOfDayRequest : IEntity
	{
		TimeOfDay TimeOfDay { get; }
		int Count { get; }
		TimeRequestWeight Weight { get; }
	}
}
