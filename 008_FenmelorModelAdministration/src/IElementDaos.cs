/*
 * Interfaces for storing master data, one per kind of element. Classes, teachers, subjects and
 * student groups offer lookup, create, update and delete, with GetAll as a read-only list.
 * Students and rooms are only read, reasons are created from a bare name, and absences can only be
 * deleted. The period and school interfaces serve timetable meetings and the school calendar.
 */
using System.Collections.Generic;
using Fenmelor.FrameworkExtensions.Time;
using NodaTime;

namespace Fenmelor.Model.Administration
{
	public interface IClassDao
	{
		IReadOnlyList<IClass> GetAll();
		/// <summary>
		/// The lookup is by short name, the identity StudentGroup also uses for equality.
		/// </summary>
		IClass GetByName(string name);
		/// <summary>
		/// Takes an element and returns one, so a caller can hold the returned object as the stored
		/// element.
		/// </summary>
		IClass Create(IClass aClass);
		void Update(IClass aClass);
		void Delete(IClass aClass);
	}

	public interface ITeacherDao
	{
		IReadOnlyList<ITeacher> GetAll();
		ITeacher GetByName(string name);
		ITeacher Create(ITeacher teacher);
		void Update(ITeacher teacher);
		void Delete(ITeacher teacher);
	}

	public interface ISubjectDao
	{
		IReadOnlyList<ISubject> GetAll();
		ISubject GetByName(string name);
		ISubject Create(ISubject subject);
		void Update(ISubject subject);
		void Delete(ISubject subject);
	}

	public interface IStudentGroupDao
	{
		IReadOnlyList<IStudentGroup> GetAll();
		IStudentGroup GetByName(string name);
		IStudentGroup Create(IStudentGroup studentGroup);
		void Update(IStudentGroup studentGroup);
		void Delete(IStudentGroup studentGroup);
	}

	public interface IStudentDao
	{
		IEnumerable<IStudent> GetAll();
		IStudent GetByName(string name);
	}

	public interface IRoomDao
	{
		IEnumerable<IRoom> GetAll();
		IRoom GetByName(string name);
	}

	public interface IReductionReasonDao
	{
		IEnumerable<IReductionReason> GetAll();
		IReductionReason GetByName(string name);
		/// <summary>
		/// Unlike the element DAOs, a reason is made from its name alone.
		/// </summary>
		IReductionReason Create(string name);
		void Update(IReductionReason reason);
		void Delete(IReductionReason reason);
	}

	public interface IAbsenceReasonDao
	{
		IEnumerable<IAbsenceReason> GetAll();
		IAbsenceReason GetByName(string name);
		IAbsenceReason Create(string name);
		void Update(IAbsenceReason reason);
		void Delete(IAbsenceReason reason);
	}

	public interface IClassAbsenceDao
	{
		void Delete(IClassAbsence absence);
	}

	public interface IRoomAbsenceDao
	{
		void Delete(IRoomAbsence absence);
	}

	/// <summary>
	/// Storage of period changes; its operations are those of the data source behind it.
	/// </summary>
	public interface IPeriodChangeDao
	{
	}

	/// <summary>
	/// The periods (single timetable meetings) of admin lessons.
	/// </summary>
	public interface IPeriodDao
	{
		IEnumerable<Period> GetByLesson(Lesson lesson);
		/// <summary>
		/// Narrows GetByLesson to the meetings within the given days.
		/// </summary>
		IEnumerable<Period> GetByLessonAndDateRange(Lesson lesson, DateRange dateRange);
	}

	/// <summary>
	/// The school's calendar: the current school year, its holidays and days off.
	/// </summary>
	public interface ISchoolDao
	{
		SchoolYear GetCurrentSchoolYear();
		/// <summary>The official school start in Luxembourg.</summary>
		LocalDate GetSchoolStartLux();
		SchoolInfo GetSchoolInfo();
		/// <summary>
		/// A DateScheme, so the holidays can be cut out of other day sets with Subtract or
		/// GetIntersection.
		/// </summary>
		DateScheme GetHolidays();
		LocalDate GetMondayOfFirstFullWeek();
		bool IsDayOffFromSchool(LocalDate date);
	}
}
