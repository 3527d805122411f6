/*
 * Holds a native subject group pointer and records at construction the GUID of the data source for
 * its DatenArt. IsValid later compares that GUID with the current source to detect that the source
 * is inactive, missing or replaced. Equality and hashing compare native addresses. When AutoDelete
 * is nonzero, Dispose(bool) deletes the native object whether or not disposing is true. DatenArt
 * 999 turns off all data-source tracking.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Fenmelor.Util
{
    public unsafe partial class SubjectGroupNativeWrapper : Fenmelor.DataModel.INativeWrapper, IDisposable
	{
		public unsafe CFachGruppe* NativeObject{get; set;}

		/// <summary>
		/// The pointer is cleared after deletion, so IsValid returns false afterwards.
		/// </summary>
		public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)NativeObject); NativeObject = null; }
		
		public int AutoDelete { get; set; }

		public unsafe SubjectGroupNativeWrapper(CFachGruppe* pObject, int bAutoDelete, int DatenArt)
		{			
			NativeObject = pObject;
			AutoDelete = bAutoDelete;
			m_datenArt = DatenArt;

			// With DatenArt 999 no GUID is recorded, and IsValid then checks only for a null
			// pointer.
			if (m_datenArt != 999)
			{
				Model.Administration.IDataSourceToken ds = MFC.Services.CEnvironmentService.GetDataSourceToken(m_datenArt);
				// If no token exists at construction, no GUID is stored here.
				if (ds != null){ m_dataSourceGuid = ds.Guid; }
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
				// Invalid when the source token is gone, inactive, or carries a different GUID
				// than the one recorded at construction.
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
				// Any INativeWrapper over the same address is equal, even one of another wrapper
				// type.
				return (NativeObject == other.GetNativeAddress().ToPointer()); 
			}
			
			return false;
		}

		public override int GetHashCode() 
		{
			// The hash is derived from the native address, consistent with Equals comparing pointers.
			return GetNativeAddress().GetHashCode();
		}

		protected int DatenArt => m_datenArt;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) 
		{
			// Both branches do the same thing, so AutoDelete alone decides whether the native
			// object is deleted.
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
