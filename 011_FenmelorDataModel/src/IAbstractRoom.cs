namespace Fenmelor.DataModel
{
    /// <summary>
    /// What rooms and room groups have in common.
    /// </summary>
    public interface IAbstractRoom : IEntity, IElement
    {
    }
}
