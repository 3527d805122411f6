/*
 * Wraps a native element filter pointer for managed code, passing it and DatenArt to the base
 * class, reporting Valid through IsValid and treating two filters as equal when their names match.
 */
using Fenmelor.Model.Administration;
using System;

namespace Fenmelor.MFC.DataModel
{
    public class ElementFilterWrapper : aoo, IElementFilter
    {
        public unsafe ElementFilterWrapper(CSpElementFilter* pSpElementFilter, int DatenArt) : base(pSpElementFilter, DatenArt)
        {
        }

        public virtual bool Valid
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return IsValid();
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            // Any IElementFilter with the same Name counts as equal, even another instance; null
            // or other types return false.
            IElementFilter obj2 = obj as IElementFilter;
            if (!object.ReferenceEquals(obj2, null))
            {
                string text = ((IElement)obj2).Name;
                string text2 = Name;
                if (text.Equals(text2))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
