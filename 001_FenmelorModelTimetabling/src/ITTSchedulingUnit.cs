/*
 * Defines a scheduling unit with settable fields: lessons over a date range in a horizon and time
 * grid, its periods, and display colours. The enum below names how the period count is expressed,
 * matched by a decimal WeeklyPeriods and an int YearlyPeriods property.
 */
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using System.Collections.Generic;
using System.Drawing;

namespace Fenmelor.Model.Timetabling
{
	public enum PeriodDistributionType
	{
		WeeklyPeriods, // Weekly period times the number of weeks
		YearlyPeriods, // Number of periods per year
		VariableDistributedPeriods,
	};

	public interface ITTSchedulingUnit : IEntity
	{
		int Id { set; get; }
		DateRange DateRange { set; get; }
		IEnumerable<ITTLesson> Lessons { get; }        
		ITTHorizon Horizon { get; }
		IEnumerable<ITTPeriod> Periods { get; }
		IEnumerable<ITTMinutPeriod> MinutPeriods { get; }
		PeriodDistributionType PeriodDistribution { set; get; }
		/// <summary>
		/// Decimal rather than int, so a weekly count such as 1.5 can be held.
		/// </summary>
		decimal WeeklyPeriods { set; get; }
		int YearlyPeriods { set; get; }
		/// <summary>
		/// Nullable, so either colour may be absent.
		/// </summary>
		Color? BackColor { set; get; }
		Color? ForeColor { set; get; }
		bool Ignored { set; get; }
		ITTTimeGrid TimeGrid { set; get; }
		bool WebUntisExclude { set; get; }
		string Text { set; get; }
	}
}
