/*
 * Wraps a native reduction reason for both reduction-reason interfaces. CreateReductionReason
 * fetches the wrapper from ReductionReasonWrapperStore and attaches the caller's context to it.
 * Validity comes from the base IsValid check, and equality by Name replaces the base class's
 * address comparison.
 */
using System;
using Fenmelor.Model.Administration;
using Fenmelor.Util;
using Fenmelor.Model.Timetabling;


namespace Fenmelor.MFC.DataModel
{
    public unsafe class ReductionReasonWrapper : ReductionReasonElement, IReductionReason, Fenmelor.DataModel.IReductionReason
    {
        public static ReductionReasonWrapper CreateReductionReason(CReduktionsGrund* pReduktionsGrund, Fenmelor.DataModel.IObjectContext pContext)
        {
            ReductionReasonWrapper reason = ReductionReasonWrapperStore.GetInstance().GetWrapper(pReduktionsGrund, 1);
            // The context is set on every call, so a wrapper that the store returns again keeps
            // whichever context was assigned last.
            reason.Context = pContext;
            return reason;
        }

        public virtual bool Valid
        {
            get { return IsValid(); }
        }

        public ReductionReasonWrapper(CReduktionsGrund* pReduktionGrund, int DatenArt) : base(pReduktionGrund, DatenArt)
        {

        }

        /// <summary>
        /// Equal to any IReductionReason with the same case sensitive Name. GetHashCode is derived
        /// from Name, so equal names hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Matches only the unqualified IReductionReason, so an object that implements only
            // Fenmelor.DataModel.IReductionReason is never equal.
            IReductionReason r = obj as IReductionReason;
            if (r != null)
            {
                if (r.Name.Equals(this.Name))
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
