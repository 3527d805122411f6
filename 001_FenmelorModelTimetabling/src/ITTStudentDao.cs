/*
 * Data access for students: list, find by name, create from a name, update, delete.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTStudentDao
	{
		IReadOnlyList<ITTStudent> GetAll();
		ITTStudent GetByName(string name);

		ITTStudent Create(string name);
		void Update(ITTStudent student);
		void Delete(ITTStudent student);
	}
}
