/*
 * Binds a native CURaum pointer to the data source it came from. Callers can test whether the
 * pointer is still usable, compare wrappers by address and optionally have the native object
 * deleted on Dispose. The constructor stores the current Guid of DatenArt's data source token.
 * IsValid fails for a null pointer, or when that token is now missing, inactive or has another
 * Guid, while DatenArt 999 bypasses the token check. Subclasses pass DatenArt on when building
 * further wrappers for the same source.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.Util
{
    public partial class RoomNativeWrapper : INativeWrapper, IDisposable
    {
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        private unsafe CURaum* m_pObject;
        private int m_bAutoDelete;
        private int m_datenArt;
        private Guid m_dataSourceGuid;

        /// <summary>
        /// Returns the raw pointer so that Equals can compare any INativeWrapper by address.
        /// </summary>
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
                // Equal addresses mean equal wrappers, so a room wrapper and any other
                // INativeWrapper over the same pointer match.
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
            // Hash is derived from the full address, so wrappers that compare equal hash equally.
            return nativeAddress.GetHashCode();
        }

        public unsafe CURaum* NativeObject
        {
            get => m_pObject;
            set => m_pObject = value;
        }

        public int AutoDelete
        {
            get => m_bAutoDelete;
            set => m_bAutoDelete = value;
        }

        protected int DatenArt => m_datenArt;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // In either branch a nonzero AutoDelete deletes the native room and nulls m_pObject. A
            // zero AutoDelete, which TTRoomRequirementWrapper passes, leaves the object untouched.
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

        public unsafe RoomNativeWrapper(CURaum* pObject, int bAutoDelete, int DatenArt)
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
    }
}
