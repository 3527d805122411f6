/*
 * Data access for room groups: read all or one by name, create a group from a name, then update or
 * delete it.
 */
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTRoomGroupDao
	{
		IReadOnlyList<ITTRoomGroup> GetAll();
		ITTRoomGroup GetByName(string name);

		ITTRoomGroup Create(string name);
		void Update(ITTRoomGroup roomGroup);
		void Delete(ITTRoomGroup roomGroup);
	}
}
