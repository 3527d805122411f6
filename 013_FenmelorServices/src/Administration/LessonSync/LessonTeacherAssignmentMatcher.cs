/*
 * Pairs two sets of lesson teacher assignments by similarity. MatchScore gives 0 when the content
 * comparer finds a pair equal. Otherwise it gives a negative penalty, summed over a differing
 * teacher, start, end, weekly and yearly period count. Match scores every left-right pair, keeps
 * those at -100 or better, and accepts them greedily from the best score down. It skips any pair
 * whose left or right side is already taken, and returns the unpaired assignments of each side
 * with the matches.
 */
using Fenmelor.FrameworkExtensions.Range;
using Fenmelor.Model.Administration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Services.Administration.LessonSync
{
    public sealed class LessonTeacherAssignmentMatcher
    {
        private static LessonTeacherAssignmentContentComparer _assignmentComparer
            = new LessonTeacherAssignmentContentComparer();

        public int MatchScore(LessonTeacherAssignment x, LessonTeacherAssignment y)
        {
            if(_assignmentComparer.Equals(x, y)) return 0;
            // Starting at -1 keeps every non-equal pair below an exact match, even if none of the
            // fields checked below differ.
            int score = -1;
            // The teacher weighs most. A teacher change alone scores -91 and can still match, but
            // with any further difference, e.g. -1-90-10 = -101, the pair falls below the cutoff
            // in Match.
            if(!x.Teacher.Equals(y.Teacher)) score -= 90;
            if(!x.DateRange.Start.Equals(y.DateRange.Start)) score -= 30;
            if(!x.DateRange.End.Equals(y.DateRange.End)) score -= 30;
            if(x.WeeklyPeriods != y.WeeklyPeriods) score -= 10;
            if(x.YearlyPeriods != y.YearlyPeriods) score -= 10;
            return score;
        }

        public LessonTeacherAssignmentMatcherResult Match(IEnumerable<LessonTeacherAssignment> left,
                                                      IEnumerable<LessonTeacherAssignment> right)
        {
            var combinations = from leftAsmt in left
                               from rightAsmt in right
                               select new LessonTeacherAssignmentMatch
                               {
                                   Left = leftAsmt,
                                   Right = rightAsmt,
                                   Score = MatchScore(leftAsmt, rightAsmt)
                               };
            // The worst possible score is -171. The same teacher with every other checked field
            // changed scores -1-30-30-10-10 = -81 and is kept.
            var reasonableCombinations = from match in combinations
                                         where match.Score >= -100
                                         select match;

            LessonTeacherAssignmentMatcherResult result = new LessonTeacherAssignmentMatcherResult();
            var orderedCombinations = from m in reasonableCombinations
                                      orderby m.Score descending
                                      select m;
            // Better pairs claim their assignments first, so each assignment ends up in at most
            // one match. Ties keep cross-product order because LINQ ordering is stable.
            foreach (LessonTeacherAssignmentMatch match in orderedCombinations)
            {
                if (!(from m in result.Matches
                      select m.Left).Contains(match.Left))
                {

                    if (!(from m in result.Matches
                          select m.Right).Contains(match.Right))
                    {
                        result.Matches.Add(match);
                    }
                }
            }

            // Contains uses default equality on assignments. The unmatched lists also hold
            // assignments whose only candidates fell below the cutoff.
            result.UnmatchedLeft = left.Where(leftAsmt => !(from m in result.Matches
                                                            select m.Left).Contains(leftAsmt)).ToList();
            result.UnmatchedRight = right.Where(rightAsmt => !(from m in result.Matches
                                                               select m.Right).Contains(rightAsmt)).ToList();

            return result;
        }
    }

    /// <summary>
    /// The lists start empty rather than null.
    /// </summary>
    public sealed class LessonTeacherAssignmentMatcherResult
    {
        public List<LessonTeacherAssignmentMatch> Matches { get; set; }
            = new List<LessonTeacherAssignmentMatch>();
        public List<LessonTeacherAssignment> UnmatchedLeft { get; set; }
            = new List<LessonTeacherAssignment>();
        public List<LessonTeacherAssignment> UnmatchedRight { get; set; }
            = new List<LessonTeacherAssignment>();

        public override string ToString()
        {
            return string.Format("Matches: {0}, UnmatchedLeft: {1}, UnmatchedRight: {2}",
                Matches.Count, UnmatchedLeft.Count, UnmatchedRight.Count);
        }
    }

    public sealed class LessonTeacherAssignmentMatch
    {
        public LessonTeacherAssignment Left { get; set; }
        public LessonTeacherAssignment Right { get; set; }
        public int Score { get; set; }

        public override string ToString()
        {
            return string.Format("Left: {0}, Right: {1}, Score: {2}",
                Left.Teacher.Name, Right.Teacher.Name, Score);
        }
    }
}
