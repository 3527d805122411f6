/*
 * Owns a raw pointer to a native department and remembers, at construction, the GUID of the data
 * source token for its DatenArt. IsValid later compares that GUID with the current token, so a
 * wrapper reports invalid once its source is inactive or replaced. Equality and hashing go by
 * native address. Dispose and the finalizer delete the native object only when AutoDelete is
 * non-zero.
 */
using System.ComponentModel.Design;
using ElementTypeInternal_t = System.Char;
using System;
using Fenmelor.Util;
using System.Runtime.ConstrainedExecution;
using Serilog;
using Fenmelor.MFC.DataModel;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Interop;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Timetabling;
using System.Runtime.InteropServices;
using NodaTime;

namespace Fenmelor.Util
{
	public partial class NativeDepartmentHandle : Fenmelor.DataModel.INativeWrapper, IDisposable
	{
		/// <summary>
		/// The pointer is nulled after deletion, so IsValid returns false and GetNativeAddress
		/// returns zero from then on.
		/// </summary>
		public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

		private unsafe NativeDepartment* m_pObject;
		private int m_bAutoDelete;
		private int m_datenArt;
		/// <summary>
		/// GUID of the token found at construction; left at its default when DatenArt is 999 or no
		/// token existed.
		/// </summary>
		private Guid m_dataSourceGuid;

		/// <summary>
		/// Checks in order: null pointer is invalid; DatenArt 999 is valid without any token; a
		/// missing or inactive token is invalid; a token with another GUID than the stored one is
		/// invalid.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]

		public virtual unsafe bool IsValid()
		{
			if (m_pObject == null)
			{
				return false;
			}
			if (m_datenArt == 999)
			{
				return true;
			}
			IDataSourceToken pDataSourceToken;
			pDataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
			if (pDataSourceToken == null || !pDataSourceToken.Active)
			{
				return false;
			}
			if (!m_dataSourceGuid.Equals(pDataSourceToken.Guid))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Compares native addresses with any INativeWrapper, so wrappers of different classes
		/// around the same address are equal.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]

		public override unsafe bool Equals(object obj)
		{
			Fenmelor.DataModel.INativeWrapper pNativeWrapper;
			pNativeWrapper = obj as Fenmelor.DataModel.INativeWrapper;
			if (pNativeWrapper != null)
			{
				IntPtr pNativeAddress;
				pNativeAddress = pNativeWrapper.GetNativeAddress();
				return m_pObject == (NativeDepartment*) pNativeAddress.ToPointer();
			}
			return false;
		}
		public override int GetHashCode()
		{
			IntPtr ptr = GetNativeAddress();
			// Hashes the full native address, so 64-bit addresses are handled.
			return ptr.GetHashCode();
		}
		public virtual unsafe IntPtr GetNativeAddress()
		{
			IntPtr ptr = new IntPtr((void*) m_pObject);
			return ptr;
		}
		/// <summary>
		/// Replacing the pointer does not refresh the stored GUID or the auto-delete flag.
		/// </summary>
		public unsafe NativeDepartment* NativeObject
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

		protected int DatenArt
		{
			get
			{
				return m_datenArt;
			}
		}

		/// <summary>
		/// Both branches act the same: with AutoDelete non-zero the native object is deleted
		/// whether called from Dispose or from the finalizer.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
		{
			if (bDisposing)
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
			Dispose(true);
			// Suppressing finalization keeps the finalizer from running Dispose(false) after an
			// explicit Dispose.
			GC.SuppressFinalize(this);
		}

		~NativeDepartmentHandle()
		{
			Dispose(false);
		}

		/// <summary>
		/// For DatenArt 999 no token is fetched, which pairs with IsValid skipping the token check
		/// for that value.
		/// </summary>
		public unsafe NativeDepartmentHandle(NativeDepartment *pObject, int bAutoDelete, int DatenArt)
		{
			m_pObject = pObject;
			m_bAutoDelete = bAutoDelete;
			m_datenArt = DatenArt;
			IDataSourceToken pDataSourceToken;
			if (m_datenArt != 999) pDataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
			else pDataSourceToken = null;
			if (pDataSourceToken != null)
			{
				Guid theGuid;
				theGuid = pDataSourceToken.Guid;
				m_dataSourceGuid = theGuid;
			}
		}

	}
}
