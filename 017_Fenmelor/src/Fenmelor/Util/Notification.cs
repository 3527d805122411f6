/*
 * Posts custom and entity notifications to the shared NotificationCenter, wrapping a native sender
 * pointer in NativeObjectWrapper2 when one is given; the single-entity overload funnels into the
 * collection overload.
 */
using Fenmelor.Model.Administration;
using Fenmelor.Notification;
using System;
using System.Collections.Generic;


namespace Fenmelor.Util
{
    class Notification
    {
        public static unsafe void Post(string notificationName, object data, CausingAction action, void* pSender)
        {
            NotificationCenter instance = NotificationCenter.Instance;
            CustomNotification notification;
            object sender = null;
            if (pSender != null)
            {
                sender = new NativeObjectWrapper2(pSender);
            }
            notification = new CustomNotification();
            // Every field is set before posting, so subscribers see a complete notification.
            notification.Name = notificationName;
            notification.Action = action;
            notification.Data = data;
            notification.Sender = sender;
            NotificationCenter.Instance.CustomNotifications.Post<CustomNotification>(notification);
        }

        public static unsafe void Post(IEnumerable<IEntity> entities, CausingAction action, void* pSender)
        {
            EntityNotification notification;
            object sender = null;
            notification = new EntityNotification();
            // The entities are added to the notification's own Entities collection, and Sender is
            // assigned only for a non-null pointer.
            notification.Entities.AddRange(entities);
            notification.Action = action;
            if (pSender != null)
            {
                sender = new NativeObjectWrapper2(pSender);
                notification.Sender = sender;
            }
            NotificationCenter.Instance.EntityNotifications.Post<EntityNotification>(notification);
        }
        public static unsafe void Post(IEntity entity, CausingAction action, void* pSender)
        {
            // A null entity posts nothing; otherwise it is sent as a one-element set.
            if (entity != null)
            {
                HashSet<IEntity> entitySet = new HashSet<IEntity>();
                entitySet.Add(entity);
                Notification.Post(entitySet, action, pSender);
            }
        }
    }
}
