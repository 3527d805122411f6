/*
 * Presents one time-of-day part of a native unspecific day request. The time of day and weight
 * come from the caller, while the count is a 3-bit field in the first int of the native object,
 * chosen by time of day. Equality and hashing combine time of day, weight and count, so wrappers
 * over different native objects with the same values are equal.
 */
using System.Runtime.InteropServices;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Timetabling;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel 
{
    public unsafe class TTUnspecificTimeOfDayRequestWrapper : UnspecificTimeNativeWrapper, Model.Timetabling.ITTUnspecificTimeOfDayRequest
    {
        private TimeOfDay m_timeOfDay;
        private TimeRequestWeight m_weight;

        public TTUnspecificTimeOfDayRequestWrapper(CTagWuUnbestimmt* pTagWuUnbestimmt, TimeOfDay timeOfDay, TimeRequestWeight weight, int DatenArt)
            : base(pTagWuUnbestimmt, 0, DatenArt)
        {
            m_timeOfDay = timeOfDay;
            m_weight = weight;
        }

        public virtual TimeOfDay TimeOfDay => m_timeOfDay;

        public virtual int Count 
        { 
            get
            {
                int count = 0;
                // Value 2 reads bits 0-2, 3 reads bits 3-5, 1 reads bits 6-8 and 4 reads bits
                // 9-11, so each count is 0 to 7. Any other value gives 0. Example: the int 0xA5
                // with value 3 gives (0xA5 & 0x38) >> 3 = 0x20 >> 3 = 4.
                switch ((int)m_timeOfDay) 
                { 
                    case 1: 
                        count = ((*(int*)NativeObject & 0x1C0) >> 6); 
                        break; 
                    case 2: 
                        count = ((*(int*)NativeObject & 0x07)); 
                        break; 
                    case 3: 
                        count = ((*(int*)NativeObject & 0x38) >> 3); 
                        break; 
                    case 4: 
                        count = ((*(int*)NativeObject & 0xE00) >> 9); 
                        break; 
                } 
                return count;
            }
        }

        public virtual TimeRequestWeight Weight => m_weight;

        public virtual bool Valid => IsValid();

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj) 
        {
            Model.Timetabling.ITTUnspecificTimeOfDayRequest req = obj as Model.Timetabling.ITTUnspecificTimeOfDayRequest;

            if (req != null)
            {
                if (req.TimeOfDay.Equals(TimeOfDay) 
                    && req.Weight.Equals(Weight) 
                    && req.Count.Equals(Count))
                {
                    return true;
                }
            }
            
            return false;
        }

        public override int GetHashCode()
        {
            int hashCodeHelper = TimeOfDay.GetHashCode() ^ Weight.GetHashCode();
            return Count ^ hashCodeHelper;
        }

        public override string ToString()
        {
            return string.Format("Time of Day: {0}, Weight: {1}, Count: {2}", TimeOfDay, Weight, Count);
        }
    }
}
