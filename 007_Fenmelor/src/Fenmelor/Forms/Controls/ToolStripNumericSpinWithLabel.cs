/*
 * Hosts a NumericSpinWithLabel in a tool strip and forwards its text, minimum, maximum and value
 * through int properties.
 */
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    public class ToolStripNumericSpinWithLabel : ToolStripControlHost
    {
        public ToolStripNumericSpinWithLabel():base(new NumericSpinWithLabel())
        {
            // Uses the inherited Text setter directly instead of this class's override, so the
            // call does not go through the hosted control's Text property.
            base.Text = "";
        }

        /// <summary>
        /// The constructor always supplies a NumericSpinWithLabel, so the cast finds one.
        /// </summary>
        public NumericSpinWithLabel NumericSpinWithLabelCtrl
        {
            get { return Control as NumericSpinWithLabel; }
        }

        public override string Text
        {
            get { return NumericSpinWithLabelCtrl.Text; }
            set { NumericSpinWithLabelCtrl.Text = value; }
        }

        /// <summary>
        /// This wrapper adds no clamping or ordering of its own. Minimum, Maximum and Value go
        /// straight to the hosted control, which decides how out-of-range values are handled.
        /// </summary>
        public int Minimum
        {
            get { return NumericSpinWithLabelCtrl.Minimum; }
            set { NumericSpinWithLabelCtrl.Minimum = value; }
        }

        public int Maximum
        {
            get { return NumericSpinWithLabelCtrl.Maximum; }
            set { NumericSpinWithLabelCtrl.Maximum = value; }
        }

        public int Value
        {
            get { return NumericSpinWithLabelCtrl.Value; }
            set { NumericSpinWithLabelCtrl.Value = value; }
        }
    }
}
