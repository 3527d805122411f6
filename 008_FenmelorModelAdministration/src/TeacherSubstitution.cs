/*
 * Pairs a new teacher with the replaced one and the related absence.
 */
namespace Fenmelor.Model.Administration
{
	public sealed class TeacherSubstitution
	{
		public ITeacher NewTeacher { get; set; }
		public ITeacher ReplacedTeacher { get; set; }
		public ITeacherAbsence Absence { get; set; }
	}
}
