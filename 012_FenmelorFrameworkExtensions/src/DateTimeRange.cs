/*
 * Holds two moments as a range that includes both ends; two ranges that share only an end moment
 * still count as overlapping.
 */
using System;

namespace Fenmelor.FrameworkExtensions
{
	/// <summary>A range of moments, both ends included.</summary>
	public class DateTimeRange
	{
		public DateTimeRange(DateTime start, DateTime end)
		{
			Start = start;
			End = end;
		}

		public DateTime Start { get; }
		public DateTime End { get; }

		public bool Overlaps(DateTimeRange other) => Start <= other.End && other.Start <= End;

		public override string ToString() => $"{Start:d} - {End:d}";
	}
}
