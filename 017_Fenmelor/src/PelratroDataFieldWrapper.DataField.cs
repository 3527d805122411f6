using Fenmelor.PseudoDataModel;
using Fenmelor.Util;

public unsafe partial class PelratroDataFieldWrapper
{
  /// <summary>
  /// The field's text is its native CString at byte offset 8; setting it writes that string.
  /// </summary>
  string IDataField.Text {
    get { return Text; }
    set { NetUtils.ConvertManagedToCString((ATL.CStringW*)((byte*)NativeObject + 8), value); }
  }

  /// <summary>
  /// A dragged field shows its name.
  /// </summary>
  public virtual string DragText {
    get { return Name; }
  }

  private void FinalizeField() {
  }
}
