/*
 * Gives managed code an identity, a validity check and optional ownership for a native CVorziehung
 * pointer. At construction it notes the GUID of the data source tied to DatenArt. IsValid later
 * requires that source to be active with the same GUID, unless DatenArt is 999. Equals and
 * GetHashCode both work from the native address, so this wrapper equals any INativeWrapper, a
 * NativeWrapper included, that points to the same object. Dispose frees the object through
 * Module1.DeleteObject only when AutoDelete is nonzero.
 */
using System;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using System.Runtime.ExceptionServices;

namespace Fenmelor.Util
{
    
    public partial class VorziehungWrapper : INativeWrapper, IDisposable
    {
        /// <summary>
        /// After the native delete the pointer is set to null, so IsValid turns false and
        /// GetNativeAddress yields IntPtr.Zero.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        
        public unsafe VorziehungWrapper(CVorziehung* pObject, int bAutoDelete, int DatenArt)
        {
            this.m_pObject = pObject;
            this.m_bAutoDelete = bAutoDelete;
            this.m_datenArt = DatenArt;
            // A DatenArt of 999 skips the token lookup entirely; any other value captures the
            // source's GUID, provided a token is found.
            if (this.m_datenArt != 999)
            {
                IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(this.m_datenArt);
                if (dataSourceToken != null)
                {
                    Guid guid = dataSourceToken.Guid;
                    this.m_dataSourceGuid = guid;
                }
            }
        }

        /// <summary>
        /// The shorter constructor passes DatenArt 0, so the wrapper is tied to that data source's
        /// GUID.
        /// </summary>
        public unsafe VorziehungWrapper(CVorziehung* pObject, int bAutoDelete) : this(pObject, bAutoDelete, 0)
        {
        }

        private void DestroyNative()
        {
            if (this.m_bAutoDelete != 0)
            {
                this.DeleteObject();
            }
        }

        private void FinalizeNative()
        {
            if (this.m_bAutoDelete != 0)
            {
                this.DeleteObject();
            }
        }

        public virtual unsafe IntPtr GetNativeAddress()
        {
            IntPtr result = new IntPtr((void*)this.m_pObject);
            return result;
        }

        public virtual unsafe bool IsValid()
        {
            bool result;
            if (this.m_pObject == null)
            {
                result = false;
            }
            else if (this.m_datenArt != 999)
            {
                IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(this.m_datenArt);
                result = false;
                // Starts as false, so a missing or inactive token means invalid. A source that
                // reported GUID A at construction and reports GUID B now also fails.
                if (dataSourceToken != null && dataSourceToken.Active)
                {
                    Guid guid = dataSourceToken.Guid;
                    result = guid.Equals(this.m_dataSourceGuid);
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        public override unsafe bool Equals(object obj)
        {
            bool result;
            INativeWrapper nativeWrapper;
            if ((nativeWrapper = (obj as INativeWrapper)) != null)
            {
                // Only the two addresses are compared, so two wrappers with different AutoDelete
                // or DatenArt values around one object are equal.
                result = ((IntPtr)((void*)this.m_pObject) == (IntPtr)nativeWrapper.GetNativeAddress());
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Derived from the native address, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.GetNativeAddress().GetHashCode();
        }

        public unsafe CVorziehung* NativeObject
        {
            get
            {
                return this.m_pObject;
            }
            // Replacing the pointer does not delete the previous object or refresh the stored
            // GUID. It also changes the hash, which matters if the wrapper is a key in a
            // dictionary or hash set.
            set
            {
                this.m_pObject = value;
            }
        }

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

        protected int DatenArt
        {
            get
            {
                return this.m_datenArt;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches delete when AutoDelete is nonzero, so the disposing flag does not
            // change the outcome.
            if (disposing)
            {
                if (this.m_bAutoDelete != 0)
                {
                    this.DeleteObject();
                }
            }
            else
            {
                if (this.m_bAutoDelete != 0)
                {
                    this.DeleteObject();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe CVorziehung* m_pObject;

        private int m_bAutoDelete;

        private int m_datenArt;

        private Guid m_dataSourceGuid;
    }
}
