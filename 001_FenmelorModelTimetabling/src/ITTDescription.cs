/*
 * Description entity with an Id and the DescriptionTarget contexts it applies to.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    public interface ITTDescription : IEntity, IElement
    {
        int Id { get; }
        IEnumerable<DescriptionTarget> Targets { get; }
    }
}
