/*
 * Orders and compares lesson teacher assignments by content: start, then end of the date range,
 * then teacher name, then weekly and yearly periods. Equals is Compare returning 0, and the hash
 * combines the same fields.
 */
using System;
using System.Collections.Generic;
using Fenmelor.FrameworkExtensions;

namespace Fenmelor.Model.Administration
{
	public sealed class LessonTeacherAssignmentContentComparer : IComparer<LessonTeacherAssignment>, IEqualityComparer<LessonTeacherAssignment>
	{
		/// <summary>
		/// Neither argument may be null, since both date ranges are read at once.
		/// </summary>
		public int Compare(LessonTeacherAssignment x, LessonTeacherAssignment y)
		{
			//Compare time
			int diff = x.DateRange.Start.CompareTo(y.DateRange.Start);
			if (diff != 0)
			{
				return diff;
			}

			diff = x.DateRange.End.CompareTo(y.DateRange.End);
			if (diff != 0)
			{
				return diff;
			}

			//Compare teacher
			if (!EqualityComparer<ITeacher>.Default.Equals(x.Teacher, y.Teacher))
			{
				if (y.Teacher == null)
				{
					return 1;
				}
				if (x.Teacher == null)
				{
					return -1;
				}
				diff = x.Teacher.Name.CompareTo(y.Teacher.Name);
				if (diff != 0)
				{
					return diff;
				}
			}

			//Compare weekly periods
			decimal diffC = x.WeeklyPeriods - y.WeeklyPeriods;
			if (diffC != 0m)
			{
				// The decimal difference is mapped to its sign because casting it to int would
				// truncate: 2.5 - 2.0 = 0.5 would become 0 and count as equal.
				return diffC > 0 ? 1 : -1;
			}

			//Compare yearly periods
			diff = x.YearlyPeriods.CompareTo(y.YearlyPeriods);
			if (diff != 0)
			{
				return diff;
			}

			return 0;
		}

		public bool Equals(LessonTeacherAssignment x, LessonTeacherAssignment y)
		{
			if (Compare(x, y) != 0)
			{
				return false;
			}
			return true;
		}

		public int GetHashCode(LessonTeacherAssignment obj)
		{
			// Rounds to two places before hashing, so 1.004m and 1.0m hash alike even though
			// Compare tells them apart; equal contents still hash equally.
			decimal roundedWeeklyPeriods = Math.Round(obj.WeeklyPeriods, 2);
			return StrongHash.Create(obj.DateRange, obj.Teacher, obj.YearlyPeriods, roundedWeeklyPeriods);
		}
	}
}
