/*
 * Wraps a native license pointer for managed code, can own it, and checks that the data source it
 * belongs to is still current. For any data kind except 999, the constructor stores the GUID of
 * that kind's token. IsValid fails once the token is missing, inactive or reports another GUID.
 * Equality compares native addresses with any INativeWrapper, and the hash comes from the same
 * address. Disposing with AutoDelete nonzero deletes the native object and nulls the pointer.
 */
using System;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;
namespace Fenmelor.Util {
  public unsafe partial class LicenseWrapper : INativeWrapper, IDisposable {
    public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

    public unsafe LicenseWrapper(CLizenz* pObject, int bAutoDelete, int DatenArt) {
      m_pObject = pObject;
      m_bAutoDelete = bAutoDelete;
      m_datenArt = DatenArt;
      // Kind 999 skips the token lookup; if no token comes back, no GUID is recorded.
      if (m_datenArt != 999) {
        IDataSourceToken mandantToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
        if (mandantToken!=null) {
          m_dataSourceGuid = mandantToken.Guid;
        }
      }
    }
    /// <summary>
    /// The two-argument form uses data kind 0, so validity depends on the kind-0 data source token.
    /// </summary>
    public unsafe LicenseWrapper(CLizenz* pObject, int bAutoDelete) : this(pObject, bAutoDelete, 0) {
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
    /// The hash is the native address converted with ToInt32, so wrappers that Equals treats as
    /// equal get the same hash.
    /// </summary>
    public override int GetHashCode() {
      IntPtr addr = GetNativeAddress();
      return addr.ToInt32();
    }
    public unsafe CLizenz* NativeObject {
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



    unsafe CLizenz* m_pObject;
    int m_bAutoDelete;
    int m_datenArt;
    Guid m_dataSourceGuid;
  }
}
