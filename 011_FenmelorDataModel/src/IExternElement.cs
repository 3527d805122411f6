namespace Fenmelor.DataModel
{
    /// <summary>
    /// An external element.
    /// </summary>
    public interface IExternElement : IEntity, IElement
    {
    }
}
