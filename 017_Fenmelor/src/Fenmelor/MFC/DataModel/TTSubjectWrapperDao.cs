/*
 * Exposes the school's timetabling subjects through ITTSubjectDao by passing each call to one
 * TTSubjectElementDao over the 'F' list.
 */
using Fenmelor.Model.Timetabling;
using System.Collections.Generic;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
    public class TTSubjectWrapperDao : ITTSubjectDao
    {
        private readonly TTSubjectElementDao m_elementDao;

        /// <summary>
        /// Over the elements of the school data (DatenArt 0).
        /// </summary>
        public unsafe TTSubjectWrapperDao()
        {
            // The 'F' list and MainDatenArt are captured here, so later changes to MainDatenArt
            // don't reach this instance.
            m_elementDao = new TTSubjectElementDao(Module1.GetElementDaten('F', CEnvironmentService.MainDatenArt), CEnvironmentService.MainDatenArt);
        }

        public virtual IReadOnlyList<ITTSubject> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public virtual ITTSubject GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public virtual ITTSubject Create(ITTSubject subject)
        {
            // Only subject.Name is used. A new wrapper is returned, not the argument.
            return m_elementDao.Create(subject.Name);
        }

        public virtual void Update(ITTSubject subject)
        {
            // Update and Delete require a TTSubjectWrapper and throw DataModelError for anything
            // else.
            m_elementDao.Update(subject);
        }

        public virtual void Delete(ITTSubject subject)
        {
            m_elementDao.Delete(subject);
        }
    }
}
