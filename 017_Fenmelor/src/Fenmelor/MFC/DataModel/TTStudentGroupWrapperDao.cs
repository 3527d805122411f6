/*
 * Exposes the student groups of Module1.pSulergruppeDat through ITTStudentGroupDao and passes
 * every call to a TTStudentGroupElementDao that has no filter and DatenArt 0.
 */
using Fenmelor.Model.Timetabling;
using System.Collections.Generic;

namespace Fenmelor.MFC.DataModel
{
    public class TTStudentGroupWrapperDao : ITTStudentGroupDao
    {
        private readonly TTStudentGroupElementDao m_elementDao;

        public unsafe TTStudentGroupWrapperDao()
        {
            m_elementDao = new TTStudentGroupElementDao(Module1.pSulergruppeDat);
        }

        public virtual IReadOnlyList<ITTStudentGroup> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public virtual ITTStudentGroup GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        /// <summary>
        /// Only studentGroup.Name is used. The returned wrapper is a new object, and a null
        /// argument throws at .Name.
        /// </summary>
        public virtual ITTStudentGroup Create(ITTStudentGroup studentGroup)
        {
            return m_elementDao.Create(studentGroup.Name);
        }

        public virtual void Update(ITTStudentGroup studentGroup)
        {
            // Update and Delete require a TTStudentGroupWrapper; any other implementation throws
            // DataModelError.
            m_elementDao.Update(studentGroup);
        }

        public virtual void Delete(ITTStudentGroup studentGroup)
        {
            m_elementDao.Delete(studentGroup);
        }
    }
}
