using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Administration;

namespace Fenmelor.Notification {
    public abstract class Notification : INotification {
        /// <summary>
        /// Sender stays null until set, so WithoutSender passes such notifications unless it is
        /// filtering on null.
        /// </summary>
        public Notification() {
            this.Sender = null;
        }

		/// <summary>
		/// Getter and setter for the sender of this notification.
		/// </summary>
        public object Sender { get; set; }

        /// <summary>
        /// Getter and setter for the action of this notification.
        /// </summary>
        public CausingAction Action { get; set; }
    }

    /// <summary>
    /// Notification for matters that are not related to entities. It has a name and a single data field, which can be any object.
    /// </summary>
    public class CustomNotification : Notification {
		/// <summary>
		/// Getter and setter for the data of the notification.
		/// </summary>
        public object Data { get; set; }

		/// <summary>
		/// Getter and setter for the name of the notification.
		/// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// Notification for matters that are related to Untis entities. When processing a notification, 
	/// calling IEntity.Exists() (where IEntity is any type that implements that interface) indicates 
	/// whether the entity was deleted.
    /// </summary>
    public class EntityNotification : Notification {
        // Constructor

        public EntityNotification() {
            Entities = new List<IEntity>();
        }

        /// <summary>
        /// <para>Getter for a single element of <c>Entities</c>.</para>
        /// 
        /// <para>If only one element is set, the collection may be empty.</para>
        /// </summary>
        public IEntity Entity {
            // Null when Entities is empty. With several entities only the first is returned.
            get {
                return this.Entities.FirstOrDefault();
            }

            // Replaces the whole list with this single value, even null, which then counts as one
            // entity.
            set {
                this.Entities.Clear();
                this.Entities.Add(value);
            }
        }

        /// <summary>
		/// Getter and setter for a list of the entities of this notification.
		/// </summary>
        public List<IEntity> Entities { get; set; }

        /// <summary>
		/// Getter for whether multiple items are set.
		/// </summary>
		/// <returns>
		/// Whether multiple items were set.
		/// </returns>
        public bool Multiple {
            get {
                // True only for two or more entities; zero and one both give false.
                return this.Entities.Count > 1;
            }
        }
    }
}
