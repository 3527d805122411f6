/*
 * Serves room-group records of a native CElementDaten list as TTRoomGroupWrapper objects stamped
 * with this DAO's DatenArt. GetAll and GetByName pass SkipElement, which applies the optional
 * Filter, to NativeElementList, and Create adds a named record through the same helper. Update and
 * Delete reject anything but a TTRoomGroupWrapper and work through its NativeRoomGroupWrapper
 * view.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public class TTRoomGroupElementDao
    {
        /// <summary>
        /// Shared by lookups and Create, and passed to avgc after each update.
        /// </summary>
        private unsafe CElementDaten* m_pElementDaten;
        /// <summary>
        /// Null when the two-argument constructor is used.
        /// </summary>
        private Filter m_filter;
        /// <summary>
        /// Copied into every wrapper this DAO creates.
        /// </summary>
        private int m_datenArt;

        public unsafe TTRoomGroupElementDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public unsafe TTRoomGroupElementDao(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        public unsafe void Update(ITTRoomGroup element)
        {
            // A null group also fails this cast and throws.
            TTRoomGroupWrapper wrapper = element as TTRoomGroupWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            }
            // The element goes to avgd first, then the list to avgc.
            Module1.avgd((CElement*)((NativeRoomGroupWrapper)wrapper).NativeObject);
            Module1.avgc(m_pElementDaten);
        }

        public virtual unsafe void Delete(ITTRoomGroup element)
        {
            TTRoomGroupWrapper wrapper = element as TTRoomGroupWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            }
            // Any negative return from avge is turned into DataModelError.
            if (Module1.avge((CElement*)((NativeRoomGroupWrapper)wrapper).NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        /// <summary>
        /// Each element is cast to CRaumGruppe* before the filter and the wrapper receive it.
        /// </summary>
        public unsafe IReadOnlyList<ITTRoomGroup> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CRaumGruppe*)p), p => (ITTRoomGroup)new TTRoomGroupWrapper((CRaumGruppe*)p, m_datenArt));

        public unsafe ITTRoomGroup GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CRaumGruppe*)p), p => (ITTRoomGroup)new TTRoomGroupWrapper((CRaumGruppe*)p, m_datenArt));

        /// <summary>
        /// Allocates sizeof(CRaumGruppe) through NativeElementList. The Filter is not applied to
        /// the new record.
        /// </summary>
        public unsafe ITTRoomGroup Create(string name) => new TTRoomGroupWrapper((CRaumGruppe*)NativeElementList.Create(m_pElementDaten, sizeof(CRaumGruppe), name), m_datenArt);

        /// <summary>
        /// With m_filter null, this answers true for every record.
        /// </summary>
        private unsafe bool SkipElement(CRaumGruppe* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }

        public unsafe delegate bool Filter(CRaumGruppe* pElement);
    }
}
