/*
 * Wraps a native MDI child window pointer for managed code, can own it, and links its validity to
 * the data source current at construction. The constructor records the GUID of the data-kind token
 * unless the kind is 999. IsValid compares that token's presence, active flag and GUID against the
 * recorded GUID. Equality and hashing follow the native address, so two wrappers over one window
 * are interchangeable as dictionary keys. When AutoDelete is nonzero, Dispose deletes the native
 * window object through Module1.DeleteObject and clears the pointer.
 */
using System;

using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;



namespace Fenmelor.Util {
  public unsafe partial class MdiChildWrapper : INativeWrapper, IDisposable {
    /// <summary>
    /// After deletion the pointer is nulled, so IsValid reports false and GetNativeAddress returns
    /// zero.
    /// </summary>
    public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

    public unsafe MdiChildWrapper(CPelratroMDIChildWnd* pObject, int bAutoDelete, int DatenArt) {
      m_pObject     = pObject;
      m_bAutoDelete = bAutoDelete;
      m_datenArt = DatenArt;

      if (m_datenArt != 999) {
        IDataSourceToken mandantToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
        if (mandantToken != null) {
          m_dataSourceGuid = mandantToken.Guid;
        }
      }
    }

    /// <summary>
    /// Defaults to data kind 0, which still goes through the token check.
    /// </summary>
    public unsafe MdiChildWrapper(CPelratroMDIChildWnd* pObject, int bAutoDelete)
      : this(pObject, bAutoDelete, 0) { }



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
      return(pObject);
    }

    /// <summary>
    /// Example: created for kind 3 while that token's GUID was G, the wrapper returns false once
    /// the token is gone, deactivated, or reports a GUID other than G.
    /// </summary>
    public virtual unsafe bool IsValid() {
      if (m_pObject== null) {
        return(false);
      }

      switch (m_datenArt) {
        case 999:
        // no check
        break;

        default: {
          IDataSourceToken mandantToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
          if ((mandantToken!= null) && (mandantToken.Active) && (mandantToken.Guid== m_dataSourceGuid)) {
            // neither null, nor deactivated, nor new guid
            // all fine
          }
          else {
            return(false);
          }
          break;
        }
      }
      return(true);
    }

    /// <summary>
    /// Any INativeWrapper with the same native address counts as equal, whatever its concrete type.
    /// </summary>
    public override unsafe bool Equals(object obj) {
      {
        INativeWrapper other = obj as INativeWrapper;
        if (other!= null) {
          IntPtr pOther = other.GetNativeAddress();
          return((m_pObject== pOther.ToPointer()) ? true : false);
        }
      }
      return(false);
    }

    /// <summary>
    /// Hashes the native address, so wrappers that compare equal share a hash code.
    /// </summary>
    public override int GetHashCode() {
      IntPtr addr=GetNativeAddress();
      return(addr.GetHashCode());
    }



    public unsafe CPelratroMDIChildWnd* NativeObject {
      get { 
        return(m_pObject);
      }
      set {
        m_pObject= value;
      }
    }

    public int AutoDelete {
      get { 
        return(m_bAutoDelete);
      }
      set {
        m_bAutoDelete= value;
      }
    }

    protected int DatenArt {
      get {
        return(m_datenArt);
      }
    }

    /// <summary>
    /// Whichever way it is called, the native object is deleted only when AutoDelete is nonzero.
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
        // tell the GC that the Finalize process no longer needs to be run for this object.
        GC.SuppressFinalize(this);
      }

    unsafe CPelratroMDIChildWnd* m_pObject;
    int    m_bAutoDelete;

    private int m_datenArt;
    private Guid m_dataSourceGuid;
  }
}
