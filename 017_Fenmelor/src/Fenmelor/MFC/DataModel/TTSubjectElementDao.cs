/*
 * Wraps subject records of a native CElementDaten list as TTSubjectWrapper objects carrying this
 * DAO's DatenArt. Both constructors require a DatenArt. NativeElementList does the traversal and
 * allocation, with SkipElement as the predicate for the optional Filter. Update and Delete accept
 * only TTSubjectWrapper and reach the record through NativeSubjectHandle, the same view
 * SubjectElementDao uses.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public class TTSubjectElementDao
    {
        /// <summary>
        /// Used by every lookup and by Create, and passed to avgc after each update.
        /// </summary>
        private unsafe CElementDaten* m_pElementDaten;
        /// <summary>
        /// Null when the two-argument constructor is used.
        /// </summary>
        private Filter m_filter;
        private int m_datenArt;

        public unsafe TTSubjectElementDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public unsafe TTSubjectElementDao(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        public unsafe void Update(ITTSubject element)
        {
            // Null input fails the cast as well and throws.
            TTSubjectWrapper wrapper = element as TTSubjectWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            }
            // avgd receives the element before avgc receives the whole list.
            Module1.avgd((CElement*)((NativeSubjectHandle)wrapper).NativeObject);
            Module1.avgc(m_pElementDaten);
        }

        public virtual unsafe void Delete(ITTSubject element)
        {
            TTSubjectWrapper wrapper = element as TTSubjectWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            }
            // A negative avge result becomes DataModelError. Any other value counts as deleted.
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
        /// Both lookups cast each element to NativeSubject* for the filter and the wrapper.
        /// </summary>
        public unsafe IReadOnlyList<ITTSubject> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((NativeSubject*)p), p => (ITTSubject)new TTSubjectWrapper((NativeSubject*)p, m_datenArt));

        public unsafe ITTSubject GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((NativeSubject*)p), p => (ITTSubject)new TTSubjectWrapper((NativeSubject*)p, m_datenArt));

        /// <summary>
        /// The record is sized by sizeof(NativeSubject). The Filter is not applied to it.
        /// </summary>
        public unsafe ITTSubject Create(string name) => new TTSubjectWrapper((NativeSubject*)NativeElementList.Create(m_pElementDaten, sizeof(NativeSubject), name), m_datenArt);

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
