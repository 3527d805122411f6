/*
 * Holds a pointer to a native CAbsenz together with the data source it belongs to, and reports
 * validity, identity and disposal for it. The constructor records the Guid of the data source
 * token for DatenArt. IsValid asks for the token again and treats the wrapper as stale if the
 * token is gone, inactive or carries a different Guid. DatenArt 999 skips both steps, so such a
 * wrapper is valid whenever the pointer is set. The native object is deleted on dispose only when
 * AutoDelete is nonzero.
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
    public partial class AbsenceNativeWrapper : INativeWrapper, IDisposable
    {
        /// <summary>
        /// The pointer is nulled after deletion, so IsValid returns false and GetNativeAddress
        /// returns zero from then on.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        private unsafe CAbsenz* m_pObject;
        private int m_bAutoDelete;
        private int m_datenArt;
        private Guid m_dataSourceGuid;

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
                var dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                if (dataSourceToken == null || !dataSourceToken.Active || !dataSourceToken.Guid.Equals(m_dataSourceGuid))
                {
                    return false;
                }
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe override bool Equals(object obj)
        {
            if (obj is INativeWrapper nativeWrapper)
            {
                IntPtr nativeAddress = nativeWrapper.GetNativeAddress();
                // Any INativeWrapper at the same address matches, even one of another wrapper
                // class or data source. GetHashCode hashes the same address to stay consistent
                // with this.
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
            // Hash derived from the full native address, valid for any pointer width.
            return nativeAddress.GetHashCode();
        }

        /// <summary>
        /// Native C++ pointer to class
        /// </summary>
        public unsafe CAbsenz* NativeObject
        {
            get => m_pObject;
            // Replacing the pointer keeps the recorded data source Guid, so IsValid still checks
            // against the source seen at construction.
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
            // Both branches behave the same: when AutoDelete is nonzero, the native object is
            // deleted and the pointer nulled.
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

        public unsafe AbsenceNativeWrapper(CAbsenz* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;
            if (m_datenArt != 999)
            {
                var dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                if (dataSourceToken != null)
                {
                    var guid = dataSourceToken.Guid;
                    m_dataSourceGuid = guid;
                }
            }
        }
    }
}
