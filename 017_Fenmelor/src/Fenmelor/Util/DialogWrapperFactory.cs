/*
 * A lazily created singleton caches one DialogWrapper per native dialog address, so repeated
 * lookups for a pointer return the same wrapper instance.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Util {
  public unsafe class DialogWrapperFactory {
    public static DialogWrapperFactory GetInstance() {
      if (m_sWrapperStore== null) {
        m_sWrapperStore= new DialogWrapperFactory();
      }
      return(m_sWrapperStore);
    }

    /// <summary>
    /// On a cache hit bAutoDelete is ignored, so the first caller's flag for an address stays in
    /// force; new wrappers get data kind 0.
    /// </summary>
    public unsafe DialogWrapper GetWrapper(CPelratroDialog* pObject, int bAutoDelete) {
      DialogWrapper wrapper = null;

      IntPtr key = new IntPtr(pObject);
      bool bSuccess = m_ObjectMap.TryGetValue(key, out wrapper);
      if (bSuccess) {
        return(wrapper);
      }

      wrapper= new DialogWrapper(pObject, bAutoDelete);
      m_ObjectMap[key]= wrapper;

      return(wrapper);
    }

    protected DialogWrapperFactory() {
      m_ObjectMap= new Dictionary<IntPtr, DialogWrapper>();
    }

    protected static DialogWrapperFactory m_sWrapperStore = null;
    protected Dictionary<IntPtr, DialogWrapper> m_ObjectMap;
  }
}
