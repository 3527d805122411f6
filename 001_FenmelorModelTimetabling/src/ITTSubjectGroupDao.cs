/*
 * Data access for subject groups, including a reverse lookup that returns the groups for a given
 * subject; groups are created from a name.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTSubjectGroupDao
	{
		IReadOnlyList<ITTSubjectGroup> GetAll();
		IEnumerable<ITTSubjectGroup> GetBySubject(ITTSubject subject);
		ITTSubjectGroup GetByName(string name);

		ITTSubjectGroup Create(string name);
		void Update(ITTSubjectGroup subjectGroup);
		void Delete(ITTSubjectGroup subjectGroup);
	}
}
