/*
 * Filters the periods from GetByLesson down to those whose start date lies in the given range.
 * GetByLesson yields no periods here, so GetByLessonAndDateRange returns an empty list unless a
 * subclass overrides GetByLesson.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.MFC.DataModel
{
    public class PeriodWrapperDao : IPeriodDao
    {
		public virtual IEnumerable<Period> GetByLesson(Lesson lesson)
		{
			return Enumerable.Empty<Period>();
		}

		/// <summary>
		/// The lesson's periods that start within the date range.
		/// </summary>
		public virtual IEnumerable<Period> GetByLessonAndDateRange(Lesson lesson, Fenmelor.FrameworkExtensions.Time.DateRange dateRange)
		{
			// Only the date part of Time.Start is passed to DateRange.Contains. ToList runs the
			// filter once, at call time.
			return GetByLesson(lesson).Where(period => dateRange.Contains(period.Time.Start.Date)).ToList();
		}
    }
}
