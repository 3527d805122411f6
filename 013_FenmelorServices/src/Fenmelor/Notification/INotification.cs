/*
 * Carries a notification's sender object and its causing action, both settable.
 */
using System;

namespace Fenmelor.Notification
{
    public interface INotification
    {
        object Sender { get; set; }
        CausingAction Action { get; set; }
    }
}
