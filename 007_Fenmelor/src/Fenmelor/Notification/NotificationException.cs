/*
 * Exception type whose only constructor takes just a message.
 */
using System;

namespace Fenmelor.Notification
{
    public class NotificationException : Exception
    {
        public NotificationException(string message)
            : base(message)
        {

        }
    }
}
