namespace Fenmelor.DataModel.Deprecated
{
  /// <summary>
  /// Root class of all untis classes.
  /// </summary>
  public interface IEntity
  {
    /// <summary>
    /// Identifies the entity.
    /// </summary>
    int Id { get; }
  }
}
