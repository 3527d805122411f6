/*
 * Presents a native description record as a managed element by reading and writing fields at fixed
 * byte offsets in the object held by the base wrapper. Name and LongName are converted from
 * CStringW fields, Id is read and written in place, and Printable and Marked test bits of one
 * flags byte. BackColor and ForeColor share the FullColorFlag bit. A setter that turns the flag on
 * fills the other color from the screen defaults at Module1.pBildsirm, and clearing one color
 * drops the flag only when the other already equals its default. SortKey finds the element data
 * for the record's data id and passes that block's sort definition, with the record itself, to
 * Module1.wrz. The properties read through NativeObject directly, so the wrapped native object
 * must be live whenever they are used.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Fenmelor.Model.Administration;
using Fenmelor.Util;
using ATL;

namespace Fenmelor.MFC.DataModel
{
    public unsafe class DescriptionElement : DescriptionNativeWrapper, IElement
    {
        /// <summary>
        /// Byte offsets into the native record. SortDefinitionOffset instead applies to the block
        /// returned by Module1.GetElementDaten, and the two Default offsets apply to the block at
        /// Module1.pBildsirm.
        /// </summary>
        private const int NameOffset = 4;
        private const int LongNameOffset = 8;
        private const int FlagsOffset = 104;
        private const int IdOffset = 128;
        private const int FontColorOffset = 136;
        private const int BackColorOffset = 140;
        private const int DataIdOffset = 144;
        private const int SortDefinitionOffset = 4;
        private const int DefaultFontColorOffset = 292;
        private const int DefaultBackColorOffset = 296;

        /// <summary>
        /// Bit masks tested against the single flags byte at FlagsOffset.
        /// </summary>
        private const int FullColorFlag = 1;
        private const int NotPrintableFlag = 8;
        private const int MarkedFlag = 16;

        public DescriptionElement(CBeschreibung* pElement, int DatenArt)
            : base(pElement, 0, DatenArt)
        { }

        /// <summary>
        /// A byte pointer, so each offset constant counts bytes rather than steps of the record's
        /// size.
        /// </summary>
        private byte* NativeBytes
        {
            get { return (byte*)NativeObject; }
        }

        public virtual int Id
        {
            get { return *(int*)(NativeBytes + IdOffset); }
            set { *(int*)(NativeBytes + IdOffset) = value; }
        }
        [DataMember]
        public virtual string Name
        {
            get { return NetUtils.ConvertCStringToManaged((CStringW*)(NativeBytes + NameOffset)); }
        }
        public virtual string LongName
        {
            get { return NetUtils.ConvertCStringToManaged((CStringW*)(NativeBytes + LongNameOffset)); }
        }
        public virtual Nullable<Color> BackColor
        {
            get
            {
                // While FullColorFlag is clear, the stored color is ignored and null is returned.
                if ((NativeBytes[FlagsOffset] & FullColorFlag) != 0)
                {
                    return NetUtils.ConvertColor((uint)*(int*)(NativeBytes + BackColorOffset));

                }
                return null;
            }
            set
            {
                // Setting a color while the flag is clear also writes the screen's default font
                // color into the other field, so ForeColor then returns that default and not
                // whatever the field held before.
                byte* screen = (byte*)Module1.pBildsirm;
                if (value.HasValue)
                {
                    *(int*)(NativeBytes + BackColorOffset) = (int)NetUtils.ConvertColor(value.Value);

                    if ((NativeBytes[FlagsOffset] & FullColorFlag) == 0)
                    {
                        NativeBytes[FlagsOffset] |= FullColorFlag;
                        *(int*)(NativeBytes + FontColorOffset) = *(int*)(screen + DefaultFontColorOffset);
                    }

                }
                else
                {
                    *(int*)(NativeBytes + BackColorOffset) = *(int*)(screen + DefaultBackColorOffset);

                    // Wenn keine Farbe gegeben wird, dam muessen wir auch das Flag zuruecksetzen.
                    if (*(int*)(NativeBytes + FontColorOffset) == *(int*)(screen + DefaultFontColorOffset))
                    {
                        // Clears only bit 0 and leaves the NotPrintableFlag and MarkedFlag bits as
                        // they were. Example: with ForeColor set to a custom color, BackColor =
                        // null stores the default back color but keeps the flag, so BackColor then
                        // returns that default and not null.
                        NativeBytes[FlagsOffset] = (byte)(NativeBytes[FlagsOffset] & ~FullColorFlag);
                    }
                }
            }
        }
        public virtual Nullable<Color> ForeColor
        {
            get
            {
                if ((NativeBytes[FlagsOffset] & FullColorFlag) != 0)
                {
                    return NetUtils.ConvertColor((uint)*(int*)(NativeBytes + FontColorOffset));
                }
                return null;
            }
            set
            {
                byte* screen = (byte*)Module1.pBildsirm;
                if (value.HasValue)
                {
                    *(int*)(NativeBytes + FontColorOffset) = (int)NetUtils.ConvertColor(value.Value);

                    if ((NativeBytes[FlagsOffset] & FullColorFlag) == 0)
                    {
                        NativeBytes[FlagsOffset] |= FullColorFlag;
                        *(int*)(NativeBytes + BackColorOffset) = *(int*)(screen + DefaultBackColorOffset);
                    }
                }
                else
                {
                    *(int*)(NativeBytes + FontColorOffset) = *(int*)(screen + DefaultFontColorOffset);

                    // Wenn keine Farbe gegeben wird, dam muessen wir auch das Flag zuruecksetzen.
                    if (*(int*)(NativeBytes + BackColorOffset) == *(int*)(screen + DefaultBackColorOffset))
                    {
                        NativeBytes[FlagsOffset] = (byte)(NativeBytes[FlagsOffset] & ~FullColorFlag);
                    }
                }
            }

        }
        public virtual int SortKey
        {
            get
            {
                // The data id is stored as one signed byte and widened to char, so a stored 'K'
                // (75) reaches GetElementDaten as 'K'.
                char dataId = (char)*(sbyte*)(NativeBytes + DataIdOffset);
                NativeFormat* sortDef = (NativeFormat*)((byte*)Module1.GetElementDaten(dataId, 0) + SortDefinitionOffset);
                return Module1.wrz(sortDef, (CElement*)NativeObject);
            }
        }
        public virtual bool Printable
        {
            get { return (NativeBytes[FlagsOffset] & NotPrintableFlag) == 0; }
        }
        public virtual bool Marked
        {
            get { return (NativeBytes[FlagsOffset] & MarkedFlag) != 0; }
        }
        private int m_hashCode = -1;

        public override string ToString()
        {
            // Produces "Name (LongName)", for example "AB (Abend)".
            return String.Format("{0} ({1})", Name, LongName);
        }
    }
}
