namespace Fenmelor.DataModel
{
    /// <summary>
    /// A lessons table; classes refer to one, and its lessons are found through them.
    /// </summary>
    public interface ILessonsTable : IEntity, IElement
    {
    }
}
