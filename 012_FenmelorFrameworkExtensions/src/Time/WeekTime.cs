using System;
using System.Collections.Generic;
using NodaTime;

namespace Fenmelor.FrameworkExtensions.Time
{
	/// <summary>A moment of the week: a weekday and a time of day.</summary>
	public struct WeekTime : IComparable<WeekTime>
	{
		public WeekTime(IsoDayOfWeek day, LocalTime time)
		{
			Day = day;
			Time = time;
		}

		public IsoDayOfWeek Day { get; }
		public LocalTime Time { get; }

		public int CompareTo(WeekTime other) => Day != other.Day ? Day.CompareTo(other.Day) : Time.CompareTo(other.Time);

		public static bool operator <(WeekTime a, WeekTime b) => a.CompareTo(b) < 0;
		public static bool operator >(WeekTime a, WeekTime b) => a.CompareTo(b) > 0;

		public override string ToString() => $"{Day} {Time:HH:mm}";
	}

	/// <summary>A span of the week from one week time to another (Monday to Sunday, not wrapping).</summary>
	public class WeekTimeRange
	{
		public WeekTimeRange(WeekTime start, WeekTime end)
		{
			Start = start;
			End = end;
		}

		public WeekTimeRange(IsoDayOfWeek startDay, int startHour, int startMinute, IsoDayOfWeek endDay, int endHour, int endMinute)
			: this(new WeekTime(startDay, new LocalTime(startHour, startMinute)), new WeekTime(endDay, new LocalTime(endHour, endMinute)))
		{
		}

		public WeekTime Start { get; }
		public WeekTime End { get; }

		/// <summary>True when the ranges share more than a boundary moment.</summary>
		public bool IntersectsWith(WeekTimeRange other) => Start < other.End && other.Start < End;

		/// <summary>The common part of two intersecting ranges; null when they do not intersect.</summary>
		public WeekTimeRange GetIntersection(WeekTimeRange other)
		{
			if (!IntersectsWith(other))
				return null;
			return new WeekTimeRange(Start > other.Start ? Start : other.Start, End < other.End ? End : other.End);
		}

		/// <summary>The weekdays the range touches.</summary>
		public IEnumerable<IsoDayOfWeek> GetDays()
		{
			for (var day = Start.Day; day <= End.Day; day++)
				yield return day;
		}

		public override bool Equals(object obj) => obj is WeekTimeRange other && Start.Equals(other.Start) && End.Equals(other.End);

		public override int GetHashCode() => Start.GetHashCode() * 397 ^ End.GetHashCode();

		public override string ToString() => $"{Start} - {End}";
	}

	/// <summary>Parts of a school day a time request can name.</summary>
	public enum TimeOfDay
	{
		Morning,
		Noon,
		Afternoon,
		Evening,
		BeforeSchool,
		AfterSchool,
		AfterLastClassHour
	}
}
