namespace Fenmelor.DataModel
{
    /// <summary>
    /// A room, held among the context's schedulable resources.
    /// </summary>
    public interface IRoom : ISchedulableResource, ITTEntity, IEntity, IAbstractRoom, IElement
    {
    }
}
