namespace Fenmelor.DataModel
{
    /// <summary>
    /// A named timetable element filter.
    /// </summary>
    public interface ITTElementFilter : IEntity, IElement
    {
    }
}
