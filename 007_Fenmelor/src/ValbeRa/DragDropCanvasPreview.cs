using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;

namespace ValbeRa
{
    public class DragDropCanvasPreview : UserControl
    {
        private SplitContainer splitContainer1;
        private System.ComponentModel.IContainer components;

        public DragDropCanvas m_DragDropCanvasFields;
        public DragDropCanvas m_DragDropCanvasListe;
        public System.Windows.Controls.TextBlock m_DragPositionText;
        private Panel DragDropCanvasPanel;
        private ToolStrip m_ToolStripPageChange;
        private ToolStripLabel m_LblPagePosition;
        public ToolStripButton m_ButtonPrev1;
        public ToolStripButton m_ButtonNext1;

        public ToolStripButton m_ButtonPrevN;
        public ToolStripButton m_ButtonNextN;
        public Button BtnSelection;
        public GroupBox GroupBoxSelection;
        public CheckBox CheckRestrictPageWidth;
        public CheckBox CheckPrintGrid;
        public CheckBox CheckRepeatFirstCols;
        private Panel PanelSettingsForView;
        private Label LblBackPicPath;
        public Button BtnBackPicRemove;
        public Button BtnBackPicOpen;
        private GroupBox GroupBoxBackPic;
        private GroupBox GroupBoxPrintChangesPast;
        public DateTimeControl CtrlPrintChangesPast;
        private GroupBox GroupBoxFields;
        private Panel CanvasFieldsPanel;
        private ImageList ImageListPreview;
        private string _BackgroundPictureFile;
        System.Drawing.Size _BackgroundPictureSize;

        public DragDropCanvasPreview()
        {
            this.InitializeComponent();

            m_DragDropCanvasListe.m_defaultZIndexLine = 15;
            m_DragDropCanvasListe.m_defaultZIndexPolyLine = 15;
            m_DragDropCanvasListe.m_defaultZIndexImage = 10;
            m_DragDropCanvasListe.m_defaultZIndexRectangle = 5;
            m_DragDropCanvasListe.m_defaultZIndexPolygon = 5;
            m_DragDropCanvasListe.m_defaultZIndexTextblock = 20;

            int panel1Width = this.splitContainer1.Panel2.ClientSize.Width;

            m_DragPositionText = new System.Windows.Controls.TextBlock();
        }

        private void OnScrollCanvasListe(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            m_DragDropCanvasListe.Refresh();
        }

        private void OnMouseWheelCanvasListe(object sender, MouseEventArgs e)
        {
            m_DragDropCanvasListe.Refresh();
        }

        private void OnScrollCanvasFields(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            m_DragDropCanvasFields.Refresh();
        }

        public void OnClickBtnOpenBackgroundPictureFile(object sender, System.EventArgs e)
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.Filter = "bmp files (*.bmp)|*.bmp";

            if (fileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            string previousBackgroundPictureFile = m_BackgroundPictureFile;
            m_BackgroundPictureFile = fileDialog.FileName;

            if (m_BackgroundPictureFile == "")
            {
                return;
            }

            Bitmap bmp = null;
            try
            {
                bmp = (Bitmap)Bitmap.FromFile(m_BackgroundPictureFile);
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

            if (bmp == null)
            {
                m_BackgroundPictureFile = "";
                return;
            }

            _BackgroundPictureSize = bmp.Size;
            bmp.Dispose();
        }

        public void OnClickBtnRemoveBackgroundPictureFile(object sender, System.EventArgs e)
        {
            m_BackgroundPictureFile = "";
        }

        public PrintSettingsSubstView AddPrintSettingsSubstView()
        {
            var view = new PrintSettingsSubstView();
            PanelSettingsForView.Controls.Add(view);
            PanelSettingsForView.Size = view.Size;
            SetInitialSplitterSize();

            return view;
        }

        public PrintSettingsMiscView AddPrintSettingsMiscView()
        {
            var view = new PrintSettingsMiscView();
            PanelSettingsForView.Controls.Add(view);
            PanelSettingsForView.Size = view.Size;
            SetInitialSplitterSize();

            return view;
        }

        private void SetInitialSplitterSize()
        {
            var nCount = this.Controls.Count;

            var nMaxX = this.Width / 10;
            var enumerator = this.splitContainer1.Panel2.Controls.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var control = (System.Windows.Forms.Control)enumerator.Current;
                nMaxX = Math.Max(nMaxX, control.Location.X + control.Size.Width);
            }

            nMaxX = Math.Min(nMaxX, this.Width / 2);

            var nWidthRightPanel = nMaxX;
            var nright = 45;
            var nWidthLeftPanel = this.Width - nWidthRightPanel - nright;
            this.splitContainer1.SplitterDistance = nWidthLeftPanel;
        }

