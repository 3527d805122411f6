/*
 * A grouping of rooms, exposed as an entity and element with an id.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;

namespace Fenmelor.Model.Timetabling
{
	public interface ITTRoomGroup : IEntity, IElement
	{
		int Id { get; }
		IEnumerable<ITTRoom> Rooms { get; }
	}
}
