using System;
using System.Runtime.ExceptionServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;

namespace Fenmelor.Util
{
    /// <summary>
    /// Base class of the managed wrappers around a native school class.
    /// </summary>
    /// <seealso cref="Fenmelor.DataModel.INativeWrapper" />
    public partial class NativeClassBase : DataModelEntity, INativeWrapper, IDisposable
    {
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        private unsafe ClassRecord* m_pObject;
        private int m_bAutoDelete;
        private int m_datenArt;
        private Guid m_dataSourceGuid;

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeClassBase"/> class.
        /// </summary>
        /// <param name="pObject">The pointer to the native school class.</param>
        /// <param name="bAutoDelete">Not 0 if the native school class is deleted together with the wrapper.</param>
        /// <param name="DatenArt">The school year.</param>
        public unsafe NativeClassBase(ClassRecord* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;
            // School year 999 skips data source binding entirely.
            if (m_datenArt != 999)
            {
                IDataSourceToken token = CEnvironmentService.GetDataSourceToken(m_datenArt);
                // The GUID recorded here is compared in IsValid to detect a replaced data source.
                if (token != null)
                    m_dataSourceGuid = token.Guid;
            }
        }

        /// <summary>
        /// Releases the native school class if the wrapper owns it.
        /// </summary>
        ~NativeClassBase()
        {
            Dispose(false);
        }

        /// <summary>
        /// Gets the address of the native school class.
        /// </summary>
        /// <returns>The address of the native school class.</returns>
        public virtual unsafe IntPtr GetNativeAddress()
        {
            return new IntPtr(m_pObject);
        }

        /// <summary>
        /// Determines whether the native school class still belongs to an active data source.
        /// </summary>
        /// <returns><c>true</c> if the school class is valid; otherwise, <c>false</c>.</returns>
        public virtual unsafe bool IsValid()
        {
            if (m_pObject == null)
                return false;
            if (m_datenArt != 999)
            {
                IDataSourceToken token = CEnvironmentService.GetDataSourceToken(m_datenArt);
                // Invalid when the year has no token, the token is inactive or its GUID differs
                // from the recorded one.
                if (token == null || !token.Active || !token.Guid.Equals(m_dataSourceGuid))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Determines whether the specified object wraps the same native school class.
        /// </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns><c>true</c> if both wrap the same native object; otherwise, <c>false</c>.</returns>
        public override unsafe bool Equals(object obj)
        {
            INativeWrapper other = obj as INativeWrapper;
            if (other != null)
                return m_pObject == other.GetNativeAddress().ToPointer();
            return false;
        }

        /// <summary>
        /// Returns a hash code based on the address of the native school class.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Hash code follows the address, truncated to the low 32 bits in 64-bit processes.
            return unchecked((int)GetNativeAddress().ToInt64());
        }

        /// <summary>
        /// Gets or sets the native school class.
        /// </summary>
        public unsafe ClassRecord* NativeObject
        {
            get { return m_pObject; }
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
        /// Releases the native school class if the wrapper owns it.
        /// </summary>
        /// <param name="disposing"><c>true</c> when called from <see cref="Dispose()"/>.</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Non-owning wrappers, with AutoDelete 0 as all class wrappers here use, leave the
            // record alone.
            if (m_bAutoDelete != 0)
                DeleteObject();
        }

        /// <summary>
        /// Releases the native school class if the wrapper owns it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Prevents a second release from the finalizer after explicit disposal.
            GC.SuppressFinalize(this);
        }
    }
}
