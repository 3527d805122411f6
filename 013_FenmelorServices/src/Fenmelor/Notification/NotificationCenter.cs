using Fenmelor.Notification;
using Fenmelor.Model.Administration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Reactive.Subjects;

namespace Fenmelor.Notification {
    /// <summary>
    /// App-wide hub with one subject for custom and one for entity notifications. It keeps the
    /// latest notification per key, so code can ask what was last posted.
    /// </summary>
    public class NotificationCenter {
        private static NotificationCenter _instance;

        private NotificationSubject<CustomNotification> _customNotifications = new NotificationSubject<CustomNotification>();
        private NotificationSubject<EntityNotification> _entityNotifications = new NotificationSubject<EntityNotification>();

        // History for latest notifications
        private Dictionary<string, CustomNotification> _customNotificationHistory = new Dictionary<string, CustomNotification>();
        private Dictionary<Tuple<Type, CausingAction>, EntityNotification> _entityNotificationHistory = new Dictionary<Tuple<Type, CausingAction>, EntityNotification>();

        /// <summary>
        /// Holds a mapping from the entity types to the entity interfaces.
        /// </summary>
        private Dictionary<Type, Type> _interfaceDictionary = new Dictionary<Type, Type>();

        public static NotificationCenter Instance {
            get {
                if (_instance == null) {
                    _instance = new NotificationCenter();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The history observers are subscribed here, so every notification sent through the
        /// subjects is recorded. A custom notification replaces the earlier one of the same name.
        /// </summary>
        private NotificationCenter() {
            this._customNotifications.Subscribe(notification => {
                this._customNotificationHistory[notification.Name] = notification;
            });

            this._entityNotifications.Subscribe(notification => {
                if (notification.Entity == null) {
                    return;
                }
                // Keyed by the entity's relevant interface, not its concrete class, together with
                // the action.
                this._entityNotificationHistory[Tuple.Create(this.GetRelevantInterface(notification.Entity), notification.Action)] = notification;
            });
        }

        public ISubject<CustomNotification> CustomNotifications { get { return this._customNotifications; } }

        public ISubject<EntityNotification> EntityNotifications { get { return this._entityNotifications; } }
        
        /// <summary>
        /// entityType must match the recorded key: the most concrete IEntity interface, or the
        /// concrete class if none was found. An entry whose entity is no longer valid is removed,
        /// and null is returned.
        /// </summary>
        public EntityNotification GetLatestEntityNotification(Type entityType, CausingAction action) {
            Tuple<Type, CausingAction> key = Tuple.Create(entityType, action);
            EntityNotification notification;
            if (this._entityNotificationHistory.TryGetValue(key, out notification)) {
                if (notification.Entity.Valid) {
                    return notification;
                } else {
                    this._entityNotificationHistory.Remove(key);
                }
            }
            return null;
        }

        /// <summary>
        /// Like GetLatestEntityNotification, for a type that the history may hold under another key: an
        /// entity known by another of its types (a native wrapper by its data-model interface) is
        /// recorded under its administration interface, so failing the type's own key the first entry
        /// of the action that holds an entity of the type is given.
        /// </summary>
        public EntityNotification GetLatestEntityNotificationOfType(Type entityType, CausingAction action) {
            List<Type> keys = this._entityNotificationHistory.Where(entry => entry.Key.Item2 == action && entityType.IsInstanceOfType(entry.Value.Entity)).Select(entry => entry.Key.Item1).ToList();
            keys.Insert(0, entityType);
            return keys.Select(key => this.GetLatestEntityNotification(key, action)).FirstOrDefault(notification => notification != null);
        }

        /// <summary>
        /// Drops the notifications about the entity (of either model) from the history, so that no
        /// latest-notification lookup gives it any more.
        /// </summary>
        public void RemoveEntityFromHistory(object entity) {
            foreach (var entry in this._entityNotificationHistory.Where(entry => entry.Value.Entities.Any(e => Equals(e, entity))).ToList()) {
                this._entityNotificationHistory.Remove(entry.Key);
            }
        }

        public CustomNotification GetLatestCustomNotification(string name) {
            CustomNotification notification;
            this._customNotificationHistory.TryGetValue(name, out notification);
            return notification;
        }

        /// <summary>
        /// Only looks for interfaces that are derived from IEntity. The criteria is just a placeholder, since we don't need it.
        /// </summary>
        protected bool InterfaceFilter(Type type, object criteria) {
            if(!typeof(IEntity).IsAssignableFrom(type)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Searches for interfaces of the entity that derive from IEntity. If multiple are found, the most concrete one is returned.
        /// </summary>
        /// <returns>Returns the most concrete interface of the entity or the type of the entity, if non was found.</returns>
        protected Type GetRelevantInterface(IEntity entity) {
            Type entityType = entity.GetType();
            Type cachedInterface = entityType;
            if (this._interfaceDictionary.TryGetValue(entityType, out cachedInterface)) {
                return cachedInterface;
            }

            Type[] interfaces = entityType.FindInterfaces(InterfaceFilter, null);
            // An interface is most concrete when every other found interface is assignable from
            // it. Example: an entity implementing IEntity and IA, where IA extends IEntity, maps
            // to IA. If no interface qualifies, the concrete type is returned and not cached.
            foreach (Type targetInterface in interfaces) {
                bool isMostConcrete = true;
                foreach (Type comparedInterface in interfaces) {
                    if (targetInterface != comparedInterface && !comparedInterface.IsAssignableFrom(targetInterface)) {
                        isMostConcrete = false;
                        break;
                    }
                }
                if (isMostConcrete) {
                    this._interfaceDictionary[entityType] = targetInterface;
                    return targetInterface;
                }
            }
            return entityType;
        }
    }
}
