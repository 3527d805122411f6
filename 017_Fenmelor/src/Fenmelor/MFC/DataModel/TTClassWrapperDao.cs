/*
 * Serves the timetabling view of the classes of the main data set. Every call is forwarded to a
 * TTClassElementStore over the native element data of kind 'K' for
 * CEnvironmentService.MainDatenArt. It mirrors the plain class DAO over the same native data, but
 * returns ITTClass objects.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel 
{
    public class TTClassWrapperDao : ITTClassDao
    {
        private TTClassElementStore m_elementDao;

        /// <summary>
        /// Over the elements of the school data (DatenArt 0).
        /// </summary>
        public unsafe TTClassWrapperDao()
        {
            m_elementDao = new TTClassElementStore(Module1.GetElementDaten('K', CEnvironmentService.MainDatenArt), CEnvironmentService.MainDatenArt);
        }

        public virtual IReadOnlyList<ITTClass> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public virtual ITTClass GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public virtual ITTClass Create(ITTClass clazz)
        {
            // Only the name is taken from the argument. Casting to IElement throws
            // InvalidCastException if the class does not implement it.
            return m_elementDao.Create(((IElement)clazz).Name);
        }

        public virtual void Update(ITTClass aClass)
        {
            m_elementDao.Update(aClass);
        }

        public virtual void Delete(ITTClass aClass)
        {
            m_elementDao.Delete(aClass);
        }
    }
}
