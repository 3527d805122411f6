using System;
using System.Collections.Generic;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions.Collections;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// The parent lesson's members that read what its scheduling unit reads of the same native lesson, and its
    /// couplings: one per line of the lesson.
    /// </summary>
    public partial class BaseLessonWrapper
    {
        public unsafe BaseLessonWrapper(CUnt* pUnt)
            : base(pUnt)
        {
        }

        /// <summary>
        /// The lists are built with the first context given: the lesson hands its context on to its couplings and
        /// resources.
        /// </summary>
        public override IObjectContext Context
        {
            get { return base.Context; }
            set
            {
                base.Context = value;
                if (m_pCouplings == null && value != null)
                {
                    Refresh();
                }
            }
        }

        protected unsafe ISchedulingUnit SchedulingUnit => SchedulingUnitWrapperFactory.GetInstance().GetWrapper(m_pObject);

        public override ITTHorizon Horizon => SchedulingUnit.Horizon;

        public virtual IEnumerable<ScheduleSlot> Slots => SchedulingUnit.Slots;

        public virtual string StatisticalCode
        {
            get { return SchedulingUnit.StatisticalCode; }
            set { SchedulingUnit.StatisticalCode = value; }
        }

        public virtual TimeSpan SchedulableStandardDuration => SchedulingUnit.SchedulableStandardDuration;

        public virtual ISchedulable CreateSchedulable() => SchedulingUnit.CreateSchedulable();

        /// <summary>
        /// A new line of the lesson.
        /// </summary>
        public virtual unsafe ICoupling CreateCoupling()
        {
            CouplingWrapper coupling = CouplingWrapperFactory.GetInstance().GetWrapper(Module1.NewKoppZeile(m_pObject));
            coupling.Context = Context;
            RefreshCouplings();
            return coupling;
        }

        public override unsafe void DestroyNative() => Module1.xak(m_pObject);

        protected unsafe void RefreshCouplings()
        {
            m_pCouplings = new BindingListEx<ICoupling>();
            for (int i = 0; i < m_pObject->KoppZeilen.m_nSize; i++)
            {
                CouplingWrapper coupling = CouplingWrapperFactory.GetInstance().GetWrapper((CKoppZeile*)m_pObject->KoppZeilen[i]);
                coupling.Context = Context;
                m_pCouplings.Add(coupling);
            }
        }
    }
}
