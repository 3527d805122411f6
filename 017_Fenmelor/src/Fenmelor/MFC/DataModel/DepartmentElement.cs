/*
 * Presents a native department record through managed properties; every getter and setter works
 * directly on the NativeObject pointer held by NativeDepartmentHandle, so nothing is cached and
 * each write lands in the native record at once. Bit 0 of imod ties the two colour properties
 * together. Setting either colour sets the bit, and from then on both getters return a value. The
 * bit is cleared only once both colours are back at the values held in Module1.pBildsirm. Bits 3
 * and 4 of imod drive Printable and Marked.
 */
using System;
using Fenmelor.Model.Administration;
using Fenmelor.Util;
using System.Runtime.Serialization;
using System.Drawing;
using Fenmelor.MFC.Services;
using Fenmelor.MFC.DataModel;

namespace Fenmelor.MFC.DataModel
{
    public class DepartmentElement : NativeDepartmentHandle, IElement
    {
        /// <summary>
        /// Reads and writes the record's no field directly; no check against other records is made
        /// on set.
        /// </summary>
        public virtual unsafe int Id
        {
            get
            {
                return NativeObject->no;
            }
            set
            {
                NativeObject->no = value;
            }
        }
        [DataMember()]
        public virtual unsafe string Name
        {
            get
            {
                return NetUtils.ConvertCStringToManaged(&NativeObject->kurz);
            }
        }
        public virtual unsafe string LongName
        {
            get
            {
                return NetUtils.ConvertCStringToManaged(&NativeObject->lang);
            }
        }
        /// <summary>
        /// Returns null whenever bit 0 of imod is clear, whatever hgfarbe currently holds.
        /// </summary>
        public virtual unsafe Color? BackColor
        {
            get
            {
                if ((NativeObject->imod & 1) != 0)
                {
                    return NetUtils.ConvertColor((uint) NativeObject->hgfarbe);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (value != null)
                {
                    NativeObject->hgfarbe = (int) NetUtils.ConvertColor(value.Value);
                    // On the first custom colour the flag is set and vfarbe is seeded from
                    // pBildsirm->farbe, because ForeColor's getter starts returning vfarbe as soon
                    // as the bit is on.
                    if ((NativeObject->imod & 1) == 0)
                    {
                        NativeObject->imod |= 1;
                        NativeObject->vfarbe = Module1.pBildsirm->farbe;
                    }
                }
                else
                {
                    NativeObject->hgfarbe = Module1.pBildsirm->hfarbe;
                    // The flag is cleared only when the foreground is also at its default. With a
                    // custom ForeColor still set, clearing BackColor keeps bit 0, and BackColor
                    // then returns the pBildsirm->hfarbe colour instead of null.
                    if (NativeObject->vfarbe == Module1.pBildsirm->farbe)
                    {
                        NativeObject->imod &= unchecked((ushort) ~1);
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors BackColor on vfarbe with the two defaults swapped; both properties share bit 0
        /// of imod.
        /// </summary>
        public virtual unsafe Color? ForeColor
        {
            get
            {
                if ((NativeObject->imod & 1) != 0)
                {
                    return NetUtils.ConvertColor((uint) NativeObject->vfarbe);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (value != null)
                {
                    NativeObject->vfarbe = (int) NetUtils.ConvertColor(value.Value);
                    if ((NativeObject->imod & 1) == 0)
                    {
                        NativeObject->imod |= 1;
                        NativeObject->hgfarbe = Module1.pBildsirm->hfarbe;
                    }
                }
                else
                {
                    NativeObject->vfarbe = Module1.pBildsirm->farbe;
                    if (NativeObject->hgfarbe == Module1.pBildsirm->hfarbe)
                    {
                        NativeObject->imod &= unchecked((ushort) ~1);
                    }
                }
            }
        }
        public virtual unsafe int SortKey
        {
            get
            {
                // The format handed to wrz begins 4 bytes into the block GetElementDaten returns
                // for this record's Typ; the record itself is passed as a CElement.
                return Module1.wrz((NativeFormat*) ((byte*) Module1.GetElementDaten((char) NativeObject->Typ, 0) + 4), (CElement*) NativeObject);
            }
        }
        public virtual unsafe bool Printable
        {
            get
            {
                // True when bit 3 (value 8) of imod is clear: imod 0x08 gives false, imod 0x11
                // gives true.
                return ((((~NativeObject->imod) >> 3) & 1) != 0) ? true : false;
            }
        }
        public virtual unsafe bool Marked
        {
            get
            {
                // Tests bit 4 (value 16): imod 0x10 gives true, imod 0x0F gives false.
                return ((NativeObject->imod >> 4) & 1) != 0;
            }
        }
        public override string ToString()
        {
            // Produces "short (long)", e.g. Name "A" and LongName "B" give "A (B)".
            return String.Format("{0} ({1})", Name, LongName);
        }

        /// <summary>
        /// Passes 0 as the auto-delete flag, so disposing this wrapper never deletes the native
        /// department.
        /// </summary>
        public unsafe DepartmentElement(NativeDepartment* pElement, int DatenArt)
            : base(pElement, 0, DatenArt)
        {
        }
    }
}
