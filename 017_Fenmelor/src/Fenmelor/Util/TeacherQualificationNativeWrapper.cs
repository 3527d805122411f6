using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.Util
{
    /// <summary>
    /// Base wrapper around a native pointer. It records the data source guid at construction, so
    /// later validity checks can detect that the data source was replaced or closed.
    /// </summary>
    public class TeacherQualificationNativeWrapper : INativeWrapper, IDisposable
    {
        private unsafe LBef* m_pObject;
        private int m_bAutoDelete;
        private int m_datenArt;
        private Guid m_dataSourceGuid;

        /// <summary>Deletes the object from the heap. Does not require, that the destructor was called (which deletes the object from the heap anyway), but an object, that has been deleted can't be used as an valid element anymore.</summary>
        public unsafe void DeleteObject()
        {
            // Copying the pointer first and nulling the field afterwards makes a second call a
            // no-op. This prevents a double free.
            LBef* pObject;
            if ((pObject = m_pObject) != null)
            {
                Module1.xgm(pObject);
                Module1.delete(pObject, 20u);
                m_pObject = null;
            }
        }

        public unsafe virtual nint GetNativeAddress()
        {
            return new IntPtr(m_pObject);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe virtual bool IsValid()
        {
            // A deleted or never-set pointer always counts as invalid.
            if (m_pObject == null)
            {
                return false;
            }
            // A DatenArt of 999 skips the data-source check; only a non-null pointer is needed.
            if (m_datenArt != 999)
            {
                IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                // The element is invalid if its source is gone, is inactive, or now has a
                // different guid than the one recorded at construction.
                if (dataSourceToken == null || !dataSourceToken.Active || !dataSourceToken.Guid.Equals(m_dataSourceGuid))
                {
                    return false;
                }
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool Equals(object obj)
        {
            if (obj is INativeWrapper nativeWrapper)
            {
                IntPtr nativeAddress = nativeWrapper.GetNativeAddress();
                // Equality is pointer identity across any INativeWrapper, whatever its concrete
                // type.
                if (m_pObject == nativeAddress.ToPointer())
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            IntPtr nativeAddress = GetNativeAddress();
            // The hash uses the full address, so it also works for 64-bit addresses.
            return nativeAddress.GetHashCode();
        }

        /// <summary>
        /// Native C++ pointer to class
        /// </summary>
        public unsafe LBef* NativeObject
        {
            get => m_pObject;
            set => m_pObject = value;
        }

        /// <summary>Gets or sets the flag to delete automatically this object when it gets out of scope.</summary>
        public int AutoDelete
        {
            get => m_bAutoDelete;
            set => m_bAutoDelete = value;
        }

        /// <summary>Returns the data source, to which this element belongs.</summary>
        protected int DatenArt => m_datenArt;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches delete only when AutoDelete is non-zero. Wrappers built with 0 leave
            // the native memory to its owner.
            if (disposing)
            {
                if (m_bAutoDelete != 0)
                {
                    DeleteObject();
                }
            }
            else
            {
                if (m_bAutoDelete != 0)
                {
                    DeleteObject();
                }
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// If no token exists for DatenArt, the guid stays empty and IsValid later fails for that
        /// source.
        /// </summary>
        public unsafe TeacherQualificationNativeWrapper(LBef* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;
            if (m_datenArt != 999)
            {
                IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                if (dataSourceToken != null)
                {
                    Guid guid = dataSourceToken.Guid;
                    m_dataSourceGuid = guid;
                }
            }
        }
    }
}
