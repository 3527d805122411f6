/*
 * Builds a new period from an existing one with one change applied: class substitutions, a teacher
 * substitution and an optional rescheduled time. The input period is not modified. Class and
 * teacher sequences are built lazily with Where and Concat, then turned into sets once the new
 * period is built. The change is appended to the copied change list.
 */
using System;
using System.Linq;
using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections.Generic;
using Fenmelor.FrameworkExtensions.Time;
using DateTimeRange = Fenmelor.FrameworkExtensions.Time.DateTimeRange;

namespace Fenmelor.Model.Administration
{
	public static class PeriodChangeExtensions
	{
		public static Period ApplyTo(this IPeriodChange change, Period period)
		{
			var classes = period.Classes.AsEnumerable();

			// Substitutions run in order, so a later one can remove a class that an earlier one
			// added.
			foreach (ClassSubstitution classSubstitution in change.ClassSubstitutions)
			{
				//Remove replaced classes
				if (classSubstitution?.ReplacedClass != null)
				{
					classes = classes.Where(c => !classSubstitution.ReplacedClass.Equals(c));
				}

				//Add substituted classes
				if (classSubstitution?.NewClass != null)
				{
					// Distinct keeps the new class from appearing twice if the period already had
					// it.
					classes = classes.Concat(classSubstitution.NewClass.Yield()).Distinct();
				}
			}

			var teachers = period.Teachers.AsEnumerable();

			//Remove replaced teacher
			if (change.TeacherSubstitution?.ReplacedTeacher != null)
			{
				// Removes every teacher equal to the replaced one; Distinct below stops the new
				// teacher being listed twice.
				teachers = teachers.Where(t => !change.TeacherSubstitution.ReplacedTeacher.Equals(t));
			}

			//Add new substituted teacher
			if (change.TeacherSubstitution?.NewTeacher != null)
			{
				teachers = teachers.Concat(change.TeacherSubstitution.NewTeacher.Yield()).Distinct();
			}

			//Reschedule time
			var newTime = change.Reschedule != null
							  ? new DateTimeRange(change.Reschedule.NewTime)
							  : new DateTimeRange(period.Time);

			//Build changed period
			var newPeriod = new Period
			{
				Lesson = period.Lesson,
				Time = newTime,
				Subject = period.Subject,
				Rooms = period.Rooms,
				Classes = classes.ToHashSet(),
				Teachers = teachers.ToHashSet(),
				Changes = period.Changes.Concat(change.Yield()).ToList()
			};
			return newPeriod;
		}
	}

	public class PeriodChangeApplyError : Exception
	{
		public PeriodChangeApplyError(string msg) : base(msg) { }
	}
}