        public void AddDragDropPositionLabel(double xPos, double yPos)
        {
            m_DragDropCanvasListe.m_DragDropCanvas.Children.Add(m_DragPositionText);

            System.Windows.Controls.Canvas.SetLeft(m_DragPositionText, xPos);
            System.Windows.Controls.Canvas.SetTop(m_DragPositionText, yPos);
            System.Windows.Controls.Panel.SetZIndex(m_DragPositionText, m_DragDropCanvasListe.m_defaultZIndexTextblock);

            m_DragPositionText.Text = "";
        }

        public void RemoveDragDropPositionLabel()
        {
            if (!m_DragDropCanvasListe.m_DragDropCanvas.Children.Contains(m_DragPositionText))
            {
                return;
            }
            m_DragPositionText.Text = "";
            m_DragDropCanvasListe.m_DragDropCanvas.Children.Remove(m_DragPositionText);
        }

        public void SetPositionLabelText(int Position)
        {
            m_DragPositionText.Text = Position.ToString() + " mm";
        }

        private void OnClickBtnNext1(object sender, System.EventArgs e)
        {
        }

        private void OnClickBtnPrev1(object sender, System.EventArgs e)
        {
        }

        private void OnClickBtnPrevN(object sender, System.EventArgs e)
        {
        }

        private void OnClickBtnNextN(object sender, System.EventArgs e)
        {
        }

        public void TXTButtonNext1(string Text)
        {
            m_ButtonNext1.Text = Text;
        }

        public void TXTButtonNextN(string Text)
        {
            m_ButtonNextN.Text = Text;
        }

        public void TXTButtonPrev1(string Text)
        {
            m_ButtonPrev1.Text = Text;
        }

        public void TXTButtonPrevN(string Text)
        {
            m_ButtonPrevN.Text = Text;
        }

        public void SetPagePositionText(string Text)
        {
            m_LblPagePosition.Text = Text;
        }

