/*
 * Base for notification arguments; the sender is not notified unless NotifySender is set.
 */
using Fenmelor.DataModel;
using System;

namespace Fenmelor.Notification
{
    public abstract class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs()
        {
            NotifySender = false;
        }

        public bool NotifySender { get; set; }
    }
}
