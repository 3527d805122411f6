/*
 * Exposes the school's timetabling rooms through ITTRoomDao by passing each call to one
 * TTRoomElementDao over the 'R' list.
 */
using Fenmelor.Model.Timetabling;
using System.Collections.Generic;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
    public class TTRoomWrapperDao : ITTRoomDao
    {
        private readonly TTRoomElementDao m_elementDao;

        /// <summary>
        /// Over the elements of the school data (DatenArt 0).
        /// </summary>
        public unsafe TTRoomWrapperDao()
        {
            // The 'R' list and MainDatenArt are captured at construction, so a later change to
            // MainDatenArt leaves this instance unchanged.
            m_elementDao = new TTRoomElementDao(Module1.GetElementDaten('R', CEnvironmentService.MainDatenArt), CEnvironmentService.MainDatenArt);
        }

        public virtual IReadOnlyList<ITTRoom> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public virtual ITTRoom GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public virtual ITTRoom Create(string name)
        {
            // The new record gets only the given name. Other fields are left to the native
            // creation.
            return m_elementDao.Create(name);
        }

        public virtual void Update(ITTRoom room)
        {
            // Update and Delete require a TTRoomWrapper and throw DataModelError otherwise.
            m_elementDao.Update(room);
        }

        public virtual void Delete(ITTRoom room)
        {
            m_elementDao.Delete(room);
        }
    }
}
