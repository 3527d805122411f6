/*
 * Holds a fixed span of local date-times, both ends included, with a containment test and a text
 * form to the minute.
 */
using NodaTime;

namespace Fenmelor.FrameworkExtensions.Time
{
	/// <summary>A range of moments, both ends included.</summary>
	public class DateTimeRange
	{
		public DateTimeRange(LocalDateTime start, LocalDateTime end)
		{
			Start = start;
			End = end;
		}

		public DateTimeRange(DateTimeRange other) : this(other.Start, other.End)
		{
		}

		public LocalDateTime Start { get; }
		public LocalDateTime End { get; }

		/// <summary>
		/// When Start is after End, no moment passes both tests, so the range contains nothing.
		/// </summary>
		public bool Contains(LocalDateTime moment) => Start <= moment && moment <= End;

		public override string ToString() => $"{Start:yyyy-MM-dd HH:mm} - {End:yyyy-MM-dd HH:mm}";
	}
}
