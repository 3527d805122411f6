using System;
using Fenmelor.FrameworkExtensions.Range;
using NodaTime;

namespace Fenmelor.FrameworkExtensions.Time
{
	/// <summary>
	/// A range of days, both ends included. Mutable: Restrict narrows it in place.
	/// </summary>
	public class DateRange : IRange<LocalDate>
	{
		public DateRange(LocalDate start, LocalDate end)
		{
			Start = start;
			End = end;
		}

		public DateRange(DateRange other) : this(other.Start, other.End)
		{
		}

		public LocalDate Start { get; private set; }
		public LocalDate End { get; private set; }

		/// <summary>The first day after the range.</summary>
		public LocalDate After => End.PlusDays(1);

		/// <summary>The last day before the range.</summary>
		public LocalDate Before => Start.PlusDays(-1);

		/// <summary>The number of weeks the range spans, counting a begun week as a whole one.</summary>
		public int NumberOfWeeks => (Period.Between(Start, End, PeriodUnits.Days).Days + 7) / 7;

		public bool Contains(LocalDate point) => Start <= point && point <= End;

		public bool Contains(IRange<LocalDate> other) => Start <= other.Start && other.End <= End;

		public bool IntersectsWith(IRange<LocalDate> other) => Start <= other.End && other.Start <= End;

		/// <summary>True when the ranges overlap or one begins the day after the other ends.</summary>
		public bool Touches(IRange<LocalDate> other) => Start <= other.After && other.Before <= End;

		/// <summary>Narrows this range to its intersection with the other.</summary>
		public void Restrict(DateRange other)
		{
			if (other.Start > Start)
				Start = other.Start;
			if (other.End < End)
				End = other.End;
		}

		public override bool Equals(object obj) => obj is DateRange other && Start == other.Start && End == other.End;

		public override int GetHashCode() => Start.GetHashCode() * 397 ^ End.GetHashCode();

		public override string ToString() => $"{Start:yyyy-MM-dd} - {End:yyyy-MM-dd}";
	}
}
