using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Check box of the forms, with the mouse-down position the other Gp controls carry.
    /// </summary>
    public class GpCheckBox : CheckBox
    {
        public int iMouseDownPosX { get; set; }

        public int iMouseDownPosY { get; set; }
    }
}
