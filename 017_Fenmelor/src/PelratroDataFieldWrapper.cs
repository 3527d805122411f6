/*
 * Exposes a native CFeld through IDataField by reading values at fixed byte offsets of the native
 * object. The int at 56 serves as Identifier, the int at 60 is turned into text by pLingNet.TXT as
 * Name, and the CStringW at offset 8 is converted as Text. Value always reads null and ignores
 * writes.
 */
using Fenmelor.FrameworkExtensions;
using Fenmelor.Ling;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;
using Fenmelor.PseudoDataModel;
using Fenmelor.Util;
public unsafe partial class PelratroDataFieldWrapper : FieldWrapper, IDataField {
  private int m_bDeleteFieldOnFinalize;

  /// <summary>
  /// Uses the one-argument base constructor, so the wrapper starts with AutoDelete 0 and does not
  /// own the native field.
  /// </summary>
  public unsafe PelratroDataFieldWrapper(CFeld* pFeld)
    : base(pFeld) { }

  private void ReleaseField() {
  }

  public virtual unsafe int Identifier {
    get { return *(int*)((byte*)NativeObject + 56); }
  }
  public virtual unsafe string Name {
    get {
      return pLingNet.TXT(*(int*)((byte*)NativeObject + 60), 1, 0);
    }
  }
  public virtual unsafe string Text {
    get { return NetUtils.ConvertCStringToManaged((ATL.CStringW*)((byte*)NativeObject + 8)); }
  }
  public virtual object Value {
    get { return null; }
    set { }
  }

  /// <summary>
  /// The finally blocks make sure base disposal runs even if the field-specific step throws.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if (disposing) {
      try {
        ReleaseField();
      }
      finally {
        base.Dispose(true);
      }
    }
    else {
      try {
        FinalizeField();
      }
      finally {
        base.Dispose(false);
      }
    }
  }
}
