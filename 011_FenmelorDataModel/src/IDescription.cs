/*
 * A named description element that exposes a set of entity Types.
 */
namespace Fenmelor.DataModel
{
    using System;
    using System.Collections.Generic;

    public interface IDescription : IEntity, IElement
    {
        IEnumerable<Type> DescriptionTypes { get; }
    }
}
