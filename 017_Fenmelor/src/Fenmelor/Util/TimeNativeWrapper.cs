/*
 * Ties a native CZeit pointer to its data source for the time wrappers built on it. The
 * constructor captures the Guid of the token for DatenArt, and IsValid compares it with the
 * current token. The wrapper becomes invalid once the pointer is null or the token is missing,
 * inactive or has a different Guid. DatenArt 999 skips the token logic entirely. Identity is the
 * native address, and the native object is deleted on Dispose only when AutoDelete was nonzero;
 * TTTimeGridWrapper passes 0.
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
    public partial class TimeNativeWrapper : INativeWrapper, IDisposable
    {
        /// <summary>
        /// After deletion m_pObject is null, so later IsValid calls report false and Equals sees
        /// address zero.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        private unsafe CZeit* m_pObject;
        private int m_bAutoDelete;
        private int m_datenArt;
        private Guid m_dataSourceGuid;

        /// <summary>
        /// If no token exists for DatenArt at construction, m_dataSourceGuid keeps its default
        /// value and the token's later Guid must match that for IsValid to pass.
        /// </summary>
        public unsafe TimeNativeWrapper(CZeit* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;
            if (m_datenArt != 999)
            {
                IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                if (dataSourceToken != null)
                {
                    Guid guid = dataSourceToken.Guid;
                    m_dataSourceGuid = guid;
                }
            }
        }

        public unsafe virtual nint GetNativeAddress()
        {
            return new IntPtr(m_pObject);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe virtual bool IsValid()
        {
            if (m_pObject == null)
            {
                return false;
            }
            if (m_datenArt != 999)
            {
                // The token is fetched again on each call rather than cached, so a data source
                // that becomes inactive after construction is noticed immediately.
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
            if (obj is INativeWrapper nativeWrapper)
            {
                IntPtr nativeAddress = nativeWrapper.GetNativeAddress();
                // The address comparison lets wrappers of different classes over the same CZeit
                // compare equal, and GetHashCode hashes that same address.
                if (m_pObject == nativeAddress.ToPointer())
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            IntPtr nativeAddress = GetNativeAddress();
            // Hashes the full address, so 64-bit addresses beyond the Int32 range are handled.
            return nativeAddress.GetHashCode();
        }

        /// <summary>
        /// Native C++ pointer to class
        /// </summary>
        public unsafe CZeit* NativeObject
        {
            get => m_pObject;
            set => m_pObject = value;
        }

        /// <summary>Gets or sets the flag to delete automatically this object when it gets out of scope.</summary>
        public int AutoDelete
        {
            get => m_bAutoDelete;
            set => m_bAutoDelete = value;
        }

        /// <summary>Returns the data source, to which this element belongs.</summary>
        protected int DatenArt => m_datenArt;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing flag makes no difference here. Deletion depends only on AutoDelete,
            // and Dispose() also suppresses finalization afterwards.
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
