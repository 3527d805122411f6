/*
 * Corridor entity that adds only a read-only integer Id to its base interfaces.
 */
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTCorridor : IEntity, IElement
    {
        int Id { get; }
    }
}
