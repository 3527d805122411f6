/*
 * Declares two event handler delegates, one for entity changes and one for custom notifications.
 */
namespace Fenmelor.Notification
{
  public delegate void EntityChangedEventHandler(object sender, EntityChangedEventArgs eventArgs);
  public delegate void CustomNotificationEventHandler(object sender, CustomNotificationEventArgs eventArgs);
}
