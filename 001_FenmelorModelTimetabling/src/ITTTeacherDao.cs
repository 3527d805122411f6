/*
 * Data access for teachers: list all, find by name, create from a teacher object, update, delete.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTTeacherDao
	{
		IReadOnlyList<ITTTeacher> GetAll();
		ITTTeacher GetByName(string name);

		ITTTeacher Create(ITTTeacher teacher);
		void Update(ITTTeacher teacher);
		void Delete(ITTTeacher teacher);
	}
}
