/*
 * Wraps a drag-and-drop canvas in a split container. The left pane holds the scrollable canvas and
 * a page toolbar, and the right pane hosts print-settings controls that are added at runtime.
 * Callers set page labels, button texts, the canvas size and child enumeration through thin
 * methods that pass straight to the canvas. A WPF TextBlock, created on first use, serves as the
 * drag position label: AddDragDropPositionLabel places it, SetPositionLabelText fills it and
 * RemoveDragDropPositionLabel takes it off again. Choosing portrait or landscape from the dropdown
 * raises ClickPortrait or ClickLandscape and then swaps the dropdown image.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Media;
using Fenmelor.Lingua;

namespace Fenmelor.Forms.Controls
{
	public partial class DragDropCanvasPreview : System.Windows.Forms.UserControl
	{
		public DragDropCanvasPreview()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Replaces the designer's z-index values of 1 with a fixed order: text 20, lines and
            // polylines 15, images 10, rectangles and polygons 5, so text gets the largest value
            // and is drawn above the other shapes.
            m_DragDropCanvasPreview.m_defaultZIndexLine = 15;
			m_DragDropCanvasPreview.m_defaultZIndexPolyLine = 15;
            m_DragDropCanvasPreview.m_defaultZIndexImage = 10;
			m_DragDropCanvasPreview.m_defaultZIndexRectangle = 5;
            m_DragDropCanvasPreview.m_defaultZIndexPolygon = 5;
            m_DragDropCanvasPreview.m_defaultZIndexTextblock = 20;
			
            float window_width = this.splitContainer1.Panel2.ClientSize.Width;

			contextMenuStripTemplate.BackColor = ColorStore.ThemeBkColor;
            itemPortrait.BackColor = ColorStore.ThemeBkColor;
            itemLandscape.BackColor = ColorStore.ThemeBkColor;

            // Starts the dropdown with the portrait image. Item texts and tooltips are read from
            // LingNet, with sub-index 1 for the text and 2 for the tooltip.
            SetToolstripImagePortrait();
            itemPortrait.Text = LingNet.Instance.Txt(50384, 1);
            itemPortrait.ToolTipText = LingNet.Instance.Txt(50384, 2);

            itemLandscape.Text = LingNet.Instance.Txt(50385, 1);
            itemLandscape.ToolTipText = LingNet.Instance.Txt(50385, 2);
        }

        public bool ToolstripButtonPortraitLandscapeVisible
        {
            get
            {
                return this.dropDownPortraitLandscape.Visible;
            }
            set
            {
                dropDownPortraitLandscape.Visible = value;
            }
        }

        public string TextBtnPortraitLandscape
        {
            get
            {
                return this.dropDownPortraitLandscape.Text;
            }
            set
            {
                this.dropDownPortraitLandscape.Text = value;
            }
        }

        /// <summary>
        /// The factors come from the inner canvas.
        /// </summary>
        public double FactorXCanvasToScreen()
        {
            return this.m_DragDropCanvasPreview.FactorXCanvasToScreen();
        }

        public double FactorYCanvasToScreen()
        {
            return this.m_DragDropCanvasPreview.FactorYCanvasToScreen();
        }

		public void SetToolstripImagePortrait()
		{
			dropDownPortraitLandscape.Image = itemPortrait.Image;
		}

		public void SetToolstripImageLandscape()
		{
			dropDownPortraitLandscape.Image = itemLandscape.Image;
		}

		/// <summary>
		/// Both the canvas panel and the left split panel route their scroll events here and their
		/// wheel events to the next handler, and each one only repaints the canvas.
		/// </summary>
		private void OnScrollCanvas(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			this.m_DragDropCanvasPreview.Refresh();
		}

		private void OnMouseWheelCanvas(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.m_DragDropCanvasPreview.Refresh();
		}

		/// <summary>
		/// Gives the right pane the widest right edge among the print-settings controls, capped at
		/// half this control's width, plus 45 px, and gives the left pane the rest, at least 1. For
		/// example, with Width 610 and a settings control at X 3 with width 400, the edge is 403,
		/// it is capped to 305, and the splitter goes to 610 - 350 = 260. With no settings controls
		/// it goes to 565, so call this after the Add methods.
		/// </summary>
		public void SetInitialSplitterSize()
		{
			int iVisibleControls = this.Controls.Count;

			int iMaxXControlWidth = 0;
			foreach(System.Windows.Forms.Control ctrl in this.PanelPrintSettings.Controls)
			{
				iMaxXControlWidth = Math.Max(
                                             iMaxXControlWidth,
											 (ctrl.Location.X  + ctrl.Size.Width)
											 );
			}

			iMaxXControlWidth = Math.Min(iMaxXControlWidth, this.Width / 2 );
			int  iMinButtonWidth = 45;

			int iSplitterpos = 
				Math.Max(
							1,
							this.Width - (iMaxXControlWidth + iMinButtonWidth)
						);

			this.splitContainer1.SplitterDistance = iSplitterpos;
		}



		/// <summary>
		/// Places the label at xPos, yPos in canvas coordinates with the text z-index. Its text
		/// stays empty until SetPositionLabelText is called.
		/// </summary>
		public void AddDragDropPositionLabel( double xPos, double yPos)
		{
            this.m_DragDropCanvasPreview.Add(m_DragPositionText);
            System.Windows.Controls.Canvas.SetLeft(m_DragPositionText, xPos);
            System.Windows.Controls.Canvas.SetTop(m_DragPositionText, yPos);

            System.Windows.Controls.Panel.SetZIndex(m_DragPositionText, m_DragDropCanvasPreview.m_defaultZIndexTextblock);


            m_DragPositionText.Text = "";
		}

		public void RemoveDragDropPositionLabel()
		{
			// Does nothing when the label is not on the canvas, so this may be called without a
			// prior Add.
			if (this.m_DragDropCanvasPreview.Contains(m_DragPositionText) == false)
				return;

			m_DragPositionText.Text = "";
			this.m_DragDropCanvasPreview.Remove(m_DragPositionText);
		}

		public void SetPositionLabelText(int Position)
		{
			// For example, 25 becomes "25 mm".
			m_DragPositionText.Text = Position.ToString() + " mm";
		}


        private void OnClickBtnNext1(object sender, EventArgs e)
        {
            
        }

        private void OnClickBtnPrev1(object sender, EventArgs e)
        {
            
            
        }
        private void OnClickBtnPrevN(object sender, EventArgs e)
        {
            
        }
        private void OnClickBtnNextN(object sender, EventArgs e)
        {
            
            
        }



        public void TXTButtonNext1(string Text)
        {
            this.m_ButtonNext1.Text = Text;
        }


        public void TXTButtonNextN(string Text)
        {
            this.m_ButtonNextN.Text = Text;
        }


        public void TXTButtonPrev1(string Text)
        {
            this.m_ButtonPrev1.Text = Text;
        }
        public void TXTButtonPrevN(string Text)
        {
            this.m_ButtonPrevN.Text = Text;
        }

        public void SetPagePositionText(string Text)
        {
            this.m_LblPagePosition.Text = Text;
        }


        /// <summary>
        /// The toolbar has AutoSize off and Dock None, so without this it would keep its designer
        /// width of 290 when the left pane is resized.
        /// </summary>
        private void OnCanvasPreviewSizeChanged(object sender, System.EventArgs e)
        {
            int width = this.splitContainer1.Panel1.ClientSize.Width;
            this.m_ToolStripPageChange.Width = width;

        }



        /// <summary>
        /// Each Add method creates a new settings control, adds it to the right pane's panel and
        /// sizes that panel to it. A second call leaves both controls in the panel, which is then
        /// sized to the last one.
        /// </summary>
        public Fenmelor.Forms.Controls.PrintSettingsListDru AddPrintSettingsListDru()
        {
            Fenmelor.Forms.Controls.PrintSettingsListDru printSettingsListDru = new Fenmelor.Forms.Controls.PrintSettingsListDru();
            this.PanelPrintSettings.Controls.Add(printSettingsListDru);
            
            this.PanelPrintSettings.Size = printSettingsListDru.Size;
            return printSettingsListDru;
        }


        public PrintSettingsSP0110 AddPrintSettings0110()
        {
            PrintSettingsSP0110 printSettings0110 = new PrintSettingsSP0110();
            this.PanelPrintSettings.Controls.Add(printSettings0110);
            this.PanelPrintSettings.Size = printSettings0110.Size;
            return printSettings0110;
        }

        public PrintSettingsSPOverview AddPrintSettingsOverview()
        {
            PrintSettingsSPOverview printSettingsOverview = new PrintSettingsSPOverview();
            this.PanelPrintSettings.Controls.Add(printSettingsOverview);
            this.PanelPrintSettings.Size = printSettingsOverview.Size;
            return printSettingsOverview;
        }

        public ImageList GetImageList()
		{
			return this.ImageListPreview;
		}

		public int GetLeftSplitterHeight()
		{
			return this.splitContainer1.Panel1.Height ;
		}
		public int GetLeftSplitterWidth()
		{
			return this.splitContainer1.Panel1.Width ;
		}

		/// <summary>
		/// Reads the scroll offsets of the inner canvas panel, not of the split pane.
		/// </summary>
		public int GetLeftScrollPositionX()
		{
			return this.DragDropCanvasPanel.HorizontalScroll.Value;
		}
		public int GetLeftScrollPositionY()
		{
			return this.DragDropCanvasPanel.VerticalScroll.Value;
		}

		public bool IsDragActive()
		{
			return m_DragDropCanvasPreview.IsDragActive();
		}


		private string	m_backgroundPictureFile;
		public string BackgroundPictureFile
		{ get { return m_backgroundPictureFile;}}


		private System.Drawing.Size	m_backgroundPictureSize;
		public System.Drawing.Size BackgroundPictureSize
		{ get { return m_backgroundPictureSize;}}

		
		/// <summary>
		/// Uses description|pattern pairs: image files first, then all files.
		/// </summary>
		public static string GetOpenFileDialogFilterString4BackgroundPic()
		{
			return "Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG|All files (*.*)|*.*";
		}

		/// <summary>
		/// Cancelling the dialog leaves the stored path and size unchanged.
		/// </summary>
		public void OpenBackgroundPictureFile()
		{	
			OpenFileDialog openFileDlg = new OpenFileDialog();
			openFileDlg.Filter = GetOpenFileDialogFilterString4BackgroundPic();

			if (openFileDlg.ShowDialog() != DialogResult.OK) return;


			//get the selected file name - the file is opened 
			string previousBackgroundPictureFile = m_backgroundPictureFile;
			m_backgroundPictureFile = openFileDlg.FileName;
			if (m_backgroundPictureFile == "") return;

			System.Drawing.Image backgroundImage = null;
			try
			{
				// If loading fails, the previous path is restored and the size is kept.
				backgroundImage = System.Drawing.Image.FromFile(m_backgroundPictureFile);
			}
			catch (System.IO.FileNotFoundException)
			{
				m_backgroundPictureFile = previousBackgroundPictureFile;
				return;
			}
			catch (Exception)
			{
				m_backgroundPictureFile = previousBackgroundPictureFile;
				return;
			}

			if (backgroundImage == null)
			{
				m_backgroundPictureFile = "";
				return;
			}

			// Only the size and the path are kept. The image is disposed at once so the file is
			// not left locked.
			m_backgroundPictureSize = backgroundImage.Size;
						
			backgroundImage.Dispose();			

		}

		public event System.EventHandler ClickPortrait;
        public event System.EventHandler ClickLandscape;

		/// <summary>
		/// Subscribers run before the dropdown image changes, so they still see the previous image.
		/// </summary>
		private void OnClickPortrait(object sender, System.EventArgs e)
		{
			if (this.ClickPortrait != null) 
			{
				ClickPortrait.Invoke(sender, e);
            }

			SetToolstripImagePortrait();
		}

		private void OnClickLandscape(object sender, System.EventArgs e)
		{
			if (this.ClickLandscape != null) 
			{
				ClickLandscape.Invoke(sender, e);
			}

			SetToolstripImageLandscape();
        }

        public void ClearCanvasPreview()
        {
            this.m_DragDropCanvasPreview.ClearCanvas();
        }

        /// <summary>
        /// Both overloads pass to the canvas and differ only in whether an element type is given.
        /// GetNextCanvasPreviewChild then reads the children one by one.
        /// </summary>
        public void InitCanvasPreviewChildrenEnumerator(string ID, string ElementType)
        {
            this.m_DragDropCanvasPreview.InitCanvasChildrenEnumerator(ID, ElementType);
        }

        public void InitCanvasPreviewChildrenEnumerator(string ID)
        {
            this.m_DragDropCanvasPreview.InitCanvasChildrenEnumerator(ID);
        }

        public System.Windows.UIElement GetNextCanvasPreviewChild()
        {
            return this.m_DragDropCanvasPreview.GetNextCanvasChild();
        }

        /// <summary>
        /// Sets both the WinForms control size and the canvas's own size so that they match.
        /// </summary>
        public void SetCanvasPreviewSize(int width, int height)
        {
            this.m_DragDropCanvasPreview.Size = new System.Drawing.Size(width, height);
            this.m_DragDropCanvasPreview.SetCanvasSize(width, height);
        }

        public System.Drawing.Size GetCanvasPreviewPanelSize()
        {
            System.Drawing.Rectangle displayRect = this.splitContainer1.Panel1.DisplayRectangle;
            return new System.Drawing.Size(displayRect.Width, displayRect.Height);
        }

        /// <summary>
        /// An empty path gives null. Other load failures from Image.FromFile are not caught here,
        /// unlike in OpenBackgroundPictureFile.
        /// </summary>
        public System.Windows.Controls.Image CreateCanvasImage(string FilePath)
        {
            if (FilePath == "") return null;

            System.Drawing.Image sourceImage = System.Drawing.Image.FromFile(FilePath);
            if (sourceImage == null)
                return null;

            // Converts the image through the BMP format, and then the source image is disposed.
            System.Windows.Controls.Image canvasImage = DragDropCanvas.CreateCanvasImage(sourceImage, System.Drawing.Imaging.ImageFormat.Bmp);
            sourceImage.Dispose();
            return canvasImage;
        }
    }
}
