/*
 * Holds one matched base entity and its import counterpart. Engine.ProcessPair passes the base
 * entity first, so argument order decides which property each entity ends up in.
 */
namespace Fenmelor.Sync
{
    public class Pair
    {
        protected Entity m_pEntityBase;
        protected Entity m_pEntityImport;

        public Pair(Entity BaseEntity, Entity ImportEntity)
        {
            m_pEntityBase = BaseEntity;
            m_pEntityImport = ImportEntity;
        }

        public Entity EntityBase
        {
            get { return m_pEntityBase; }
            set { m_pEntityBase = value; }
        }

        public Entity EntityImport
        {
            get { return m_pEntityImport; }
            set { m_pEntityImport = value; }
        }
    }
}
