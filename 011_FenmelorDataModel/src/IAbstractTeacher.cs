namespace Fenmelor.DataModel
{
    /// <summary>
    /// What teachers and teacher groups have in common.
    /// </summary>
    public interface IAbstractTeacher : IEntity, IElement
    {
    }
}
