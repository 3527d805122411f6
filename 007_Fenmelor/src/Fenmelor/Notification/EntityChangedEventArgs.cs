/*
 * Notification arguments listing the entities a change touched and its causing action; Entity is a
 * view over the same list.
 */
using Fenmelor.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Notification
{
    public class EntityChangedEventArgs : NotificationEventArgs
    {
        public EntityChangedEventArgs() : base()
        {
            Entities = new List<IEntity>();
        }
        public CausingAction Action { get; set; }

        /// <summary>
        /// Reading gives the first entry or null on an empty list; writing replaces the whole list
        /// with this one value.
        /// </summary>
        public IEntity Entity 
        { 
            get
            {
                return Entities.FirstOrDefault();
            }

            set
            {
                Entities.Clear();
                Entities.Add(value);
            }
        }

        public List<IEntity> Entities { get; set; }

        /// <summary>
        /// Csak kiegészítő információ, hogy több Entitás érintett
        /// </summary>
        public bool Multiple
        {
            get 
            {
                return Entities.Count > 1 ? true : false;
            }
        }

        /// <summary>
        /// Skips null entities and null contexts; only an existing context marked not valid counts.
        /// </summary>
        public bool HasEntitiesWithInvalidContext()
        {
            if (Entities.Where(e => e != null && e.Context != null && e.Context.Valid == false).Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }

}
