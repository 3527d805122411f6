/*
 * A singleton created on first use caches one LicenseWrapper per native license address, so every
 * lookup for a pointer yields the same wrapper instance.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Util {
  public unsafe class LicenseWrapperFactory {
    public static LicenseWrapperFactory GetInstance() {
      if (m_sWrapperStore == null) {
        m_sWrapperStore = new LicenseWrapperFactory();
      }
      return(m_sWrapperStore);
    }

    /// <summary>
    /// A cached wrapper is returned as is, ignoring bAutoDelete; only the first request for an
    /// address decides ownership, always with data kind 0.
    /// </summary>
    public unsafe LicenseWrapper GetWrapper(CLizenz* pObject, int bAutoDelete) {
      LicenseWrapper wrapper = null;

      IntPtr key     = new IntPtr(pObject);
      bool bSuccess  = m_ObjectMap.TryGetValue(key, out wrapper);
      if (bSuccess) {
        return(wrapper);
      }

      wrapper      = new LicenseWrapper(pObject, bAutoDelete);
      m_ObjectMap[key]=wrapper;

      return(wrapper);
    }

    protected LicenseWrapperFactory() {
      m_ObjectMap= new Dictionary<IntPtr, LicenseWrapper>();
    }

    protected static LicenseWrapperFactory m_sWrapperStore = null;
    protected Dictionary<IntPtr, LicenseWrapper> m_ObjectMap;
  }
}
