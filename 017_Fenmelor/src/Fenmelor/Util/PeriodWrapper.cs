/*
 * Holds a raw CPeriode pointer for managed period wrappers, along with the DatenArt and the Guid
 * of the data source token current at construction. IsValid compares the token current at the time
 * of the call with that Guid, so a wrapper made under one data source reads as invalid once
 * another takes its place; DatenArt 999 is valid whenever the pointer is non-null. Equality and
 * hashing use the native address. AutoDelete decides whether Dispose frees the native period.
 */
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Fenmelor.Util
{
    /// <summary>
    /// Base class for managed wrappers around native periods.
    /// </summary>
    public partial class PeriodWrapper : INativeWrapper, IDisposable
    {
        /// <summary>
        /// Frees the native period and clears the pointer, making later IsValid calls return false.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        private unsafe CPeriode* m_pObject;
        private int m_bAutoDelete;
        private int m_datenArt;
        /// <summary>
        /// Data source Guid captured by the constructor; not set for DatenArt 999 or when the
        /// lookup returns null.
        /// </summary>
        private Guid m_dataSourceGuid;

        //
        // CONSTRUCTOR
        //

        public unsafe PeriodWrapper(CPeriode* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;

            switch (m_datenArt)
            {
                case 999:
                    break;
                default:
                    // Only the token's Guid is remembered; activity is checked again in every
                    // IsValid call.
                    IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);

                    if (dataSourceToken != null)
                        m_dataSourceGuid = dataSourceToken.Guid;

                    break;
            }
        }

        //
        // PROPERTIES
        //

        public virtual unsafe IntPtr GetNativeAddress()
        {
            // Converts the pointer to an IntPtr, zero once the object has been deleted.
            IntPtr nativeAddress = new IntPtr(m_pObject);

            return nativeAddress;
        }

        public unsafe CPeriode* NativeObject
        {
            get { return m_pObject; }
            // The setter swaps the pointer but keeps the Guid captured at construction.
            set { m_pObject = value; }
        }

        public int AutoDelete
        {
            get { return m_bAutoDelete; }
            set { m_bAutoDelete = value; }
        }
        
        protected int DatenArt
        {
            get { return m_datenArt; }
        }

        //
        // METHODS
        //

        public virtual unsafe bool IsValid()
        {
            // Without a pointer the wrapper is always invalid.
            if (m_pObject == null)
                return false;

            switch (m_datenArt)
            {
                case 999:
                    return true;
                default:
                    IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);

                    if (dataSourceToken != null)
                        return dataSourceToken.Active && dataSourceToken.Guid.Equals(m_dataSourceGuid);
                    else
                        return false;
            }
        }

        public override unsafe bool Equals(object obj)
        {
            INativeWrapper wrapper = obj as INativeWrapper;

            // Pointer identity decides equality across all INativeWrapper types.
            if (wrapper != null)
                return m_pObject == wrapper.GetNativeAddress().ToPointer();

            return false;
        }

        public override int GetHashCode()
        {
            // Derived from the address, matching the address-based Equals.
            return GetNativeAddress().GetHashCode();
        }

        //
        // FINALIZATION
        //

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches delete the native period when AutoDelete is non-zero.
            if (disposing)
            {
                if (m_bAutoDelete != 0)
                    DeleteObject();
            }
            else
            {
                if (m_bAutoDelete != 0)
                    DeleteObject();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is skipped after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
    }
}
