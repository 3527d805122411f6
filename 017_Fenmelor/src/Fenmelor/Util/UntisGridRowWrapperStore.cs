/*
 * One store, made on the first GetInstance call, hands out a single UntisGridRowWrapper per native
 * grid-row address; it creates the wrapper on the first request and reuses it afterwards.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Util
{
	public class UntisGridRowWrapperStore
	{
		public static UntisGridRowWrapperStore GetInstance()
		{
			if(m_sWrapperStore == null)
			{
				m_sWrapperStore = new UntisGridRowWrapperStore();
			}
			return m_sWrapperStore;
		}

		public unsafe UntisGridRowWrapper GetWrapper(CUntisGridRow* pObject, int bAutoDelete)	
		{
			UntisGridRowWrapper clRow = null;

			IntPtr addr = new IntPtr(pObject);
			// Lookup is by address alone. bAutoDelete matters only when the wrapper is first
			// built, and a null row pointer gets its own entry under IntPtr.Zero.
			if(m_ObjectMap.TryGetValue(addr, out clRow) == true)
			{
				// Found.
				return clRow;
			}
			else
			{
				// Create wrapper
				clRow = new UntisGridRowWrapper(pObject, bAutoDelete);

				// Store wrapper in map
				m_ObjectMap[addr] = clRow;
				return clRow;
			}
		}

		/// <summary>
		/// Singleton, cannot be instanciated
		/// </summary>
		protected UntisGridRowWrapperStore()
		{
			m_ObjectMap = new Dictionary<IntPtr, UntisGridRowWrapper>();
		}

		protected Dictionary<IntPtr, UntisGridRowWrapper> m_ObjectMap;

		/// <summary>
		/// Singleton instance
		/// </summary>
		protected static UntisGridRowWrapperStore m_sWrapperStore = null;
	}
}
