using System;
using ATL;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Fenmelor.Util
{
    /// <summary>
    /// This class is a .NET representation of a Fenmelor internal C++ object.
    /// It owns a pointer to a Fenmelor internal C++ object of type CStuWuns.
    /// </summary>
    public class StuWunsNativeWrapper : INativeWrapper, IDisposable
    {
        /// <summary>
        /// This is the access to the pointer of CStuWuns.
        /// </summary>
        unsafe private CStuWuns *m_pObject;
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
        ~StuWunsNativeWrapper()
        {
            // The native object is freed here only when this wrapper owns it. Borrowed pointers
            // (AutoDelete 0) are left alone.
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
            // Reading the field into a local first means a null check and a delete act on the same
            // pointer.
            CStuWuns *pStufe = this.m_pObject;
            if (pStufe != null)
            {
                pElem = pStufe;

                // The embedded array at offset 4 must be released before the 0x18-byte block
                // holding it is deleted. Otherwise its buffer would no longer be reachable.
                CByteArray2* pUntbret = (CByteArray2*)((byte*)pStufe + 4);
                Module1.avca((CByteArray*)pUntbret);
              
                // The size passed to delete must match the native object size, 0x18 bytes.
                Module1.delete(pElem,0x18u);
                // Clearing the pointer makes a second DeleteObject call, from Dispose and then the
                // finalizer, do nothing.
                this.m_pObject = null;
            }
        }

        /// <summary>
        /// Gibt die Adresse des einer CStuWuns-Instanz zugrunde liegenden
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
            // A wrapper whose pointer was deleted or never set is never valid.
            if (this.m_pObject == null)
            {
                return false;
            }

            // A DatenArt of 0x3e7 skips the data-source check entirely. Such a wrapper is valid as
            // long as it holds a pointer.
            if (this.m_datenArt != 0x3e7)
            {
                IDataSourceToken dataSource = CEnvironmentService.GetDataSourceToken(this.m_datenArt);

                // The wrapper becomes invalid once its data source is gone or no longer active.
                if ((dataSource == null) || !dataSource.Active)
                {
                    return false;
                }

                Guid guid = dataSource.Guid;
                // The Guid captured in the constructor must still match. A source replaced under
                // the same DatenArt makes the wrapper invalid.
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
                // Equality is identity of the native address, so two wrappers around the same
                // CStuWuns are equal even if their ownership differs.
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
            // The hash is derived from the same address that Equals compares.
            return nativeAddress.GetHashCode();
        }

        /// <summary>
        /// This is the access to the pointer of CStuWuns.
        /// </summary>
        public unsafe CStuWuns *NativeObject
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
            // Both paths do the same thing: only owned native memory is freed, and no other
            // managed object is touched.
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
            // Dispose runs first so the native object is already null by the time finalization is
            // suppressed.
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
        unsafe public StuWunsNativeWrapper(CStuWuns* pObject, int bAutoDelete,int DatenArt)
        {
            this.m_pObject = pObject;
            this.m_bAutoDelete = bAutoDelete;
            // DatenArt must be set before the lookup below uses it.
            this.m_datenArt = DatenArt;

            // The Guid is recorded only when the source is found at construction time. IsValid
            // later compares against this value.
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
