/*
 * Records a substitution: the absent resource, the substitute, and the affected lesson entry,
 * classes and subject.
 */
namespace Fenmelor.DataModel
{
    using System.Collections.Generic;

    public interface ISubstitution : IEntity
    {
        ISchedulableResource Absentee { get; }
        IEnumerable<IClass> Classes { get; }
        ILessonTT LessonTT { get; }
        ISubject Subject { get; }
        ISchedulableResource Substitute { get; }
    }
}
