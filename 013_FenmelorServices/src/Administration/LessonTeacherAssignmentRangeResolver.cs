/*
 * Combines a newly added lesson-teacher assignment range with the ranges it touches into
 * consecutive ranges whose weekly and yearly periods are the sums of all ranges covering each day.
 * OnAdd sorts every distinct start and end bound, sweeps them in date order and emits a range
 * whenever the summed periods change, so days with equal totals stay in one range instead of being
 * split, for example by month. Each emitted range takes its lesson, teacher and accounting data
 * from the new range's assignment.
 */
namespace Fenmelor.Services.Administration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Fenmelor.FrameworkExtensions.Collections.Generic;
    using Fenmelor.FrameworkExtensions.Range;
    using Fenmelor.Model.Administration;

    using NodaTime;

    /// <summary>
    /// Ranges for lesson teacher assignments which may not be fragmented by for example months.
    /// </summary>
    internal sealed class LessonTeacherAssignmentRangeResolver : IRangeResolver<LessonTeacherAssignmentRange, LocalDate>
    {
        /// <summary>
        /// Orders bounds by date and, on the same date, puts a start before an end, so a range that
        /// starts on the day another ends gets a segment of its own for that shared day.
        /// </summary>
        private class BoundComparer : IComparer<Tuple<LocalDate, BoundType>>
        {
            public int Compare(Tuple<LocalDate, BoundType> x, Tuple<LocalDate, BoundType> y)
            {
                // Compare dates.
                if (x.Item1 > y.Item1)
                {
                    return 1;
                }

                if (x.Item1 < y.Item1)
                {
                    return -1;
                }

                // If the dates are equal, a start bound must be less than an end bound.
                if (x.Item2 == BoundType.Start && y.Item2 == BoundType.End)
                {
                    return -1;
                }

                if (x.Item2 == BoundType.End && y.Item2 == BoundType.Start)
                {
                    return 1;
                }

                // Only identical bounds compare equal here, and Distinct has already removed
                // those.
                return 0;
            }
        }

        private enum BoundType
        {
            Start,
            End
        }

        public IEnumerable<LessonTeacherAssignmentRange> OnAdd(
            LessonTeacherAssignmentRange newRange,
            IEnumerable<LessonTeacherAssignmentRange> touchingRanges)
        {
            // With nothing touching, the new range passes through unchanged; Count() enumerates
            // the whole sequence to decide this.
            if (touchingRanges.Count() == 0)
            {
                yield return newRange;
            }
            else
            {
                // The new range joins the touching ones so that its periods count in every sum
                // below.
                var allRanges = touchingRanges.Concat(newRange.Yield());

                // Collect bounds.
                var sortedBounds = allRanges
                    .SelectMany(
                        rg =>
                        Tuple.Create(rg.Start, BoundType.Start).Yield().Concat(Tuple.Create(rg.End, BoundType.End).Yield()))
                    .Distinct()
                    .OrderBy(rg => rg, new BoundComparer())
                    .ToList();

                // Determines the number of weekly/yearly periods at a given date as the sum of the weekly/yearly periods of all the ranges.
                Func<LocalDate, Tuple<decimal, int>> getPeriods = (LocalDate date) =>
                    {
                        var ranges = allRanges.Where(rg => rg.Contains(date));

                        var totalWeeklyPeriods = ranges.Sum(rg => rg.Assignment.WeeklyPeriods);
                        var totalYearlyPeriods = ranges.Sum(rg => rg.Assignment.YearlyPeriods);

                        return Tuple.Create(totalWeeklyPeriods, totalYearlyPeriods);
                    };

                // lastStart and lastPeriods describe the segment still open in the sweep, starting
                // at the earliest bound.
                var lastStart = sortedBounds.First().Item1;
                var lastPeriods = getPeriods(lastStart);

                foreach (var currentBound in sortedBounds.Skip(1))
                {
                    // A start bound opens a segment on its own date, while an end bound closes its
                    // range on that date, so the next segment opens the day after.
                    LocalDate newStart = (currentBound.Item2 == BoundType.Start) ? currentBound.Item1 : currentBound.Item1.PlusDays(1);

                    var newPeriods = getPeriods(newStart);

                    // Bounds where the totals don't change are skipped, which merges neighbouring
                    // days with equal sums, and the last bound always closes the open segment.
                    // Example, when Contains includes both ends: existing Jan 1 to 31 with 2
                    // weekly periods plus new Jan 15 to Feb 10 with 3 give Jan 1 to 14 (2), Jan 15
                    // to 31 (5) and Feb 1 to 10 (3).
                    if (!newPeriods.Equals(lastPeriods) || currentBound.Equals(sortedBounds.Last()))
                    {
                        // The segment ends the day before newStart and carries the totals measured
                        // at its own start. The accounting data goes to a new
                        // LuxembourgAccountingData, or stays null when the new range has none.
                        var ltau = newRange.Assignment;
                        yield return new LessonTeacherAssignmentRange(
                            new LessonTeacherAssignment()
                                {
                                    DateRange = new FrameworkExtensions.Time.DateRange(lastStart, newStart.PlusDays(-1)),
                                    Lesson = ltau.Lesson,
                                    Teacher = ltau.Teacher,
                                    WeeklyPeriods = lastPeriods.Item1,
                                    YearlyPeriods = lastPeriods.Item2,
                                    LuxembourgAccounting =
                                        ltau.LuxembourgAccounting != null
                                            ? new LuxembourgAccountingData(
                                                    ltau.LuxembourgAccounting)
                                            : null
                                });

                        lastStart = newStart;
                        lastPeriods = newPeriods;
                    }
                }
            }
        }

        public IEnumerable<LessonTeacherAssignmentRange> OnRemove(LessonTeacherAssignmentRange range, IEnumerable<LessonTeacherAssignmentRange> touchingRanges)
        {
            throw new NotImplementedException();
        }
    }
}
