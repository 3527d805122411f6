/*
 * A student group element with its classes and subject.
 */
namespace Fenmelor.DataModel
{
    using System.Collections.Generic;

    public interface IStudentGroup : IEntity, IElement
    {
        IEnumerable<IClass> Classes { get; }
        ISubject Subject { get; }
    }
}
