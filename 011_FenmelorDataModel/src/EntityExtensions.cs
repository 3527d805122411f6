/*
 * Relates entities to the two comparison contexts held in ObjectContext. It tests which context an
 * entity belongs to and looks up the entity's counterpart in the other context.
 */
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.DataModel
{
    public static class EntityExtensions
    {
        private static bool Destroy(this IEntity entity)
        {
            return entity.Context.DestroyEntity(entity);
        }

        public static bool BelongsToOriginalContext(this IEntity entity)
        {
            return entity.Context == ObjectContext.OriginalWrappers;
        }

        public static bool BelongsToCompareContext(this IEntity entity)
        {
            return entity.Context == ObjectContext.CompareWrappers;
        }

        /// <summary>
        /// Elements are matched by name among the other context's schedulable resources, giving
        /// null when no name matches. Any other entity returns itself. An entity from neither
        /// comparison context looks in the compare context.
        /// </summary>
        public static IEntity GetSibling(this IEntity entity)
        {
            if (entity == null) return null;
            var otherContext = ObjectContext.CompareWrappers;
            if (entity.Context == ObjectContext.CompareWrappers) otherContext = ObjectContext.OriginalWrappers;
            if (entity is IElement)
            {
                return (IEntity)otherContext.SchedulableResources.Where(resource => resource is IElement).Cast<IElement>().Where(element => element.Name == ((IElement)entity).Name).FirstOrDefault();
            }
            else
            {
                return entity;
            }
        }

        public static bool HasSibling(this IEntity entity)
        {
            return entity.GetSibling() != null;
        }
    }
}
