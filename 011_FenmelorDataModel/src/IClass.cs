/*
 * A class as a schedulable, horizon-versioned element, with a lessons table and a level.
 */
namespace Fenmelor.DataModel
{
    public interface IClass : ISchedulableResource, ITTEntity, IEntity, IElement
    {
        ILessonsTable LessonsTable { get; }
        string Level { get; }
    }
}
