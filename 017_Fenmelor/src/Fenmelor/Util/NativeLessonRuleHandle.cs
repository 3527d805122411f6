/*
 * Holds a raw CUntFolg pointer together with its DatenArt and the data-source GUID captured when
 * constructed. IsValid fetches the current token for that DatenArt and requires it to be active
 * and carry the same GUID. Equals and GetHashCode go by the native address. Dispose(true) and the
 * finalizer both delete the native object when AutoDelete is non-zero, and DeleteObject then
 * clears the pointer.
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
	public partial class NativeLessonRuleHandle : Fenmelor.DataModel.INativeWrapper, IDisposable
	{
		/// <summary>
		/// Clearing m_pObject after deletion makes IsValid fail and GetNativeAddress return zero.
		/// </summary>
		public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

		private unsafe CUntFolg* m_pObject;
		private int m_bAutoDelete;
		private int m_datenArt;
		/// <summary>
		/// Stays at its default when no token was available at construction, e.g. for DatenArt 999.
		/// </summary>
		private Guid m_dataSourceGuid;

		/// <summary>
		/// A null pointer fails first; DatenArt 999 passes without a lookup; otherwise the token
		/// must exist, be active and match the stored GUID.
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
		/// Any INativeWrapper over the same address counts as equal, regardless of its type.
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
				return m_pObject == (CUntFolg*) pNativeAddress.ToPointer();
			}
			return false;
		}
		public override int GetHashCode()
		{
			IntPtr ptr = GetNativeAddress();
			// Hash comes from the address, consistent with Equals.
			return ptr.GetHashCode();
		}
		public virtual unsafe IntPtr GetNativeAddress()
		{
			IntPtr ptr = new IntPtr((void*) m_pObject);
			return ptr;
		}
		/// <summary>
		/// Setting a new pointer keeps the old GUID, so IsValid still checks against the source
		/// seen at construction.
		/// </summary>
		public unsafe CUntFolg* NativeObject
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
		/// The flag alone decides deletion; the disposing argument makes no difference.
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
			// Prevents a later finalizer call from running the deletion path a second time.
			GC.SuppressFinalize(this);
		}

		~NativeLessonRuleHandle()
		{
			Dispose(false);
		}

		/// <summary>
		/// Captures the token GUID now; a source swapped in later makes IsValid return false.
		/// </summary>
		public unsafe NativeLessonRuleHandle(CUntFolg *pObject, int bAutoDelete, int DatenArt)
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
