/*
 * Keeps student-group records in a native CElementDaten list and hands them out as
 * StudentGroupWrapper objects tagged with this DAO's DatenArt. NativeElementList does the
 * traversal, name lookup and allocation, and SkipElement supplies the optional Filter as its
 * predicate. Changes go through the StudentGroupNativeHandle view of a wrapper: Update notifies
 * the element and then the list, and Delete treats a negative native result as failure.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Administration;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public class StudentGroupElementDao
    {
        /// <summary>
        /// Used by GetAll, GetByName, Create and by the list-level step of Update.
        /// </summary>
        private unsafe CElementDaten* m_pElementDaten;
        /// <summary>
        /// Null unless the three-argument constructor was used.
        /// </summary>
        private Filter m_filter;
        /// <summary>
        /// Copied into each wrapper. It is 0 when the constructor was given none.
        /// </summary>
        private int m_datenArt;

        public unsafe StudentGroupElementDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public unsafe StudentGroupElementDao(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        public unsafe StudentGroupElementDao(CElementDaten* pElementDaten)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = 0;
        }

        public unsafe void Update(IStudentGroup element)
        {
            // The as-cast turns both null and other IStudentGroup implementations into null, so
            // both end in the DataModelError.
            StudentGroupWrapper wrapper = element as StudentGroupWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            }
            // avgd gets the single element, and avgc then gets the whole list.
            Module1.avgd((CElement*)((StudentGroupNativeHandle)wrapper).NativeObject);
            Module1.avgc(m_pElementDaten);
        }

        public virtual unsafe void Delete(IStudentGroup element)
        {
            StudentGroupWrapper wrapper = element as StudentGroupWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            }
            // A result below zero from avge raises DataModelError. Any other result returns
            // normally.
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
        /// Both lookups cast the raw element pointer to CSulergruppe* before the filter and the
        /// wrapper see it.
        /// </summary>
        public unsafe IReadOnlyList<IStudentGroup> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CSulergruppe*)p), p => (IStudentGroup)new StudentGroupWrapper((CSulergruppe*)p, m_datenArt));

        public unsafe IStudentGroup GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CSulergruppe*)p), p => (IStudentGroup)new StudentGroupWrapper((CSulergruppe*)p, m_datenArt));

        /// <summary>
        /// The record is allocated at sizeof(CSulergruppe) and named at once. The Filter plays no
        /// part here.
        /// </summary>
        public unsafe IStudentGroup Create(string name) => new StudentGroupWrapper((CSulergruppe*)NativeElementList.Create(m_pElementDaten, sizeof(CSulergruppe), name), m_datenArt);

        /// <summary>
        /// With no filter set, this returns true for every record, like p =&gt; true.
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
