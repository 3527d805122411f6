/*
 * A subject element with departments and a settable subject group.
 */
namespace Fenmelor.DataModel
{
    using System.Collections.Generic;

    public interface ISubject : IEntity, IElement
    {
        IEnumerable<IDepartment> Departments { get; }
        string SubjectGroup { get; set; }
    }
}
