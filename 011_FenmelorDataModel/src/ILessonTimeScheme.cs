namespace Fenmelor.DataModel
{
    /// <summary>
    /// A named lesson time scheme.
    /// </summary>
    public interface ILessonTimeScheme : IEntity, IElement
    {
    }
}
