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
    /// It owns a pointer to a Fenmelor internal C++ object of type CTagWuJeTag.
    /// </summary>
    public class TagWuJeTagNativeWrapper: INativeWrapper, IDisposable
    {

        /// <summary>
        /// This is the access to the pointer of CTagWuJeTag.
        /// </summary>
        unsafe private CTagWuJeTag* m_pObject;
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
        ~TagWuJeTagNativeWrapper()
        {
            // Only a wrapper that owns the native object frees it when finalized.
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
            // A local copy ensures that the null check and the delete act on the same pointer.
            CTagWuJeTag *pTagWun = this.m_pObject;
            if (pTagWun != null)
            {
                pElem = pTagWun;
                // The delete size must match the native object size, 6 bytes.
                Module1.delete(pElem,6u);
                // Nulling the field makes a later call from the finalizer or Dispose do nothing.
                this.m_pObject = null;
            }
        }

        /// <summary>
        /// Gibt die Adresse des einer CTagWuJeTag-Instanz zugrunde liegenden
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
            // A null pointer always means invalid.
            if (this.m_pObject == null)
            {
                return false;
            }

            // A DatenArt of 0x3e7 skips the data-source check.
            if (this.m_datenArt != 0x3e7)
            {
                IDataSourceToken dataSource = CEnvironmentService.GetDataSourceToken(this.m_datenArt);

                // A missing or inactive data source makes the wrapper invalid.
                if ((dataSource == null) || !dataSource.Active)
                {
                    return false;
                }

                Guid guid = dataSource.Guid;
                // The data source must still have the Guid captured in the constructor.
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
                // Equality is by native address only.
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
            // The hash comes from the address used by Equals.
            return nativeAddress.GetHashCode();
        }

        /// <summary>
        /// This is the access to the pointer of CTagWuJeTag.
        /// </summary>
        public unsafe CTagWuJeTag *NativeObject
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
            // Both paths free only owned memory and reference no other managed object.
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
            // Freeing happens first, then the finalizer is suppressed so it cannot run a second
            // time.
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
        unsafe public TagWuJeTagNativeWrapper(CTagWuJeTag* pObject, int bAutoDelete, int DatenArt)
        {
            this.m_pObject = pObject;
            this.m_bAutoDelete = bAutoDelete;
            // DatenArt has to be stored before the lookup below.
            this.m_datenArt = DatenArt;

            // The Guid is captured only if a source is found now. IsValid later compares against
            // it.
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
