/*
 * Exposes departments held as NativeDepartment records in NativeModule.pAbtDat, plus the
 * document's active department. List operations pass straight to a TTDepartmentElementStore built
 * without a filter, so its DatenArt is 0. The active department lives only as a number in
 * NativeModule.pDaten->nAktEinrichtung. SetActiveDepartment writes a department's Id there, and
 * GetActiveDepartment turns a non-zero value back into an object through DepartmentToManaged.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Data access object for department elements from MFC DocData, e.g. Vector.
    /// </summary>
    public unsafe class TTDepartmentWrapperDao : ITTDepartmentDao
    {
        /// <summary>
        /// Its DatenArt, 0, is also what GetActiveDepartment passes to DepartmentToManaged.
        /// </summary>
        private TTDepartmentElementStore m_elementDao = new TTDepartmentElementStore(NativeModule.pAbtDat);


        public IReadOnlyList<ITTDepartment> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public ITTDepartment GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public ITTDepartment Create(string name)
        {
            return m_elementDao.Create(name);
        }

        public void Update(ITTDepartment department)
        {
            m_elementDao.Update(department);
        }

        public void Delete(ITTDepartment department)
        {
            m_elementDao.Delete(department);
        }

        /// <summary>
        /// The active department is kept natively by its number; null makes none active.
        /// </summary>
        public void SetActiveDepartment(ITTDepartment department)
        {
            // The Id is written as is, so a department whose Id is 0 would read back as none.
            NativeModule.pDaten->nAktEinrichtung = department == null ? 0 : department.Id;
        }

        public ITTDepartment GetActiveDepartment()
        {
            // Zero means no active department and yields null without consulting the department
            // list; a non-zero number is converted by DepartmentToManaged rather than looked up
            // through the store.
            if (NativeModule.pDaten->nAktEinrichtung != 0)
            {
                return NativeModule.DepartmentToManaged(NativeModule.pDaten->nAktEinrichtung, m_elementDao.DatenArt);
            }
            return null;
        }
    }

    /// <summary>
    /// Element store for department elements from MFC DocData.
    /// </summary>
    public unsafe class TTDepartmentElementStore
    {
        private CElementDaten* m_pElementDaten;
        private Filter m_filter;
        private int m_datenArt;

        public TTDepartmentElementStore(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public TTDepartmentElementStore(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        /// <summary>
        /// The DAO uses this constructor: no filter, DatenArt 0.
        /// </summary>
        public TTDepartmentElementStore(CElementDaten* pElementDaten)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = 0;
        }

        /// <summary>
        /// SkipElement returns this delegate's answer for a record; with none set, it answers true.
        /// </summary>
        public delegate bool Filter(NativeDepartment* pElement);

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        public void Update(ITTDepartment element)
        {
            var wrapper = element as TTDepartmentWrapper;
            if (wrapper == null) throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            // The wrapper's native record is written before its list is refreshed; a non-wrapper
            // argument stops before either call.
            NativeModule.UpdateNativeElement((CElement*)wrapper.NativeObject);
            NativeModule.UpdateNativeData(m_pElementDaten);
        }

        public virtual void Delete(ITTDepartment element)
        {
            var wrapper = element as TTDepartmentWrapper;
            if (wrapper == null) throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            // Any negative native result raises DataModelError; zero or above is success.
            if (NativeModule.DeleteNativeElement((CElement*)wrapper.NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        /// <summary>
        /// Every wrapper returned gets this store's DatenArt, the same number GetActiveDepartment
        /// uses.
        /// </summary>
        public unsafe IReadOnlyList<ITTDepartment> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((NativeDepartment*)p), p => (ITTDepartment)new TTDepartmentWrapper((NativeDepartment*)p, m_datenArt));

        public unsafe ITTDepartment GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((NativeDepartment*)p), p => (ITTDepartment)new TTDepartmentWrapper((NativeDepartment*)p, m_datenArt));

        /// <summary>
        /// sizeof(NativeDepartment) sets the new element's size; the returned pointer is cast back
        /// to NativeDepartment for the wrapper.
        /// </summary>
        public unsafe ITTDepartment Create(string name) => new TTDepartmentWrapper((NativeDepartment*)NativeElementList.Create(m_pElementDaten, sizeof(NativeDepartment), name), m_datenArt);

        private bool SkipElement(NativeDepartment* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }
    }
}
