using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.Notification
{
    /// <summary>
    /// Handler-style subscriptions to the centre's entity notifications: the handler gets
    /// EntityChangedEventArgs for every notification about an entity of the given type until it
    /// is unsubscribed for that type. A handler is subscribed once per type. The centre's latest
    /// notification of an entity type is handed out the same way.
    /// </summary>
    public static class EntityChangedSubscriptions
    {
        private static readonly Dictionary<Tuple<EntityChangedEventHandler, Type>, IDisposable> Subscriptions = new Dictionary<Tuple<EntityChangedEventHandler, Type>, IDisposable>();

        public static void SubscribeEntityNotifications(this NotificationCenter center, EntityChangedEventHandler handler, Type entityType)
        {
            var key = Tuple.Create(handler, entityType);
            if (Subscriptions.ContainsKey(key))
            {
                return;
            }
            Subscriptions[key] = center.EntityNotifications.WithType(entityType).Subscribe(notification => handler(notification.Sender, ToEventArgs(notification)));
        }

        /// <summary>
        /// The latest notification of the action about an entity of the given type, as a handler gets it,
        /// or null.
        /// </summary>
        public static EntityChangedEventArgs GetLatestEntityChangedEventArgs(this NotificationCenter center, Type entityType, CausingAction action)
        {
            EntityNotification notification = center.GetLatestEntityNotificationOfType(entityType, action);
            return notification == null ? null : ToEventArgs(notification);
        }

        private static EntityChangedEventArgs ToEventArgs(EntityNotification notification)
        {
            var e = new EntityChangedEventArgs { Action = notification.Action };
            e.Entities.AddRange(notification.Entities.OfType<IEntity>());
            return e;
        }

        public static void UnsubscribeEntityNotifications(this NotificationCenter center, EntityChangedEventHandler handler, Type entityType)
        {
            var key = Tuple.Create(handler, entityType);
            IDisposable subscription;
            if (Subscriptions.TryGetValue(key, out subscription))
            {
                subscription.Dispose();
                Subscriptions.Remove(key);
            }
        }
    }
}
