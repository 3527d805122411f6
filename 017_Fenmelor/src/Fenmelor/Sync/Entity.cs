/*
 * Wraps a pointer to a native exchange record and reads its fields as managed strings. It also
 * redefines == and != as the subclass's Compare, which Engine's matching relies on.
 */
#pragma warning disable 1591

namespace Fenmelor.Sync
{
    public abstract partial class Entity
    {
        protected unsafe CXchgData* m_pXchgData = null;

        public abstract bool Compare(Entity pOtherEntity);

        public unsafe Entity(CXchgData* pXchgData)
        {
            this.m_pXchgData = pXchgData;
        }

        /// <summary>
        /// The text of the record's field with the given id.
        /// </summary>
        public unsafe string GetField(int Id)
        {
            return Fenmelor.Util.NetUtils.ConvertCStringToManaged(Module1.GetXchgField(m_pXchgData, Id));
        }

        public static bool operator ==(Entity pFirstEntity, Entity pSecondEntity)
        {
            // The left operand must not be null, because Compare is called on it directly.
            return pFirstEntity.Compare(pSecondEntity);
        }

        public static bool operator !=(Entity pFirstEntity, Entity pSecondEntity)
        {
            return !pFirstEntity.Compare(pSecondEntity);
        }
    }
}
