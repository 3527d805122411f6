/*
 * Wraps subject records of a native CElementDaten list as SubjectWrapper objects carrying this
 * DAO's DatenArt. Both constructors require a DatenArt. Lookups run through NativeElementList with
 * SkipElement as the predicate, and Create allocates a new record there. Update and Delete accept
 * only SubjectWrapper instances and reach the native record through NativeSubjectHandle.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Administration;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public class SubjectElementDao
    {
        /// <summary>
        /// Shared by all lookups and by Create, and passed to avgc after each Update.
        /// </summary>
        private unsafe CElementDaten* m_pElementDaten;
        /// <summary>
        /// Stays null when the two-argument constructor is used.
        /// </summary>
        private Filter m_filter;
        private int m_datenArt;

        public unsafe SubjectElementDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public unsafe SubjectElementDao(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        public unsafe void Update(ISubject element)
        {
            // Null input fails the as-cast too and throws DataModelError.
            SubjectWrapper wrapper = element as SubjectWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            }
            // avgd is called for the element before avgc is called for the whole list.
            Module1.avgd((CElement*)((NativeSubjectHandle)wrapper).NativeObject);
            Module1.avgc(m_pElementDaten);
        }

        public virtual unsafe void Delete(ISubject element)
        {
            SubjectWrapper wrapper = element as SubjectWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            }
            // Negative means failure. Zero and above are accepted.
            if (Module1.avge((CElement*)((NativeSubjectHandle)wrapper).NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        /// <summary>
        /// GetAll and GetByName share the predicate and the wrapper factory.
        /// </summary>
        public unsafe IReadOnlyList<ISubject> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((NativeSubject*)p), p => (ISubject)new SubjectWrapper((NativeSubject*)p, m_datenArt));

        public unsafe ISubject GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((NativeSubject*)p), p => (ISubject)new SubjectWrapper((NativeSubject*)p, m_datenArt));

        /// <summary>
        /// Allocates sizeof(NativeSubject) bytes through NativeElementList and wraps the result
        /// without consulting the Filter.
        /// </summary>
        public unsafe ISubject Create(string name) => new SubjectWrapper((NativeSubject*)NativeElementList.Create(m_pElementDaten, sizeof(NativeSubject), name), m_datenArt);

        /// <summary>
        /// True for every record when m_filter is null.
        /// </summary>
        private unsafe bool SkipElement(NativeSubject* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }

        public unsafe delegate bool Filter(NativeSubject* pElement);
    }
}
