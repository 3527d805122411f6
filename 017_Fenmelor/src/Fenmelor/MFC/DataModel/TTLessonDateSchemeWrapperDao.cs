/*
 * Exposes lesson date schemes stored as CGru records in the native list NativeModule.pGruDat.
 * Every DAO call forwards to one TTLessonDateSchemeElementStore built without a filter, so
 * SkipElement answers true for every record and each TTLessonDateSchemeWrapper carries DatenArt 0.
 * Update and Delete accept only TTLessonDateSchemeWrapper objects, whose native pointer they pass
 * to NativeModule.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Data access object for group elements from MFC DocData, e.g. Vector.
    /// </summary>
    public unsafe class TTLessonDateSchemeWrapperDao : ITTLessonDateSchemeDao
    {
        /// <summary>
        /// Takes the pGruDat pointer once, when the DAO is constructed; later changes to that
        /// pointer are not picked up.
        /// </summary>
        private TTLessonDateSchemeElementStore m_elementDao = new TTLessonDateSchemeElementStore(NativeModule.pGruDat);

        public IReadOnlyList<ITTLessonDateScheme> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public ITTLessonDateScheme GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public ITTLessonDateScheme Create(string name)
        {
            return m_elementDao.Create(name);
        }

        public void Update(ITTLessonDateScheme scheme)
        {
            m_elementDao.Update(scheme);
        }

        public void Delete(ITTLessonDateScheme scheme)
        {
            m_elementDao.Delete(scheme);
        }
    }

    /// <summary>
    /// Element store for group elements from MFC DocData.
    /// </summary>
    public unsafe class TTLessonDateSchemeElementStore
    {
        private CElementDaten* m_pElementDaten;
        private Filter m_filter;
        private int m_datenArt;

        public TTLessonDateSchemeElementStore(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public TTLessonDateSchemeElementStore(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        /// <summary>
        /// The DAO uses this constructor; DatenArt becomes 0.
        /// </summary>
        public TTLessonDateSchemeElementStore(CElementDaten* pElementDaten)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = 0;
        }

        /// <summary>
        /// SkipElement returns whatever this gives for a record; without it, SkipElement returns
        /// true.
        /// </summary>
        public delegate bool Filter(CGru* pElement);

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        public void Update(ITTLessonDateScheme element)
        {
            var wrapper = element as TTLessonDateSchemeWrapper;
            if (wrapper == null) throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            // The native record is updated before its list; a null or foreign argument throws
            // before either call.
            NativeModule.UpdateNativeElement((CElement*)wrapper.NativeObject);
            NativeModule.UpdateNativeData(m_pElementDaten);
        }

        public virtual void Delete(ITTLessonDateScheme element)
        {
            var wrapper = element as TTLessonDateSchemeWrapper;
            if (wrapper == null) throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            // Failure is only a negative native result; the argument 1 stays fixed.
            if (NativeModule.DeleteNativeElement((CElement*)wrapper.NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        /// <summary>
        /// Each call builds new wrapper objects over the native records, each carrying this store's
        /// DatenArt.
        /// </summary>
        public unsafe IReadOnlyList<ITTLessonDateScheme> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CGru*)p), p => (ITTLessonDateScheme)new TTLessonDateSchemeWrapper((CGru*)p, m_datenArt));

        public unsafe ITTLessonDateScheme GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CGru*)p), p => (ITTLessonDateScheme)new TTLessonDateSchemeWrapper((CGru*)p, m_datenArt));

        /// <summary>
        /// sizeof(CGru) tells the native list the size of the new element; the returned pointer is
        /// cast to CGru.
        /// </summary>
        public unsafe ITTLessonDateScheme Create(string name) => new TTLessonDateSchemeWrapper((CGru*)NativeElementList.Create(m_pElementDaten, sizeof(CGru), name), m_datenArt);

        private bool SkipElement(CGru* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }
    }
}
