using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.MFC.Services;

namespace Fenmelor.Util
{
	/// <summary>
	/// Wraps a native timetabling event object.
	/// </summary>
	public partial class NativeEventWrapper : DataModelEntity, INativeWrapper, IDisposable
	{		
		public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

		/// <summary>
		/// Data type value denoting the current data source.
		/// </summary>
		private const int CURRENT_DATA_SOURCE = 999;

		/// <summary>
		/// Constructor. Assigns our member variables the given values.
		/// </summary>
		/// <param name="pObject">Pointer to the native object.</param>
		/// <param name="bAutoDelete">Whether we should delete the native object.</param>
		/// <param name="DatenArt">Type of data to which the timetabling event refers.</param>
		public unsafe NativeEventWrapper(CVeranstaltung* pObject, int bAutoDelete, int DatenArt)
		{
			m_pObject = pObject;
			m_bAutoDelete = bAutoDelete;
			m_datenArt = DatenArt;

            // Also store the identifier of the data source so we can later check
            // if our object is still valid.
            Fenmelor.Model.Administration.IDataSourceToken dataSourceToken = null;
            // The current data source has no token to track, so the Guid stays at its default and
            // IsValid skips the check.
            if (m_datenArt != CURRENT_DATA_SOURCE)
            {
                dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                // Without a token the Guid keeps its default, which IsValid later compares
                // against.
                if (dataSourceToken != null)
                {
                    m_dataSourceGuid = dataSourceToken.Guid;
                }
            }
		}

        /// <summary>
        /// Destructor.
        /// </summary>
        ~NativeEventWrapper()
        {
            // This passes false, so only ReleaseOnFinalize runs here.
            Dispose(false);
        }

        /// <summary>
        /// Releases the native object when the wrapper is disposed.
        /// </summary>
        private void ReleaseOnDispose()
        {
            if (m_bAutoDelete != 0)
            {
                DeleteObject();
            }
        }

        /// <summary>
        /// Releases the native object when the wrapper is finalized.
        /// </summary>
        private void ReleaseOnFinalize()
        {
            if (m_bAutoDelete != 0)
            {
                DeleteObject();
            }
        }

		/// <summary>
		/// Gets the pointer to the native object.
		/// </summary>
		/// <returns>Pointer to the native object.</returns>
		public unsafe virtual System.IntPtr GetNativeAddress()
		{
			return (System.IntPtr)m_pObject;
		}

		/// <summary>
		/// Gets, whether the object refers to a valid native object, ie. the data source has not become
        /// invalid in the meantime.
		/// </summary>
		/// <returns>true, if the native object is not null and the data source is still valid. Else false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool IsValid()
        {
            if (m_pObject == null)
            {
                return false;
            }

            if (m_datenArt != CURRENT_DATA_SOURCE)
            {
                Fenmelor.Model.Administration.IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                // A non-null pointer is still invalid once its data source is inactive or its
                // token carries a different Guid from the one stored at construction.
                if (dataSourceToken == null || !dataSourceToken.Active || !dataSourceToken.Guid.Equals(m_dataSourceGuid))
                {
                    return false;
                }
            }
            
            return true;
        }

		/// <summary>
		/// Returns, whether the specified object is equal to the base object.
		/// </summary>
		/// <param name="obj">Object to compare with.</param>
		/// <returns>True, if the specified object is equal to the actual object.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public override unsafe bool Equals(Object obj)
		{
			if (obj is INativeWrapper nativeWrapper)
			{
                IntPtr nativeObject = nativeWrapper.GetNativeAddress();
                // Only the address counts, so wrappers of the same native object are equal
                // whatever their AutoDelete or DatenArt values, and any INativeWrapper type can
                // match.
                return m_pObject == nativeObject.ToPointer();
			}
			return false;
		}

		/// <summary>
		/// Gets the hash code based on the address of base object.
		/// </summary>
		/// <returns>Hash code.</returns>
		public override int GetHashCode()
		{
            // IntPtr.GetHashCode folds a 64-bit address into 32 bits without overflowing.
            // Equal wrappers share an address, so their hash codes match.
            return GetNativeAddress().GetHashCode();
		}

		/// <summary>
		/// Gets the native object pointer.
		/// </summary>
		public unsafe CVeranstaltung* NativeObject
		{
			get { return m_pObject; }
			// Changing the pointer changes Equals and GetHashCode, so a wrapper stored in a
			// hash-based collection can no longer be found.
			set { m_pObject = value; }
		}

		/// <summary>
		/// Gets the flag indicating, whether we should delete the native object.
		/// </summary>
		public int AutoDelete
		{
			get { return m_bAutoDelete; }
			// Setting this to 0 before disposal leaves the native object alive; any non-zero value
			// makes this wrapper release it.
			set { m_bAutoDelete = value; }
		}

		/// <summary>
		/// Gets the type of data to which the timetabling event refers.
		/// </summary>
		protected int DatenArt
		{
			get { return m_datenArt; }
		}

        /// <summary>
        /// Implementation of the Dispose method.
        /// </summary>
        /// <param name="disposing">Flag indicating, whether the method was called from
        /// Dispose (true) or from the finalizer (false).</param>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseOnDispose();
            }
            else
            {
                ReleaseOnFinalize();
            }
        }

        /// <summary>
        /// Releases unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // This stops the finalizer from releasing the native object a second time after
            // Dispose has run.
            GC.SuppressFinalize(this);
        }

		/// <summary>
		/// Pointer to native object.
		/// </summary>
		private unsafe CVeranstaltung* m_pObject;

		/// <summary>
		/// Flag indicating, whether we should delete the native object.
		/// </summary>
		private int m_bAutoDelete;

		/// <summary>
		/// Type of data to which the timetabling event refers.
		/// </summary>
		private int m_datenArt;

        /// <summary>
        /// Identifier of our data source.
        /// </summary>
        private Guid m_dataSourceGuid;
	}
}
