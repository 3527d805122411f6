/*
 * A student as a schedulable element that belongs to one class.
 */
namespace Fenmelor.DataModel
{
    public interface IStudent : ISchedulableResource, ITTEntity, IEntity, IElement
    {
        IClass Class { get; }
    }
}
