/*
 * External class entity that adds only a read-only integer Id to its base interfaces.
 */
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTExternalClass : IEntity, IElement
    {
        int Id { get; }
    }
}
