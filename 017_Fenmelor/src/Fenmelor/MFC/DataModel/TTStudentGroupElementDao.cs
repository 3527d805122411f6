/*
 * Serves student-group records of a native CElementDaten list as TTStudentGroupWrapper objects
 * stamped with this DAO's DatenArt. NativeElementList performs enumeration, name lookup and
 * allocation, with SkipElement as the predicate that applies the optional Filter. Update and
 * Delete accept only TTStudentGroupWrapper and reach the native record through
 * StudentGroupNativeHandle, the same view the non-timetabling student-group DAO uses.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public class TTStudentGroupElementDao
    {
        /// <summary>
        /// Shared by all lookups and by Create, and handed to avgc after each update.
        /// </summary>
        private unsafe CElementDaten* m_pElementDaten;
        /// <summary>
        /// Set only by the three-argument constructor; otherwise null.
        /// </summary>
        private Filter m_filter;
        /// <summary>
        /// Copied into each wrapper. It is 0 when no DatenArt was given.
        /// </summary>
        private int m_datenArt;

        public unsafe TTStudentGroupElementDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public unsafe TTStudentGroupElementDao(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        public unsafe TTStudentGroupElementDao(CElementDaten* pElementDaten)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = 0;
        }

        public unsafe void Update(ITTStudentGroup element)
        {
            // Null also fails the as-cast, so it throws the same DataModelError.
            TTStudentGroupWrapper wrapper = element as TTStudentGroupWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            }
            // The element goes to avgd first, and the list to avgc afterwards.
            Module1.avgd((CElement*)((StudentGroupNativeHandle)wrapper).NativeObject);
            Module1.avgc(m_pElementDaten);
        }

        public virtual unsafe void Delete(ITTStudentGroup element)
        {
            TTStudentGroupWrapper wrapper = element as TTStudentGroupWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            }
            // A negative return from avge is turned into DataModelError.
            if (Module1.avge((CElement*)((StudentGroupNativeHandle)wrapper).NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        /// <summary>
        /// The element pointer is cast to CSulergruppe* before the filter and the wrapper see it.
        /// </summary>
        public unsafe IReadOnlyList<ITTStudentGroup> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CSulergruppe*)p), p => (ITTStudentGroup)new TTStudentGroupWrapper((CSulergruppe*)p, m_datenArt));

        public unsafe ITTStudentGroup GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CSulergruppe*)p), p => (ITTStudentGroup)new TTStudentGroupWrapper((CSulergruppe*)p, m_datenArt));

        /// <summary>
        /// Allocates sizeof(CSulergruppe) and wraps the result. The Filter is skipped for new
        /// records.
        /// </summary>
        public unsafe ITTStudentGroup Create(string name) => new TTStudentGroupWrapper((CSulergruppe*)NativeElementList.Create(m_pElementDaten, sizeof(CSulergruppe), name), m_datenArt);

        /// <summary>
        /// With no filter, this returns true for every record.
        /// </summary>
        private unsafe bool SkipElement(CSulergruppe* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }

        public unsafe delegate bool Filter(CSulergruppe* pElement);
    }
}
