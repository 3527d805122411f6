/*
 * Exposes a native lesson-sequence record (CUntFolg) through the same property set as the other
 * element wrappers, reading and writing NativeObject from NativeLessonRuleHandle directly. The
 * identifier comes from UpdNafNr. Bit 0 of imod marks custom colours for both BackColor and
 * ForeColor, and each setter keeps that bit consistent with the defaults in Module1.pBildsirm.
 * Bits 3 and 4 of imod give Printable and Marked, and SortKey is computed natively by wrz.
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
    public class SchedulingRuleElement : NativeLessonRuleHandle, IElement
    {
        /// <summary>
        /// Id is backed by UpdNafNr, not by a no field as in the subject and department wrappers.
        /// </summary>
        public virtual unsafe int Id
        {
            get
            {
                return NativeObject->UpdNafNr;
            }
            set
            {
                NativeObject->UpdNafNr = value;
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
        public virtual unsafe Color? BackColor
        {
            get
            {
                // Bit 0 clear means no custom colours, so the getter yields null rather than the
                // stored hgfarbe.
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
                    if ((NativeObject->imod & 1) == 0)
                    {
                        // Turning the flag on makes ForeColor visible too, so vfarbe is reset to
                        // pBildsirm->farbe first to avoid exposing a leftover value.
                        NativeObject->imod |= 1;
                        NativeObject->vfarbe = Module1.pBildsirm->farbe;
                    }
                }
                else
                {
                    NativeObject->hgfarbe = Module1.pBildsirm->hfarbe;
                    // Bit 0 survives while the foreground still differs from pBildsirm->farbe, so
                    // both colour getters keep returning values.
                    if (NativeObject->vfarbe == Module1.pBildsirm->farbe)
                    {
                        NativeObject->imod &= unchecked((ushort) ~1);
                    }
                }
            }
        }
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
                    // The converted colour is stored as int; when bit 0 was off, hgfarbe is set to
                    // its default so BackColor reports a defined value.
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
                    // Clears bit 0 only when the background also matches pBildsirm->hfarbe;
                    // otherwise the record keeps custom colours.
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
                // Offsets the GetElementDaten block for this Typ by 4 bytes and lets wrz compute
                // the key from it and the record.
                return Module1.wrz((NativeFormat*) ((byte*) Module1.GetElementDaten((char) NativeObject->Typ, 0) + 4), (CElement*) NativeObject);
            }
        }
        public virtual unsafe bool Printable
        {
            get
            {
                // Inverts imod, so a clear bit 3 means printable; imod 0 gives true, imod 8 gives
                // false.
                return ((((~NativeObject->imod) >> 3) & 1) != 0) ? true : false;
            }
        }
        public virtual unsafe bool Marked
        {
            get
            {
                // Bit 4 of imod; e.g. imod 0x18 is marked, imod 0x08 is not.
                return ((NativeObject->imod >> 4) & 1) != 0;
            }
        }
        public override string ToString()
        {
            // Yields "Name (LongName)", used as the display text.
            return String.Format("{0} ({1})", Name, LongName);
        }

        /// <summary>
        /// Auto-delete is fixed at 0 here, so the native CUntFolg outlives this wrapper.
        /// </summary>
        public unsafe SchedulingRuleElement(CUntFolg* pElement, int DatenArt)
            : base(pElement, 0, DatenArt)
        {
        }
    }
}
