/*
 * Keeps one ContextMenuEntryWrapper per native context-menu entry address in a store that is
 * created lazily and shared, so repeated lookups of the same pointer return the same managed
 * object.
 */
using System;
using System.Collections.Generic;

namespace Fenmelor.Util
{
	public class ContextMenuEntryWrapperStore
	{
		public static ContextMenuEntryWrapperStore GetInstance()
		{
			if(m_sWrapperStore == null)
			{
				m_sWrapperStore = new ContextMenuEntryWrapperStore();
			}
			return m_sWrapperStore;
		}

		public unsafe ContextMenuEntryWrapper GetWrapper(Fenmelor.MFC.CContextMenuEntry* pObject, int bAutoDelete)	
		{
			ContextMenuEntryWrapper clContextMenuEntry = null;

			IntPtr addr = new IntPtr(pObject);
			// Only the first call for an address uses bAutoDelete; later calls return the existing
			// wrapper unchanged, whatever flag they pass. A null pointer is stored under
			// IntPtr.Zero like any other address.
			if(m_ObjectMap.TryGetValue(addr, out clContextMenuEntry) == true)
			{
				// Found.
				return clContextMenuEntry;
			}
			else
			{
				// Create wrapper
				clContextMenuEntry = new ContextMenuEntryWrapper(pObject, bAutoDelete);

				// Store wrapper in map
				m_ObjectMap[addr] = clContextMenuEntry;
				return clContextMenuEntry;
			}
		}

		/// <summary>
		/// Singleton, cannot be instanciated
		/// </summary>
		protected ContextMenuEntryWrapperStore()
		{
			m_ObjectMap = new Dictionary<IntPtr, ContextMenuEntryWrapper>();
		}

		protected Dictionary<IntPtr, ContextMenuEntryWrapper> m_ObjectMap;

		/// <summary>
		/// Singleton instance
		/// </summary>
		protected static ContextMenuEntryWrapperStore m_sWrapperStore = null;
	}
}
