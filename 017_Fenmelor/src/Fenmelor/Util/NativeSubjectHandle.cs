/*
 * Base of the subject wrappers: derives from DataModelEntity and keeps a raw NativeSubject
 * pointer, the DatenArt it came from and the GUID of that DatenArt's data source token at
 * construction. IsValid requires a non-null pointer and, except for DatenArt 999, an active token
 * with the same GUID. Equality and hashing use the native address. Deletion of the native subject
 * happens on Dispose or finalization only when AutoDelete is non-zero.
 */
using System.Runtime.InteropServices;
using System;
using System.Runtime.ExceptionServices;
using ElementTypeInternal_t = System.Char;
using ElementTypeGeneral_t = System.Char;

using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.Util
{
	public partial class NativeSubjectHandle : DataModelEntity, Fenmelor.DataModel.INativeWrapper, IDisposable
	{
		/// <summary>
		/// After Module1.DeleteObject the pointer is set to null, so later IsValid calls return
		/// false.
		/// </summary>
		public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

		private unsafe NativeSubject* m_pObject;
		private int m_bAutoDelete;
		private int m_datenArt;
		/// <summary>
		/// Filled only when a token was found at construction; otherwise it keeps its default.
		/// </summary>
		private Guid m_dataSourceGuid;

		/// <summary>
		/// Null pointer is invalid; DatenArt 999 is valid outright; else the token must be present,
		/// active and carry the stored GUID.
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
		/// Two wrappers are equal when they expose the same native address, whatever their concrete
		/// types.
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
				return m_pObject == (NativeSubject*) pNativeAddress.ToPointer();
			}
			return false;
		}
		public override int GetHashCode()
		{
			IntPtr ptr = GetNativeAddress();
			// IntPtr.GetHashCode folds the full address, so it is safe on a 64-bit process.
			return ptr.GetHashCode();
		}
		public virtual unsafe IntPtr GetNativeAddress()
		{
			IntPtr ptr = new IntPtr((void*) m_pObject);
			return ptr;
		}
		/// <summary>
		/// The setter swaps the pointer without updating DatenArt or the stored GUID.
		/// </summary>
		public unsafe NativeSubject* NativeObject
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
		/// Both paths delete only when AutoDelete is non-zero; the finalizer path does the same as
		/// the explicit one.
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
			// Explicit disposal suppresses the finalizer so Dispose(false) is not run afterwards.
			GC.SuppressFinalize(this);
		}

		~NativeSubjectHandle()
		{
			Dispose(false);
		}

		/// <summary>
		/// No token lookup for DatenArt 999, matching the shortcut in IsValid.
		/// </summary>
		public unsafe NativeSubjectHandle(NativeSubject *pObject, int bAutoDelete, int DatenArt)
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
