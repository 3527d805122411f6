/*
 * Wraps a button-styled C1CheckBox so that it shows one image when checked and another when
 * unchecked. The images come from the designer ImageList, but callers can replace them. A click
 * first raises this control's own Click event and then refreshes the image. Setting Checked or
 * either image does not redraw anything until ShowCheckStatus is called.
 */
using System;


using System.Drawing;

using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    public partial class ToggleButton : UserControl
    {
        private Image imgChecked;
        private Image imgUnchecked;

        public ToggleButton()
        {
            // InitializeComponent must run first, because it creates imageList and toggleBtn;
            // reading the images before that would dereference null.
            InitializeComponent();
            imgChecked = imageList.Images["imgChecked"];
            imgUnchecked = imageList.Images["imgUnchecked"];
            ShowCheckStatus();
        }

        /// <summary>
        /// Declared separately from the inherited Control.Click, and raised only from the inner
        /// checkbox's click, so the sender passed on is the C1CheckBox.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Subscribers run before the image refresh, so the image follows whatever Checked value
        /// holds once they return.
        /// </summary>
        private void OnClick(Object sender, EventArgs e)
        {
            if (Click != null)
            {
                Click(sender, e);
            }
            ShowCheckStatus();
        }

        public bool Checked
        {
            // The setter does not update the image; call ShowCheckStatus afterwards, as
            // ToggleButtonWithLabel.Pressed does.
            get { return toggleBtn.Checked; }
            set { toggleBtn.Checked = value; }
        }

        public String ButtonText
        {
            get { return toggleBtn.Text; }
            set { toggleBtn.Text = value; }
        }

        public void ShowCheckStatus()
        {
            if (toggleBtn.Checked)
            {
                toggleBtn.Image = imgChecked;
            }
            else
            {
                toggleBtn.Image = imgUnchecked;
            }
        }

        public Size ButtonSize
        {
            get { return toggleBtn.Size; }
            set { SetButtonSize(value.Width, value.Height); }
        }

        /// <summary>
        /// The user control and the inner checkbox get the same size, so the checkbox fills it
        /// exactly.
        /// </summary>
        public void SetButtonSize(int width, int height)
        {
            this.Height = height;
            this.Width = width;

            toggleBtn.Width = width;
            toggleBtn.Height = height;
        }

        /// <summary>
        /// Replacing an image takes effect on the next ShowCheckStatus call, not immediately.
        /// </summary>
        public Image CheckedImage
        {
            get { return imgChecked; }
            set { imgChecked = value; }
        }

        public Image UncheckedImage
        {
            get { return imgUnchecked; }
            set { imgUnchecked = value; }
        }
    }
}
