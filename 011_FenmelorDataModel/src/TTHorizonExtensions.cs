/*
 * Reads entity properties per time horizon and decides whether an entity is visible in the current
 * horizon, using GlobalData's horizon list and current horizon.
 */
namespace Fenmelor.DataModel
{
    using System.Collections.Generic;

    public static class TTHorizonExtensions
    {
        /// <summary>
        /// Reads the property by reflection from the entity itself when the entity belongs to this
        /// horizon or has no horizon. Otherwise it reads from the horizon's entity with the same
        /// Id, or returns null if the horizon holds none. property must name a public instance
        /// property of the runtime type.
        /// </summary>
        public static object GetProperty(this ITTHorizon horizon, ITTEntity entity, string property)
        {
            if ((entity.Horizon == horizon) || (entity.Horizon == null))
            {
                return entity.GetType().GetProperty(property).GetValue(entity, null);
            }
            foreach (ITTEntity entity2 in horizon.Entities)
            {
                if (entity2.Id == entity.Id)
                {
                    return entity2.GetType().GetProperty(property).GetValue(entity2, null);
                }
            }
            return null;
        }

        /// <summary>
        /// Gives one value per horizon, in GlobalData.TTHorizons order, with null where a horizon
        /// lacks the entity.
        /// </summary>
        public static IEnumerable<object> GetPropertyInAllHorizons(ITTEntity entity, string property)
        {
            IList<object> list = new List<object>();
            foreach (ITTHorizon horizon in GlobalData.TTHorizons)
            {
                object item = horizon.GetProperty(entity, property);
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Rejects null, context-less and deleted entities. After that, any entity passes when no
        /// current horizon is set or when the current horizon is its own GlobalHorizon; otherwise
        /// the entity's Horizon must be the current one.
        /// </summary>
        public static bool BelongsToCurrentHorizon(this ITTEntity entity)
        {
            if (((entity == null) || (entity.Context == null)) || entity.Deleted)
            {
                return false;
            }
            if (((entity.Horizon != GlobalData.CurrentHorizon) && (GlobalData.CurrentHorizon != null)) && (GlobalData.CurrentHorizon != GlobalData.CurrentHorizon.GlobalHorizon))
            {
                return false;
            }
            return true;
        }
    }
}
