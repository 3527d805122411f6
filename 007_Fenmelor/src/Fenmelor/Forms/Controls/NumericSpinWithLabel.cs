/*
 * A number field, limited to Minimum..Maximum, with a caption to its right. Label and Text both
 * read and write the same caption. The int properties convert to and from the field's decimal
 * values.
 */
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// A number field (Minimum..Maximum) with a caption to its right.
    /// </summary>
    public class NumericSpinWithLabel : UserControl
    {
        private readonly NumericUpDown SpinCtrl = new NumericUpDown { Location = new System.Drawing.Point(0, 2), Width = 45 };
        /// <summary>
        /// The caption starts at x 50, five pixels right of the field, which is 45 wide and starts
        /// at x 0.
        /// </summary>
        private readonly Label LBLText = new Label { Location = new System.Drawing.Point(50, 5), AutoSize = true };

        public NumericSpinWithLabel()
        {
            Controls.Add(SpinCtrl);
            Controls.Add(LBLText);
        }

        public string Label
        {
            get { return LBLText.Text; }
            set { LBLText.Text = value; }
        }

        /// <summary>
        /// The caption, as a tool strip host sets it.
        /// </summary>
        public override string Text
        {
            get { return Label; }
            set { Label = value; }
        }

        public int Minimum
        {
            get { return (int)SpinCtrl.Minimum; }
            set { SpinCtrl.Minimum = value; }
        }

        public int Maximum
        {
            get { return (int)SpinCtrl.Maximum; }
            set { SpinCtrl.Maximum = value; }
        }

        public int Value
        {
            get { return (int)SpinCtrl.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside
            // Minimum..Maximum, so set the bounds before the value.
            set { SpinCtrl.Value = value; }
        }
    }
}
