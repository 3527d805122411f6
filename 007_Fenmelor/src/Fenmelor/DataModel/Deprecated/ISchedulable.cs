namespace Fenmelor.DataModel.Deprecated
{
  /// <summary>
  /// Provides the start and end time of a scheduled object.
  /// </summary>
  public interface ISchedulable
  {
    /// <summary>
    /// Start and end of the scheduled object.
    /// </summary>
    IUntisDateTime StartTime { get; }

    IUntisDateTime EndTime { get; }
  }
}
