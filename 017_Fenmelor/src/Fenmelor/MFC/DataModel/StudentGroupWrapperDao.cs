/*
 * Exposes the student groups of the native list Module1.pSulergruppeDat through IStudentGroupDao.
 * Every call is passed to a StudentGroupElementDao that has no filter and DatenArt 0.
 */
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using System.Collections.Generic;

namespace Fenmelor.MFC.DataModel
{
    public class StudentGroupWrapperDao : IStudentGroupDao
    {
        private readonly StudentGroupElementDao m_elementDao;

        public unsafe StudentGroupWrapperDao()
        {
            m_elementDao = new StudentGroupElementDao(Module1.pSulergruppeDat);
        }

        public virtual IReadOnlyList<IStudentGroup> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public virtual IStudentGroup GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        /// <summary>
        /// Only the Name of the argument is used. The returned wrapper is a new object, not the
        /// argument, and a null argument throws at name.Name.
        /// </summary>
        public virtual IStudentGroup Create(IStudentGroup name)
        {
            return m_elementDao.Create(name.Name);
        }

        public virtual void Update(IStudentGroup studentGroup)
        {
            // Update and Delete need a StudentGroupWrapper. Any other implementation makes the
            // element DAO throw DataModelError.
            m_elementDao.Update(studentGroup);
        }

        public virtual void Delete(IStudentGroup studentGroup)
        {
            m_elementDao.Delete(studentGroup);
        }
    }
}
