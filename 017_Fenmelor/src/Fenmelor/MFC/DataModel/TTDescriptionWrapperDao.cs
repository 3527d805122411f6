using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Data access object for Description elements from MFC DocData, e.g. Vector.
    /// </summary>
    public unsafe class TTDescriptionWrapperDao : ITTDescriptionDao
    {
        /// <summary>
        /// Bound once to the native collection behind NativeModule.pGangDat, with no filter.
        /// </summary>
        private TTDescriptionElementStore m_elementDao = new TTDescriptionElementStore(NativeModule.pGangDat);

        public IReadOnlyList<ITTDescription> GetAll()
        {
            return m_elementDao.GetAll();
        }

        /// <summary>
        /// Scans every description and keeps those whose Targets contain the given target. The
        /// result is a new list, so later changes to the store do not alter it. If nothing matches,
        /// the list is empty rather than null.
        /// </summary>
        public IEnumerable<ITTDescription> GetByTarget(DescriptionTarget target)
        {
            var all = m_elementDao.GetAll();
            var result = new List<ITTDescription>();
            foreach (var desc in all)
            {
                if (desc.Targets.Contains(target))
                {
                    result.Add(desc);
                }
            }
            return result;
        }

        public ITTDescription GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public ITTDescription Create(string name)
        {
            return m_elementDao.Create(name);
        }

        public void Update(ITTDescription Description)
        {
            m_elementDao.Update(Description);
        }

        public void Delete(ITTDescription Description)
        {
            m_elementDao.Delete(Description);
        }
    }

    /// <summary>
    /// Element store for Description elements from MFC DocData.
    /// </summary>
    public unsafe class TTDescriptionElementStore
    {
        /// <summary>
        /// Native collection this store reads and writes; the managed side keeps only the pointer.
        /// </summary>
        private CElementDaten* m_pElementDaten;
        private Filter m_filter;
        private int m_datenArt;

        public TTDescriptionElementStore(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public TTDescriptionElementStore(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        /// <summary>
        /// This is the constructor the description DAO uses. It leaves DatenArt at 0 and sets no
        /// filter.
        /// </summary>
        public TTDescriptionElementStore(CElementDaten* pElementDaten)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = 0;
        }

        /// <summary>
        /// The filter receives the raw native description record.
        /// </summary>
        public delegate bool Filter(CBeschreibung* pElement);

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        /// <summary>
        /// The element must be a TTDescriptionWrapper. The element is written before the collection
        /// is refreshed.
        /// </summary>
        public void Update(ITTDescription element)
        {
            var wrapper = element as TTDescriptionWrapper;
            if (wrapper == null) throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            NativeModule.UpdateNativeElement((CElement*)wrapper.NativeObject);
            NativeModule.UpdateNativeData(m_pElementDaten);
        }

        /// <summary>
        /// A negative native result from the delete is turned into a DataModelError.
        /// </summary>
        public virtual void Delete(ITTDescription element)
        {
            var wrapper = element as TTDescriptionWrapper;
            if (wrapper == null) throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            if (NativeModule.DeleteNativeElement((CElement*)wrapper.NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        public unsafe IReadOnlyList<ITTDescription> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CBeschreibung*)p), p => (ITTDescription)new TTDescriptionWrapper((CBeschreibung*)p, m_datenArt));

        public unsafe ITTDescription GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CBeschreibung*)p), p => (ITTDescription)new TTDescriptionWrapper((CBeschreibung*)p, m_datenArt));

        public unsafe ITTDescription Create(string name) => new TTDescriptionWrapper((CBeschreibung*)NativeElementList.Create(m_pElementDaten, sizeof(CBeschreibung), name), m_datenArt);

        /// <summary>
        /// Returns the filter's verdict for the record, or true for every record when no filter was
        /// given.
        /// </summary>
        private bool SkipElement(CBeschreibung* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }
    }
}
