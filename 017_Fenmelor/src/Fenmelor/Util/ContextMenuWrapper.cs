/*
 * Gives a native context menu pointer a managed wrapper that may own it and defines equality by
 * native address. It tracks whether the data source current at construction is still active and
 * unchanged. Disposing deletes the native menu only when auto-delete is nonzero.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Fenmelor.Lingua;
using Fenmelor.MFC;
using Fenmelor.MFC.Services;
using Fenmelor.Model;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;

namespace Fenmelor.Util
{
    public partial class ContextMenuWrapper : INativeWrapper, IDisposable
    {
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        /// <summary>
        /// DeleteObject sets this to null, so a disposed owning wrapper reports IsValid false.
        /// </summary>
        private unsafe CContextMenu* m_pObject;
        private int m_bAutoDelete;
        /// <summary>
        /// The value 999 disables the data-source check.
        /// </summary>
        private int m_datenArt;

        // dataSource-Moeglichkeit erlaubt Zugriff auf verschiedene Wirtsysteme
        // lagert diese jedoch aus dem MFC-System heraus
        private Guid m_dataSourceGuid;

        public unsafe ContextMenuWrapper(CContextMenu* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;

            // Stores the Guid of the current source for this kind for IsValid; without a token it
            // stays unset.
            if (m_datenArt != 999)
            {
                IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                if (dataSourceToken != null)
                    m_dataSourceGuid = dataSourceToken.Guid;
            }
        }

        /// <summary>
        /// Passes data kind 0, which is subject to the data-source check.
        /// </summary>
        public unsafe ContextMenuWrapper(CContextMenu* pObject, int bAutoDelete)
            : this(pObject, bAutoDelete, 0)
        {
        }

        #region IDisposable Members

        /// <summary>
        /// The disposing flag makes no difference here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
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
            GC.SuppressFinalize(this);
        }

        #endregion

        #region INativeObjectWrapper Members

        public virtual unsafe IntPtr GetNativeAddress()
        {
            IntPtr nativeAddress = new IntPtr(m_pObject);
            return nativeAddress;
        }

        /// <summary>
        /// For example, a wrapper created while its kind's token is active with Guid G stays valid
        /// until that token becomes inactive, is removed, or reports a different Guid.
        /// </summary>
        public virtual unsafe bool IsValid()
        {
            if (m_pObject == null)
            {
                return false;
            }

            if (m_datenArt != 999)
            {
                IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                if (dataSourceToken == null || !dataSourceToken.Active || !dataSourceToken.Guid.Equals(m_dataSourceGuid))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Any INativeWrapper on the same address is equal, including wrappers of other classes.
        /// </summary>
        public override unsafe bool Equals(Object obj)
        {
            INativeWrapper wrp = obj as INativeWrapper;
            if (wrp != null)
            {
                IntPtr intPtr = wrp.GetNativeAddress();
                return m_pObject == (intPtr.ToPointer()) ? true : false;
            }
            return false;
        }

        /// <summary>
        /// The hash comes from the address, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            IntPtr intPtr = GetNativeAddress();
            return intPtr.GetHashCode();
        }

        #endregion


        // Properties
        public unsafe CContextMenu* NativeObject
        {
            get
            {
                return m_pObject;
            }
            set
            {
                m_pObject = value;
            }
        }

        public int AutoDelete
        {
            get
            {
                return m_bAutoDelete;
            }
            set
            {
                m_bAutoDelete = value;
            }
        }

        protected int DatenArt
        {
            get
            {
                return m_datenArt;
            }
        }
    }
}
