using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fenmelor.MFC.DataModel;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Represents an external school class.
    /// 
    /// A external school class has a name only.
    /// </summary>
    /// <seealso cref="Fenmelor.Model.Timetabling.ITTExternalClassDao" />
    public class TTExternalClassWrapperDao : ITTExternalClassDao
    {
        private readonly ExternalClassElementDao m_elementDao;

        /// <summary>
        /// Initializes a new instance of the <see cref="TTExternalClassWrapperDao"/> class.
        /// </summary>
        public unsafe TTExternalClassWrapperDao()
        {
            // Only elements whose external type is 'K' are school classes; the data set holds
            // other external kinds too.
            ExternalClassElementDao.Filter filter = Filter;
            // Bound to the current school year, 0, over the global external element data.
            m_elementDao = new ExternalClassElementDao(Module1.pExElDat, 0, filter); 
        }

        #region Interface ITTExternalClassDao Members

        /// <summary>
        /// Gets the all external school classe.
        /// </summary>
        /// <returns>The all external school classe</returns>
        public virtual IReadOnlyList<ITTExternalClass> GetAll()
        {
            // Listing, lookup and creation are delegated; results depend on the filter given here.
            return m_elementDao.GetAll();
        }

        /// <summary>
        /// Gets a external school class by its name.
        /// </summary>
        /// <param name="name">The short name of the external school class.</param>
        /// <returns>The external school class or null.</returns>
        public virtual ITTExternalClass GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        /// <summary>
        /// Creates a new external school class.
        /// </summary>
        /// <param name="name">The short name of the external school class.</param>
        /// <returns>The new external school class or null.</returns>
        public virtual ITTExternalClass Create(string name)
        {
            return m_elementDao.Create(name);
        }

        /// <summary>
        /// Updates the specified external school class.
        /// </summary>
        /// <param name="room">The external school class.</param>
        public virtual void Update(ITTExternalClass room)
        {
            // The parameter is an external class despite its name; it must be a
            // TTExternalClassWrapper or DataModelError is thrown.
            m_elementDao.Update(room);
        }

        /// <summary>
        /// Deletes the specified external school class.
        /// </summary>
        /// <param name="room">The external school class.</param>
        public virtual void Delete(ITTExternalClass room)
        {
            m_elementDao.Delete(room);
        }

        #endregion


        /// <summary>
        /// Callback for skipping elements of type NativeElementStruct.
        ///
        ///  They must have type "K".
        /// </summary>
        /// <param name="pElement">The p element to test.</param>
        /// <returns>TRUE if the algorithm should skip the given element, FALSE otherwise.</returns>
        private unsafe bool Filter(NativeElementStruct* pElement)
        {
            // Returns true for type 'K', the classes this object exposes.
            return (pElement->m_chExTyp == 'K');
        }
    }
}
