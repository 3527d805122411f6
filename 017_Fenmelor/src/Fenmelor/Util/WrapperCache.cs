/*
 * Keeps one MdiChildWrapper per native MDI child window address in a singleton created on first
 * use.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Util
{
    public class WrapperCache
    {
        protected Dictionary<IntPtr, MdiChildWrapper> m_ObjectMap;
        /// <summary>
        /// Created by the first GetInstance call.
        /// </summary>
        protected static WrapperCache m_sWrapperStore = null;

        public static WrapperCache GetInstance()
        {
            if (m_sWrapperStore == null)
            {
                m_sWrapperStore = new WrapperCache();
            }

            return m_sWrapperStore;
        }

        protected WrapperCache()
        {
            m_ObjectMap = new Dictionary<IntPtr, MdiChildWrapper>();

        }

        /// <summary>
        /// Returns the cached wrapper for this address if there is one; bAutoDelete takes effect
        /// only when the wrapper is first created, and later calls ignore it.
        /// </summary>
        public unsafe MdiChildWrapper GetWrapper(CUntisMDIChildWnd* pObject, int bAutoDelete)
        {
            MdiChildWrapper wrapper = null;
            IntPtr key = new IntPtr(pObject);

            if (m_ObjectMap.TryGetValue(key, out wrapper))
            {
                return wrapper;
            }

            wrapper = new MdiChildWrapper(pObject, bAutoDelete);
            m_ObjectMap[key] = wrapper;

            return wrapper;
        }
    }
}
