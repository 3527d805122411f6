/*
 * Holds a native unspecific slot request pointer and records at construction the GUID of the data
 * source for its DatenArt. IsValid later uses it to detect that the source is inactive, missing or
 * replaced. Equality and hashing compare native addresses. When AutoDelete is nonzero,
 * Dispose(bool) frees the native object whether or not disposing is true. DatenArt 999 turns off
 * data-source tracking.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Fenmelor.Util
{
    public unsafe class UnspecificSlotNativeWrapper : Fenmelor.DataModel.INativeWrapper, IDisposable
	{
		public unsafe CStuWuUnbestimmt* NativeObject{get; set;}
		
		public int AutoDelete { get; set; }

		public unsafe UnspecificSlotNativeWrapper(CStuWuUnbestimmt* pObject, int bAutoDelete, int DatenArt)
		{			
			NativeObject = pObject;
			AutoDelete = bAutoDelete;
			m_datenArt = DatenArt;

			if (m_datenArt != 999)
			{
				// With DatenArt 999 this is skipped, and if no token exists yet no GUID is
				// recorded.
				Model.Administration.IDataSourceToken ds = MFC.Services.CEnvironmentService.GetDataSourceToken(m_datenArt);
				if (ds != null){ m_dataSourceGuid = ds.Guid; }
			}
		}

		public unsafe void DeleteObject()
		{
			CStuWuUnbestimmt* pObject = NativeObject;
			// The null check and clearing make repeated DeleteObject or Dispose calls free the
			// object at most once.
			if (pObject != null)
			{
				Module1.delete((void*)pObject, 4u);
				NativeObject = null;
			}
		}

		public virtual System.IntPtr GetNativeAddress() => new System.IntPtr(NativeObject);

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsValid()
		{
			if (NativeObject == null) 
			{ 
				return false; 
			}
			
			if (m_datenArt != 999)
			{
				Model.Administration.IDataSourceToken ds = MFC.Services.CEnvironmentService.GetDataSourceToken(m_datenArt);
				// Invalid when the source token is missing, inactive, or carries a GUID other than
				// the one recorded at construction.
				if (ds == null || !ds.Active || !ds.Guid.Equals(m_dataSourceGuid))
				{
					return false;
				}
			}
			
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Equals(object obj) 
		{
			var other = obj as Fenmelor.DataModel.INativeWrapper;
			if (other != null)
			{ 
				// Any INativeWrapper over the same address is equal, whatever its concrete type.
				return (NativeObject == other.GetNativeAddress().ToPointer()); 
			}
			
			return false;
		}

		public override int GetHashCode() 
		{
			return GetNativeAddress().GetHashCode();
		}

		protected int DatenArt => m_datenArt;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) 
		{
			// Both branches act alike: only AutoDelete decides whether the native object is freed.
			if (disposing)
			{
				if (AutoDelete != 0)
				{
					DeleteObject();
				}
			}
			else
			{
				if (AutoDelete != 0)
				{
					DeleteObject();
				}
			}
		}

		public void Dispose() 
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private int m_datenArt;

		private System.Guid m_dataSourceGuid;
	}
}
