/*
 * Presents a native unspecific slot request as a timetabling request, reading its slot range,
 * count and weight from the first four bytes of the native object. Equality and hashing use only
 * the range and weight, so two requests that differ only in Count are equal.
 */
using System.Runtime.InteropServices;
using Fenmelor.FrameworkExtensions.Range;
using Fenmelor.Model.Timetabling;

namespace Fenmelor.MFC.DataModel 
{
    public unsafe class TTUnspecificSlotTimeRequestWrapper : Fenmelor.Util.UnspecificSlotNativeWrapper, Model.Timetabling.ITTUnspecificSlotTimeRequest
    {
        /// <summary>
        /// Byte 0 is the range start and byte 1 the end. For example, bytes 2 and 5 give slots 2 to
        /// 5, and both values lie in 0 to 255.
        /// </summary>
        public virtual IntegerRange SlotOfDayRange => new IntegerRange(*(byte*)NativeObject, *((byte*)NativeObject + 1));
        public virtual int Count => *((byte*)NativeObject + 2);
        /// <summary>
        /// Byte 3 holds the weight code, turned into a TimeRequestWeight by NetUtils.
        /// </summary>
        public virtual TimeRequestWeight Weight => Util.NetUtils.ConvertTimeRequestWeight(*((byte*)NativeObject + 3));

        public virtual bool Valid => IsValid();

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj) 
        {
            Model.Timetabling.ITTUnspecificSlotTimeRequest req = obj as Model.Timetabling.ITTUnspecificSlotTimeRequest;
            
            if (req != null)
            {
                if (req.SlotOfDayRange.Equals(SlotOfDayRange) 
                    && req.Weight.Equals(Weight))
                {
                    return true;
                }
            }		
            
            return false;
        }

        public override int GetHashCode()
        {
            return Weight.GetHashCode() ^ SlotOfDayRange.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("Slot range: {0} - {1}, Weight: {2}, Count: {3}", SlotOfDayRange.Start, SlotOfDayRange.End, Weight, this.Count);
        }
        
        /// <summary>
        /// AutoDelete is 0, so disposing leaves the native request alone.
        /// </summary>
        public TTUnspecificSlotTimeRequestWrapper(CStuWuUnbestimmt* pStuWuUnbestimmt, int DatenArt) : base (pStuWuUnbestimmt, 0, DatenArt) { }
    }
}
