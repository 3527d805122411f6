/*
 * Holds a single lazily created instance that maps each native CSp address to one SpWrapper, so
 * repeated lookups of a pointer return the same wrapper.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Util
{
	public class SpWrapperCache
	{
		protected Dictionary<IntPtr, SpWrapper> m_ObjectMap;

		protected static SpWrapperCache m_sWrapperStore = null;

		public static SpWrapperCache GetInstance()
		{
			if (m_sWrapperStore == null)
			{
				m_sWrapperStore = new SpWrapperCache();
			}
			return m_sWrapperStore;
		}

		public unsafe SpWrapper GetWrapper(CSp* pObject, int bAutoDelete)
		{
			SpWrapper value = null;
			IntPtr item = new IntPtr(pObject);
			// A cached wrapper keeps its original bAutoDelete: GetWrapper(p, 1) followed by
			// GetWrapper(p, 0) returns one wrapper with AutoDelete 1.
			if (m_ObjectMap.TryGetValue(item, out value))
			{
				return value;
			}
			value = new SpWrapper(pObject, bAutoDelete);
			m_ObjectMap[item] = value;
			return value;
		}

		protected SpWrapperCache()
		{
			m_ObjectMap = new Dictionary<IntPtr, SpWrapper>();
		}
	}
}
