/*
 * Wraps a native record as a managed element by reading and writing fields at fixed byte offsets
 * from the native pointer held by the base handle. The name, long name and id come straight from
 * those offsets. Both colours share one flag bit that says whether custom colours are set. Each
 * colour setter keeps the other colour consistent, using the defaults stored in the object that
 * Module1.pBildsirm points to. The remaining flag bits give the printable and marked states.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using ATL;
using System.Security.Cryptography;
using System.Reactive.Linq;
using System.Runtime.Serialization;

using Fenmelor.FrameworkExtensions;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Passes 0 as the auto-delete value, so disposing an instance frees the native record only if
    /// AutoDelete is later set to a nonzero value.
    /// </summary>
    public unsafe class DataElement : StudentGroupNativeHandle, IElement
	{
		private const int NameOffset = 4;
		private const int LongNameOffset = 8;
		/// <summary>
		/// The byte at this offset holds bit flags: bit 0 means custom colours are set, bit 3 clear
		/// means printable, and bit 4 means marked.
		/// </summary>
		private const int FlagsOffset = 104;
		private const int IdOffset = 128;
		private const int ForeColorOffset = 136;
		private const int BackColorOffset = 140;
		private const int ElementTypeOffset = 144;
		private const int DefaultForeColorOffset = 292;
		private const int DefaultBackColorOffset = 296;
		private const int SortDescriptionOffset = 4;

		public DataElement(CSulergruppe* pElement, int DatenArt)
        : base(pElement, 0, DatenArt)
		{
		}

		public virtual int Id
		{
            get
            {
                // Reads and writes the native memory directly, so the setter changes the record
                // that native code sees.
                return *(int*)((byte*)NativeObject + IdOffset);
            }
            set
            {
                *(int*)((byte*)NativeObject + IdOffset) = value;
            }
        }

        [DataMember]
        public virtual string Name
		{
            get
            {
                // Converts the native wide string stored at NameOffset into a managed string on
                // each read.
                return NetUtils.ConvertCStringToManaged((CStringW*)((byte*)NativeObject + NameOffset));
            }
        }

		public virtual string LongName => NetUtils.ConvertCStringToManaged((CStringW*)((byte*)NativeObject + LongNameOffset));

        public virtual Color? BackColor
		{
            get
            {
                // The getter returns null when flag bit 0 is clear, even if a colour value is
                // still stored.
                if ((*((byte*)NativeObject + FlagsOffset) & 1) != 0)
                {
                    return NetUtils.ConvertColor((uint)*(int*)((byte*)NativeObject + BackColorOffset));
                }
                else
                {
                    return default;
                }
            }
            set
            {
                byte* flags = (byte*)NativeObject + FlagsOffset;
                Color color;
                if (value.HasValue)
                {
                    color = value.Value;
                    *(int*)((byte*)NativeObject + BackColorOffset) = (int)NetUtils.ConvertColor(color);
                    // Setting the first custom colour also resets the fore colour to the global
                    // default, so the other colour is never left holding an old value once the
                    // flag turns on.
                    if ((*flags & 1) == 0)
                    {
                        *flags = (byte)(*flags | 1);
                        *(int*)((byte*)NativeObject + ForeColorOffset) = *(int*)((byte*)Module1.pBildsirm + DefaultForeColorOffset);
                    }
                }
                else
                {
                    *(int*)((byte*)NativeObject + BackColorOffset) = *(int*)((byte*)Module1.pBildsirm + DefaultBackColorOffset);
                    // Flag bit 0 is cleared only when the other colour is also back at its
                    // default, so clearing one colour keeps the pair custom while the other still
                    // differs.
                    if (*(int*)((byte*)NativeObject + ForeColorOffset) == *(int*)((byte*)Module1.pBildsirm + DefaultForeColorOffset))
                    {
                        *flags = (byte)(*flags & 0xFE);
                    }
                }
            }
        }
		public virtual Color? ForeColor
		{
			get
            {
                if ((*((byte*)NativeObject + FlagsOffset) & 1) != 0)
                {
                    return new Color?(NetUtils.ConvertColor((uint)*(int*)((byte*)NativeObject + ForeColorOffset)));
                }
                else
                {
                    return default;
                }
            }
            set
            {
                byte* flags = (byte*)NativeObject + FlagsOffset;
                Color color;
                if (value.HasValue)
                {
                    color = value.Value;
                    *(int*)((byte*)NativeObject + ForeColorOffset) = (int)NetUtils.ConvertColor(color);
                    // Mirrors BackColor: turning the flag on also resets the back colour to the
                    // global default.
                    if ((*flags & 1) == 0)
                    {
                        *flags = (byte)(*flags | 1);
                        *(int*)((byte*)NativeObject + BackColorOffset) = *(int*)((byte*)Module1.pBildsirm + DefaultBackColorOffset);
                    }
                }
                else
                {
                    *(int*)((byte*)NativeObject + ForeColorOffset) = *(int*)((byte*)Module1.pBildsirm + DefaultForeColorOffset);
                    // Flag bit 0 is cleared only if the back colour already equals its default.
                    if (*(int*)((byte*)NativeObject + BackColorOffset) == *(int*)((byte*)Module1.pBildsirm + DefaultBackColorOffset))
                    {
                        *flags = (byte)(*flags & 0xFE);
                    }
                }
            }
        }
		/// <summary>
		/// Reads the element-type byte, looks up that type's data through Module1.GetElementDaten,
		/// and passes the format found at SortDescriptionOffset, together with this record, to
		/// Module1.wrz.
		/// </summary>
		public virtual int SortKey => Module1.wrz((NativeFormat*)((byte*)Module1.GetElementDaten((char)*(sbyte*)((byte*)NativeObject + ElementTypeOffset), 0) + SortDescriptionOffset), (CElement*)NativeObject);

        /// <summary>
        /// Printable is true when bit 3 is clear. For example, flags 0x08 invert to 0xF7, shifting
        /// right by 3 gives 0x1E, and its low bit is 0, so the result is false.
        /// </summary>
        public virtual bool Printable => (((byte)~*((byte*)NativeObject + FlagsOffset) >> 3) & 1) != 0;

        /// <summary>
        /// Masks bit 4 (value 16); for example, flags 0x10 give true and flags 0x0F give false.
        /// </summary>
        public virtual bool Marked => ((*((byte*)NativeObject + FlagsOffset) & 16) >> 4) != 0;

        public override string ToString()
		{
			// Produces text such as "Name (LongName)" by reading both native strings.
			return string.Format("{0} ({1})", Name, LongName);
		}
	}
}
