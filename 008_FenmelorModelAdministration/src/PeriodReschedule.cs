/*
 * Holds a new time range for a period and the period causing the move.
 */
using Fenmelor.FrameworkExtensions.Time;

namespace Fenmelor.Model.Administration
{
	public sealed class PeriodReschedule
	{
		public DateTimeRange NewTime { get; set; }
		public Period CausingPeriod { get; set; }
	}
}
