using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Push button of the forms.
    /// </summary>
    public class GpButton : Button
    {
    }
}
