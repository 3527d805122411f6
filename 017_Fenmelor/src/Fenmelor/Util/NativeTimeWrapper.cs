/*
 * Wraps a pointer to a native time record with an auto-delete flag and the data kind it was read
 * from. The constructor records the Guid of that kind's data source token. IsValid returns true
 * only while the pointer is set and the same token is still active, or for kind 999 as long as the
 * pointer is set. With auto-delete nonzero, Dispose or the finalizer frees the native record
 * through Module1.DeleteObject. Equality and hashing both derive from the native address.
 */
using System;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.Util
{
	public partial class NativeTimeWrapper : INativeWrapper, IDisposable
	{
		/// <summary>
		/// Clears the pointer after freeing, which makes later IsValid calls return false.
		/// </summary>
		public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

		private unsafe global::CUZeit* m_pObject;
		private int m_bAutoDelete;
		private int m_datenArt;
		/// <summary>
		/// Holds its default value when the kind is 999 or no token was found.
		/// </summary>
		private Guid m_dataSourceGuid;

		public unsafe NativeTimeWrapper(global::CUZeit* pObject, int bAutoDelete, int DatenArt)
		{
			m_pObject = pObject;
			m_bAutoDelete = bAutoDelete;
			m_datenArt = DatenArt;
			int num = m_datenArt;
			// No token is looked up for kind 999.
			if (num != 999)
			{
				IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(num);
				if (dataSourceToken != null)
				{
					Guid guid = dataSourceToken.Guid;
					m_dataSourceGuid = guid;
				}
			}
		}

		~NativeTimeWrapper()
		{
			if (m_bAutoDelete != 0)
			{
				DeleteObject();
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool A_0)
		{
			// The flag argument makes no difference: the record is freed whenever auto-delete is
			// nonzero.
			if (A_0)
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

		public virtual unsafe IntPtr GetNativeAddress()
		{
			IntPtr intPtr = (IntPtr)m_pObject;
			return checked((IntPtr)intPtr.ToPointer());
		}

		public virtual unsafe bool IsValid()
		{
			bool result = false;
			if (m_pObject != null)
			{
				int num = m_datenArt;
				if (num != 999)
				{
					IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(num);
					// A token that is missing or inactive for this kind leaves the result false.
					if (0 != ((dataSourceToken != null && dataSourceToken.Active) ? 1u : 0u))
					{
						Guid guid = dataSourceToken.Guid;
						// A mismatched Guid shows that the token for this kind is no longer the
						// one seen at construction.
						if (0 == ((!guid.Equals(m_dataSourceGuid)) ? 1u : 0u))
						{
							return true;
						}
					}
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		public unsafe global::CUZeit* NativeObject
		{
			get { return this.m_pObject; }
			set  { this.m_pObject = value; }
		}

		public int AutoDelete
		{
			get { return this.m_bAutoDelete; }
			// The flag can be changed after construction to hand ownership of the native record to
			// or from this wrapper.
			set  { this.m_bAutoDelete = value; }
		}

		protected int DatenArt
		{
			get { return this.m_datenArt; }
		}

		public override unsafe bool Equals(object obj)
		{
			INativeWrapper nativeWrapper = obj as INativeWrapper;
			if (nativeWrapper != null)
			{
				IntPtr nativeAddress = nativeWrapper.GetNativeAddress();
				// Equality compares the native address with that of any INativeWrapper, whatever
				// its type.
				return (byte)((IntPtr)m_pObject == nativeAddress ? 1 : 0) != 0;
			}
			return false;
		}

		/// <summary>
		/// Only the low 32 bits of the address are used, so on a 64-bit process the high bits are
		/// dropped.
		/// </summary>
		public override int GetHashCode()
		{
			IntPtr nativeAddress = GetNativeAddress();
			return unchecked((int)nativeAddress.ToInt64());
		}

		public void Dispose()
		{
			Dispose(A_0: true);
			// Prevents a second free by the finalizer once Dispose has run.
			GC.SuppressFinalize(this);
		}
	}
}
