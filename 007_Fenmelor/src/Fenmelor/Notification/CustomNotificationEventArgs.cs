/*
 * Notification arguments carrying an arbitrary payload object, a name and an action value.
 */
using System;

namespace Fenmelor.Notification
{
    public class CustomNotificationEventArgs : NotificationEventArgs
    {
        public CustomNotificationEventArgs() : base()
        {
        }

        public Object Data { get; set; }
        public string Name { get; set; }
        public ActionEnum Action { get; set; }
   }

}
