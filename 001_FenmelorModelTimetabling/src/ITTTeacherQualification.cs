/*
 * A qualification listing the subjects and subject groups it covers, plus a set of integer levels.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTTeacherQualification : IEntity
	{
		int Id { get; }
		IEnumerable<ITTSubject> Subjects { get; }
		IEnumerable<ITTSubjectGroup> SubjectGroups { get; }
		IEnumerable<int> Levels { get; }
	}
}
