/*
 * Owns a native reduction-reason pointer on top of DataModelEntity and reports whether it can
 * still be used. At construction it stores the GUID of the data source token for its DatenArt.
 * IsValid requires a non-null pointer and, except for FullyDynamicDataType, an active token whose
 * GUID still matches that stored value. Disposal frees the native object through
 * Module1.DeleteObject only when AutoDelete is nonzero. Equality and hashing are based on the
 * native address.
 */
using System;
using System.Runtime.ExceptionServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.Util
{
    public unsafe partial class ReductionReasonNativeWrapper : DataModelEntity, INativeWrapper, IDisposable
    {
        /// <summary>
        /// The pointer is cleared right after deletion, so IsValid then returns false and
        /// GetNativeAddress returns zero.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        private const int FullyDynamicDataType = 999;

        private CReduktionsGrund* m_pObject;
        private int m_bAutoDelete;
        private int m_datenArt;
        /// <summary>
        /// Fixed at construction. IsValid compares against it and never updates it.
        /// </summary>
        private Guid m_dataSourceGuid;

        public ReductionReasonNativeWrapper(CReduktionsGrund* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;

            // With DatenArt 999 no token lookup happens, and IsValid later returns true for any
            // non-null pointer.
            if (m_datenArt != FullyDynamicDataType)
            {
                IDataSourceToken dst = CEnvironmentService.GetDataSourceToken(m_datenArt);
                if (dst != null)
                {
                    m_dataSourceGuid = dst.Guid;
                }
            }
        }

        public CReduktionsGrund* NativeObject
        {
            get { return m_pObject; }
            set { m_pObject = value; }
        }

        /// <summary>
        /// Callers can change ownership after construction. Only the value at disposal time decides
        /// whether the native object is deleted.
        /// </summary>
        public int AutoDelete
        {
            get { return m_bAutoDelete; }
            set { m_bAutoDelete = value; }
        }

        protected int DatenArt
        {
            get { return m_datenArt; }
        }

        private void DisposeNativeObject()
        {
            if (m_bAutoDelete != 0)
            {
                DeleteObject();
            }
        }

        private void FinalizeNativeObject()
        {
            if (m_bAutoDelete != 0)
            {
                DeleteObject();
            }
        }

        public virtual IntPtr GetNativeAddress()
        {
            return new IntPtr(m_pObject);
        }

        public virtual bool IsValid()
        {
            if (m_pObject == null)
            {
                return false;
            }
            if (m_datenArt == FullyDynamicDataType)
            {
                return true;
            }

            IDataSourceToken dst = CEnvironmentService.GetDataSourceToken(m_datenArt);
            // A missing token, an inactive token and a changed GUID all give false, so after the
            // data source switches the wrapper stays invalid even if the native memory is still
            // there.
            if (dst == null || !dst.Active || !dst.Guid.Equals(m_dataSourceGuid))
            {
                return false;
            }
            return true;
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // A true argument means disposal through Dispose and false means finalization. Both
            // paths share the AutoDelete rule.
            if (disposing)
            {
                DisposeNativeObject();
            }
            else
            {
                FinalizeNativeObject();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already freed the native object if this wrapper owned it, so
            // finalization is suppressed.
            GC.SuppressFinalize(this);
        }
        public override bool Equals(object obj)
        {
            INativeWrapper w = obj as INativeWrapper;
            if (w != null)
            {
                IntPtr addr = w.GetNativeAddress();
                // Compares raw addresses. Two wrappers are equal exactly when they point at the
                // same native object, whatever their DatenArt.
                return m_pObject == addr.ToPointer();
            }
            return false;
        }
        /// <summary>
        /// Hash follows the native address so it agrees with Equals; the address may use the full
        /// pointer width.
        /// </summary>
        public override int GetHashCode()
        {
            IntPtr addr = this.GetNativeAddress();
            return addr.GetHashCode();
        }
    }
}
