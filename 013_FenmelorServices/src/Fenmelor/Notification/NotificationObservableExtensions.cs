using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using Fenmelor.Model.Administration;

namespace Fenmelor.Notification {
	/// <summary>
	/// Extension methods for IObservable that filter notifications and change their type.
	/// </summary>
    public static class NotificationObservableExtensions {
        /// <summary>
        /// Use for all IObservables that contain Notifications. Only notifications with the given action value
        /// pass the filter.
        /// </summary>
        public static IObservable<T> WithAction<T>(this IObservable<T> notifications, CausingAction action) where T : Notification {
            return notifications.Where(notification => notification.Action == action);
        }

        /// <summary>
        /// Use for all IObservables that contain Notifications. Only notifications which are not sent by the given sender 
        /// pass the filter.
        /// </summary>
        public static IObservable<T> WithoutSender<T>(this IObservable<T> notifications, object sender) where T: Notification {
            // Compares by reference, so only that exact sender object is filtered out.
            return notifications.Where(notification => notification.Sender != sender);
        }

        /// <summary>
        /// Use for all IObservables that contain EntityNotifications. Only notifications
        /// with the given entity type may pass the filter.
        /// </summary>
        public static IObservable<T> WithType<T>(this IObservable<T> notifications, Type entityType) where T:EntityNotification {
            // Checks the first entity only; a notification with no entity does not pass.
            // entityType may be a base class or an interface.
            return notifications.Where(notification => notification.Entity != null && entityType.IsAssignableFrom(notification.Entity.GetType()));
        }

        /// <summary>
        /// Use for all IObservables that contain EntityNotifications. Bullies the notifications to the entity they contain.
        /// </summary>
        public static IObservable<T> SelectEntity<T>(this IObservable<EntityNotification> notifications) where T: IEntity {
            // Cast reports an InvalidCastException through OnError for an entity that is not a T,
            // which ends the sequence. Filter with WithType first.
            return notifications.Select<EntityNotification, IEntity>(n => n.Entity).Cast<T>();
        }

        /// <summary>
        /// Use for all IObservables that contain CustomNotifications. Only notifications with the given
        /// name pass the filter.
        /// </summary>
        public static IObservable<T> WithName<T>(this IObservable<T> notifications, string name) where T:CustomNotification {
            // Ordinal, case-sensitive name comparison.
            return notifications.Where(notification => notification.Name == name);
        }

        /// <summary>
        /// Use for all IObservables that contain CustomNotifications. Bullies the notifications to the data they contain.
        /// </summary>
        public static IObservable<T> SelectData<T>(this IObservable<CustomNotification> notifications) {
            // A Data value that is not a T ends the sequence with an InvalidCastException.
            return notifications.Select<CustomNotification, object>(n => n.Data).Cast<T>();
        }
    }
}
