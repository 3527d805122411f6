using C1.Win.C1Input;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Drop-down box of the forms that opens an ElementSelectionDropDownForm; the form hands its
    /// result back through Tag and Value.
    /// </summary>
    public class GpC1DropDownControl : C1DropDownControl
    {
    }
}
