/*
 * A thumbnail control where the user picks a .bmp file through a dialog or clears it; both
 * handlers store the path in m_FileName, then call DisplayBitmapThumb.
 */
using System;
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    public partial class BitmapThumbnail : UserControl
    {
        public BitmapThumbnail() => InitializeComponent();

        void OnClickOpen(object sender, EventArgs e)
        {
            var f = new OpenFileDialog();
            f.Filter = "bmp files (*.bmp)|*.bmp";
            // Cancelling keeps the previous file name.
            if (f.ShowDialog() != DialogResult.OK)
                return;
            m_FileName = f.FileName;
            DisplayBitmapThumb();
        }
        
        void OnClickRemove(object sender, EventArgs e)
        {
            // Uses an empty string, not null, for a cleared path.
            m_FileName = "";
            DisplayBitmapThumb();
        }
        
        /// <summary>
        /// Replaces the "$Open" tooltip that the designer sets on the open button.
        /// </summary>
        public void SetBtnToolTipText(string Text) => ToolTipOpenButton.SetToolTip(BtnOpenBmp, Text);
    }
}
