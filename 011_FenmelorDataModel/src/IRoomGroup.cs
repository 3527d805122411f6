/*
 * A room element that groups a set of rooms.
 */
namespace Fenmelor.DataModel
{
    using System.Collections.Generic;

    public interface IRoomGroup : IAbstractRoom, IElement, IEntity
    {
        IEnumerable<IRoom> Rooms { get; }
    }
}
