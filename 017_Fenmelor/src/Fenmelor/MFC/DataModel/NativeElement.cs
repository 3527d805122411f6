using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Drawing;
using Fenmelor.FrameworkExtensions;
using Fenmelor.MFC.DataModel;
using Fenmelor.MFC.Services;
using Fenmelor.Model;
using Fenmelor.Model.Administration;
using Fenmelor.Util;
using System;
using System.Security.Permissions;

namespace Fenmelor.MFC.DataModel
{
    /// <summary>
    /// Base class for all types of element.
    /// </summary>
    /// <seealso cref="Fenmelor.Util.NativeElementBase" />
    /// <seealso cref="Fenmelor.Model.Administration.IElement" />
    public class NativeElement : NativeElementBase, IElement
    {
        /// <summary>
        /// Byte offsets of the default fore and back colours inside the native screen settings;
        /// reads through them rely on that layout.
        /// </summary>
        private const int DefaultForeColorOffset = 292;
        private const int DefaultBackColorOffset = 296;

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeElement"/> class.
        /// </summary>
        /// <param name="pElement">The pointer to the native element.</param>
        /// <param name="DatenArt">The school year.</param>
        public unsafe NativeElement(NativeElementStruct* pElement, int DatenArt)
            : base(pElement, 0, DatenArt)
        {
        }

        /// <summary>
        /// Gets or sets the id of the element.
        /// </summary>
        /// <value>The id of the element.</value>
        /// <exception cref="InvalidOperationException">nativer Zugriff auf gelöschten ManagedObject</exception>
        public virtual unsafe int Id
        {
            get { return NativeObject->m_iIndexSchl; }
            set { NativeObject->m_iIndexSchl = value; }
        }

        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        /// <value>The name of the element.</value>
        [DataMember]
        public virtual unsafe string Name
        {
            get { return NetUtils.ConvertCStringToManaged(&NativeObject->m_atlKurz); }
        }

        /// <summary>
        /// Gets the long name of the element.
        /// </summary>
        /// <value>The long name of the element.</value>
        public virtual unsafe string LongName
        {
            get { return NetUtils.ConvertCStringToManaged(&NativeObject->m_atlLang); }
        }

        /// <summary>
        /// Gets or sets the back color of the element.
        /// </summary>
        /// <value>The back color of the element.</value>
        /// <exception cref="InvalidOperationException">nativer Zugriff auf gelöschten ManagedObject</exception>
        public virtual unsafe Color? BackColor
        {
            get
            {
                Color? ret = null;
                if ((NativeObject->m_iKz & 1) != 0)
                {
                    // Colours exist only while bit 1 of m_iKz is set; otherwise both getters
                    // return null.
                    ret = NetUtils.ConvertColor((uint)NativeObject->m_iBackCol);
                }
                return ret;
            }
            set
            {
                if (value != null)
                {
                    NativeObject->m_iBackCol = (int)NetUtils.ConvertColor((Color)value);
                    // On first colour the flag bit is set and the other colour starts from its
                    // default, so both values are defined.
                    if ((NativeObject->m_iKz & 1) == 0)
                    {
                        NativeObject->m_iKz |= 1;
                        int* pDefaultForeCol = (int*)((byte*)Module1.pBildsirm + DefaultForeColorOffset);
                        NativeObject->m_iForeCol = *pDefaultForeCol;
                    }
                }
                else
                { // set default
                    // Clearing resets the colour to the default; the flag is dropped only if the
                    // other colour is default too.
                    int* pDefaultBackCol = (int*)((byte*)Module1.pBildsirm + DefaultBackColorOffset);
                    NativeObject->m_iBackCol = *pDefaultBackCol;
                    // Example: back colour cleared while the fore colour is still custom keeps bit
                    // 1 set.
                    if (NativeObject->m_iForeCol == *(int*)((byte*)Module1.pBildsirm + DefaultForeColorOffset))
                        NativeObject->m_iKz &= ~1;
                }
            }
        }

        /// <summary>
        /// Gets or sets the fore color of the element.
        /// </summary>
        /// <value>The fore color of the element.</value>
        /// <exception cref="InvalidOperationException">nativer Zugriff auf gelöschten ManagedObject</exception>
        public virtual unsafe Color? ForeColor
        {
            get
            {
                Color? ret = null;
                if ((NativeObject->m_iKz & 1) != 0)
                {
                    ret = NetUtils.ConvertColor((uint)NativeObject->m_iForeCol);
                }
                return ret;
            }
            set
            {
                if (value != null)
                {
                    // Mirror of BackColor: a new fore colour takes the default back colour when
                    // the flag was off.
                    NativeObject->m_iForeCol = (int)NetUtils.ConvertColor((Color)value);
                    if ((NativeObject->m_iKz & 1) == 0)
                    {
                        NativeObject->m_iKz |= 1;

                        int* pDefaultBackCol = (int*)((byte*)Module1.pBildsirm + DefaultBackColorOffset);
                        NativeObject->m_iBackCol = *pDefaultBackCol;
                    }
                }
                else
                { // set default
                    int* pDefaultForeCol = (int*)((byte*)Module1.pBildsirm + DefaultForeColorOffset);
                    NativeObject->m_iForeCol = *pDefaultForeCol;
                    // The flag is cleared only when the back colour equals its default as well.
                    if (NativeObject->m_iBackCol == *(int*)((byte*)Module1.pBildsirm + DefaultBackColorOffset))
                        NativeObject->m_iKz &= ~1;
                }
            }
        }

