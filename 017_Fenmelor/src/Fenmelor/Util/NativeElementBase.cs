using System;
using System.Runtime.ExceptionServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;

namespace Fenmelor.Util
{
    /// <summary>
    /// Base class of the managed wrappers around a native element.
    /// </summary>
    /// <seealso cref="Fenmelor.DataModel.INativeWrapper" />
    public partial class NativeElementBase : INativeWrapper, IDisposable
    {
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        private unsafe NativeElementStruct* m_pObject;
        private int m_bAutoDelete;
        private int m_datenArt;
        private Guid m_dataSourceGuid;

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeElementBase"/> class.
        /// </summary>
        /// <param name="pObject">The pointer to the native element.</param>
        /// <param name="bAutoDelete">Not 0 if the native element is deleted together with the wrapper.</param>
        /// <param name="DatenArt">The school year.</param>
        public unsafe NativeElementBase(NativeElementStruct* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;
            // School year 999 is never bound to a data source; its wrappers stay valid while the
            // pointer is non-null.
            if (m_datenArt != 999)
            {
                IDataSourceToken token = CEnvironmentService.GetDataSourceToken(m_datenArt);
                // If no token exists the GUID stays empty, and IsValid then fails unless a later
                // token has an empty GUID.
                if (token != null)
                    m_dataSourceGuid = token.Guid;
            }
        }

        /// <summary>
        /// Releases the native element if the wrapper owns it.
        /// </summary>
        ~NativeElementBase()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets the address of the native element.
        /// </summary>
        /// <returns>The address of the native element.</returns>
        public virtual unsafe IntPtr GetNativeAddress()
        {
            return new IntPtr(m_pObject);
        }

        /// <summary>
        /// Determines whether the native element still belongs to an active data source.
        /// </summary>
        /// <returns><c>true</c> if the element is valid; otherwise, <c>false</c>.</returns>
        public virtual unsafe bool IsValid()
        {
            if (m_pObject == null)
                return false;
            if (m_datenArt != 999)
            {
                IDataSourceToken token = CEnvironmentService.GetDataSourceToken(m_datenArt);
                // A reloaded data source for the same year brings a new GUID, so wrappers of the
                // old data become invalid.
                if (token == null || !token.Active || !token.Guid.Equals(m_dataSourceGuid))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Determines whether the specified object wraps the same native element.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns><c>true</c> if both wrap the same native element; otherwise, <c>false</c>.</returns>
        public override unsafe bool Equals(object obj)
        {
            INativeWrapper other = obj as INativeWrapper;
            if (other != null)
                return m_pObject == other.GetNativeAddress().ToPointer();
            return false;
        }

        /// <summary>
        /// Returns a hash code based on the address of the native element.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // IntPtr.GetHashCode folds the full address into an int in both 32-bit and 64-bit
            // processes.
            return GetNativeAddress().GetHashCode();
        }

        /// <summary>
        /// Gets or sets the native element.
        /// </summary>
        public unsafe NativeElementStruct* NativeObject
        {
            get { return m_pObject; }
            // Replacing the pointer also changes equality and hash code, so do not do it while the
            // wrapper is a dictionary key.
            set { m_pObject = value; }
        }

        /// <summary>
        /// Gets or sets the auto delete flag.
        /// </summary>
        public int AutoDelete
        {
            get { return m_bAutoDelete; }
            set { m_bAutoDelete = value; }
        }

        /// <summary>
        /// Gets the school year.
        /// </summary>
        protected int DatenArt
        {
            get { return m_datenArt; }
        }

        /// <summary>
        /// Releases the native element if the wrapper owns it.
        /// </summary>
        /// <param name="disposing"><c>true</c> when called from <see cref="Dispose()"/>.</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Only owning wrappers, with AutoDelete not 0, free the native object, from Dispose or
            // from the finalizer.
            if (m_bAutoDelete != 0)
                DeleteObject();
        }

        /// <summary>
        /// Releases the native element if the wrapper owns it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After explicit disposal the finalizer must not run Dispose again.
            GC.SuppressFinalize(this);
        }
    }
}
