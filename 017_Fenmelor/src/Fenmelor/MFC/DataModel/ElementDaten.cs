using System.Collections.Generic;
using System;
using Fenmelor.MFC.DataModel;
using Fenmelor.Util;
using Fenmelor.Model;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Data access class for a specific type of element.
    /// (MFC implementation of CElementDaten).
    /// </summary>
    unsafe public class AbsenceReasonElementDao
    {
        ///<summary>
        ///Callback for a condition for skipping an element of a collection of elements.
        ///The method SkipElement will be call every time when an element of a collection 
        ///should be skipped.
        ///<para>
        ///If the method returns TRUE the currently iterated element will be skipped.
        ///</para>
        ///<para>
        /// If the method returns FALSE the algorithm based on MFC defaults.
        ///</para>
        ///</summary>
        public unsafe delegate bool Filter(CAbsenzGrund* pElement);
        /// <summary>
        /// Native data set of this element type; the object does not own it and never frees it.
        /// </summary>
        private unsafe CElementDaten* m_pElementDaten;
        /// <summary>
        /// Optional skip condition; null means SkipElement returns true for every element.
        /// </summary>
        private Filter m_filter = null;
        /// <summary>
        /// School year of the wrapped data; 0 selects the current school year.
        /// </summary>
        private int m_datenArt;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AbsenceReasonElementDao"/> class.
        /// </summary>
        /// <param name="pElementDaten">The unmanaged MFC data access class.</param>
        /// <param name="DatenArt">The school year to use or 0 for the current school year.</param>
        /// <param name="f">The callback for skipping an element of a collection of elements.</param>
        public unsafe AbsenceReasonElementDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsenceReasonElementDao" /> class.
        /// </summary>
        /// <param name="pElementDaten">The p element daten.</param>
        /// <param name="DatenArt">The daten art.</param>
        public unsafe AbsenceReasonElementDao(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsenceReasonElementDao" /> class.
        /// </summary>
        /// <param name="pElementDaten">The p element daten.</param>
        public unsafe AbsenceReasonElementDao(CElementDaten* pElementDaten)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            const int DatenArt = 0;
            // Without a school year argument the current school year, 0, is used.
            m_datenArt = DatenArt;
        }


        /// <summary>
        /// Updates the specified element.
        /// </summary>
        /// <param name="element">The element to overtake updated informations.</param>
        public unsafe void Update(IAbsenceReason element)
        {
            // Only wrappers carry a native record, so other implementations of the interface are
            // rejected.
            AbsenceReasonWrapper entity = element as AbsenceReasonWrapper;
            if (entity == null)
                throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            // The element is marked modified first, then the whole data set, so both carry the
            // change.
            Module1.SetElementModified((CElement*)entity.NativeObject);
            Module1.SetDataModified(m_pElementDaten);
        }

        /// <summary>
        /// Deletes the temporarily the specified element.
        /// </summary>
        /// <param name="element">The entity to delete.</param>
        public virtual unsafe void Delete(IAbsenceReason element)
        {
            AbsenceReasonWrapper entity = element as AbsenceReasonWrapper;
            if (entity == null)
                throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            // The second argument 1 is passed to the native delete as given; a negative result
            // means failure.
            Int32 iResult = Module1.DeleteElement((CElement*)entity.NativeObject, 1);
            if (iResult < 0)
                throw new DataModelError("Cannot delete entity");
        }

        /// <summary>
        /// Gets the school year.
        /// </summary>
        /// <value>The school year.</value>
        public int DatenArt
        {
            get { return m_datenArt; }
        }

        public unsafe IReadOnlyList<IAbsenceReason> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CAbsenzGrund*)p), p => (IAbsenceReason)new AbsenceReasonWrapper((CAbsenzGrund*)p, m_datenArt));

        public unsafe IAbsenceReason GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CAbsenzGrund*)p), p => (IAbsenceReason)new AbsenceReasonWrapper((CAbsenzGrund*)p, m_datenArt));

        public unsafe IAbsenceReason Create(string name) => new AbsenceReasonWrapper((CAbsenzGrund*)NativeElementList.Create(m_pElementDaten, sizeof(CAbsenzGrund), name), m_datenArt);

        /// <summary>
        /// Skips the element.
        /// </summary>
        /// <param name="pElement">The p element.</param>
        /// <returns>TRUE if the algorithm should skip the given element, FALSE otherwise.</returns>
        private bool SkipElement(CAbsenzGrund* pElement)
        {
            if (m_filter != null)
                return m_filter(pElement);
            // With no filter every element counts as skipped.
            return true;
        }
    }
}

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Data access class for a specific type of element.
    /// (MFC implementation of CElementDaten).
    /// </summary>
    unsafe public class ExternalClassElementDao
    {
        /// <summary>
        /// Callback for a condition for skipping an element of a collection of elements.
        /// The method SkipElement will be call every time when an element of a collection 
        /// should be skipped.
        /// <para>
        /// If the method returns TRUE the currently iterated element will be skipped.
        /// </para>
        /// <para>
        /// If the method returns FALSE the algorithm based on MFC defaults.
        /// </para>
        /// </summary>
        public unsafe delegate bool Filter(NativeElementStruct* pElement);
        /// <summary>
        /// Native data set of external elements; not owned by this object.
        /// </summary>
        private unsafe CElementDaten* m_pElementDaten;
        private Filter m_filter = null;
        private int m_datenArt;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalClassElementDao"/> class.
        /// </summary>
        /// <param name="pElementDaten">The unmanaged MFC data access class.</param>
        /// <param name="DatenArt">The school year to use or 0 for the current school year.</param>
        /// <param name="f">The callback for skipping an element of a collection of elements.</param>
        public unsafe ExternalClassElementDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            // Filter decides which external elements belong to this object; see
            // TTExternalClassWrapperDao.
            m_filter = f;
            m_datenArt = DatenArt;
        }

        /// <summary>
        /// Updates the specified element.
        /// </summary>
        /// <param name="element">The element to overtake updated informations.</param>
        public unsafe void Update(ITTExternalClass element)
        {
            // Only TTExternalClassWrapper instances own a native record that can be flagged.
            TTExternalClassWrapper entity = element as TTExternalClassWrapper;
            if (entity == null)
                throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            // Same order as for absence reasons: element first, then the data set it belongs to.
            Module1.SetElementModified((CElement*)entity.NativeObject);
            Module1.SetDataModified(m_pElementDaten);
        }

        /// <summary>
        /// Deletes the temporarily the specified element.
        /// </summary>
        /// <param name="element">The entity to delete.</param>
        public virtual unsafe void Delete(ITTExternalClass element)
        {
            TTExternalClassWrapper entity = element as TTExternalClassWrapper;
            if (entity == null)
                throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            // A negative native result is turned into DataModelError; other results count as
            // success.
            Int32 iResult = Module1.DeleteElement((CElement*)entity.NativeObject, 1);
            if (iResult < 0)
                throw new DataModelError("Cannot delete entity");
        }

        /// <summary>
        /// Gets the school year.
        /// </summary>
        /// <value>The school year.</value>
        public int DatenArt
        {
            get { return m_datenArt; }
        }

        public unsafe IReadOnlyList<ITTExternalClass> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((NativeElementStruct*)p), p => (ITTExternalClass)new TTExternalClassWrapper((NativeElementStruct*)p, m_datenArt));

        public unsafe ITTExternalClass GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((NativeElementStruct*)p), p => (ITTExternalClass)new TTExternalClassWrapper((NativeElementStruct*)p, m_datenArt));

        public unsafe ITTExternalClass Create(string name) => new TTExternalClassWrapper((NativeElementStruct*)NativeElementList.Create(m_pElementDaten, sizeof(NativeElementStruct), name), m_datenArt);

        /// <summary>
        /// Skips the element.
        /// </summary>
        /// <param name="pElement">The p element.</param>
        /// <returns>TRUE if the algorithm should skip the given element, FALSE otherwise.</returns>
        private bool SkipElement(NativeElementStruct* pElement)
        {
            if (m_filter != null)
                return m_filter(pElement);
            // Without a filter every element counts as skipped.
            return true;
        }
    }
}
