/*
 * Wraps a native CSp pointer for managed code and owns it when AutoDelete is nonzero, in which
 * case Dispose frees it through DeleteObject. At construction the data-source token Guid for
 * DatenArt is saved. IsValid then needs a non-null pointer and, unless DatenArt is 999, a token
 * that is active and carries that same Guid. Equality and hashing depend only on the native
 * address.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.Util
{
	public partial class SpWrapper : INativeWrapper, IDisposable
	{
		/// <summary>
		/// The pointer is set to null after the delete, so IsValid returns false and
		/// GetNativeAddress returns zero from then on.
		/// </summary>
		public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

		private unsafe CSp* m_pObject;

		private int m_bAutoDelete;

		private int m_datenArt;

		private Guid m_dataSourceGuid;

		public unsafe CSp* NativeObject
		{
			get
			{
				return m_pObject;
			}
			set
			{
				m_pObject = value;
			}
		}

		public int AutoDelete
		{
			get
			{
				return m_bAutoDelete;
			}
			set
			{
				m_bAutoDelete = value;
			}
		}

		protected int DatenArt => m_datenArt;

		public unsafe SpWrapper(CSp* pObject, int bAutoDelete, int DatenArt)
		{
			m_pObject = pObject;
			m_bAutoDelete = bAutoDelete;
			m_datenArt = DatenArt;
			IDataSourceToken dataSourceToken;
			// For 999 the token lookup is skipped here, and IsValid also skips its token check.
			if (m_datenArt != 999)
			{
				dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
				if (dataSourceToken != null)
				{
					Guid guid = dataSourceToken.Guid;
					m_dataSourceGuid = guid;
				}
			}
		}

		/// <summary>
		/// This overload supplies DatenArt 0, so the token for 0 is checked rather than skipped.
		/// </summary>
		public unsafe SpWrapper(CSp* pObject, int bAutoDelete)
			: this(pObject, bAutoDelete, 0)
		{
		}

		private void ReleaseOnDestroy()
		{
			if (m_bAutoDelete != 0)
			{
				DeleteObject();
			}
		}

		private void ReleaseOnFinalize()
		{
			if (m_bAutoDelete != 0)
			{
				DeleteObject();
			}
		}

		public virtual unsafe IntPtr GetNativeAddress()
		{
			IntPtr result = new IntPtr(m_pObject);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool IsValid()
		{
			if (m_pObject == null)
			{
				return false;
			}
			if (m_datenArt != 999)
			{
				IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
				if (dataSourceToken == null || !dataSourceToken.Active || !dataSourceToken.Guid.Equals(m_dataSourceGuid))
				{
					return false;
				}
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Equals(object obj)
		{
			// Any INativeWrapper pointing at the same native address counts as equal, whatever its
			// type; GetHashCode uses the same address, so equal wrappers hash alike.
			if (obj is INativeWrapper nativeWrapper)
			{
				IntPtr nativeAddress = nativeWrapper.GetNativeAddress();
				byte b;
				if (m_pObject != nativeAddress.ToPointer())
				{
					nativeAddress = default(IntPtr);
					b = 0;
				}
				else
				{
					b = 1;
				}
				return (byte)(b & 1) != 0;
			}
			return false;
		}

		public override int GetHashCode()
		{
			IntPtr nativeAddress = GetNativeAddress();
			return nativeAddress.GetHashCode();
		}

		/// <summary>
		/// The native object is deleted only when AutoDelete is nonzero, and this holds for both
		/// values of disposing.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (m_bAutoDelete != 0)
				{
					DeleteObject();
				}
			}
			else
			{
				if (m_bAutoDelete != 0)
				{
					DeleteObject();
				}
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
