namespace Fenmelor.DataModel
{
    /// <summary>
    /// A reason for an absence.
    /// </summary>
    public interface IAbsenceReason : IEntity, IElement
    {
    }
}
