/*
 * Wraps a native dialog pointer for managed code, can own it, and ties its validity to the data
 * source that was current at construction. Unless the data kind is 999, the constructor records
 * the GUID of that kind's data source token. IsValid later requires that the token still exists,
 * is active and carries the same GUID. Equality and hashing both use the native address, so
 * wrappers over one pointer match. With AutoDelete nonzero, Dispose deletes the native object
 * through Module1.DeleteObject and clears the pointer.
 */
using System;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;
namespace Fenmelor.Util {
  public unsafe partial class DialogWrapper : INativeWrapper, IDisposable {
    /// <summary>
    /// Nulling the pointer after deletion makes IsValid return false and GetNativeAddress return
    /// zero from then on.
    /// </summary>
    public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

    public unsafe DialogWrapper(CPelratroDialog* pObject, int bAutoDelete, int DatenArt) {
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
    /// <summary>
    /// Uses data kind 0, which is not 999, so the token check still applies, against the kind-0
    /// data source.
    /// </summary>
    public unsafe DialogWrapper(CPelratroDialog* pObject, int bAutoDelete) : this(pObject, bAutoDelete, 0) {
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
    /// <summary>
    /// Accepts any INativeWrapper, so a wrapper of another type over the same address also compares
    /// equal.
    /// </summary>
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
    public unsafe CPelratroDialog* NativeObject {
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
    /// <summary>
    /// Both branches delete the native object when AutoDelete is nonzero; the disposing flag
    /// changes nothing here.
    /// </summary>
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

    unsafe CPelratroDialog* m_pObject;
    int m_bAutoDelete;
    int m_datenArt;
    Guid m_dataSourceGuid;
  }
}
