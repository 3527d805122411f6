/*
 * Shows external teachers from NativeModule.pExElDat, the same external-element list the
 * external-room DAO reads. Its store is built with DatenArt 0 and the static Filter, which is true
 * only where ArtKurz is 'L'. GetAll and GetByName hand that answer to NativeElementList as the
 * per-record predicate. Writes go through the same store and need a TTExternalTeacherWrapper.
 */
using System;
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Data access object for external teachers elements from MFC DocData, e.g. Vector.
    /// </summary>
	public unsafe class TTExternalTeacherWrapperDao : ITTExternalTeacherDao
	{
        /// <summary>
        /// Initialized for each DAO instance; the filter is the static method below, passed as a
        /// Filter delegate.
        /// </summary>
        private TTExternalTeacherElementStore m_elementDao = new TTExternalTeacherElementStore(NativeModule.pExElDat, 0, Filter);

        private static Boolean Filter(NativeElementStruct* pExEl)
        {
            // An ArtKurz of 'L' gives true; 'R', which the room filter picks, and every other
            // character give false.
            return ((pExEl->ArtKurz == 'L') ? 1 : 0) != 0;
        }

        public IReadOnlyList<ITTExternalTeacher> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public ITTExternalTeacher GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public ITTExternalTeacher Create(string name)
        {
            return m_elementDao.Create(name);
        }

        public void Update(ITTExternalTeacher teacher)
        {
            m_elementDao.Update(teacher);
        }

        public void Delete(ITTExternalTeacher teacher)
        {
            m_elementDao.Delete(teacher);
        }
    }

    /// <summary>
    /// Element store for external teacher elements from MFC DocData.
    /// </summary>
    public unsafe class TTExternalTeacherElementStore
    {
        private CElementDaten* m_pElementDaten;
        private Filter m_filter;
        private int m_datenArt;

        /// <summary>
        /// No constructor without a filter exists here; a null filter still works, and SkipElement
        /// then answers true for all.
        /// </summary>
        public TTExternalTeacherElementStore(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public delegate bool Filter(NativeElementStruct* pElement);

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        public void Update(ITTExternalTeacher element)
        {
            var wrapper = element as TTExternalTeacherWrapper;
            if (wrapper == null) throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            // The record is written first, then the store's list; for the DAO's store, that list
            // is pExElDat, rooms included.
            NativeModule.UpdateNativeElement((CElement*)wrapper.NativeObject);
            NativeModule.UpdateNativeData(m_pElementDaten);
        }

        public virtual void Delete(ITTExternalTeacher element)
        {
            var wrapper = element as TTExternalTeacherWrapper;
            if (wrapper == null) throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            // Negative native results throw DataModelError; the argument 1 is passed on every
            // delete.
            if (NativeModule.DeleteNativeElement((CElement*)wrapper.NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        public unsafe IReadOnlyList<ITTExternalTeacher> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((NativeElementStruct*)p), p => (ITTExternalTeacher)new TTExternalTeacherWrapper((NativeElementStruct*)p, m_datenArt));

        /// <summary>
        /// Uses the same predicate and wrapper construction as GetAll, with the name handed to
        /// NativeElementList.
        /// </summary>
        public unsafe ITTExternalTeacher GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((NativeElementStruct*)p), p => (ITTExternalTeacher)new TTExternalTeacherWrapper((NativeElementStruct*)p, m_datenArt));

        /// <summary>
        /// Create does no filter check: the new NativeElementStruct becomes a teacher wrapper
        /// whatever its ArtKurz holds.
        /// </summary>
        public unsafe ITTExternalTeacher Create(string name) => new TTExternalTeacherWrapper((NativeElementStruct*)NativeElementList.Create(m_pElementDaten, sizeof(NativeElementStruct), name), m_datenArt);

        private bool SkipElement(NativeElementStruct* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }
    }
}
