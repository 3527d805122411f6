/*
 * Serves the classes of the main data set by forwarding every call to a ClassElementStore built
 * over the native element data of kind 'K' for CEnvironmentService.MainDatenArt. The store builds
 * and wraps the native objects, and this DAO adds no state or checks of its own.
 */
using System.Collections.Generic;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.DataModel 
{
    public class ClassWrapperDao : IClassDao
    {
        private ClassElementStore m_elementDao;

        /// <summary>
        /// Over the elements of the school data (DatenArt 0).
        /// </summary>
        public unsafe ClassWrapperDao()
        {
            m_elementDao = new ClassElementStore(Module1.GetElementDaten('K', CEnvironmentService.MainDatenArt), CEnvironmentService.MainDatenArt);
        }

        public virtual IReadOnlyList<IClass> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public virtual IClass GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public virtual IClass Create(IClass clazz)
        {
            // Only the name of the passed class is used. The cast to IElement throws
            // InvalidCastException if the argument does not implement it.
            return m_elementDao.Create(((IElement)clazz).Name);
        }

        public virtual void Update(IClass aClass)
        {
            m_elementDao.Update(aClass);
        }

        public virtual void Delete(IClass aClass)
        {
            m_elementDao.Delete(aClass);
        }
    }
}
