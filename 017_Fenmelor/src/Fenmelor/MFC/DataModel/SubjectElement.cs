/*
 * Wraps a native subject record with the shared element properties (identifier, names, colours,
 * sort key, print and mark flags), working on NativeObject from NativeSubjectHandle without
 * caching. Colour setters keep bit 0 of imod set while either colour differs from the
 * Module1.pBildsirm defaults. The subject also carries a byte list of statistic codes in stkz.
 * IsStatistikKzSet searches that list with Module1.IndexOf, and SetStatistikKz uses that search
 * before calling stk_ins or stk_del. The timetabling wrappers build their flags on this pair.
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
    public partial class SubjectElement : NativeSubjectHandle, IElement
    {
        /// <summary>
        /// Maps to the native no field; setting it rewrites the record's number in place.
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
        public virtual unsafe Color? BackColor
        {
            get
            {
                // Both colours are reported only while bit 0 of imod is set; otherwise the getter
                // returns null.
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
                        // The first custom colour sets bit 0 and gives vfarbe the pBildsirm->farbe
                        // default, since ForeColor now reads it.
                        NativeObject->imod |= 1;
                        NativeObject->vfarbe = Module1.pBildsirm->farbe;
                    }
                }
                else
                {
                    // Resetting to the default background is only half the condition; bit 0 is
                    // cleared below only if vfarbe is also at its default.
                    NativeObject->hgfarbe = Module1.pBildsirm->hfarbe;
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
                // Shares bit 0 with BackColor, so setting only a background also makes this return
                // the seeded default foreground.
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
                    // Mirror of the BackColor reset: the flag goes only when hgfarbe equals
                    // pBildsirm->hfarbe.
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
                // Key computed by wrz from the format 4 bytes into GetElementDaten's block for
                // this Typ, and the record as a CElement.
                return Module1.wrz((NativeFormat*) ((byte*) Module1.GetElementDaten((char) NativeObject->Typ, 0) + 4), (CElement*) NativeObject);
            }
        }
        public virtual unsafe bool Printable
        {
            get
            {
                // Clear bit 3 of imod means printable; e.g. imod 0x09 gives false, imod 0x01 gives
                // true.
                return ((((~NativeObject->imod) >> 3) & 1) != 0) ? true : false;
            }
        }
        public virtual unsafe bool Marked
        {
            get
            {
                // True when bit 4 of imod is set, e.g. imod 0x10.
                return ((NativeObject->imod >> 4) & 1) != 0;
            }
        }
        /// <summary>
        /// Adds or removes kz in the statistics code list. Nothing changes when the list already
        /// matches the request, so no duplicates are inserted.
        /// </summary>
        /// <summary>Whether the subject's statistic codes hold the code.</summary>
        public unsafe bool IsStatistikKzSet(char kz) => Module1.IndexOf(&NativeObject->stkz, (byte)kz) >= 0;

        /// <summary>
        /// Tests membership first with IsStatistikKzSet, so stk_del runs only for a present code
        /// and stk_ins only for an absent one.
        /// </summary>
        public unsafe void SetStatistikKz(char kz, bool value)
        {
            if (IsStatistikKzSet(kz))
            {
                if (!value)
                {
                    Module1.stk_del((CByteArray2*) &NativeObject->stkz, (byte) kz);
                }
            }
            else
            {
                if (value)
                {
                    // The array pointer is taken once so that the insert position, its current
                    // Leng, refers to the same list; the new code is appended at the end.
                    CByteArray* pArray = &NativeObject->stkz;
                    Module1.stk_ins(pArray, pArray->Leng, (byte) kz);
                }
            }
        }
        public override string ToString()
        {
            // Display text in the form "Name (LongName)".
            return String.Format("{0} ({1})", Name, LongName);
        }

        /// <summary>
        /// Forwards with auto-delete 0, so disposal leaves the native subject in place.
        /// </summary>
        public unsafe SubjectElement(NativeSubject* pElement, int DatenArt)
            : base(pElement, 0, DatenArt)
        {
        }
    }
}
