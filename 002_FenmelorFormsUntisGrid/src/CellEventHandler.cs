using C1.Win.C1FlexGrid;
using System.Windows.Forms;

namespace Fenmelor.Forms.UntisGrid
{
    /// <summary>
    /// C1 UntisGrid Cell Event Handler.
    /// </summary>
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    /// <summary>
    /// C1 UntisGrid CellRange Event Handler.
    /// </summary>
    public delegate void CellRangeEventHandler(object sender, CellRangeEventArgs e);

    /// <summary>
    /// C1 UntisGrid Cell Edit Events parameter.
    /// </summary>
    public delegate void SetUpEditor(object sender, CellEventArgs e);

    /// <summary>
    /// C1 UntisGrid Edit Validation parameter.
    /// </summary>
    public delegate void ValidateCellEditEventHandler(object sender, ValidateCellEditEventArgs e);

    /// <summary>
    /// C1 UntisGrid Header Checkbox Changed event parameter.
    /// </summary>
    public delegate void HeaderCheckboxChangedEventHandler(object sender, HeaderCheckboxChangedEventArgs e);

    /// <summary>
    /// Mouse Event Handler.
    /// </summary>
    /// <param name="sender">Event Sender</param>
    /// <param name="e">Event Parameter (MouseEventArgs)</param>
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
}
