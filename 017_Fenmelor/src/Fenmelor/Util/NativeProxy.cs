/*
 * Wraps a pointer to a native CVertretung object, exposing its address for identity comparison and
 * hashing, and deleting it on disposal only when the auto-delete flag is nonzero. The constructor
 * records the Guid of the data source token for the given DatenArt. IsValid later fetches the
 * token again and treats the proxy as valid only while that token is still active and has the same
 * Guid.
 */
using System;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;

namespace Fenmelor.Util
{
    public partial class NativeProxy : INativeWrapper, IDisposable
    {
        /// <summary>
        /// Nulls the pointer after deletion, so IsValid then returns false and Equals compares
        /// against address zero.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        private unsafe global::CVertretung* m_pObject;

        private int m_bAutoDelete;

        private int m_datenArt;

        /// <summary>
        /// Stays default when DatenArt is 999 or no token was returned at construction.
        /// </summary>
        private Guid m_dataSourceGuid;

        private void __ExceptionHandler()
        {
            if (m_bAutoDelete != 0)
                DeleteObject();
        }

        private void __UnhandledExceptionFilter()
        {
            if (m_bAutoDelete != 0)
                DeleteObject();
        }

        public virtual unsafe nint GetNativeAddress()
        {
            var ptr = new IntPtr(m_pObject);

            return ptr;
        }

        public virtual unsafe bool IsValid()
        {
            if (m_pObject == null)

                return false;
            {
                IDataSourceToken dataSourceToken_;
                // For DatenArt 999 no token check is made, so any non-null pointer counts as
                // valid.
                if (this.DatenArt != 999)
                {
                    dataSourceToken_ = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(this.DatenArt);
                    if (dataSourceToken_ == null || !dataSourceToken_.Active || dataSourceToken_.Guid != this.m_dataSourceGuid)
                        return false;
                }
            }
            return true;
        }

        public override unsafe bool Equals(object obj)
        {
            if (obj is INativeWrapper nativeWrapper)
            {
                var nativeObject = nativeWrapper.GetNativeAddress();
                // Proxies are equal when they hold the same native address, whatever their
                // AutoDelete or DatenArt values; any INativeWrapper can match.
                return (byte)((nint)m_pObject == (nint)nativeObject.ToPointer() ? 1 : 0) != 0;
            }

            return false;
        }

        public override int GetHashCode()
        {
            var nativeAddress = GetNativeAddress();
            // Hashes the 64-bit address, so objects that Equals treats as equal hash alike.
            return ((IntPtr)nativeAddress).ToInt64().GetHashCode();
        }

        public unsafe global::CVertretung* NativeObject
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

        protected virtual void Dispose(bool disposing)
        {
            // Both branches delete only when AutoDelete is nonzero; with the default of 0 the
            // native object is never deleted here.
            if (disposing)
            {
                if (m_bAutoDelete == 0)
                    return;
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
            GC.SuppressFinalize(this);
        }

        public unsafe NativeProxy(global::CVertretung* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;

            IDataSourceToken dataSourceToken;

            // Captures the token Guid once, so IsValid can detect that the token was deactivated
            // or replaced.
            if (this.DatenArt != 999)
            {
                dataSourceToken = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(this.DatenArt);
                if (dataSourceToken != null)
                {
                    var guid = dataSourceToken.Guid;
                    m_dataSourceGuid = guid;
                }
            }
        }

        /// <summary>
        /// Passes DatenArt 0, which is not 999, so a token lookup still happens.
        /// </summary>
        public unsafe NativeProxy(global::CVertretung* pObject, int bAutoDelete) : this(pObject, bAutoDelete, 0)
        {
        }

        public unsafe NativeProxy(global::CVertretung* pObject): this(pObject, 0, 0)
        {
        }
    }
}
