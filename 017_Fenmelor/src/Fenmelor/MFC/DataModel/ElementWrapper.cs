/*
 * Exposes a native element record as an IElement by reading and writing fixed byte offsets from
 * the pointer kept in NativeBackedObject. Both colors share one flag bit in the byte at 0x68: the
 * getters return null while it is clear, and each setter keeps that bit and the other color in
 * step. Printable and Marked read further bits of the same byte.
 */
namespace Fenmelor.MFC.DataModel
{
    using System;
    using System.Runtime.InteropServices;
    using ATL;

    public unsafe class ElementWrapper : Fenmelor.Util.NativeBackedObject, Fenmelor.Model.Administration.IElement
    {
        private int m_hashCode;

        /// <summary>
        /// AutoDelete is passed as 0, so disposing this wrapper never deletes the native record,
        /// and DatenArt fixes which data source IsValid checks.
        /// </summary>
        public ElementWrapper(CAbsenzGrund* pElement, int DatenArt)
            : base(pElement, 0, DatenArt)
        {
            this.m_hashCode = -1;
        }

        public virtual int Id
        {
            get
            {
                return *(int*)((IntPtr)base.NativeObject + 0x80);
            }
            set
            {
                *(int*)((IntPtr)base.NativeObject + 0x80) = value;
            }
        }

        [System.Runtime.Serialization.DataMember]
        public virtual string Name
        {
            get
            {
                return Fenmelor.Util.NetUtils.ConvertCStringToManaged((CStringW*)((IntPtr)base.NativeObject + 4));
            }
        }

        public virtual string LongName
        {
            get
            {
                return Fenmelor.Util.NetUtils.ConvertCStringToManaged((CStringW*)((IntPtr)base.NativeObject + 8));
            }
        }

        public virtual System.Nullable<System.Drawing.Color> BackColor
        {
            get
            {
                if ((*(byte*)((IntPtr)base.NativeObject + 0x68) & 1) != 0)
                {
                    return new global::System.Drawing.Color?(Fenmelor.Util.NetUtils.ConvertColor(*(uint*)((IntPtr)base.NativeObject + 140)));
                }
                return null;
            }
            // A color set while the flag bit is clear turns the bit on and seeds the fore color
            // with the value at pBildsirm + 0x124, so ForeColor then reads a defined value. Null
            // resets the back color to the value at pBildsirm + 0x128 and clears the bit only when
            // the fore color already equals its 0x124 value, so a custom fore color keeps both
            // colors readable.
            set
            {
                if (value.HasValue)
                {
                    *(int*)((IntPtr)base.NativeObject + 140) = (int)Fenmelor.Util.NetUtils.ConvertColor(value.Value);
                    if ((*(byte*)((IntPtr)base.NativeObject + 0x68) & 1) == 0)
                    {
                        *(sbyte*)((IntPtr)base.NativeObject + 0x68) |= 1;
                        *(int*)((IntPtr)base.NativeObject + 0x88) = *(int*)((IntPtr)Module1.pBildsirm + 0x124);
                    }
                    return;
                }
                *(int*)((IntPtr)base.NativeObject + 140) = *(int*)((IntPtr)Module1.pBildsirm + 0x128);
                if (*(int*)((IntPtr)base.NativeObject + 0x88) == *(int*)((IntPtr)Module1.pBildsirm + 0x124))
                {
                    *(byte*)((IntPtr)base.NativeObject + 0x68) = (byte)(*(byte*)((IntPtr)base.NativeObject + 0x68) & 0xfe);
                }
            }
        }

        public virtual System.Nullable<System.Drawing.Color> ForeColor
        {
            get
            {
                if ((*(byte*)((IntPtr)base.NativeObject + 0x68) & 1) != 0)
                {
                    return new global::System.Drawing.Color?(Fenmelor.Util.NetUtils.ConvertColor(*(uint*)((IntPtr)base.NativeObject + 136)));
                }
                return null;
            }
            // Mirror of the BackColor setter with the roles swapped: a first color seeds the back
            // color from pBildsirm + 0x128, and null clears the bit only if the back color sits at
            // that value.
            set
            {
                if (value.HasValue)
                {
                    *(int*)((IntPtr)base.NativeObject + 136) = (int)Fenmelor.Util.NetUtils.ConvertColor(value.Value);
                    if ((*(byte*)((IntPtr)base.NativeObject + 0x68) & 1) == 0)
                    {
                        *(sbyte*)((IntPtr)base.NativeObject + 0x68) |= 1;
                        *(int*)((IntPtr)base.NativeObject + 140) = *(int*)((IntPtr)Module1.pBildsirm + 0x128);
                    }
                    return;
                }
                *(int*)((IntPtr)base.NativeObject + 136) = *(int*)((IntPtr)Module1.pBildsirm + 0x124);
                if (*(int*)((IntPtr)base.NativeObject + 140) == *(int*)((IntPtr)Module1.pBildsirm + 0x128))
                {
                    *(byte*)((IntPtr)base.NativeObject + 0x68) = (byte)(*(byte*)((IntPtr)base.NativeObject + 0x68) & 0xfe);
                }
            }
        }

        public virtual int SortKey
        {
            get
            {
                // The byte at 0x90 is passed as a character to GetElementDaten for DatenArt 0, and
                // offset 4 of that result goes with this record to Module1.wrz, which yields the
                // key.
                return Module1.wrz((NativeFormat*)((IntPtr)Module1.GetElementDaten((char)*(sbyte*)((IntPtr)base.NativeObject + 0x90), 0) + 4), (CElement*)base.NativeObject);
            }
        }

        public virtual bool Printable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // True when bit 3 (0x08) of the flag byte is clear: flags 0x09 give false, flags
                // 0x01 give true.
                return (((((byte)~*(byte*)((IntPtr)base.NativeObject + 0x68)) >> 3) & 1) != 0);
            }
        }

        public virtual bool Marked
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // True when bit 4 (0x10) is set, e.g. flags 0x11 give true and 0x01 give false.
                return ((((((byte)*(byte*)((IntPtr)base.NativeObject + 0x68)) & 0x10) >> 4) & 1) != 0);
            }
        }

        public override string ToString()
        {
            // Names A and B yield "A (B)".
            return string.Format("{0} ({1})", this.Name, this.LongName);
        }
    }
}
