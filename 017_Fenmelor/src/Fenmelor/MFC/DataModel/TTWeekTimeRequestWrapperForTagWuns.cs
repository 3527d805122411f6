/*
 * Turns one day's entry of a native day-request record into a weekly time request. Three 3-bit
 * fields of the wrapped CTagWuJeTag decide both TimeOfDay and Weight: bits 3–5 of byte 2, bits 3–5
 * of byte 1, and bits 0–2 of byte 2. TimeOfDay in turn picks which boundaries of day m_Tag, taken
 * from time grid m_nrZeit, form WeekTime. Valid requires at least one field to be set, and Equals
 * and hashing use WeekTime and Weight.
 */
using System;
using System.Linq;
using NodaTime;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using ATL;
using Fenmelor.Util;
using System.Runtime.InteropServices;
 
namespace Fenmelor.MFC.DataModel
{
    public partial class TTWeekTimeRequestWrapperForTagWuns : TagWuJeTagNativeWrapper, ITTWeekTimeRequest
    {
        private int m_Tag;
        private int m_nrZeit;

        /// <summary>
        /// The request of a day (its index) in the time grid (its index).
        /// </summary>
        public unsafe TTWeekTimeRequestWrapperForTagWuns(CTagWuJeTag* pTagWuns, int tag, int nrZeit, int DatenArt)
            : base(pTagWuns, 0, DatenArt)
        {
            m_Tag = tag;
            m_nrZeit = nrZeit;
        }

        public virtual unsafe WeekTimeRange WeekTime
        {
            get
            {
                CZeit* zeit = Module1.avkl(this.m_nrZeit);
                JeTag* jeTag = Module1.avof(zeit, this.m_Tag);
                int num = 0;
                int num2 = 0;
                // Each case reads two bytes of the day entry and passes them to the grid lookups;
                // num2 becomes the start and num the end, both as HHMM integers.
                switch (this.TimeOfDay)
                {
                    case TimeOfDay.BeforeSchool:
                        num2 = Module1.avod(zeit, this.m_Tag, *((byte*)jeTag + 48));
                        num = Module1.avoe(zeit, this.m_Tag, *((byte*)jeTag + 49));
                        break;

                    case TimeOfDay.AfterSchool:
                        num2 = Module1.avod(zeit, this.m_Tag, *((byte*)jeTag + 51));
                        num = Module1.avoe(zeit, this.m_Tag, *((byte*)jeTag + 52));
                        break;

                    case TimeOfDay.AfterLastClassHour:
                        num2 = Module1.avod(zeit, this.m_Tag, *((byte*)jeTag + 54));
                        num = Module1.avoe(zeit, this.m_Tag, *((byte*)jeTag + 55));
                        break;
                }
                // HHMM values are split into hours and minutes: 1345 gives hour 13 and minute 1345
                // - 1300 = 45.
                int num5 = num / 100;
                int num6 = num2 / 100;
                // m_Tag is cast straight to IsoDayOfWeek, so it must follow that enum's numbering;
                // start and end fall on the same day.
                return new WeekTimeRange((IsoDayOfWeek)this.m_Tag, num6, num2 - (num6 * 100), (IsoDayOfWeek)this.m_Tag, num5, num - ((num5) * 100));

            }
        }

        public virtual unsafe TimeOfDay TimeOfDay
        {
            get
            {
                // A nonzero field in bits 3–5 of byte 2 takes precedence and gives BeforeSchool.
                if (((*(byte*)((byte*)NativeObject+2)) & 0x38) == 0)
                {
                    // When bits 3–5 of byte 1 and bits 0–2 of byte 2 are both set, this test fails
                    // and the result is also BeforeSchool.
                    if ((((*(byte*)((byte*)NativeObject+1)) & 0x38) == 0) || (((*(byte*)((byte*)NativeObject+2)) & 7) == 0))
                    {
                        // Only byte 1's field set gives AfterSchool, and only byte 2's low field
                        // set gives AfterLastClassHour; with no field set the result falls back to
                        // BeforeSchool.
                        if (((*(byte*)((byte*)NativeObject+1)) & 0x38) != 0)
                        {
                            return TimeOfDay.AfterSchool;
                        }
                        if (((*(byte*)((byte*)NativeObject+2)) & 7) == 0)
                        {
                            return TimeOfDay.BeforeSchool;
                        }
                        return TimeOfDay.AfterLastClassHour;
                    }
                }
                return TimeOfDay.BeforeSchool;
            }
        }

        public virtual unsafe Fenmelor.Model.Timetabling.TimeRequestWeight Weight
        {
            get
            {
                // The checks follow the same order as TimeOfDay, so the weight comes from the
                // field that chose the time of day.
                if (((*(byte*)((byte*)NativeObject+2)) & 0x38) != 0)
                {
                    return NetUtils.ConvertTimeRequestWeight(((*(byte*)((byte*)NativeObject+2)) >> 3) & 7);
                }
                // With both fields set the smaller one is used: byte 1 = 0x18 (field 3) and byte 2
                // = 0x02 (field 2) give a weight converted from 2.
                if ((((*(byte*)((byte*)NativeObject+1)) & 0x38) != 0) && (((*(byte*)((byte*)NativeObject+2)) & 7) != 0))
                {
                    int first = ((*(byte*)((byte*)NativeObject+1)) & 0x38) >> 3;
                    int second = (*(byte*)((byte*)NativeObject+2)) & 7;
                    return NetUtils.ConvertTimeRequestWeight((first < second) ? first : second);
                }
                if (((*(byte*)((byte*)NativeObject+1)) & 0x38) != 0)
                {
                    return NetUtils.ConvertTimeRequestWeight(((*(byte*)((byte*)NativeObject+1)) >> 3) & 7);
                }
                if (((*(byte*)((byte*)NativeObject+2)) & 7) != 0)
                {
                    return NetUtils.ConvertTimeRequestWeight((*(byte*)((byte*)NativeObject+2)) & 7);
                }
                // With no field set the weight is Neutral, and Valid reports such an entry as
                // invalid.
                return Fenmelor.Model.Timetabling.TimeRequestWeight.Neutral;
            }
        }



        public virtual unsafe bool Valid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Besides the base checks on pointer and data source, at least one of the three
                // fields must be nonzero.
                if (IsValid() && ((((*(byte*)((byte*)NativeObject+2)) & 0x38) != 0) || (((*(byte*)((byte*)NativeObject+1)) & 0x38) != 0) || (((*(byte*)((byte*)NativeObject+2)) & 7) != 0)))
                {
                    return true;
                }
                return false;
            }
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        { 
            ITTWeekTimeRequest rq = obj as ITTWeekTimeRequest;
            if ((rq != null) && ((this.WeekTime).Equals(rq.WeekTime) && ((TimeRequestWeight)rq.Weight).Equals(this.Weight)))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return (((TimeRequestWeight)this.Weight).GetHashCode() ^ this.WeekTime.GetHashCode());
        }

        public override string ToString()
        {
            return string.Concat(new object[] { this.WeekTime, ", Weight: ", this.Weight, ", Time of day: ", this.TimeOfDay });
        }
    }
}
