/*
 * Exposes corridors stored as CGang records in the native list NativeModule.pGangDat. The DAO
 * forwards each call unchanged to a single TTCorridorElementStore built with the one-argument
 * constructor, so no filter applies and every TTCorridorWrapper gets DatenArt 0. Update refreshes
 * both the element and its list; Delete fails with DataModelError when the native delete returns a
 * negative value.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Data access object for Corridor elements from MFC DocData, e.g. Vector.
    /// </summary>
    public unsafe class TTCorridorWrapperDao : ITTCorridorDao
    {
        /// <summary>
        /// Evaluated when the DAO is constructed, so the store keeps the pGangDat pointer as it was
        /// at that moment.
        /// </summary>
        private TTCorridorElementStore m_elementDao = new TTCorridorElementStore(NativeModule.pGangDat);


        public IReadOnlyList<ITTCorridor> GetAll()
        {
            return m_elementDao.GetAll();
        }

        public ITTCorridor GetByName(string name)
        {
            return m_elementDao.GetByName(name);
        }

        public ITTCorridor Create(string name)
        {
            return m_elementDao.Create(name);
        }

        public void Update(ITTCorridor corridor)
        {
            m_elementDao.Update(corridor);
        }

        public void Delete(ITTCorridor corridor)
        {
            m_elementDao.Delete(corridor);
        }
    }

    /// <summary>
    /// Element store for Corridor elements from MFC DocData.
    /// </summary>
    public unsafe class TTCorridorElementStore
    {
        private CElementDaten* m_pElementDaten;
        private Filter m_filter;
        private int m_datenArt;

        public TTCorridorElementStore(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public TTCorridorElementStore(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        /// <summary>
        /// This is the constructor the DAO uses: no filter, and DatenArt fixed at 0.
        /// </summary>
        public TTCorridorElementStore(CElementDaten* pElementDaten)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = 0;
        }

        /// <summary>
        /// Its result for a record becomes SkipElement's result; without one, SkipElement answers
        /// true.
        /// </summary>
        public delegate bool Filter(CGang* pElement);

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        public void Update(ITTCorridor element)
        {
            // The native pointer comes from TTCorridorWrapper.NativeObject, so any other
            // ITTCorridor, or null, raises DataModelError.
            var wrapper = element as TTCorridorWrapper;
            if (wrapper == null) throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            NativeModule.UpdateNativeElement((CElement*)wrapper.NativeObject);
            NativeModule.UpdateNativeData(m_pElementDaten);
        }

        public virtual void Delete(ITTCorridor element)
        {
            var wrapper = element as TTCorridorWrapper;
            if (wrapper == null) throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            // The second argument is 1 on every delete here; a result below zero is reported as
            // failure.
            if (NativeModule.DeleteNativeElement((CElement*)wrapper.NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        public unsafe IReadOnlyList<ITTCorridor> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CGang*)p), p => (ITTCorridor)new TTCorridorWrapper((CGang*)p, m_datenArt));

        /// <summary>
        /// Uses the same predicate and wrapper construction as GetAll, differing only in the name
        /// passed to NativeElementList.
        /// </summary>
        public unsafe ITTCorridor GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CGang*)p), p => (ITTCorridor)new TTCorridorWrapper((CGang*)p, m_datenArt));

        /// <summary>
        /// sizeof(CGang) sets the size of the new native element, whose pointer is cast to CGang
        /// for the wrapper.
        /// </summary>
        public unsafe ITTCorridor Create(string name) => new TTCorridorWrapper((CGang*)NativeElementList.Create(m_pElementDaten, sizeof(CGang), name), m_datenArt);

        private bool SkipElement(CGang* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }
    }
}
