/*
 * Exposes lessons tables, kept as CStTafel records in NativeModule.pStTafelDat, as ITTLessonsTable
 * objects. The DAO forwards each call unchanged to a TTLessonsTableElementStore created without a
 * filter, so SkipElement answers true for all records and every wrapper carries DatenArt 0. The
 * store ties reads to NativeElementList and writes to NativeModule, the writes only for
 * TTLessonsTableWrapper arguments.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Data access object for curriculum elements from MFC DocData, e.g. Vector.
    /// </summary>
    public unsafe class TTLessonsTableWrapperDao : ITTLessonsTableDao
    {
        /// <summary>
        /// Built for each DAO instance from the pStTafelDat pointer as it is at construction.
        /// </summary>
        private TTLessonsTableElementStore m_elementDao = new TTLessonsTableElementStore(NativeModule.pStTafelDat);

        public IReadOnlyList<ITTLessonsTable> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public ITTLessonsTable GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public ITTLessonsTable Create(string name)
        {
            return m_elementDao.Create(name);
        }

        public void Update(ITTLessonsTable table)
        {
            m_elementDao.Update(table);
        }

        public void Delete(ITTLessonsTable table)
        {
            m_elementDao.Delete(table);
        }
    }

    /// <summary>
    /// Element store for curriculum elements from MFC DocData.
    /// </summary>
    public unsafe class TTLessonsTableElementStore
    {
        private CElementDaten* m_pElementDaten;
        private Filter m_filter;
        private int m_datenArt;

        public TTLessonsTableElementStore(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public TTLessonsTableElementStore(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        /// <summary>
        /// The DAO uses this constructor: no filter, DatenArt 0.
        /// </summary>
        public TTLessonsTableElementStore(CElementDaten* pElementDaten)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = 0;
        }

        /// <summary>
        /// Its answer for a CStTafel record is what SkipElement returns.
        /// </summary>
        public delegate bool Filter(CStTafel* pElement);

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        public void Update(ITTLessonsTable element)
        {
            var wrapper = element as TTLessonsTableWrapper;
            if (wrapper == null) throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            // The element is written first and the list second; a DataModelError for a non-wrapper
            // comes before either native call.
            NativeModule.UpdateNativeElement((CElement*)wrapper.NativeObject);
            NativeModule.UpdateNativeData(m_pElementDaten);
        }

        public virtual void Delete(ITTLessonsTable element)
        {
            var wrapper = element as TTLessonsTableWrapper;
            if (wrapper == null) throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            // A negative native result throws DataModelError; any other result counts as deleted.
            if (NativeModule.DeleteNativeElement((CElement*)wrapper.NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        /// <summary>
        /// Wrappers are created fresh on each call, each with this store's DatenArt.
        /// </summary>
        public unsafe IReadOnlyList<ITTLessonsTable> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CStTafel*)p), p => (ITTLessonsTable)new TTLessonsTableWrapper((CStTafel*)p, m_datenArt));

        /// <summary>
        /// Uses the same predicate and wrapper construction as GetAll; only the name lookup
        /// differs.
        /// </summary>
        public unsafe ITTLessonsTable GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CStTafel*)p), p => (ITTLessonsTable)new TTLessonsTableWrapper((CStTafel*)p, m_datenArt));

        /// <summary>
        /// sizeof(CStTafel) gives the size of the new native element, which the wrapper then views
        /// as CStTafel.
        /// </summary>
        public unsafe ITTLessonsTable Create(string name) => new TTLessonsTableWrapper((CStTafel*)NativeElementList.Create(m_pElementDaten, sizeof(CStTafel), name), m_datenArt);

        private bool SkipElement(CStTafel* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }
    }
}