        /// <summary>
        /// Gets the sort key of the element.
        /// </summary>
        /// <value>The sort key of the element.</value>
        /// <exception cref="InvalidOperationException">nativer Zugriff auf gelöschten ManagedObject</exception>
        public virtual unsafe int SortKey
        {
            get
            {
                // The sort format is taken from school year 0's data set for the element's type
                // letter, whatever this wrapper's DatenArt.
                NativeFormat* fpSortierung = &Module1.GetElementDaten((char)NativeObject->m_chTyp, 0)->m_fxSortierung;
                return Module1.GetSortKey(fpSortierung, (CElement*)NativeObject);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this element is printable.
        /// </summary>
        /// <value><c>true</c> if printable; otherwise, <c>false</c>.</value>
        /// <exception cref="InvalidOperationException">nativer Zugriff auf gelöschten ManagedObject</exception>
        public virtual unsafe bool Printable
        {
            // Bit 8 set means not printable; the inversion makes a clear bit read as printable.
            get { return ((~NativeObject->m_iKz & 8) >> 3) != 0; }
        }

        /// <summary>
        /// Gets a value indicating whether this element is marked.
        /// </summary>
        /// <value><c>true</c> if marked; otherwise, <c>false</c>.</value>
        public virtual unsafe bool Marked
        {
            // Bit 16 of m_iKz holds the mark flag.
            get { return ((NativeObject->m_iKz & 16) >> 4) != 0; }
        }

        /// <summary>
        /// Returns the name and the long name of the element.
        /// </summary>
        /// <returns>The name followed by the long name in brackets.</returns>
        public override string ToString()
        {
            // Example: name "1A", long name "Class 1A" gives "1A (Class 1A)".
            return string.Format("{0} ({1})", Name, LongName);
        }
    }


    /// <summary>
    /// Base class for the school class elements.
    /// </summary>
    /// <seealso cref="Fenmelor.Util.NativeClassBase" />
    /// <seealso cref="Fenmelor.Model.Administration.IElement" />
    public partial class NativeClassElement : NativeClassBase, IElement
    {
        /// <summary>
        /// Same screen settings offsets as NativeElement; the two copies must stay in step.
        /// </summary>
        private const int DefaultForeColorOffset = 292;
        private const int DefaultBackColorOffset = 296;

        /// <summary>
        /// Passes 0 as auto delete, so the wrapper never frees the native class record.
        /// </summary>
        public unsafe NativeClassElement(ClassRecord* pKla, int DatenArt)
            : base(pKla, 0, DatenArt)
        { }

        /// <summary>
        /// Gets or sets the id of the element.
        /// </summary>
        /// <value>The id of the element.</value>
        /// <exception cref="InvalidOperationException">nativer Zugriff auf gelöschten ManagedObject</exception>
        public virtual unsafe int Id
        {
            get { return NativeObject->m_iIndexSchl; }
            set { NativeObject->m_iIndexSchl = value; }
        }

        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        /// <value>The name of the element.</value>
        [DataMember]
        public virtual unsafe string Name
        {
            get { return NetUtils.ConvertCStringToManaged(&NativeObject->m_atlKurz); }
        }

        /// <summary>
        /// Gets the long name of the element.
        /// </summary>
        /// <value>The long name of the element.</value>
        public virtual unsafe string LongName
        {
            get { return NetUtils.ConvertCStringToManaged(&NativeObject->m_atlLang); }
        }

        /// <summary>
        /// Gets or sets the back color of the element.
        /// </summary>
        /// <value>The back color of the element.</value>
        /// <exception cref="InvalidOperationException">nativer Zugriff auf gelöschten ManagedObject</exception>
        public virtual unsafe Color? BackColor
        {
            get
            {
                Color? ret = null;
                if ((NativeObject->m_iKz & 1) != 0)
                {
                    ret = NetUtils.ConvertColor((uint)NativeObject->m_iBackCol);
                }
                return ret;
            }
            set
            {
                if (value != null)
                {
                    NativeObject->m_iBackCol = (int)NetUtils.ConvertColor((Color)value);
                    if ((NativeObject->m_iKz & 1) == 0)
                    {
                        // Setting the first colour turns on custom colours and gives the fore
                        // colour its default.
                        NativeObject->m_iKz |= 1;
                        int* pDefaultForeCol = (int*)((byte*)Module1.pBildsirm + DefaultForeColorOffset);
                        NativeObject->m_iForeCol = *pDefaultForeCol;
                    }
                }
                else
                { // set default
                    int* pDefaultBackCol = (int*)((byte*)Module1.pBildsirm + DefaultBackColorOffset);
                    NativeObject->m_iBackCol = *pDefaultBackCol;
                    // The flag is dropped only when both colours are back at their defaults.
                    if (NativeObject->m_iForeCol == *(int*)((byte*)Module1.pBildsirm + DefaultForeColorOffset))
                        NativeObject->m_iKz &= ~1;
                }
            }
        }

        /// <summary>
        /// Gets or sets the fore color of the element.
        /// </summary>
        /// <value>The fore color of the element.</value>
        /// <exception cref="InvalidOperationException">nativer Zugriff auf gelöschten ManagedObject</exception>
        public virtual unsafe Color? ForeColor
        {
            get
            {
                Color? ret = null;
                if ((NativeObject->m_iKz & 1) != 0)
                {
                    ret = NetUtils.ConvertColor((uint)NativeObject->m_iForeCol);
                }
                return ret;
            }
            set
            {
                if (value != null)
                {
                    NativeObject->m_iForeCol = (int)NetUtils.ConvertColor((Color)value);
                    if ((NativeObject->m_iKz & 1) == 0)
                    {
                        // Setting the first colour turns on custom colours and gives the back
                        // colour its default.
                        NativeObject->m_iKz |= 1;

                        int* pDefaultBackCol = (int*)((byte*)Module1.pBildsirm + DefaultBackColorOffset);
                        NativeObject->m_iBackCol = *pDefaultBackCol;
                    }
                }
                else
                { // set default
                    int* pDefaultForeCol = (int*)((byte*)Module1.pBildsirm + DefaultForeColorOffset);
                    NativeObject->m_iForeCol = *pDefaultForeCol;
                    // Example: fore colour cleared while the back colour is still default turns
                    // custom colours off.
                    if (NativeObject->m_iBackCol == *(int*)((byte*)Module1.pBildsirm + DefaultBackColorOffset))
                        NativeObject->m_iKz &= ~1;
                }
            }
        }

        /// <summary>
        /// Gets the sort key of the element.
        /// </summary>
        /// <value>The sort key of the element.</value>
        /// <exception cref="InvalidOperationException">nativer Zugriff auf gelöschten ManagedObject</exception>
        public virtual unsafe int SortKey
        {
            get
            {
                // The sort format always comes from school year 0's data set for this type letter.
                NativeFormat* fpSortierung = &Module1.GetElementDaten((char)NativeObject->m_chTyp, 0)->m_fxSortierung;
                return Module1.GetSortKey(fpSortierung, (CElement*)NativeObject);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this element is printable.
        /// </summary>
        /// <value><c>true</c> if printable; otherwise, <c>false</c>.</value>
        /// <exception cref="InvalidOperationException">nativer Zugriff auf gelöschten ManagedObject</exception>
        public virtual unsafe bool Printable
        {
            // A clear bit 8 means printable.
            get { return ((~NativeObject->m_iKz & 8) >> 3) != 0; }
        }

        /// <summary>
        /// Gets a value indicating whether this element is marked.
        /// </summary>
        /// <value><c>true</c> if marked; otherwise, <c>false</c>.</value>
        public virtual unsafe bool Marked
        {
            get { return ((NativeObject->m_iKz & 16) >> 4) != 0; }
        }

        /// <summary>
        /// Sets a flag indicating that the element
        /// was a WebUntis statistic flag.
        /// </summary>
        /// <param name="kz">The statistic flag.
        ///          
        ///          statKz = '0' + i:=1 .. USTATKZCOUNT-1
        ///          statKz = { 0',1',2',...,9',A',B',...,Z' }
        /// 
        /// </param>
        /// <param name="value">if set to <c>true</c> [value].</param>
        /// <exception cref="InvalidOperationException">nativer Zugriff auf gelöschten ManagedObject</exception>
        /// <summary>Whether the class's statistic codes hold the code.</summary>
        public unsafe bool IsStatistikKzSet(char kz) => Module1.IndexOf(&NativeObject->m_cpKurzArr, (byte)kz) >= 0;

        public unsafe void SetStatistikKz(char kz, bool value)
        {
            // Checking first keeps the byte list free of duplicates and avoids removing an absent
            // value.
            bool bExist = IsStatistikKzSet(kz);
            if (bExist)
            {
                if (value == false)
                {
                    CByteArray2 *cpKurz = (CByteArray2*)&(NativeObject->m_cpKurzArr);
                    // Removes the flag's byte value from the short list.
                    Module1.RemoveByteValue(cpKurz, (byte)kz);
                }
            }
            else
            {
                if (value == true)
                {
                    CByteArray *cpKurz = (CByteArray*)&NativeObject->m_cpKurzArr;
                    // A new flag is appended at the current fill count, that is at the end of the
                    // list.
                    Module1.InsertByteAt(cpKurz, cpKurz->m_iFuellung, (byte)kz);
                }
            }
        }

        /// <summary>
        /// Returns the name and the long name of the element.
        /// </summary>
        /// <returns>The name followed by the long name in brackets.</returns>
        public override string ToString()
        {
            return string.Format("{0} ({1})", Name, LongName);
        }
    }
}
