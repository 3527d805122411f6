/*
 * Wraps one native element list, held as a CElementDaten pointer, and hands its class records out
 * as ClassWrapper objects that carry the store's DatenArt. Reads go through NativeElementList with
 * SkipElement as the per-record predicate. Update and Delete accept only ClassWrapper instances,
 * since they need the native pointer inside.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Administration;

namespace Fenmelor.MFC.DataModel

{
    /// <summary>
    /// Element store for administration class elements from MFC DocData.
    /// </summary>
    public unsafe class ClassElementStore
    {
        /// <summary>
        /// Assigned only in the constructors; every read, create and refresh goes to this list.
        /// </summary>
        private CElementDaten* m_pElementDaten;
        private Filter m_filter;
        private int m_datenArt;

        public ClassElementStore(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public ClassElementStore(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        /// <summary>
        /// SkipElement passes this answer through unchanged; with no filter, each record gets true.
        /// </summary>
        public delegate bool Filter(ClassRecord* pElement);

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        public void Update(IClass element)
        {
            var wrapper = element as ClassWrapper;
            if (wrapper == null) throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            // The record is written first, then its whole list is refreshed.
            NativeModule.UpdateNativeElement((CElement*)wrapper.NativeObject);
            NativeModule.UpdateNativeData(m_pElementDaten);
        }

        public virtual void Delete(IClass element)
        {
            var wrapper = element as ClassWrapper;
            if (wrapper == null) throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            // Only a negative native result counts as failure; zero or more returns normally.
            if (NativeModule.DeleteNativeElement((CElement*)wrapper.NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        public unsafe IReadOnlyList<IClass> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((ClassRecord*)p), p => (IClass)new ClassWrapper((ClassRecord*)p, m_datenArt));

        public unsafe IClass GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((ClassRecord*)p), p => (IClass)new ClassWrapper((ClassRecord*)p, m_datenArt));

        /// <summary>
        /// The record size tells the native list how large the new element is; the pointer it
        /// returns is read back as a ClassRecord.
        /// </summary>
        public unsafe IClass Create(string name) => new ClassWrapper((ClassRecord*)NativeElementList.Create(m_pElementDaten, sizeof(ClassRecord), name), m_datenArt);

        private bool SkipElement(ClassRecord* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }
    }
}
