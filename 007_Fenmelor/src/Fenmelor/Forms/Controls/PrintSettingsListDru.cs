/*
 * A print-settings control for list output that groups options, a selection button, a date control
 * for past changes, a field canvas and a background-picture picker. Callers set captions through
 * the TXT methods and toggle parts through the visibility properties. The background picture is
 * tracked as a path plus the pixel size read when the file was loaded, and both size properties
 * report 0 while the path is empty. The Add methods put a view into the settings panel and grow
 * this control and its parent to fit. Selection clicks are passed on through ClickSelection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Fenmelor.Lingua;

namespace Fenmelor.Forms.Controls
{
    public partial class PrintSettingsListDru : UserControl
    {
        public PrintSettingsListDru()
        {
            InitializeComponent();
            
            // Only the selection button gets its caption here; the other captions keep their
            // placeholder text until a caller sets them through the TXT methods.
            TXTBtnSelection(LingNet.Instance.Txt(12906, 2));


        }

        private void OnScrollCanvasFields(object sender, ScrollEventArgs e)
        {
            // Refresh invalidates the canvas and repaints it immediately.
            m_DragDropCanvasFields.Refresh();
        }

        /// <summary>
        /// Lets the user pick a background picture. The new path is kept only if Image.FromFile can
        /// load it; otherwise the previous path is restored and the stored size stays unchanged.
        /// </summary>
        public void OnClickBtnOpenBackgroundPictureFile(object sender, System.EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = DragDropCanvasPreview.GetOpenFileDialogFilterString4BackgroundPic();
            // Cancelling leaves both the path and the size untouched.
            if (openFileDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Check Name
            string previousBackgroundPictureFile = m_BackgroundPictureFile;
            m_BackgroundPictureFile = openFileDlg.FileName;
            // An empty name is kept as the path, which makes both size properties return 0.
            if (m_BackgroundPictureFile == "")
            {
                return;
            }

            // Check if open-able
            Image img = null;
            // Loading the image is the validity check: a missing file or any other load failure,
            // such as a non-image file, restores the previous path.
            try
            {
                img = Image.FromFile(m_BackgroundPictureFile);
            }
            catch (System.IO.FileNotFoundException)
            {
                m_BackgroundPictureFile = previousBackgroundPictureFile;
                return;
            }
            catch (Exception)
            {
                m_BackgroundPictureFile = previousBackgroundPictureFile;
                return;
            }

            // Check image
            if (img == null)
            {
                m_BackgroundPictureFile = "";
                return;
            }

            // Save size
            _BackgroundPictureSize = img.Size;
            // Disposing releases the file that Image.FromFile keeps open, because only the size is
            // needed after this point.
            img.Dispose();
        }

        public void OnClickBtnRemoveBackgroundPictureFile(object sender, System.EventArgs e)
        {
            // Only the path is cleared; the old size stays stored but is hidden because the size
            // properties return 0 for an empty path.
            m_BackgroundPictureFile = "";
        }

        /// <summary>
        /// Adds a new substitution view to the settings panel and sizes the panel to that view. It
        /// then enlarges this control to cover the panel and copies the size to Parent, which must
        /// therefore not be null. Earlier views are not removed.
        /// </summary>
        public PrintSettingsSubstView AddPrintSettingsSubstView()
        {
            PrintSettingsSubstView newPrintSettingsView = new PrintSettingsSubstView();

            this.PanelSettingsForView.Controls.Add(newPrintSettingsView);
            this.PanelSettingsForView.Size = newPrintSettingsView.Size;

            // The size only grows. For example, with this control at the origin and 427x379, a
            // 150-high view makes the panel bottom 282+150=432, so the control becomes 427x432.
            Int32 heigh = Math.Max(this.Bottom, this.PanelSettingsForView.Bottom);
            Int32 width = Math.Max(this.Right, this.PanelSettingsForView.Right);
            this.Size = new System.Drawing.Size(width, heigh);

            this.Parent.Size = this.Size;

            return newPrintSettingsView;
        }

        public PrintSettingsMiscView AddPrintSettingsMiscView()
        {
            // This follows the same steps as AddPrintSettingsSubstView, using a misc view.
            PrintSettingsMiscView newPrintSettingsView = new PrintSettingsMiscView();

            this.PanelSettingsForView.Controls.Add(newPrintSettingsView);
            this.PanelSettingsForView.Size = newPrintSettingsView.Size;

            Int32 heigh = Math.Max(this.Bottom, this.PanelSettingsForView.Bottom);
            Int32 width = Math.Max(this.Right, this.PanelSettingsForView.Right);
            this.Size = new System.Drawing.Size(width, heigh);

            this.Parent.Size = this.Size;

            return newPrintSettingsView;
        }

        // clear content of canvas
        public void ClearCanvasFields()
        {
            m_DragDropCanvasFields.ClearCanvas();
        }

        // set size of canvas
        public void SetCanvasFieldsSize(int width, int height)
        {
            // The control size determines the scroll range of the AutoScroll panel that contains
            // it, while SetCanvasSize sets the canvas's own size.
            m_DragDropCanvasFields.Size = new Size(width, height);
            m_DragDropCanvasFields.SetCanvasSize(width, height);
        }

        public Size GetCanvasFieldsPanelSize()
        {
            // For an AutoScroll panel, DisplayRectangle spans the scrollable area rather than just
            // the visible client area.
            return new Size(CanvasFieldsPanel.DisplayRectangle.Width, CanvasFieldsPanel.DisplayRectangle.Height);
        }

        public void TXTButtonToday(string Text)
        {
            // The TXT methods only assign the given caption and do no lookup, so callers pass text
            // that is already final.
            CtrlPrintChangesPast.TXTButtonToday(Text);
        }

        public void TXTGroupboxPrintOnlyChangedPast(string Text)
        {
            GroupBoxPrintChangesPast.Text = Text;
        }

        public void TXTGroupboxFieldList(string Text)
        {
            GroupBoxFields.Text = Text;
        }

        public void TXTGroupBoxBackgroundPicture(string Text)
        {
            GroupBoxBackPic.Text = Text;
        }

        public void TXTBackgroundPicturePath(string Text)
        {
            LblBackPicPath.Text = Text;
        }

        public void TXTCheckPrintGrid(string Text)
        {
            CheckPrintGrid.Text = Text;
        }

        public void TXTCheckRepeatFirstCols(string Text)
        {
            CheckRepeatFirstCols.Text = Text;
        }

        public void TXTCheckRestrictPageWidth(string Text)
        {
            CheckRestrictPageWidth.Text = Text;
        }

        public void TXTGroupBoxSelection(string Text)
        {
            GroupBoxSelection.Text = Text;
        }

        public void TXTBtnSelection(string Text)
        {
            BtnSelection.Text = Text;
        }

        public void TXTCheckQRCodeInLicenceRow(string Text)
        {
            CheckQRCodeInLicenceRow.Text = Text;
        }

        public Boolean GroupBoxPrintChangesPastVisible
        {
            set
            {
                GroupBoxPrintChangesPast.Visible = value;
            }
            get
            {
                return GroupBoxPrintChangesPast.Visible;
            }
        }

        public Boolean GroupBoxFieldsVisible
        {
            set
            {
                GroupBoxFields.Visible = value;
                // Hiding the fields box moves a visible background-picture box left to the fields
                // box's X while keeping its Y. Showing the fields box again does not move the
                // picture box back.
                if (value == false)
                {
                    if (GroupBoxBackPic.Visible == true)
                    {
                        Point Position = GroupBoxBackPic.Location;
                        Position.X = GroupBoxFields.Location.X;
                        GroupBoxBackPic.Location = Position;
                    }
                }
            }
            get
            {
                return GroupBoxFields.Visible;
            }
        }

        public Boolean CheckboxPrintGridVisible
        {
            set
            {
                CheckPrintGrid.Visible = value;
            }
            get
            {
                return CheckPrintGrid.Visible;
            }
        }

        public Boolean CheckboxRestrictPageWidthVisible
        {
            set
            {
                CheckRestrictPageWidth.Visible = value;
            }
            get
            {
                return CheckRestrictPageWidth.Visible;
            }
        }

        public Boolean CheckboxRepeatFirstColsVisible
        {
            set
            {
                CheckRepeatFirstCols.Visible = value;
            }
            get
            {
                return CheckRepeatFirstCols.Visible;
            }
        }

        public Boolean CheckboxQRCodeInLicenceRowVisible
        {
            set
            {
                CheckQRCodeInLicenceRow.Visible = value;
            }
            get
            {
                return CheckQRCodeInLicenceRow.Visible;
            }
        }

        public void ShowSelection(bool bShow)
        {
            BtnSelection.Visible = bShow;
            GroupBoxSelection.Visible = bShow;

            // Hiding the selection moves the past-changes box to X 0, and showing it again does
            // not restore its original X of 148.
            if (bShow == false)
            {
                Point Position = GroupBoxPrintChangesPast.Location;
                Position.X = 0;
                GroupBoxPrintChangesPast.Location = Position;
            }
        }

        public event EventHandler ClickSelection;

        private void OnClickSelection(object sender, EventArgs e)
        {
            // The click is passed on with the button as sender, and nothing happens when there are
            // no subscribers.
            if (ClickSelection != null)
            {
                ClickSelection(sender, e);
            }
        }

        /// <summary>
        /// The path is null until a picture is chosen or removed. Even then the size properties
        /// return 0, because the stored size defaults to 0x0.
        /// </summary>
        public string m_BackgroundPictureFile
        {
            get
            {
                return _BackgroundPictureFile;
            }
            set
            {
                _BackgroundPictureFile = value;
            }
        }

        public Int32 m_XSizeBackgroundPicture
        {
            get
            {
                // Returns 0 for an empty path; otherwise it returns the width saved at the last
                // successful load.
                if (m_BackgroundPictureFile == "")
                    return 0;
                else
                    return _BackgroundPictureSize.Width;
            }
        }

        public Int32 m_YSizeBackgroundPicture
        {
            get
            {
                // Returns 0 for an empty path; otherwise it returns the height saved at the last
                // successful load.
                if (m_BackgroundPictureFile == "")
                    return 0;
                else
                    return _BackgroundPictureSize.Height;
            }
        }
    }
}
