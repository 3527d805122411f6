using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.FrameworkExtensions.Time;
using NodaTime;

namespace Fenmelor.Model.Administration
{
	/// <summary>
	/// A set of days, kept as ordered date ranges that neither overlap nor touch. The ranges are
	/// the scheme's own copies; enumerating gives them, so Restrict on one narrows the scheme.
	/// </summary>
	public class DateScheme : IEnumerable<DateRange>
	{
		private readonly List<DateRange> _ranges = new List<DateRange>();

		public DateScheme()
		{
		}

		public DateScheme(DateScheme other) : this((IEnumerable<DateRange>)other)
		{
		}

		public DateScheme(IEnumerable<DateRange> ranges)
		{
			foreach (DateRange range in ranges)
				Add(range);
		}

		/// <summary>Adds the days of the range, merging it with the ranges it overlaps or touches.</summary>
		public void Add(DateRange range)
		{
			var touching = _ranges.Where(r => r.Touches(range)).ToList();
			LocalDate start = touching.Select(r => r.Start).Concat(new[] { range.Start }).Min();
			LocalDate end = touching.Select(r => r.End).Concat(new[] { range.End }).Max();
			_ranges.RemoveAll(touching.Contains);
			_ranges.Add(new DateRange(start, end));
			_ranges.Sort((a, b) => a.Start.CompareTo(b.Start));
		}

		/// <summary>Removes the days of the other scheme.</summary>
		public void Subtract(DateScheme other)
		{
			foreach (DateRange cut in other)
			{
				var pieces = new List<DateRange>();
				foreach (DateRange range in _ranges)
				{
					if (!range.IntersectsWith(cut))
					{
						pieces.Add(range);
						continue;
					}
					if (range.Start < cut.Start)
						pieces.Add(new DateRange(range.Start, cut.Before));
					if (cut.End < range.End)
						pieces.Add(new DateRange(cut.After, range.End));
				}
				_ranges.Clear();
				_ranges.AddRange(pieces);
			}
		}

		public bool IntersectsWith(DateScheme other)
		{
			return _ranges.Any(r => other.Any(r.IntersectsWith));
		}

		/// <summary>The days both schemes hold.</summary>
		public DateScheme GetIntersection(DateScheme other)
		{
			return new DateScheme(from a in _ranges
								  from b in other
								  where a.IntersectsWith(b)
								  select new DateRange(a.Start > b.Start ? a.Start : b.Start, a.End < b.End ? a.End : b.End));
		}

		/// <summary>True when a day of the scheme falls on the weekday.</summary>
		public bool Contains(IsoDayOfWeek day)
		{
			return _ranges.Any(r => Enumerable.Range(0, 7).Select(r.Start.PlusDays).Any(d => d <= r.End && d.DayOfWeek == day));
		}

		/// <summary>The number of calendar weeks (Monday to Sunday) holding a day of the scheme.</summary>
		public int GetNumberOfWeeks()
		{
			var mondays = new HashSet<LocalDate>();
			foreach (DateRange range in _ranges)
				for (LocalDate monday = range.Start.With(DateAdjusters.PreviousOrSame(IsoDayOfWeek.Monday)); monday <= range.End; monday = monday.PlusWeeks(1))
					mondays.Add(monday);
			return mondays.Count;
		}

		public IEnumerator<DateRange> GetEnumerator() => _ranges.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		public override string ToString() => string.Join(", ", _ranges);
	}

	public static class DateSchemeExtensions
	{
		/// <summary>The union of the schemes.</summary>
		public static DateScheme Sum(this IEnumerable<DateScheme> schemes)
		{
			return new DateScheme(schemes.SelectMany(s => s));
		}
	}
}
