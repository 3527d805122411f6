/*
 * Serves timetabling room records from a native CElementDaten list as TTRoomWrapper objects with
 * this DAO's DatenArt. NativeElementList walks, searches and extends the list, and SkipElement
 * applies the optional Filter. Update and Delete accept only TTRoomWrapper and act on the native
 * record reached through NativeRoomBase.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public class TTRoomElementDao
    {
        /// <summary>
        /// Used by every lookup and by Create, and passed to avgc after each element update.
        /// </summary>
        private unsafe CElementDaten* m_pElementDaten;
        /// <summary>
        /// Null unless given to the three-argument constructor.
        /// </summary>
        private Filter m_filter;
        private int m_datenArt;

        public unsafe TTRoomElementDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public unsafe TTRoomElementDao(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        public unsafe void Update(ITTRoom element)
        {
            // Both null and foreign ITTRoom implementations reach the DataModelError.
            TTRoomWrapper wrapper = element as TTRoomWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            }
            // The element is processed by avgd first, then the whole list by avgc.
            Module1.avgd((CElement*)((NativeRoomBase)wrapper).NativeObject);
            Module1.avgc(m_pElementDaten);
        }

        public virtual unsafe void Delete(ITTRoom element)
        {
            TTRoomWrapper wrapper = element as TTRoomWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            }
            // A negative avge result is reported as DataModelError.
            if (Module1.avge((CElement*)((NativeRoomBase)wrapper).NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        /// <summary>
        /// The element pointer is cast to CRaum* for both the filter and the wrapper.
        /// </summary>
        public unsafe IReadOnlyList<ITTRoom> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CRaum*)p), p => (ITTRoom)new TTRoomWrapper((CRaum*)p, m_datenArt));

        public unsafe ITTRoom GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CRaum*)p), p => (ITTRoom)new TTRoomWrapper((CRaum*)p, m_datenArt));

        /// <summary>
        /// The record is sized by sizeof(CRaum). The Filter is not consulted.
        /// </summary>
        public unsafe ITTRoom Create(string name) => new TTRoomWrapper((CRaum*)NativeElementList.Create(m_pElementDaten, sizeof(CRaum), name), m_datenArt);

        /// <summary>
        /// Returns true for every record when no filter is set.
        /// </summary>
        private unsafe bool SkipElement(CRaum* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }

        public unsafe delegate bool Filter(CRaum* pElement);
    }
}
