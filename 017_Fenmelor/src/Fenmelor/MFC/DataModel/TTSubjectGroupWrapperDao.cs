/*
 * Exposes the school's subject groups through ITTSubjectGroupDao with a SubjectGroupNativeDao over
 * the 'f' list, and also keeps a pointer to the 'F' subject list. All calls except GetBySubject go
 * straight to the element DAO.
 */
using Fenmelor.Model.Timetabling;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel
{
    public class TTSubjectGroupWrapperDao : ITTSubjectGroupDao
    {
        private readonly SubjectGroupNativeDao m_elementDao;
        private unsafe readonly CElementDaten* m_pFaDatUser;

        /// <summary>
        /// Over the subject groups and subjects of the school data (DatenArt 0).
        /// </summary>
        public unsafe TTSubjectGroupWrapperDao()
        {
            // Both lists and MainDatenArt are read once, at construction.
            m_elementDao = new SubjectGroupNativeDao(Module1.GetElementDaten('f', CEnvironmentService.MainDatenArt), CEnvironmentService.MainDatenArt);
            m_pFaDatUser = Module1.GetElementDaten('F', CEnvironmentService.MainDatenArt);
        }

        public virtual IReadOnlyList<ITTSubjectGroup> GetAll()
        {
            return m_elementDao.GetAll();
        }

        /// <summary>
        /// The groups the subject belongs to.
        /// </summary>
        public virtual IEnumerable<ITTSubjectGroup> GetBySubject(ITTSubject subject)
        {
            // Loads every group and keeps those whose Subjects contain the subject, so the match
            // rests on that collection's equality for ITTSubject. ToList evaluates the filter
            // once, at call time.
            return m_elementDao.GetAll().Where(group => group.Subjects.Contains(subject)).ToList();
        }

        public virtual ITTSubjectGroup GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public virtual ITTSubjectGroup Create(string name)
        {
            // Creates from a bare name.
            return m_elementDao.Create(name);
        }

        public virtual void Update(ITTSubjectGroup student)
        {
            // Update and Delete are passed unchanged to SubjectGroupNativeDao.
            m_elementDao.Update(student);
        }

        public virtual void Delete(ITTSubjectGroup student)
        {
            m_elementDao.Delete(student);
        }
    }

}
