/*
 * Data access for subjects: list all, find by name, create from a subject object, update, delete.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTSubjectDao
	{
		IReadOnlyList<ITTSubject> GetAll();
		ITTSubject GetByName(string name);

		ITTSubject Create(ITTSubject subject);
		void Update(ITTSubject subject);
		void Delete(ITTSubject subject);
	}
}
