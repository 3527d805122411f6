namespace Fenmelor.DataModel
{
    /// <summary>
    /// A reason for a reduction of a teacher's value.
    /// </summary>
    public interface IReductionReason : IEntity, IElement
    {
    }
}
