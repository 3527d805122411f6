/*
 * Represents one time request for a single slot of a time grid. The week number, grid index and
 * weight are held in managed fields, and only validity comes from the wrapped CStuWuns. Slot is
 * looked up afresh on each read and drives Equals and ToString. The base gets an auto-delete flag
 * of 0, so the native record is not deleted by this wrapper.
 */
using System;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using ATL;
using Fenmelor.Util;
using System.Runtime.InteropServices;
 
namespace Fenmelor.MFC.DataModel
{
    public partial class TTSlotTimeRequestWrapper : StuWunsNativeWrapper, ITTSlotTimeRequest
    {
        private int m_wst;
        private int m_nrZeit;
        private TimeRequestWeight m_weight;

        /// <summary>
        /// A request of the weight for the slot of the week (1-based) of the time grid (its index).
        /// </summary>
        public unsafe TTSlotTimeRequestWrapper(CStuWuns* pStuWuns, int wst, int nrZeit, TimeRequestWeight weight, int DatenArt)
            : base(pStuWuns, 0, DatenArt)
        {
            m_wst = wst;
            m_nrZeit = nrZeit;
            m_weight = weight;
        }

        public virtual TimeRequestWeight Weight => m_weight;

        public virtual TTTimeGridSlot Slot
        {
            get
            {
                unsafe
                {
                    // m_wst is 1-based, so week 1 is passed on as index 0 for grid m_nrZeit.
                    return NetUtils.ConvertJeStw(Module1.avne(Module1.pZeiten, this.m_nrZeit, this.m_wst - 1, 0));
                }
            }
        }

        public virtual bool Valid
        {
            get
            {
                return IsValid();
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        { 
            ITTSlotTimeRequest obj2 = obj as ITTSlotTimeRequest;
            // Equality compares slot and weight, replacing the native-address comparison of the
            // base class.
            if ((obj2 != null) && (obj2.Slot.Equals(this.Slot) && ((TimeRequestWeight)obj2.Weight).Equals(this.Weight)))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash mixes the weight with the stored week number and grid index rather than
            // with the looked-up slot.
            return (((TimeRequestWeight)this.Weight).GetHashCode() ^ this.m_wst) ^ this.m_nrZeit;
        }

        public override string ToString()
        {
            TTTimeGridSlot timeRequest = this.Slot;
            // SlotOfDay appears twice, once after the start day and once after the end day.
            return string.Format("{0}-{1} - {2}-{3}, Weight: {4}", new object[] { timeRequest.WeekTime.Start.Day, timeRequest.SlotOfDay, timeRequest.WeekTime.End.Day, timeRequest.SlotOfDay, this.Weight });
        }
    }
}
