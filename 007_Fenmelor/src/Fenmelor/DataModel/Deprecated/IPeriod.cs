namespace Fenmelor.DataModel.Deprecated
{
  /// <summary>
  /// Provides the interface defining a period.
  /// </summary>
  public interface IPeriod : IEntity, ISchedulable
  {
    /// <summary>
    /// The lesson that this period belongs to.
    /// </summary>
    ILesson Lesson { get; }    
  }
}
