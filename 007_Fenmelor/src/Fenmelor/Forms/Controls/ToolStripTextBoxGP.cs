/*
 * Hosts a TextBox in a tool strip with a single-line border and a minimum size. It re-raises the
 * text box's PreviewKeyDown and KeyDown events through events declared on the host, so handlers
 * can attach to the tool strip item.
 */
using System.Drawing;

using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    public class ToolStripTextBoxGP : ToolStripControlHost
    {
        public event PreviewKeyDownEventHandler PreviewKeyDown;
        public event KeyEventHandler KeyDown;

        public ToolStripTextBoxGP():base(new TextBox())
        {
            // Both settings are stored on the hosted TextBox; BorderStyle goes through the
            // forwarding property below.
            TextBoxCtrl.MinimumSize = new Size(100, 20);
            BorderStyle = BorderStyle.FixedSingle;
            // Wired once here. Because the handlers check for subscribers each time they fire,
            // subscribers added later still receive events.
            TextBoxCtrl.PreviewKeyDown += OnHandlePreviewKeyDown;
            TextBoxCtrl.KeyDown += OnHandleKeyDown;
        }

        /// <summary>
        /// Passes the original sender on, so handlers get the TextBox rather than this host.
        /// </summary>
        private void OnHandlePreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (PreviewKeyDown != null)
            {
                PreviewKeyDown(sender, e);
            }
        }
        
        /// <summary>
        /// Forwards the original KeyEventArgs instance, so changes a handler makes to it are made
        /// on the text box's own event data.
        /// </summary>
        private void OnHandleKeyDown(object sender, KeyEventArgs e)
        {
            if (KeyDown != null)
            {
                KeyDown(sender, e);
            }
        }

        public BorderStyle BorderStyle
        {
            get { return TextBoxCtrl.BorderStyle; }
            set { TextBoxCtrl.BorderStyle = value; }
        }

        public Size MinimumSize
        {
            get { return TextBoxCtrl.MinimumSize; }
            set { TextBoxCtrl.MinimumSize = value; }
        }  
        
        public TextBox TextBoxCtrl
        {
            get { return Control as TextBox; }
        }

        public override string Text
        {
            get { return TextBoxCtrl.Text; }
            set { TextBoxCtrl.Text = value; }
        }
    }
}
