/*
 * Places a ToggleButton at the left of a label and exposes its checked state, images, size and
 * enabled flag. The control's Text is redirected to the label. Clicks from the inner button are
 * forwarded through this control's own Click event, followed by an image refresh. Resizing the
 * button moves the label to stay 5 pixels to its right and adjusts the label's width to match.
 */
using System;


using System.Drawing;

using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    public partial class ToggleButtonWithLabel : UserControl
    {
        public ToggleButtonWithLabel()
        {
            InitializeComponent();
            ShowCheckStatus();
            // Goes through the Text override, so this clears the designer's placeholder label
            // text.
            Text = "";
        }

        public void ShowCheckStatus()
        {
            button.ShowCheckStatus();
        }

        public Size ButtonSize
        {
            get { return button.Size; }
            set { SetButtonSize(value.Width, value.Height); }
        }

        public Image CheckedImage
        {
            get { return button.CheckedImage; }
            set { button.CheckedImage = value; }
        }

        public Image UncheckedImage
        {
            get { return button.UncheckedImage; }
            set { button.UncheckedImage = value; }
        }

        public void SetButtonSize(int width, int height)
        {
            // Must be read before the button is resized. For example, if the width goes from 32 to
            // 40, newWidth is 8.
            int newWidth = width - button.Width;
            button.Width = width;
            button.Height = height;
            // Also resizes the ToggleButton's inner checkbox, which the Width and Height
            // assignments above do not reach.
            button.SetButtonSize(width, height);

            
            this.Height = height;
            // With the button at Left 0 and width 40, Right is 40, so the label moves to 45.
            label.Left = button.Right + 5;
            // The label shrinks by the button's growth: 128 - 8 = 120. Shrinking the button by 8
            // widens the label to 136, and the width never drops below 15.
            label.Width = Math.Max(15,label.Width-newWidth);
            label.Height = height;
        }

        public override String Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public bool Pressed
        {
            get { return button.Checked; }
            // Unlike setting Checked on the inner button directly, this refreshes the image
            // immediately.
            set { button.Checked = value; ShowCheckStatus(); }
        }

        public bool ButtonEnabled
        {
            get { return button.Enabled; }
            set { button.Enabled = value; }
        }

        public event EventHandler Click;

        /// <summary>
        /// The sender comes from ToggleButton.OnClick, so subscribers receive the inner C1CheckBox,
        /// not this control.
        /// </summary>
        private void OnClick(object sender, EventArgs e)
        {
            if (Click != null)
            {
                Click(sender, e);
            }
            ShowCheckStatus();
        }
    }
}
