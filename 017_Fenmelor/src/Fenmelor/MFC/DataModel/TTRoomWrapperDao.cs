using Fenmelor.Model.Timetabling;
using System.Collections.Generic;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Adapter exposing native rooms as ITTRoom by forwarding every call to TTRoomElementDao.
    /// </summary>
    public class TTRoomWrapperDao : ITTRoomDao
    {
        /// <summary>
        /// No constructor is shown here, so this field keeps its default unless set elsewhere.
        /// </summary>
        private readonly TTRoomElementDao m_elementDao;

        public virtual IReadOnlyList<ITTRoom> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public virtual ITTRoom GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        /// <summary>
        /// Takes a plain name; the element DAO does the native creation.
        /// </summary>
        public virtual ITTRoom Create(string name)
        {
            return m_elementDao.Create(name);
        }

        public virtual void Update(ITTRoom room)
        {
            m_elementDao.Update(room);
        }

        public virtual void Delete(ITTRoom room)
        {
            m_elementDao.Delete(room);
        }
    }
}
