/*
 * Hosts a standard CheckBox in a tool strip and forwards Checked and Text to it. The constructor
 * makes the box's background transparent so the strip shows behind it.
 */
using System.Drawing;

using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    public class ToolStripCheckBox : ToolStripControlHost
    {
        public ToolStripCheckBox():base(new CheckBox())
        {
            CheckBoxCtrl.BackColor = Color.Transparent;
        }

        /// <summary>
        /// The constructor always passes a CheckBox, so this cast finds one.
        /// </summary>
        public CheckBox CheckBoxCtrl
        {
            get { return Control as CheckBox; }
        }

        public bool Checked
        {
            get { return CheckBoxCtrl.Checked; }
            set { CheckBoxCtrl.Checked = value; }
        }

        public override string Text
        {
            get { return CheckBoxCtrl.Text; }
            set { CheckBoxCtrl.Text = value; }
        }
    }
}
