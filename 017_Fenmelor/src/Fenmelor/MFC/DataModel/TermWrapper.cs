/*
 * Presents a native CPeriode object as an ITerm. Its name and start and end times are read
 * straight from fixed byte offsets in the native memory, and AllTerms points at the shared
 * AllTermsWrapper instance.
 */
using System;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions.Collections;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel {
public partial class TermWrapper : DBElementWrapper, ITerm
{
    protected ITimeTable m_pDefaultTimeTable;
    protected readonly BindingListEx<ITermEntity> m_pEntities;

    public unsafe TermWrapper(CPeriode* pAbt) 
        : base(pAbt)
    {
        
    }

    public virtual unsafe string Name
    {
        get {
            // The 4, 16 and 28 used by these getters are byte offsets into the object held in
            // m_pObject, and they must match the native layout, or the conversions read unrelated
            // memory.
            return NetUtils.ConvertCStringToManaged((ATL.CString*)((byte*)m_pObject + 4)); 
        }
    }

    public virtual unsafe DateTime StartTime
    {
        get {
            return NetUtils.ConvertBinDatToDateTime((CBinDatum*)((byte*)m_pObject + 16));
        }
    }

    public virtual unsafe DateTime EndTime
    {
        get {
            return NetUtils.ConvertBinDatToDateTime((CBinDatum*)((byte*)m_pObject + 28));
        }
    }

    public virtual ITerm AllTerms
    {
        get {
            return AllTermsWrapper.Instance;
        }
    }

    public virtual ITimeTable DefaultTimeTable 
    {
        get {
            return m_pDefaultTimeTable;
        }
        set {
            m_pDefaultTimeTable = value;
        }
    }
} //end of class TermWrapper
} //end of namespace Fenmelor.MFC.DataModel
