using System;
using System.Collections.Generic;
using Fenmelor.Model.Administration;

namespace Fenmelor.Notification {
	/// <summary>
	/// Extension methods for IObserver that post notifications
	/// </summary>
    public static class NotificationObserverExtensions {
        /// <summary>
        /// Posts without any check. For an IObserver&lt;EntityNotification&gt;, overload resolution
        /// picks the non-generic overload below, so entity notifications get its entity check.
        /// </summary>
        public static void Post<T>(this IObserver<T> observer, T notification) where T : Notification {
            observer.OnNext(notification);
        }

        /// <summary>
        /// Use for observers that process EntityNotifications. The notificationwill not pass the
        /// subscription, if the given entity does not exist (e.g. it is null).
        /// </summary>
        public static void Post(this IObserver<EntityNotification> observer, EntityNotification notification) {
            // A notification without an entity is silently dropped. It never reaches subscribers or
            // the history. A deleted entity is still posted: receivers check Valid themselves.
            if (notification.Entity == null) {
                return;
            }
            observer.OnNext(notification);
        }

		/// <summary>
		/// Use for observers that process EntityNotifications. Shortens the notification creation process.
		/// </summary>
        public static void Post(this IObserver<EntityNotification> observer, IEntity entity, CausingAction action, object sender) {
            EntityNotification notification = new EntityNotification();
            notification.Sender = sender;
            notification.Entity = entity;
            notification.Action = action;
            observer.Post(notification);
        }

		/// <summary>
		/// Use for observers that process EntityNotifications. One notification carries all the entities.
		/// </summary>
        public static void Post(this IObserver<EntityNotification> observer, IEnumerable<IEntity> entities, CausingAction action, object sender) {
            EntityNotification notification = new EntityNotification();
            notification.Sender = sender;
            notification.Entities.AddRange(entities);
            notification.Action = action;
            observer.Post(notification);
        }

		/// <summary>
		/// Use for observers that process CustomNotifications. Shortens the notification creation process.
		/// </summary>
        public static void Post(this IObserver<CustomNotification> observer, string name, CausingAction action, object data, object sender) {
            CustomNotification notification = new CustomNotification();
            notification.Name = name;
            notification.Data = data;
            notification.Action = action;
            notification.Sender = sender;
            // Custom notifications go straight to OnNext with no check.
            observer.OnNext(notification);
        }

		/// <summary>
		/// Use for observers that process CustomNotifications. Shortens the notification creation process to a 
		/// "notification-only" notification.
		/// </summary>
        public static void Post(this IObserver<CustomNotification> observer, string name, object sender) {
            observer.Post(name, CausingAction.None, null, sender);
        }
    }
}
