/*
 * Lazily creates one shared store that maps each native CObject address to a single ObjectWrapper,
 * so asking twice for the same pointer returns the same wrapper.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Util
{
	public class ObjectWrapperStore
	{
        public static ObjectWrapperStore GetInstance()
        {
			if (m_sWrapperStore == null)
			{
                m_sWrapperStore = new ObjectWrapperStore();
			}
			return m_sWrapperStore;
		}

        public unsafe ObjectWrapper GetWrapper(CObject* pObject, int bAutoDelete)	
		{
            ObjectWrapper clObject = null;

			IntPtr addr = new IntPtr(pObject);
			// The bAutoDelete passed with the first request for an address is the one the wrapper
			// keeps; later requests cannot change it.
			if (m_ObjectMap.TryGetValue(addr, out clObject) == true)
			{
				// Found.
				return clObject;
			}
			else
			{
				// Create wrapper
				clObject = new ObjectWrapper(pObject, bAutoDelete);

				// Store wrapper in map
				m_ObjectMap[addr] = clObject;
				return clObject;
			}
		}

		/// <summary>
		/// Singleton, cannot be instanciated
		/// </summary>
		protected ObjectWrapperStore()
		{
			m_ObjectMap = new Dictionary<IntPtr, ObjectWrapper>();
		}

		protected Dictionary<IntPtr, ObjectWrapper> m_ObjectMap;

		/// <summary>
		/// Singleton instance
		/// </summary>
        protected static ObjectWrapperStore m_sWrapperStore = null;
    }
}
