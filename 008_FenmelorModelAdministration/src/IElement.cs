using System.Collections.Generic;
using System.Drawing;
using Fenmelor.FrameworkExtensions.Time;

namespace Fenmelor.Model.Administration
{
	/// <summary>
	/// Anything kept in the data source; Valid is false once the record behind it is gone.
	/// </summary>
	public interface IEntity
	{
		bool Valid { get; }
	}

	/// <summary>
	/// A master-data element as lists show it: short and long name, colours (null when none is
	/// set), sort key, and whether it is printed and marked.
	/// </summary>
	public interface IElement
	{
		string Name { get; }
		string LongName { get; }
		Color? BackColor { get; }
		Color? ForeColor { get; }
		int SortKey { get; }
		bool Printable { get; }
		bool Marked { get; }
	}

	public interface IClass : IEntity, IElement
	{
		bool WebUntisExclude { get; }
	}

	public interface ISubject : IEntity, IElement
	{
		bool WebUntisExclude { get; }
	}

	public interface ITeacher : IEntity, IElement
	{
		bool WebUntisExclude { get; }
	}

	public interface IStudent : IEntity, IElement
	{
		IClass Class { get; }
	}

	public interface IStudentGroup : IEntity, IElement
	{
		IEnumerable<IClass> Classes { get; }
		IEnumerable<IStudent> Students { get; }
	}

	public interface IRoom : IEntity, IElement
	{
	}

	public interface IReductionReason : IEntity, IElement
	{
	}

	public interface IAbsenceReason : IEntity, IElement
	{
	}

	public interface IClassAbsence : IEntity
	{
		int Id { get; }
	}

	public interface IRoomAbsence : IEntity
	{
		int Id { get; }
		IRoom AbsentRoom { get; }
		IAbsenceReason Reason { get; }
		DateTimeRange Time { get; }
		string Text { get; }
	}

	/// <summary>
	/// One change to a period: classes and a teacher substituted, or the period moved.
	/// </summary>
	public interface IPeriodChange : IEntity
	{
		int Id { get; }
		IEnumerable<ClassSubstitution> ClassSubstitutions { get; }
		TeacherSubstitution TeacherSubstitution { get; }
		PeriodReschedule Reschedule { get; }
		Period ChangedPeriod { get; }
	}
}
