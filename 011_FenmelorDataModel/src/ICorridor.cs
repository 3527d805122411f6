namespace Fenmelor.DataModel
{
    /// <summary>
    /// A corridor, held among the context's schedulable resources.
    /// </summary>
    public interface ICorridor : ISchedulableResource, ITTEntity, IEntity, IElement
    {
    }
}
