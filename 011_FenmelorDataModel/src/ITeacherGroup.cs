/*
 * A teacher element that groups a set of teachers.
 */
namespace Fenmelor.DataModel
{
    using System.Collections.Generic;

    public interface ITeacherGroup : IAbstractTeacher, IElement, IEntity
    {
        IEnumerable<ITeacher> Teachers { get; }
    }
}
