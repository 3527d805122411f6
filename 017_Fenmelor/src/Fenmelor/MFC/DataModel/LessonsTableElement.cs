/*
 * Exposes a native CStTafel record to managed code as an IElement, reading and writing its fields
 * through the pointer kept by LessonsTableNativeHolder. Name and LongName are converted from
 * native wide CStrings on every read, so nothing is cached and changes in native memory show up at
 * once. Back and fore colors share bit 1 of m_bFlags, which marks custom colors: setting either
 * color turns the bit on and fills the other with the screen default, and clearing a color drops
 * the bit only once both equal the defaults. Printable and Marked read further bits of the same
 * flags byte.
 */
using System.Drawing;
using System.Runtime.Serialization;
using Fenmelor.Model.Administration;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Represents managed element wrapper for the class CStTafel.
    /// </summary>
    public class LessonsTableElement :
        LessonsTableNativeHolder,
        IElement
    {
        private int m_hashCode = -1;

        //
        // CONSTRUCTOR
        //

        public unsafe LessonsTableElement(CStTafel* pElement, int DatenArt)
            : base(pElement, 0, DatenArt)
        {
        }

        //
        // Properties
        //

        public virtual unsafe int Id
        {
            get
            {
                // Reads the native number straight through the pointer; no IsValid check is made,
                // so the native object must still exist.
                return NativeObject->m_iNummer;
            }
            set
            {
                NativeObject->m_iNummer = value;
            }
        }

        [DataMember]
        public virtual unsafe string Name
        {
            get
            {
                // The name field is reinterpreted as an ATL wide CString and converted anew on
                // each access.
                return NetUtils.ConvertCStringToManaged((ATL.CStringW*)&NativeObject->m_strName);
            }
        }

        public virtual unsafe string LongName
        {
            get
            {
                return NetUtils.ConvertCStringToManaged((ATL.CStringW*)&NativeObject->m_strLongName);
            }
        }

        public virtual unsafe Color? BackColor
        {
            get
            {
                // Returns null unless flag bit 1 is set; otherwise the native color value is
                // converted to a System.Drawing.Color.
                return (NativeObject->m_bFlags & 1) != 0 ? NetUtils.ConvertColor((uint)NativeObject->m_clrBackColor) : (Color?)null;
            }
            set
            {
                if (value != null)
                {
                    NativeObject->m_clrBackColor = NetUtils.ConvertColor(value.Value);

                    // The first custom color also sets the fore color to the screen default so the
                    // pair stays consistent; e.g. setting red on an uncolored table yields red on
                    // the default fore color.
                    if ((NativeObject->m_bFlags & 1) == 0)
                    {
                        NativeObject->m_bFlags |= 1;
                        NativeObject->m_clrForeColor = Module1.pBildsirm->m_clrDefaultFore;
                    }
                }
                else
                {
                    // Resetting the back color to the default keeps the flag while a custom fore
                    // color remains; only when the fore color also equals the default is bit 1
                    // cleared, after which both getters return null.
                    NativeObject->m_clrBackColor = Module1.pBildsirm->m_clrDefaultBack;

                    if (NativeObject->m_clrForeColor == Module1.pBildsirm->m_clrDefaultFore)
                        NativeObject->m_bFlags &= 0xFE;
                }
            }
        }

        public virtual unsafe Color? ForeColor
        {
            get
            {
                return (NativeObject->m_bFlags & 1) != 0 ? NetUtils.ConvertColor((uint)NativeObject->m_clrForeColor) : (Color?)null;
            }
            set
            {
                if (value != null)
                {
                    NativeObject->m_clrForeColor = NetUtils.ConvertColor(value.Value);

                    // Same pairing as BackColor, mirrored: the first custom fore color puts the
                    // default into the back color.
                    if ((NativeObject->m_bFlags & 1) == 0)
                    {
                        NativeObject->m_bFlags |= 1;
                        NativeObject->m_clrBackColor = Module1.pBildsirm->m_clrDefaultBack;
                    }
                }
                else
                {
                    NativeObject->m_clrForeColor = Module1.pBildsirm->m_clrDefaultFore;

                    // Mask 0xFE clears only bit 1, leaving Printable and Marked untouched.
                    if (NativeObject->m_clrBackColor == Module1.pBildsirm->m_clrDefaultBack)
                        NativeObject->m_bFlags &= 0xFE;
                }
            }
        }

        public virtual unsafe int SortKey
        {
            get
            {
                // Fetches the element data for this element's type and hands the record at byte
                // offset 4 of it, with this element, to wrz, which returns the key.
                byte* pElementDaten = (byte*)Module1.GetElementDaten((char)NativeObject->m_cElementType, 0);

                return Module1.wrz((NativeFormat*)(pElementDaten + 4), (CElement*)NativeObject);
            }
        }

        public virtual unsafe bool Printable
        {
            get
            {
                // A cleared bit 8 means printable, so a fresh flags byte of zero reads as
                // printable.
                return (NativeObject->m_bFlags & 8) == 0;
            }
        }

        public virtual unsafe bool Marked
        {
            get
            {
                // Bit 0x10 set means marked.
                return (NativeObject->m_bFlags & 0x10) != 0;
            }
        }

        //
        // Methods
        //

        public override string ToString()
        {
            // Formats as the name followed by the long name in parentheses.
            return string.Format("{0} ({1})", Name, LongName);
        }
    }
}
