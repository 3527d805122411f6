namespace Fenmelor.DataModel.Deprecated
{
  /// <summary>
  /// Receives notifications about changed entity collections.
  /// </summary>
  public interface INotifiable
  {
    /// <summary>
    /// Called when an entity collection changes.
    /// </summary>
    void Notify(object sender, EntityCollectionChangedEventArgs args);
  }
}
