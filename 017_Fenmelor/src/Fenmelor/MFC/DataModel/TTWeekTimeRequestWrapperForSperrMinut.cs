/*
 * Presents a native blocked-time record as a weekly time request whose weight is fixed at
 * construction. The day and the start and end times are read as shorts at offsets 4, 6 and 8 of
 * the wrapped CSperrMinut. The time-grid index m_nrZeit is needed only in TimeOfDay, to compare
 * the range against a boundary of that day. Equality and hashing use WeekTime and Weight instead
 * of the base's native address.
 */
using System;
using System.Linq;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using ATL;
using Fenmelor.Util;
using System.Runtime.InteropServices;
 
namespace Fenmelor.MFC.DataModel
{
    public partial class TTWeekTimeRequestWrapperForSperrMinut : SperrMinutNativeWrapper, ITTWeekTimeRequest
    {
        public virtual unsafe WeekTimeRange WeekTime
        {
            get
            {
                // Start and end day both come from the short at offset 4, so the range stays
                // within one day; the times at offsets 6 and 8 go through GetZeitHHMM first.
                return NetUtils.ConvertWeekTimeRange(*(short*)((byte*)NativeObject+4), *(short*)((byte*)NativeObject+4), Module1.GetZeitHHMM(*(short*)((byte*)NativeObject+6)), Module1.GetZeitHHMM(*(short*)((byte*)NativeObject+8)));
            }
        }

        public virtual unsafe TimeOfDay TimeOfDay
        {
            get
            {
                CZeit* zeit = Module1.avkl(this.m_nrZeit);
                JeTag* jeTag = Module1.avof(zeit, *(short*)((byte*)NativeObject + 4));
                // num is a boundary taken from the grid's data for that day, using the byte at
                // offset 52 of the day entry.
                int num = Module1.avoe(zeit, *(short*)((byte*)NativeObject + 4), *((byte*)jeTag + 52));

                // A start at or before the boundary gives BeforeSchool when the end lies past it
                // and AfterSchool otherwise; a later start gives AfterLastClassHour. For example,
                // start 5, end 9 and boundary 8 give BeforeSchool.
                if ((*(short*)((byte*)NativeObject + 6)) <= num)
                {
                    return ((*(short*)((byte*)NativeObject + 8)) > num) ? TimeOfDay.BeforeSchool : TimeOfDay.AfterSchool;
                }
                return TimeOfDay.AfterLastClassHour;
            }
        }

        private Fenmelor.Model.Timetabling.TimeRequestWeight m_weight;

        private int m_nrZeit;

        /// <summary>
        /// A blocked time of the weight in the time grid (its index).
        /// </summary>
        public unsafe TTWeekTimeRequestWrapperForSperrMinut(CSperrMinut* pSperrMinut, int nrZeit, Fenmelor.Model.Timetabling.TimeRequestWeight weight, int DatenArt)
            : base(pSperrMinut, 0, DatenArt)
        {
            m_nrZeit = nrZeit;
            m_weight = weight;
        }

        public virtual Fenmelor.Model.Timetabling.TimeRequestWeight Weight
        {
            get { return m_weight; }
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
            ITTWeekTimeRequest timeRequest = obj as ITTWeekTimeRequest;
            if ((timeRequest != null) && ((this.WeekTime).Equals(timeRequest.WeekTime) && ((TimeRequestWeight)timeRequest.Weight).Equals(this.Weight)))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // XOR of the weight and week-time hashes makes requests that Equals treats as equal
            // hash alike.
            return (((Fenmelor.Model.Timetabling.TimeRequestWeight)this.Weight).GetHashCode() ^ this.WeekTime.GetHashCode());
        }

        public override string ToString()
        {
            return string.Concat(new object[] { this.WeekTime, ", Weight: ", this.Weight, ", Time of day: ", this.TimeOfDay });
        }
    }
}
