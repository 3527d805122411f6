/*
 * Exposes the students of Module1.pStudentDat through ITTStudentDao and passes each call to a
 * TTStudentElementDao without filter and with DatenArt 0.
 */
using Fenmelor.Model.Timetabling;
using System.Collections.Generic;

namespace Fenmelor.MFC.DataModel
{
    public class TTStudentWrapperDao : ITTStudentDao
    {
        private readonly TTStudentElementDao m_elementDao;


        public unsafe TTStudentWrapperDao()
        {
            // The one-argument constructor leaves the filter null and DatenArt 0, so every student
            // returned carries DatenArt 0.
            m_elementDao = new TTStudentElementDao(Module1.pStudentDat);
        }

        public virtual IReadOnlyList<ITTStudent> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public virtual ITTStudent GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public virtual ITTStudent Create(string name)
        {
            return m_elementDao.Create(name);
        }

        public virtual void Update(ITTStudent student)
        {
            // Update and Delete need a TTStudentWrapper and throw DataModelError otherwise.
            m_elementDao.Update(student);
        }

        public virtual void Delete(ITTStudent student)
        {
            m_elementDao.Delete(student);
        }
    }
}
