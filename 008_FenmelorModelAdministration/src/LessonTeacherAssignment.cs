/*
 * An assignment of a teacher to a lesson over a date range with weekly and yearly period counts,
 * identified for Equals and hashing by its Id alone.
 */
using System;
using System.Globalization;
using Fenmelor.FrameworkExtensions.Time;

namespace Fenmelor.Model.Administration
{
	public class LessonTeacherAssignment : IEntity
	{
		#region Data

		public int Id { get; set; }
		public Lesson Lesson { get; set; }
		public ITeacher Teacher { get; set; }
		public DateRange DateRange { get; set; }
		public decimal WeeklyPeriods { get; set; }
		public string WeeklyPeriodsAsString()
		{
			return WeeklyPeriodsAsString(CultureInfo.InvariantCulture);
		}
		public string WeeklyPeriodsAsString(IFormatProvider formatProvider)
		{
			// Whole numbers print without decimals and others with one: 3m gives "3", 1.5m gives
			// "1.5".
			return (WeeklyPeriods % 1.0m == 0m) ? string.Format(formatProvider, "{0:F0}", WeeklyPeriods) : string.Format(formatProvider, "{0:F1}", WeeklyPeriods);
		}
		public int YearlyPeriods { get; set; }
		public LuxembourgAccountingData LuxembourgAccounting { get; set; }

		#endregion

		#region IEntity

		public bool Valid => true;

		#endregion

		#region Overrides

		public override bool Equals(object obj)
		{
			if (obj is LessonTeacherAssignment LessonTeacherAssignment)
			{
				// Only the Id counts; LessonTeacherAssignmentContentComparer compares contents.
				return LessonTeacherAssignment.Id.Equals(Id);
			}
			return false;
		}

		public override int GetHashCode()
		{
			return Id;
		}

		public override string ToString()
		{
			// Reads Teacher.Name directly, so a null teacher throws here.
			return $"{this.Teacher.Name}: {this.DateRange}; WP: {this.WeeklyPeriods}; YP: {this.YearlyPeriods}";
		}

		#endregion
	}
}
