using System;
using Fenmelor.Model.Administration;
using Fenmelor.Util;
using Fenmelor.MFC.Services;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using ATL;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;

namespace Fenmelor.Util
{
    /// <summary>
    /// This class is a .NET representation of a Fenmelor internal C++ object.
    /// It owns a pointer to a Fenmelor internal C++ object of type CSperrMinut.
    /// </summary>
    public class SperrMinutNativeWrapper: INativeWrapper, IDisposable
    {

        /// <summary>
        /// This is the access to the pointer of CSperrMinut.
        /// </summary>
        unsafe private CSperrMinut* m_pObject;
        /// <summary>
        /// Indicate whether to delete this object on finalize
        /// </summary>
        private int m_bAutoDelete;

        /// <summary>
        /// Identifies the Fenmelor database this wrapper object belongs to.
        /// </summary>
        private int m_datenArt;

        /// <summary>
        /// Identifies the Fenmelor database this wrapper object belongs to.
        /// </summary>
        private Guid m_dataSourceGuid;

        /// <summary>
        /// The finalizer will call the DeleteObject method if the m_bAutoDelete 
        /// flag is set.
        /// </summary>
        ~SperrMinutNativeWrapper()
        {
            // Only an owning wrapper (AutoDelete != 0) frees the native object when finalized.
            if (this.m_bAutoDelete != 0)
            {
                DeleteObject();
            }
        }

        /// <summary>
        /// Releases unmanaged memory objects.
        /// </summary>
        unsafe public void DeleteObject()
        {
            void *pElem;
            // The pointer is copied to a local so the null check and the delete see the same
            // value.
            CSperrMinut *pSperrMinut = this.m_pObject;
            if (pSperrMinut != null)
            {
                pElem = pSperrMinut;
                // The size given to delete must equal the native object size, 0x10 bytes.
                Module1.delete(pElem,0x10u);
                // Setting the field to null makes repeated calls from Dispose and the finalizer
                // harmless.
                this.m_pObject = null;
            }
        }

        /// <summary>
        /// Gibt die Adresse des einer CSperrMinut-Instanz zugrunde liegenden
        /// C-Objektes zurueck.
        /// </summary>
        /// <returns></returns>
        unsafe public virtual IntPtr GetNativeAddress()
        {
            IntPtr pNative = new IntPtr(m_pObject);
            return pNative;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool IsValid()
        {
            // A null or already deleted pointer always makes the wrapper invalid.
            if (this.m_pObject == null)
            {
                return false;
            }

            // A DatenArt of 0x3e7 bypasses the data-source check, so only the pointer decides
            // validity.
            if (this.m_datenArt != 0x3e7)
            {
                IDataSourceToken dataSource = CEnvironmentService.GetDataSourceToken(this.m_datenArt);

                // A missing or inactive data source makes the wrapper invalid.
                if ((dataSource == null) || !dataSource.Active)
                {
                    return false;
                }

                Guid guid = dataSource.Guid;
                // The source must still carry the Guid captured at construction. A replaced source
                // invalidates the wrapper.
                if (!guid.Equals(this.m_dataSourceGuid))
                {
                    return false;
                }
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Equals(object obj)
        {
            INativeWrapper wrapper = obj as INativeWrapper;
            if (wrapper != null)
            {
                IntPtr nativeAddress = wrapper.GetNativeAddress();
                // Equal means the same native address, independent of the wrapper type or
                // ownership.
                if ((void*)this.m_pObject == nativeAddress.ToPointer())
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            IntPtr nativeAddress = this.GetNativeAddress();
            // The hash comes from the same address that Equals compares.
            return nativeAddress.GetHashCode();
        }

        /// <summary>
        /// This is the access to the pointer of CSperrMinut.
        /// </summary>
        public unsafe CSperrMinut *NativeObject
        {
            get { return this.m_pObject; }
            set { this.m_pObject = value; }
        }

        /// <summary>
        /// Information whether the object managemed by this wrapper object was explicitly created by this wrapper object (AutoDelete != 0) or was returned by a call of a native Fenmelor function.
        /// Property of wrapper object, not object itself.
        /// </summary>
        public int AutoDelete
        {
            get { return this.m_bAutoDelete; }
            set { this.m_bAutoDelete = value; }
        }

        /// <summary>
        /// Identifies the Fenmelor database this wrapper object belongs to.
        /// </summary>
        protected int DatenArt
        {
            get { return this.m_datenArt; }
        }

        /// <summary>
        /// This is an implementation of the Disposable pattern.
        /// This method is the heart of it. It is called by 
        /// - the finalizer (Dispose(false), dont release managed resources as they 
        ///   might be already Disposed
        /// - the "official" Dispose method (Dispose(true), do dispose)
        /// </summary>
        /// <param name="manual"></param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool manual)
        {
            // Both branches free only owned memory and touch no other managed object, so the
            // finalizer path is the same.
            if (manual)
            {
                // Do disposal work
                if (this.m_bAutoDelete != 0)
                {
                    DeleteObject();
                }
            }
            else
            {
                // Dispose called by Finalizer : It is 
                //  - NOT safe to refer to any other managed object, 
                //    because they may have been destroyed already
                if (this.m_bAutoDelete != 0)
                {
                    DeleteObject();
                }
            }

        }

        /// <summary>
        /// Official Disposable method: Calls Dispose(true) and suppresses finalize.
        /// </summary>
        public void Dispose()
        {
            // The native object is released before finalization is suppressed, so no path is left
            // that skips the free.
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Normal, generated by Code generator
        /// </summary>
        /// <param name="pObject"></param>
        /// <param name="bAutoDelete"></param>
        unsafe public SperrMinutNativeWrapper(CSperrMinut* pObject, int bAutoDelete, int DatenArt)
        {
            this.m_pObject = pObject;
            this.m_bAutoDelete = bAutoDelete;
            // DatenArt is stored before the lookup that depends on it.
            this.m_datenArt = DatenArt;

            // The Guid is captured only if a source exists now. IsValid compares against it later.
            if (this.m_datenArt != 0x3e7)
            {
                IDataSourceToken dataSource = CEnvironmentService.GetDataSourceToken(this.m_datenArt);
                if (dataSource != null)
                {
                    Guid guid = dataSource.Guid;
                    this.m_dataSourceGuid = guid;
                }
            }
        }
    }
}
