using System;
using System.Collections.Generic;
using System.Drawing;

using Fenmelor.FrameworkExtensions;

namespace Fenmelor.DataModel
{
	/// <summary>
	/// A lesson is tied to a term, so each term can hold its own version of these values.
	/// </summary>
	public interface ILesson : ISchedulableFactory, ITermEntity
	{
		/// <summary>
		/// Indicates the type of lesson based on the Enum LessonType. 
		/// </summary>
		LessonType Type
		{
			get;
		}

		/// <summary>
		/// Subject that is taught in the lesson.
		/// </summary>
		ISubject Subject
		{
			get;
			set;
		}

		/// <summary>
		/// Refers to a organisational unit that is responsible for the subject.
		/// </summary>
		IDepartment Department
		{
			get;
		}

		/// <summary>
		/// StudentGroup that attends to the lesson.
		/// </summary>
		IStudentGroup StudentGroup
		{
			get;
			set;
		}

		/// <summary>
		/// Requirements for Rooms
		/// </summary>
		IEnumerable<IRoomRequirement> RoomRequirements
		{
			get;
		}

		/// <summary>
		/// Scheduled slots of the lesson; read-only here, so they are not assigned through this
		/// contract.
		/// </summary>
		IEnumerable<ScheduleSlot> Slots
		{
			get;
		}

		/// <summary>
		/// Weekly time target as a duration, exposed alongside the period counts WeeklyPeriods and
		/// YearlyPeriods.
		/// </summary>
		TimeSpan WeeklyTimeTarget
		{
			get;
		}

		/// <summary>
		/// The lesson's frequency per week.
		/// </summary>
		int WeeklyPeriods
		{
			get;
			set;
		}

		/// <summary>
		/// True if there are additional half hours in the week.
		/// </summary>
		bool WeeklyPeriodsWithHalfHour
		{
			// Marks an extra half hour on top of WeeklyPeriods, which as an int cannot hold
			// fractions.
			get;
			set;
		}

		/// <summary>
		/// The lesson's yearly target.
		/// </summary>
		int YearlyPeriods
		{
			get;
			set;
		}

		/// <summary>
		/// Value function.
		/// </summary>
		/// <param name="resource">The factory.</param>
		double GetValue(ISchedulableResource resource);

		/// <summary>
		/// Start date and end date of date span in planning in which the lesson takes place.
		/// </summary>
		DateTimeRange TimeRange
		{
			// Read-only; the date span is not set through this interface.
			get;
		}

		/// <summary>
		/// Tells if the lesson is ignored in planning.
		/// </summary>
		bool Ignored
		{
			// Lets a lesson be left out of planning without deleting it.
			get;
			set;
		}

		/// <summary>
		/// Number of male participants.
		/// </summary>
		int PupilsMale
		{
			get;
			set;
		}

		/// <summary>
		/// Number of female participants.
		/// </summary>
		int PupilsFemale
		{
			get;
			set;
		}

		/// <summary>
		/// The statistical code of the lesson.
		/// </summary>
		string StatisticalCode
		{
			get;
			set;
		}

		/// <summary>
		/// The color in which the lesson will be shown in.
		/// </summary>
		Color BackColor
		{
			get;
			set;
		}

		/// <summary>
		/// The color in which the lesson's text will be sown in.
		/// </summary>
		Color ForeColor
		{
			get;
			set;
		}


	}
}
