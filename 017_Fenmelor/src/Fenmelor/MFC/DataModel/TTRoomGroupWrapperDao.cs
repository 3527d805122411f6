/*
 * Exposes the school's room groups through ITTRoomGroupDao and passes every call to one
 * TTRoomGroupElementDao over the 'r' list.
 */
using Fenmelor.Model.Timetabling;
using System.Collections.Generic;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
    public class TTRoomGroupWrapperDao : ITTRoomGroupDao
    {
        private readonly TTRoomGroupElementDao m_elementDao;

        /// <summary>
        /// Over the elements of the school data (DatenArt 0).
        /// </summary>
        public unsafe TTRoomGroupWrapperDao()
        {
            // The 'r' list and MainDatenArt are read once here, so later changes to MainDatenArt
            // don't reach this instance.
            m_elementDao = new TTRoomGroupElementDao(Module1.GetElementDaten('r', CEnvironmentService.MainDatenArt), CEnvironmentService.MainDatenArt);
        }

        public virtual IReadOnlyList<ITTRoomGroup> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public virtual ITTRoomGroup GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        /// <summary>
        /// Creates from a bare name, unlike the subject and student-group DAOs, which take an
        /// object and use its Name.
        /// </summary>
        public virtual ITTRoomGroup Create(string name)
        {
            return m_elementDao.Create(name);
        }

        public virtual void Update(ITTRoomGroup group)
        {
            // Update and Delete need a TTRoomGroupWrapper; anything else throws DataModelError.
            m_elementDao.Update(group);
        }

        public virtual void Delete(ITTRoomGroup group)
        {
            m_elementDao.Delete(group);
        }
    }
}
