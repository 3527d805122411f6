/*
 * Provides one shared ITerm that stands for all terms together. It is created lazily, is named
 * "AllTerms" and returns itself as its own AllTerms.
 */
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions.Collections;
using Fenmelor.Util;

namespace Fenmelor.MFC.DataModel {
public partial class AllTermsWrapper : EntityDummyBase, ITerm 
{
    private static ITerm s_singletonInstance = null;
    
    protected readonly BindingListEx<ITermEntity> m_pEntities;

    public static ITerm Instance
    {
        get
        {
            if (s_singletonInstance == null)
            {
                s_singletonInstance = new AllTermsWrapper();
            }
            // Context is set again on every read, not only when the instance is created, so a
            // context a caller changed is put back to ObjectContext.NativeWrappers.
            s_singletonInstance.Context = ObjectContext.NativeWrappers;
            return s_singletonInstance;
        }
    }
    
    public virtual string Name
    {
        get {
            return "AllTerms";
        }
    }

    public virtual ITerm AllTerms
    {
        get
        {
            return this;
        }
    }
} //end of class AllTermsWrapper
} //end of namespace Fenmelor.MFC.DataModel
