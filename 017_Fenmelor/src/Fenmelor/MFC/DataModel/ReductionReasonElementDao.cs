/*
 * Reads, creates, updates and deletes reduction-reason records in one native CElementDaten list,
 * and returns each record as a ReductionReasonWrapper stamped with this DAO's DatenArt. GetAll and
 * GetByName go through NativeElementList with SkipElement as the per-element predicate, so an
 * optional Filter applies to both in the same way. Update and Delete accept only
 * ReductionReasonWrapper instances and work on the native element behind them.
 */
using System.Collections.Generic;
using Fenmelor.Model;
using Fenmelor.Model.Administration;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    public class ReductionReasonElementDao
    {
        /// <summary>
        /// The native list that every lookup and Create use, and that Update passes to avgc after
        /// each element change.
        /// </summary>
        private unsafe CElementDaten* m_pElementDaten;
        /// <summary>
        /// Optional predicate; when it is null, SkipElement answers true for every record.
        /// </summary>
        private Filter m_filter;
        /// <summary>
        /// Stamped onto every wrapper this DAO makes. The constructors without a DatenArt argument
        /// set it to 0.
        /// </summary>
        private int m_datenArt;

        public unsafe ReductionReasonElementDao(CElementDaten* pElementDaten, int DatenArt, Filter f)
        {
            m_pElementDaten = pElementDaten;
            m_filter = f;
            m_datenArt = DatenArt;
        }

        public unsafe ReductionReasonElementDao(CElementDaten* pElementDaten, int DatenArt)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = DatenArt;
        }

        public unsafe ReductionReasonElementDao(CElementDaten* pElementDaten)
        {
            m_pElementDaten = pElementDaten;
            m_filter = null;
            m_datenArt = 0;
        }

        public unsafe void Update(IReductionReason element)
        {
            // A null element also fails the as-cast, so null throws the same DataModelError as an
            // implementation that isn't a wrapper.
            ReductionReasonWrapper wrapper = element as ReductionReasonWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot update element: Teacher is not a wrapper type");
            }
            // The element goes to avgd first and the whole list to avgc after it. Every Update
            // follows this order.
            Module1.avgd((CElement*)((ReductionReasonNativeWrapper)wrapper).NativeObject);
            Module1.avgc(m_pElementDaten);
        }

        public virtual unsafe void Delete(IReductionReason element)
        {
            ReductionReasonWrapper wrapper = element as ReductionReasonWrapper;
            if (wrapper == null)
            {
                throw new DataModelError("Cannot delete entity: IEntity is not a wrapper type");
            }
            // A negative result from avge means failure; zero or more counts as deleted. Unlike
            // Update, no list-level call follows.
            if (Module1.avge((CElement*)((ReductionReasonNativeWrapper)wrapper).NativeObject, 1) < 0)
            {
                throw new DataModelError("Cannot delete entity");
            }
        }

        public int DatenArt
        {
            get { return m_datenArt; }
        }

        /// <summary>
        /// GetAll and GetByName hand NativeElementList the same predicate and the same wrapper
        /// factory.
        /// </summary>
        public unsafe IReadOnlyList<IReductionReason> GetAll() => NativeElementList.GetAll(m_pElementDaten, p => SkipElement((CReduktionsGrund*)p), p => (IReductionReason)new ReductionReasonWrapper((CReduktionsGrund*)p, m_datenArt));

        public unsafe IReductionReason GetByName(string name) => NativeElementList.GetByName(m_pElementDaten, name, p => SkipElement((CReduktionsGrund*)p), p => (IReductionReason)new ReductionReasonWrapper((CReduktionsGrund*)p, m_datenArt));

        /// <summary>
        /// Passes sizeof(CReduktionsGrund) so that the new native record gets the full struct size.
        /// The Filter is not consulted, so the new record is wrapped whatever the Filter would say.
        /// </summary>
        public unsafe IReductionReason Create(string name) => new ReductionReasonWrapper((CReduktionsGrund*)NativeElementList.Create(m_pElementDaten, sizeof(CReduktionsGrund), name), m_datenArt);

        /// <summary>
        /// Serves as the predicate given to NativeElementList. With no filter it returns true, the
        /// same answer as the p =&gt; true used by RoomWrapperDao.
        /// </summary>
        private unsafe bool SkipElement(CReduktionsGrund* pElement)
        {
            if (m_filter != null)
            {
                return m_filter(pElement);
            }
            return true;
        }

        /// <summary>
        /// Receives the record already cast from the list's element pointer to CReduktionsGrund*.
        /// </summary>
        public unsafe delegate bool Filter(CReduktionsGrund* pElement);
    }
}
