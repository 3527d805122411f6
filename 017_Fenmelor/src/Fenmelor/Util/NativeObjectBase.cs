/*
 * Wraps a native CKoppZeile pointer for managed code, can own it, and ties it to the data source
 * token current at construction. The constructor records that token's Guid for the given data
 * kind, except for kind 999. IsValid later checks the current token against that Guid, so a
 * wrapper turns invalid when the pointer is null or when the source is inactive, missing or
 * different. Equality and hashing go by native address. Disposal frees the native object only when
 * AutoDelete is nonzero.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;

namespace Fenmelor.Util
{
    public class NativeObjectBase : INativeWrapper, IDisposable
    {
        #region Private members

        /// <summary>
        /// This data kind skips the data-source check in both the constructor and IsValid.
        /// </summary>
        private const int DatenArtWertetabelle = 999;

        private unsafe CKoppZeile* m_pObject;
        /// <summary>
        /// Nonzero means Dispose frees m_pObject through DeleteObject.
        /// </summary>
        private int m_bAutoDelete;
        private int m_datenArt;
        /// <summary>
        /// IsValid requires the current token's Guid to equal this recorded value.
        /// </summary>
        private Guid m_dataSourceGuid = Guid.Empty;

        #endregion

        #region Public properties

        /// <summary>
        /// The setter replaces the pointer without freeing the old one and without updating the
        /// recorded data-source Guid.
        /// </summary>
        public unsafe CKoppZeile* NativeObject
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

        #endregion

        #region Private methods

        private void DeleteIfAutoDelete()
        {
            if (m_bAutoDelete != 0)
            {
                DeleteObject();
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Calls Module1.wky on the object before handing it to Module1.delete with size 180.
        /// </summary>
        public unsafe void DeleteObject()
        {
            CKoppZeile* pObject;
            if ((pObject = m_pObject) != null)
            {
                Module1.wky(pObject);
                Module1.delete((void*)pObject, 180u);
                // Clearing the field makes a second call or a later Dispose do nothing.
                m_pObject = null;
            }
        }

        public virtual unsafe IntPtr GetNativeAddress()
        {
            return new IntPtr((void*)m_pObject);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool IsValid()
        {
            if (m_pObject == null)
            {
                return false;
            }

            IDataSourceToken currentDataSourceToken;
            // For kind 999, any non-null pointer counts as valid.
            if (m_datenArt != DatenArtWertetabelle)
            {
                currentDataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                // For example, a wrapper built while source A was active returns false once source
                // B is current, even though its pointer is still set.
                if (currentDataSourceToken == null || currentDataSourceToken.Active == false ||
                    currentDataSourceToken.Guid.Equals(m_dataSourceGuid) == false)
                {
                    return false;
                }
            }

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Equals(object obj)
        {
            INativeWrapper nativeWrapper = obj as INativeWrapper;
            if (nativeWrapper != null)
            {
                IntPtr nativeAddress = nativeWrapper.GetNativeAddress();
                // Compares raw addresses. Any obj that does not implement INativeWrapper, null
                // included, gives false.
                return m_pObject == (CKoppZeile*)(void*)nativeAddress ? true : false;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the native address, so wrappers that Equals treats as equal also hash alike.
            IntPtr nativeAddress = GetNativeAddress();
            return nativeAddress.GetHashCode();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The disposing flag is ignored: AutoDelete alone decides deletion. This class declares no
        /// finalizer, so only an explicit Dispose frees the object.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            DeleteIfAutoDelete();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Construction/Destruction

        public unsafe NativeObjectBase(CKoppZeile* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;
            IDataSourceToken currentDataSourceToken;
            // For kind 999, m_dataSourceGuid stays unset, and IsValid never reads it for that
            // kind.
            if (m_datenArt != DatenArtWertetabelle)
            {
                currentDataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                if (currentDataSourceToken != null)
                {
                    m_dataSourceGuid = currentDataSourceToken.Guid;
                }
            }
        }

        #endregion

    }
}
