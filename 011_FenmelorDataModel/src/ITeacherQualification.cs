/*
 * A teacher's qualification, made of a subject, a subject group and a level range.
 */
namespace Fenmelor.DataModel
{
	public interface ITeacherQualification : IEntity
	{
		ISubject Subject { get; }
		string SubjectGroup { get; }
		int FromLevel { get; }
		int ToLevel { get; }
	}
}
