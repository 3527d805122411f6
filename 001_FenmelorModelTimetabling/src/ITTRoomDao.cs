/*
 * Data access for rooms: list all, find by name, create from a name, update, delete.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTRoomDao
	{
		IReadOnlyList<ITTRoom> GetAll();
		ITTRoom GetByName(string name);

		ITTRoom Create(string name);
		void Update(ITTRoom room);
		void Delete(ITTRoom room);
	}
}
