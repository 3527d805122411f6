/*
 * Data access for student groups: unlike the name-based creators, Create takes a group object and
 * returns a group.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTStudentGroupDao
	{
		IReadOnlyList<ITTStudentGroup> GetAll();
		ITTStudentGroup GetByName(string name);

		ITTStudentGroup Create(ITTStudentGroup studentGroup);
		void Update(ITTStudentGroup group);
		void Delete(ITTStudentGroup group);
	}
}
