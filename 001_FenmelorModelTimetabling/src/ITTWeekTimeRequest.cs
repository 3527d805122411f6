/*
 * A weighted request for a week time range combined with a time of day.
 */
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTWeekTimeRequest : IEntity
	{
		WeekTimeRange WeekTime { get; }
		TimeOfDay TimeOfDay { get; }
		TimeRequestWeight Weight { get; }
	}
}
