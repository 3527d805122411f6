/*
 * Serves student records of a native CElementDaten list as TTStudentWrapper objects tagged with
 * this DAO's DatenArt. Reads go through NativeElementList with SkipElement as the predicate, so an
 * optional Filter shapes GetAll and GetByName alike. Create adds a named record, and Update and
 * Delete accept only TTStudentWrapper, acting on the native record through NativeStudentBase.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public class TTStudentElementDao
    {
        /// <summary>
        /// Used by all lookups and Create, and passed to avgc after each update.
        /// </summary>
        private unsafe CElementDaten* m_pElementDaten;
        /// <summary>
        /// Null unless the three-argument constructor supplied one.
        /// </summary>
        private Filter m_filter;
        /// <summary>
        /// Stamped on every wrapper. The one-argument constructor sets 0.
        /// </summary>
        private int m_datenArt;

        public unsafe TTStudentElementDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public unsafe TTStudentElementDao(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        public unsafe TTStudentElementDao(CElementDaten* pElementDaten)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = 0;
        }

        public unsafe void Update(ITTStudent element)
        {
            // The as-cast makes null and other ITTStudent implementations alike fail with
            // DataModelError.
            TTStudentWrapper wrapper = element as TTStudentWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            }
            // avgd is called for the single element, then avgc for the whole list.
            Module1.avgd((CElement*)((NativeStudentBase)wrapper).NativeObject);
            Module1.avgc(m_pElementDaten);
        }

        public virtual unsafe void Delete(ITTStudent element)
        {
            TTStudentWrapper wrapper = element as TTStudentWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            }
            // A negative result from avge throws. Zero or above returns normally.
            if (Module1.avge((CElement*)((NativeStudentBase)wrapper).NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        /// <summary>
        /// Both lookups cast each element to CStudent* for the filter and the wrapper.
        /// </summary>
        public unsafe IReadOnlyList<ITTStudent> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CStudent*)p), p => (ITTStudent)new TTStudentWrapper((CStudent*)p, m_datenArt));

        public unsafe ITTStudent GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CStudent*)p), p => (ITTStudent)new TTStudentWrapper((CStudent*)p, m_datenArt));

        /// <summary>
        /// Sized by sizeof(CStudent). The new record is wrapped without consulting the Filter.
        /// </summary>
        public unsafe ITTStudent Create(string name) => new TTStudentWrapper((CStudent*)NativeElementList.Create(m_pElementDaten, sizeof(CStudent), name), m_datenArt);

        /// <summary>
        /// Answers true for every record when no filter is set.
        /// </summary>
        private unsafe bool SkipElement(CStudent* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }

        public unsafe delegate bool Filter(CStudent* pElement);
    }
}
