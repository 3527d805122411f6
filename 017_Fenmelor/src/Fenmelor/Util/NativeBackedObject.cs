/*
 * Holds a raw native record pointer for managed wrappers and ties it to the data source that was
 * current for its DatenArt when the wrapper was built. IsValid compares that saved data-source
 * Guid with the active token, so a wrapper becomes invalid once its source is replaced or
 * inactive. Equality and hashing use the native address, and disposal deletes the record only when
 * AutoDelete is nonzero.
 */
namespace Fenmelor.Util
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public unsafe partial class NativeBackedObject : DataModelEntity, Fenmelor.DataModel.INativeWrapper, IDisposable
    {
        /// <summary>
        /// The pointer is nulled after deletion, so IsValid then reports false.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        private CAbsenzGrund* m_pObject;
        private int m_bAutoDelete;
        private int m_datenArt;
        private Guid m_dataSourceGuid;

        public virtual IntPtr GetNativeAddress()
        {
            IntPtr ptr = new IntPtr(this.m_pObject);
            return ptr;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsValid()
        {
            if (this.m_pObject == null)
            {
                return false;
            }
            Fenmelor.Model.Administration.IDataSourceToken dataSourceToken;
            // DatenArt 0x3e7 skips the data-source check here and in the constructor, and counts
            // as valid whenever the pointer is non-null.
            if (this.m_datenArt == 0x3e7)
            {
                return true;
            }
            dataSourceToken = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(this.m_datenArt);
            if (dataSourceToken != null && dataSourceToken.Active)
            {
                Guid guid = dataSourceToken.Guid;
                if (guid.Equals(this.m_dataSourceGuid))
                {
                    return true;
                }
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            Fenmelor.DataModel.INativeWrapper wrapper;
            wrapper = obj as Fenmelor.DataModel.INativeWrapper;
            // Any INativeWrapper, not only this class, is equal when it reports the same native
            // address; non-wrappers and null never are.
            if (wrapper != null)
            {
                IntPtr ptr = wrapper.GetNativeAddress();
                return (byte)(m_pObject == ptr.ToPointer() ? 1 : 0) != 0;
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            IntPtr ptr = GetNativeAddress();
            // The hash derives from the full native address, consistent with Equals.
            return ptr.GetHashCode();
        }

        public CAbsenzGrund* NativeObject
        {
            get
            {
                return this.m_pObject;
            }
            set
            {
                // Swapping the pointer keeps the Guid captured at construction.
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
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches act alike: the record is deleted only when AutoDelete is nonzero, and
            // a wrapper made with 0 leaves it to its owner.
            if (disposing)
            {
                if (this.m_bAutoDelete != 0)
                {
                    this.DeleteObject();
                }
                return;
            }
            else
            {
                if (m_bAutoDelete != 0)
                {
                    DeleteObject();
                }
                return;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Called after disposal so the runtime does not also finalize this object.
            global::System.GC.SuppressFinalize(this);
        }

        public NativeBackedObject(CAbsenzGrund* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;
            Fenmelor.Model.Administration.IDataSourceToken dataSourceToken;
            // The token's Guid is saved so IsValid can later tell whether the same data source is
            // still in place.
            if (this.m_datenArt != 0x3e7)
            {
                dataSourceToken = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(this.m_datenArt);
                if (dataSourceToken != null)
                {
                    Guid guid = dataSourceToken.Guid;
                    this.m_dataSourceGuid = guid;
                }
            }
        }
    }
}
