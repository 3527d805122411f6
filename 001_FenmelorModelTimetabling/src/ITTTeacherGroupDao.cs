/*
 * Data access for teacher groups: list all or find one by name, create from a name, update,
 * delete.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTTeacherGroupDao
	{
		IReadOnlyList<ITTTeacherGroup> GetAll();
		ITTTeacherGroup GetByName(string name);

		ITTTeacherGroup Create(string name);
		void Update(ITTTeacherGroup teacherGroup);
		void Delete(ITTTeacherGroup teacherGroup);
	}
}
