/*
 * Holds a raw pointer to a native object together with the data source it came from. The
 * constructor records the data-source Guid, and IsValid later checks it against the current token,
 * so a handle is treated as stale once its source is swapped or deactivated. Equality and hashing
 * use the native address, so two wrappers around the same pointer compare as equal. Disposal frees
 * the native object only when AutoDelete is nonzero.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.Win32;
using ATL;
using System.Security.Cryptography;
using System.Reactive.Linq;

using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;
using System.Collections.Concurrent;


namespace Fenmelor.Util
{
    public unsafe partial class StudentGroupNativeHandle : DataModelEntity, IDisposable, INativeWrapper
    {
        /// <summary>
        /// Nulls the pointer after freeing it, so a later IsValid call returns false and a second
        /// dispose passes null to Module1.DeleteObject.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        private CSulergruppe* m_pObject;
        /// <summary>
        /// Nonzero means this handle owns the native object and frees it in Dispose.
        /// </summary>
        private int m_bAutoDelete;

        private int m_datenArt;
        private Guid m_dataSourceGuid;

        public int AutoDelete
        {
            get
            {
                return this.m_bAutoDelete;
            }
            set
            {
                this.m_bAutoDelete = value;
            }
        }

        public StudentGroupNativeHandle(CSulergruppe* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;
            // For the data kind 999 no token is looked up, so m_dataSourceGuid stays Guid.Empty
            // and IsValid skips the source check.
            if (m_datenArt != 999)
            {
                IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                if (dataSourceToken != null)
                {
                    // If no token exists, the Guid stays empty.
                    m_dataSourceGuid = dataSourceToken.Guid;
                }
            }
        }

        public virtual IntPtr GetNativeAddress()
        {
            return (IntPtr)(void*)m_pObject;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsValid()
        {
            if (m_pObject == null)
            {
                return false;
            }
            if (m_datenArt != 999)
            {
                IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                // The token must exist, be active, and carry the same Guid that was captured at
                // construction.
                return dataSourceToken != null && dataSourceToken.Active && dataSourceToken.Guid.Equals(m_dataSourceGuid);
            }
            return true;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            INativeWrapper nativeWrapper = obj as INativeWrapper;
            // Compares only native addresses, so any INativeWrapper type that wraps the same
            // pointer counts as equal.
            return nativeWrapper != null && m_pObject == nativeWrapper.GetNativeAddress().ToPointer();
        }
        public override int GetHashCode()
        {
            // Hashes the same address that Equals compares, which keeps hashing consistent with
            // equality.
            return GetNativeAddress().GetHashCode();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (m_bAutoDelete != 0)
            {
                this.DeleteObject();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public CSulergruppe* NativeObject
        {
            get
            {
                return this.m_pObject;
            }
            set
            {
                // Replacing the pointer does not free the old object and does not refresh the
                // captured data-source Guid.
                this.m_pObject = value;
            }
        }
        protected int DatenArt
        {
            get
            {
                return this.m_datenArt;
            }
        }
    }
}