        private void OnCanvasListeSizeChanged(object sender, System.EventArgs e)
        {
            int width = this.splitContainer1.Panel1.ClientSize.Width;
            m_ToolStripPageChange.Width = width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DragDropCanvasPreview));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.DragDropCanvasPanel = new System.Windows.Forms.Panel();
            this.m_ToolStripPageChange = new System.Windows.Forms.ToolStrip();
            this.m_ButtonPrevN = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonPrev1 = new System.Windows.Forms.ToolStripButton();
            this.m_LblPagePosition = new System.Windows.Forms.ToolStripLabel();
            this.m_ButtonNext1 = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonNextN = new System.Windows.Forms.ToolStripButton();
            this.GroupBoxSelection = new System.Windows.Forms.GroupBox();
            this.BtnSelection = new System.Windows.Forms.Button();
            this.CheckRestrictPageWidth = new System.Windows.Forms.CheckBox();
            this.CheckPrintGrid = new System.Windows.Forms.CheckBox();
            this.CheckRepeatFirstCols = new System.Windows.Forms.CheckBox();
            this.PanelSettingsForView = new System.Windows.Forms.Panel();
            this.GroupBoxBackPic = new System.Windows.Forms.GroupBox();
            this.LblBackPicPath = new System.Windows.Forms.Label();
            this.BtnBackPicRemove = new System.Windows.Forms.Button();
            this.BtnBackPicOpen = new System.Windows.Forms.Button();
            this.GroupBoxFields = new System.Windows.Forms.GroupBox();
            this.CanvasFieldsPanel = new System.Windows.Forms.Panel();
            this.GroupBoxPrintChangesPast = new System.Windows.Forms.GroupBox();
            this.ImageListPreview = new System.Windows.Forms.ImageList(this.components);
            this.m_DragDropCanvasListe = new ValbeRa.DragDropCanvas();
            this.m_DragDropCanvasFields = new ValbeRa.DragDropCanvas();
            this.CtrlPrintChangesPast = new ValbeRa.DateTimeControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.DragDropCanvasPanel.SuspendLayout();
            this.m_ToolStripPageChange.SuspendLayout();
            this.GroupBoxSelection.SuspendLayout();
            this.GroupBoxBackPic.SuspendLayout();
            this.GroupBoxFields.SuspendLayout();
            this.CanvasFieldsPanel.SuspendLayout();
            this.GroupBoxPrintChangesPast.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(-1, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.splitContainer1.Panel1.Controls.Add(this.DragDropCanvasPanel);
            this.splitContainer1.Panel1.Controls.Add(this.m_ToolStripPageChange);
            this.splitContainer1.Panel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnScrollCanvasListe);
            this.splitContainer1.Panel1.SizeChanged += new System.EventHandler(this.OnCanvasListeSizeChanged);
            this.splitContainer1.Panel1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheelCanvasListe);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.AutoScrollMargin = new System.Drawing.Size(1, 1);
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.splitContainer1.Panel2.Controls.Add(this.GroupBoxSelection);
            this.splitContainer1.Panel2.Controls.Add(this.CheckRestrictPageWidth);
            this.splitContainer1.Panel2.Controls.Add(this.CheckPrintGrid);
            this.splitContainer1.Panel2.Controls.Add(this.CheckRepeatFirstCols);
            this.splitContainer1.Panel2.Controls.Add(this.PanelSettingsForView);
            this.splitContainer1.Panel2.Controls.Add(this.GroupBoxBackPic);
            this.splitContainer1.Panel2.Controls.Add(this.GroupBoxFields);
            this.splitContainer1.Panel2.Controls.Add(this.GroupBoxPrintChangesPast);
            this.splitContainer1.Size = new System.Drawing.Size(742, 430);
            this.splitContainer1.SplitterDistance = 295;
            this.splitContainer1.TabIndex = 2;
            // 
            // DragDropCanvasPanel
            // 
            this.DragDropCanvasPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DragDropCanvasPanel.AutoScroll = true;
            this.DragDropCanvasPanel.AutoScrollMargin = new System.Drawing.Size(1, 1);
            this.DragDropCanvasPanel.Controls.Add(this.m_DragDropCanvasListe);
            this.DragDropCanvasPanel.Location = new System.Drawing.Point(-2, 22);
            this.DragDropCanvasPanel.Name = "DragDropCanvasPanel";
            this.DragDropCanvasPanel.Size = new System.Drawing.Size(294, 405);
            this.DragDropCanvasPanel.TabIndex = 3;
            this.DragDropCanvasPanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnScrollCanvasListe);
            // 
            // m_ToolStripPageChange
            // 
            this.m_ToolStripPageChange.AutoSize = false;
            this.m_ToolStripPageChange.BackColor = System.Drawing.Color.Transparent;
            this.m_ToolStripPageChange.Dock = System.Windows.Forms.DockStyle.None;
            this.m_ToolStripPageChange.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ButtonPrevN,
            this.m_ButtonPrev1,
            this.m_LblPagePosition,
            this.m_ButtonNext1,
            this.m_ButtonNextN});
            this.m_ToolStripPageChange.Location = new System.Drawing.Point(1, 0);
            this.m_ToolStripPageChange.Name = "m_ToolStripPageChange";
            this.m_ToolStripPageChange.Size = new System.Drawing.Size(290, 25);
            this.m_ToolStripPageChange.TabIndex = 2;
            this.m_ToolStripPageChange.Text = "Show Pages";
            // 
            // m_ButtonPrevN
            // 
            this.m_ButtonPrevN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_ButtonPrevN.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonPrevN.Image")));
            this.m_ButtonPrevN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ButtonPrevN.Name = "m_ButtonPrevN";
            this.m_ButtonPrevN.Size = new System.Drawing.Size(23, 22);
            this.m_ButtonPrevN.Text = "%n Zurück";
            this.m_ButtonPrevN.Click += new System.EventHandler(this.OnClickBtnPrevN);
            // 
            // m_ButtonPrev1
            // 
            this.m_ButtonPrev1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_ButtonPrev1.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonPrev1.Image")));
            this.m_ButtonPrev1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ButtonPrev1.Name = "m_ButtonPrev1";
            this.m_ButtonPrev1.Size = new System.Drawing.Size(23, 22);
            this.m_ButtonPrev1.Text = "%1 Zurück";
            this.m_ButtonPrev1.Click += new System.EventHandler(this.OnClickBtnPrev1);
            // 
            // m_LblPagePosition
            // 
            this.m_LblPagePosition.Name = "m_LblPagePosition";
            this.m_LblPagePosition.Size = new System.Drawing.Size(63, 22);
            this.m_LblPagePosition.Text = "%1 - 8 / 24";
            // 
            // m_ButtonNext1
            // 
            this.m_ButtonNext1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_ButtonNext1.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonNext1.Image")));
            this.m_ButtonNext1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ButtonNext1.Name = "m_ButtonNext1";
            this.m_ButtonNext1.Size = new System.Drawing.Size(23, 22);
            this.m_ButtonNext1.Text = "%1 Vor";
            this.m_ButtonNext1.Click += new System.EventHandler(this.OnClickBtnNext1);
            // 
            // m_ButtonNextN
            // 
            this.m_ButtonNextN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_ButtonNextN.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonNextN.Image")));
            this.m_ButtonNextN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ButtonNextN.Name = "m_ButtonNextN";
            this.m_ButtonNextN.Size = new System.Drawing.Size(23, 22);
            this.m_ButtonNextN.Text = "%n Vor";
            this.m_ButtonNextN.Click += new System.EventHandler(this.OnClickBtnNextN);
            // 
            // GroupBoxSelection
            // 
            this.GroupBoxSelection.Controls.Add(this.BtnSelection);
            this.GroupBoxSelection.Location = new System.Drawing.Point(3, 3);
            this.GroupBoxSelection.Name = "GroupBoxSelection";
            this.GroupBoxSelection.Size = new System.Drawing.Size(136, 50);
            this.GroupBoxSelection.TabIndex = 10;
            this.GroupBoxSelection.TabStop = false;
            this.GroupBoxSelection.Text = "$Auswahl";
            // 
            // BtnSelection
            // 
            this.BtnSelection.Location = new System.Drawing.Point(6, 19);
            this.BtnSelection.Name = "BtnSelection";
            this.BtnSelection.Size = new System.Drawing.Size(124, 23);
            this.BtnSelection.TabIndex = 0;
            this.BtnSelection.Text = "$Auswahl";
            this.BtnSelection.UseVisualStyleBackColor = true;
            // 
            // CheckRestrictPageWidth
            // 
            this.CheckRestrictPageWidth.Location = new System.Drawing.Point(106, 80);
            this.CheckRestrictPageWidth.Name = "CheckRestrictPageWidth";
            this.CheckRestrictPageWidth.Size = new System.Drawing.Size(200, 17);
            this.CheckRestrictPageWidth.TabIndex = 9;
            this.CheckRestrictPageWidth.Text = "$Beschränkung auf Seitenbreite";
            this.CheckRestrictPageWidth.UseVisualStyleBackColor = true;
            // 
            // CheckPrintGrid
            // 
            this.CheckPrintGrid.Location = new System.Drawing.Point(3, 80);
            this.CheckPrintGrid.Name = "CheckPrintGrid";
            this.CheckPrintGrid.Size = new System.Drawing.Size(97, 17);
            this.CheckPrintGrid.TabIndex = 8;
            this.CheckPrintGrid.Text = "$Raster";
            this.CheckPrintGrid.UseVisualStyleBackColor = true;
            // 
            // CheckRepeatFirstCols
            // 
            this.CheckRepeatFirstCols.Location = new System.Drawing.Point(3, 65);
            this.CheckRepeatFirstCols.Name = "CheckRepeatFirstCols";
            this.CheckRepeatFirstCols.Size = new System.Drawing.Size(271, 17);
            this.CheckRepeatFirstCols.TabIndex = 7;
            this.CheckRepeatFirstCols.Text = "$Erste Beschriftungsspalte auf jeder Seite";
            this.CheckRepeatFirstCols.UseVisualStyleBackColor = true;
            // 
            // PanelSettingsForView
            // 
            this.PanelSettingsForView.Location = new System.Drawing.Point(3, 259);
            this.PanelSettingsForView.Name = "PanelSettingsForView";
            this.PanelSettingsForView.Size = new System.Drawing.Size(249, 94);
            this.PanelSettingsForView.TabIndex = 6;
            // 
            // GroupBoxBackPic
            // 
            this.GroupBoxBackPic.Controls.Add(this.LblBackPicPath);
            this.GroupBoxBackPic.Controls.Add(this.BtnBackPicRemove);
            this.GroupBoxBackPic.Controls.Add(this.BtnBackPicOpen);
            this.GroupBoxBackPic.Location = new System.Drawing.Point(133, 101);
            this.GroupBoxBackPic.Name = "GroupBoxBackPic";
            this.GroupBoxBackPic.Size = new System.Drawing.Size(158, 125);
            this.GroupBoxBackPic.TabIndex = 5;
            this.GroupBoxBackPic.TabStop = false;
            this.GroupBoxBackPic.Text = "GroupBoxBackPic";
            // 
            // LblBackPicPath
            // 
            this.LblBackPicPath.AutoEllipsis = true;
            this.LblBackPicPath.Location = new System.Drawing.Point(7, 58);
            this.LblBackPicPath.Name = "LblBackPicPath";
            this.LblBackPicPath.Size = new System.Drawing.Size(100, 55);
            this.LblBackPicPath.TabIndex = 2;
            this.LblBackPicPath.Text = "$Pfad";
            // 
            // BtnBackPicRemove
            // 
            this.BtnBackPicRemove.FlatAppearance.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.BtnBackPicRemove.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.BtnBackPicRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.BtnBackPicRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnBackPicRemove.Image = ((System.Drawing.Image)(resources.GetObject("BtnBackPicRemove.Image")));
            this.BtnBackPicRemove.Location = new System.Drawing.Point(82, 19);
            this.BtnBackPicRemove.Name = "BtnBackPicRemove";
            this.BtnBackPicRemove.Size = new System.Drawing.Size(32, 32);
            this.BtnBackPicRemove.TabIndex = 1;
            this.BtnBackPicRemove.UseVisualStyleBackColor = true;
            // 
            // BtnBackPicOpen
            // 
            this.BtnBackPicOpen.FlatAppearance.BorderColor = System.Drawing.Color.CornflowerBlue;
            this.BtnBackPicOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.BtnBackPicOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.BtnBackPicOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnBackPicOpen.Image = ((System.Drawing.Image)(resources.GetObject("BtnBackPicOpen.Image")));
            this.BtnBackPicOpen.Location = new System.Drawing.Point(44, 19);
            this.BtnBackPicOpen.Name = "BtnBackPicOpen";
            this.BtnBackPicOpen.Size = new System.Drawing.Size(32, 32);
            this.BtnBackPicOpen.TabIndex = 0;
            this.BtnBackPicOpen.UseVisualStyleBackColor = true;
            // 
            // GroupBoxFields
            // 
            this.GroupBoxFields.Controls.Add(this.CanvasFieldsPanel);
            this.GroupBoxFields.Location = new System.Drawing.Point(3, 101);
            this.GroupBoxFields.Name = "GroupBoxFields";
            this.GroupBoxFields.Size = new System.Drawing.Size(124, 153);
            this.GroupBoxFields.TabIndex = 3;
            this.GroupBoxFields.TabStop = false;
            this.GroupBoxFields.Text = "GroupBoxFields";
            // 
            // CanvasFieldsPanel
            // 
            this.CanvasFieldsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CanvasFieldsPanel.AutoScroll = true;
            this.CanvasFieldsPanel.AutoScrollMargin = new System.Drawing.Size(1, 1);
            this.CanvasFieldsPanel.Controls.Add(this.m_DragDropCanvasFields);
            this.CanvasFieldsPanel.Location = new System.Drawing.Point(6, 19);
            this.CanvasFieldsPanel.Name = "CanvasFieldsPanel";
            this.CanvasFieldsPanel.Size = new System.Drawing.Size(112, 128);
            this.CanvasFieldsPanel.TabIndex = 0;
            this.CanvasFieldsPanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnScrollCanvasFields);
            // 
            // GroupBoxPrintChangesPast
            // 
            this.GroupBoxPrintChangesPast.Controls.Add(this.CtrlPrintChangesPast);
            this.GroupBoxPrintChangesPast.ForeColor = System.Drawing.SystemColors.ControlText;
            this.GroupBoxPrintChangesPast.Location = new System.Drawing.Point(145, 3);
            this.GroupBoxPrintChangesPast.Name = "GroupBoxPrintChangesPast";
            this.GroupBoxPrintChangesPast.Size = new System.Drawing.Size(271, 50);
            this.GroupBoxPrintChangesPast.TabIndex = 2;
            this.GroupBoxPrintChangesPast.TabStop = false;
            this.GroupBoxPrintChangesPast.Text = "GroupBoxPrintChangesPast";
            // 
            // ImageListPreview
            // 
            this.ImageListPreview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageListPreview.ImageStream")));
            this.ImageListPreview.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageListPreview.Images.SetKeyName(0, "PencilBlue1616");
            this.ImageListPreview.Images.SetKeyName(1, "OpenFile-16x16.png");
            this.ImageListPreview.Images.SetKeyName(2, "Loeschen.png");
            // 
            // m_DragDropCanvasListe
            // 
            this.m_DragDropCanvasListe.AllowDrop = true;
            this.m_DragDropCanvasListe.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_DragDropCanvasListe.Location = new System.Drawing.Point(3, 3);
            this.m_DragDropCanvasListe.m_defaultZIndexImage = 1;
            this.m_DragDropCanvasListe.m_defaultZIndexLine = 1;
            this.m_DragDropCanvasListe.m_defaultZIndexPolygon = 1;
            this.m_DragDropCanvasListe.m_defaultZIndexPolyLine = 1;
            this.m_DragDropCanvasListe.m_defaultZIndexRectangle = 1;
            this.m_DragDropCanvasListe.m_defaultZIndexTextblock = 1;
            this.m_DragDropCanvasListe.Name = "m_DragDropCanvasListe";
            this.m_DragDropCanvasListe.Size = new System.Drawing.Size(150, 154);
            this.m_DragDropCanvasListe.TabIndex = 1;
            // 
            // m_DragDropCanvasFields
            // 
            this.m_DragDropCanvasFields.AllowDrop = true;
            this.m_DragDropCanvasFields.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.m_DragDropCanvasFields.Location = new System.Drawing.Point(3, 3);
            this.m_DragDropCanvasFields.m_defaultZIndexImage = 1;
            this.m_DragDropCanvasFields.m_defaultZIndexLine = 1;
            this.m_DragDropCanvasFields.m_defaultZIndexPolygon = 1;
            this.m_DragDropCanvasFields.m_defaultZIndexPolyLine = 1;
            this.m_DragDropCanvasFields.m_defaultZIndexRectangle = 1;
            this.m_DragDropCanvasFields.m_defaultZIndexTextblock = 1;
            this.m_DragDropCanvasFields.Name = "m_DragDropCanvasFields";
            this.m_DragDropCanvasFields.Size = new System.Drawing.Size(106, 122);
            this.m_DragDropCanvasFields.TabIndex = 0;
            // 
            // CtrlPrintChangesPast
            // 
            this.CtrlPrintChangesPast.Location = new System.Drawing.Point(6, 19);
            this.CtrlPrintChangesPast.Name = "CtrlPrintChangesPast";
            this.CtrlPrintChangesPast.Size = new System.Drawing.Size(259, 27);
            this.CtrlPrintChangesPast.TabIndex = 1;
            // 
            // DragDropCanvasPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "DragDropCanvasPreview";
            this.Size = new System.Drawing.Size(741, 432);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.DragDropCanvasPanel.ResumeLayout(false);
            this.m_ToolStripPageChange.ResumeLayout(false);
            this.m_ToolStripPageChange.PerformLayout();
            this.GroupBoxSelection.ResumeLayout(false);
            this.GroupBoxBackPic.ResumeLayout(false);
            this.GroupBoxFields.ResumeLayout(false);
            this.CanvasFieldsPanel.ResumeLayout(false);
            this.GroupBoxPrintChangesPast.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public void TXTButtonToday(string Text)
        {
            this.CtrlPrintChangesPast.TXTButtonToday(Text);
        }

        public void TXTGroupboxPrintOnlyChangedPast(string Text)
        {
            this.GroupBoxPrintChangesPast.Text = Text;
        }

        public void TXTGroupboxFieldList(string Text)
        {
            this.GroupBoxFields.Text = Text;
        }

        public void TXTGroupBoxBackgroundPicture(string Text)
        {
            this.GroupBoxBackPic.Text = Text;
        }

        public void TXTBackgroundPicturePath(string Text)
        {
            this.LblBackPicPath.Text = Text;
        }

        public void TXTCheckPrintGrid(string Text)
        {
            this.CheckPrintGrid.Text = Text;
        }

        public void TXTCheckRepeatFirstCols(string Text)
        {
            this.CheckRepeatFirstCols.Text = Text;
        }

        public void TXTCheckRestrictPageWidth(string Text)
        {
            this.CheckRestrictPageWidth.Text = Text;
        }

        public void TXTGroupBoxSelection(string Text)
        {
            this.GroupBoxSelection.Text = Text;
        }

        public void TXTBtnSelection(string Text)
        {
            this.BtnSelection.Text = Text;
        }

        public void ShowSelection(bool bShow)
        {
            this.BtnSelection.Visible = bShow;
            this.GroupBoxSelection.Visible = bShow;
            if (!bShow)
            {
                System.Drawing.Point location = this.GroupBoxPrintChangesPast.Location;
                location.X = 0;
                this.GroupBoxPrintChangesPast.Location = location;
            }
        }
        #endregion

        public void ClearCanvasListe()
        {
            m_DragDropCanvasListe.ClearCanvas();
        }

        public void ClearCanvasFields()
        {
            m_DragDropCanvasFields.ClearCanvas();
        }

        public void InitCanvasListeChildrenEnumerator(string ID, string ElementType)
        {
            m_DragDropCanvasListe.InitCanvasChildrenEnumerator(ID, ElementType);
        }

        public void InitCanvasListeChildrenEnumerator(string ID)
        {
            m_DragDropCanvasListe.InitCanvasChildrenEnumerator(ID);
        }

        public System.Windows.UIElement GetNextCanvasListeChild()
        {
            return m_DragDropCanvasListe.GetNextCanvasChild();
        }

        public void SetCanvasListeSize(int width, int height)
        {
            m_DragDropCanvasListe.Size = new System.Drawing.Size(width, height);
            m_DragDropCanvasListe.SetCanvasSize(width, height);
        }

        public void SetCanvasFieldsSize(int width, int height)
        {
            m_DragDropCanvasFields.Size = new System.Drawing.Size(width, height);
            m_DragDropCanvasFields.SetCanvasSize(width, height);
        }

        public System.Drawing.Size GetCanvasListePanelSize()
        {
            var rect = splitContainer1.Panel1.DisplayRectangle;
            return new System.Drawing.Size(rect.Width, splitContainer1.Panel1.DisplayRectangle.Height);
        }

        public System.Drawing.Size GetCanvasFieldsPanelSize()
        {
            var rect = CanvasFieldsPanel.DisplayRectangle;
            return new System.Drawing.Size(rect.Width, CanvasFieldsPanel.DisplayRectangle.Height);
        }

        public System.Windows.Controls.Image CreateCanvasImage(string resourceName, ImageFormat imgFormat)
        {
            int indexOfKey = ImageListPreview.Images.IndexOfKey(resourceName);
            if (indexOfKey < 0)
            {
                return null;
            }
            var image = ImageListPreview.Images[indexOfKey];
            return DragDropCanvas.CreateCanvasImage(image, imgFormat);
        }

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

        public int m_XSizeBackgroundPicture
        {
            get
            {
                if (this.m_BackgroundPictureFile == "")
                {
                    return 0;
                }
                return this._BackgroundPictureSize.Width;
            }
        }

        public int m_YSizeBackgroundPicture
        {
            get
            {
                if (this.m_BackgroundPictureFile == "")
                {
                    return 0;
                }
                return this._BackgroundPictureSize.Height;
            }
        }

        public System.Windows.Controls.Image CreateCanvasImage(string FilePath)
        {
            if (FilePath == "")
            {
                return null;
            }

            System.Drawing.Image image = null;
            try
            {
                image = Image.FromFile(FilePath);
            }
            catch (System.IO.FileNotFoundException e1)
            {
                throw e1;
            }
            catch (Exception e2)
            {
                throw e2;
            }

            if (image == null)
            {
                return null;
            }

            var wmpImg = DragDropCanvas.CreateCanvasImage(image, ImageFormat.Bmp);
            image.Dispose();
            return wmpImg;
        }
    }
}
