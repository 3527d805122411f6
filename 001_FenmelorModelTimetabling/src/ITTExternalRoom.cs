/*
 * External room entity that adds only a read-only integer Id to its base interfaces.
 */
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTExternalRoom : IEntity, IElement
    {
        int Id { get; }
    }
}
