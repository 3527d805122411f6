using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fenmelor.MFC.DataModel;
using Fenmelor.Model.Administration;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Represents data sources for absence reasons.
    /// </summary>
    /// <seealso cref="Fenmelor.Model.Administration.IAbsenceReasonDao" />
    public class AbsenceReasonWrapperDao : IAbsenceReasonDao
    {
        private AbsenceReasonElementDao m_elementDao;

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsenceReasonWrapperDao"/> class.
        /// </summary>
        public unsafe AbsenceReasonWrapperDao()
        {
            // Uses the global absence-reason data with school year 0, the current one, and no
            // filter.
            m_elementDao = new AbsenceReasonElementDao(Module1.pAbsenzGrundDat);
        }

        #region Implementation of IAbsenceReasonDao

        /// <summary>
        /// Gets the all absence reasons.
        /// </summary>
        /// <returns>The collection of all absence reasons.</returns>
        public virtual IEnumerable<IAbsenceReason> GetAll()
        {
            // Every member forwards to the element data access object, so behaviour on null,
            // unknown or duplicate names is decided there.
            return m_elementDao.GetAll();
        }

        /// <summary>
        /// Gets a absence reason by its name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The absence reason or null.</returns>
        public virtual IAbsenceReason GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        /// <summary>
        /// Creates a new absence reason.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The new absence reason or null.</returns>
        public virtual IAbsenceReason Create(string name)
        {
            return m_elementDao.Create(name);
        }

        /// <summary>
        /// Updates the specified absence reason.
        /// </summary>
        /// <param name="reason">The absence reason.</param>
        public virtual void Update(IAbsenceReason reason)
        {
            // Update only flags the record and its data set as modified; the caller changes the
            // wrapper's properties before calling.
            m_elementDao.Update(reason);
        }

        /// <summary>
        /// Deletes the specified absence reason.
        /// </summary>
        /// <param name="reason">The absence reason.</param>
        public virtual void Delete(IAbsenceReason reason)
        {
            // Throws DataModelError if the reason is not an AbsenceReasonWrapper or the native
            // delete fails.
            m_elementDao.Delete(reason);
        }

        #endregion
    }
}
