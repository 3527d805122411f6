/*
 * Wraps a native field pointer for managed code, can own it, and ties its validity to the data
 * source that was current at construction. Unless the data kind is 999, the constructor records
 * the GUID of that kind's data source token. IsValid then checks that the token is still present,
 * active and unchanged. Equals and GetHashCode both work from the native address. Dispose deletes
 * the native object only when AutoDelete is nonzero, clearing the pointer afterwards.
 */
using System;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;
namespace Fenmelor.Util {
  public unsafe partial class FieldWrapper : INativeWrapper, IDisposable {
    /// <summary>
    /// Clearing the pointer after deletion makes later IsValid calls return false.
    /// </summary>
    public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

    public unsafe FieldWrapper(CFeld* pObject, int bAutoDelete, int DatenArt) {
      m_pObject = pObject;
      m_bAutoDelete = bAutoDelete;
      m_datenArt = DatenArt;
      if (m_datenArt != 999) {
        IDataSourceToken mandantToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
        if (mandantToken!=null) {
          m_dataSourceGuid = mandantToken.Guid;
        }
      }
    }
    public unsafe FieldWrapper(CFeld* pObject, int bAutoDelete) : this(pObject, bAutoDelete, 0) {
    }
    /// <summary>
    /// This form does not own the field: AutoDelete is 0, so Dispose leaves the native object
    /// alone, while data kind 0 keeps the token check.
    /// </summary>
    public unsafe FieldWrapper(CFeld* pObject) : this(pObject, 0, 0) {
    }
    private void DestroyNativeObject() {
      if (m_bAutoDelete != 0) {
        DeleteObject();
      }
    }
    private void FinalizeNativeObject() {
      if (m_bAutoDelete != 0) {
        DeleteObject();
      }
    }
    public virtual unsafe IntPtr GetNativeAddress() {
      IntPtr pObject = new IntPtr(m_pObject);
      return pObject;
    }
    /// <summary>
    /// Example: a wrapper of kind 0 created while the token GUID was G stays valid only while
    /// GetDataSourceToken(0) is non-null, active and still reports G. Kind 999 needs only a
    /// non-null pointer.
    /// </summary>
    public virtual unsafe bool IsValid() {
      if (m_pObject == null) {
        return false;
      }
      switch (m_datenArt) {
      case 999: {
      }
      break;
      default: {
          IDataSourceToken mandantToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
          if ((mandantToken!=null) && (mandantToken.Active) && (mandantToken.Guid == m_dataSourceGuid)) {
          }
          else {
            return false;
          }
        }
      break;
      }
      return true;
    }
    public override unsafe bool Equals(object obj) {
      {
        INativeWrapper other = obj as INativeWrapper;
        if (other != null) {
          IntPtr pOther = other.GetNativeAddress();
          return (m_pObject == pOther.ToPointer()) ? true : false;
        }
      }
      return false;
    }
    /// <summary>
    /// Derived from the native address, consistent with Equals.
    /// </summary>
    public override int GetHashCode() {
      IntPtr addr = GetNativeAddress();
      return addr.GetHashCode();
    }
    public unsafe CFeld* NativeObject {
      get {
        return m_pObject;
      }
      set {
        m_pObject = value;
      }
    }
    public int AutoDelete {
      get {
        return m_bAutoDelete;
      }
      set {
        m_bAutoDelete = value;
      }
    }
    protected int DatenArt {
      get {
        return m_datenArt;
      }
    }
    protected virtual unsafe void Dispose(bool disposing) {
      if (disposing) {
        if (m_bAutoDelete != 0) {
          DeleteObject();
        }
      }
      else {
        if (m_bAutoDelete != 0) {
          DeleteObject();
        }
      }
    }
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    unsafe CFeld* m_pObject;
    int m_bAutoDelete;
    int m_datenArt;
    Guid m_dataSourceGuid;
  }
}
