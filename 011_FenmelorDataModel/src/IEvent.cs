/*
 * An event entity that is tied to classes and a subject.
 */
namespace Fenmelor.DataModel
{
    using System.Collections.Generic;

    public interface IEvent : IEntity
    {
        IEnumerable<IClass> Classes { get; }
        ISubject Subject { get; }
    }
}
