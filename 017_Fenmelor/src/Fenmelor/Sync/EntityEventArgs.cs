/*
 * Carries the single unmatched entity that Engine raises through NewBaseEntity or NewImportEntity;
 * handlers may replace it.
 */
using System;

namespace Fenmelor.Sync
{
    public class EntityEventArgs : EventArgs
    {
        protected Entity m_pEntity;

        public EntityEventArgs(Entity pEntity)
        {
            m_pEntity = pEntity;
        }

        public Entity Entity
        {
            get { return m_pEntity; }
            set { m_pEntity = value; }
        }
    }
}
