/*
 * Exposes the school's subjects through ISubjectDao by passing each call to one SubjectElementDao
 * over the 'F' list.
 */
using Fenmelor.Model.Administration;
using System.Collections.Generic;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
    public class SubjectWrapperDao : ISubjectDao
    {
        private readonly SubjectElementDao m_elementDao;

        /// <summary>
        /// Over the elements of the school data (DatenArt 0).
        /// </summary>
        public unsafe SubjectWrapperDao()
        {
            // The list and MainDatenArt are read once, here. A later change to
            // CEnvironmentService.MainDatenArt does not reach this instance.
            m_elementDao = new SubjectElementDao(Module1.GetElementDaten('F', CEnvironmentService.MainDatenArt), CEnvironmentService.MainDatenArt);
        }

        public virtual IReadOnlyList<ISubject> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public virtual ISubject GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public virtual ISubject Create(ISubject subject)
        {
            // Only subject.Name is used, and a new wrapper is returned in place of the argument.
            return m_elementDao.Create(subject.Name);
        }

        public virtual void Update(ISubject subject)
        {
            // Update and Delete need a SubjectWrapper; any other ISubject throws DataModelError.
            m_elementDao.Update(subject);
        }

        public virtual void Delete(ISubject subject)
        {
            m_elementDao.Delete(subject);
        }
    }
}
