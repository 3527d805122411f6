/*
 * Keeps a single lazily created instance that maps each native CMask0 address to one Mask0Wrapper,
 * so repeated lookups of the same pointer get the same wrapper.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Util
{
	public class Mask0WrapperCache
	{
		protected Dictionary<IntPtr, Mask0Wrapper> m_ObjectMap;

		protected static Mask0WrapperCache m_sWrapperStore = null;

		public static Mask0WrapperCache GetInstance()
		{
			if (m_sWrapperStore == null)
			{
				m_sWrapperStore = new Mask0WrapperCache();
			}
			return m_sWrapperStore;
		}

		public unsafe Mask0Wrapper GetWrapper(CMask0* pObject, int bAutoDelete)
		{
			Mask0Wrapper value = null;
			IntPtr item = new IntPtr(pObject);
			// A cached wrapper keeps its first bAutoDelete: GetWrapper(p, 1) followed by
			// GetWrapper(p, 0) returns one wrapper with AutoDelete 1.
			if (m_ObjectMap.TryGetValue(item, out value))
			{
				return value;
			}
			value = new Mask0Wrapper(pObject, bAutoDelete);
			m_ObjectMap[item] = value;
			return value;
		}

		protected Mask0WrapperCache()
		{
			m_ObjectMap = new Dictionary<IntPtr, Mask0Wrapper>();
		}
	}
}
