namespace Fenmelor.Forms.Controls
{
    partial class DragDropCanvasPreview
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DragDropCanvasPreview));
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            DragDropCanvasPanel = new System.Windows.Forms.Panel();
            m_DragDropCanvasPreview = new Fenmelor.Forms.Controls.DragDropCanvas();
            m_ToolStripPageChange = new System.Windows.Forms.ToolStrip();
            m_ButtonPrevN = new System.Windows.Forms.ToolStripButton();
            m_ButtonPrev1 = new System.Windows.Forms.ToolStripButton();
            m_LblPagePosition = new System.Windows.Forms.ToolStripLabel();
            m_ButtonNext1 = new System.Windows.Forms.ToolStripButton();
            m_ButtonNextN = new System.Windows.Forms.ToolStripButton();
            this.dropDownPortraitLandscape = new System.Windows.Forms.ToolStripDropDownButton();
            this.itemPortrait = new System.Windows.Forms.ToolStripMenuItem();
            this.itemLandscape = new System.Windows.Forms.ToolStripMenuItem();
            PanelPrintSettings = new System.Windows.Forms.Panel();
            ImageListPreview = new System.Windows.Forms.ImageList(components);
            this.contextMenuStripTemplate = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            DragDropCanvasPanel.SuspendLayout();
            m_ToolStripPageChange.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer1.Location = new System.Drawing.Point(-1, 0);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            splitContainer1.Panel1.Controls.Add(DragDropCanvasPanel);
            splitContainer1.Panel1.Controls.Add(m_ToolStripPageChange);
            splitContainer1.Panel1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnScrollCanvas);
            splitContainer1.Panel1.SizeChanged += new System.EventHandler(this.OnCanvasPreviewSizeChanged);
            splitContainer1.Panel1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheelCanvas);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.AutoScroll = true;
            splitContainer1.Panel2.AutoScrollMargin = new System.Drawing.Size(1, 1);
            splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            splitContainer1.Panel2.Controls.Add(PanelPrintSettings);
            splitContainer1.Size = new System.Drawing.Size(611, 394);
            splitContainer1.SplitterDistance = 356;
            splitContainer1.TabIndex = 2;
            // 
            // DragDropCanvasPanel
            // 
            DragDropCanvasPanel.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            DragDropCanvasPanel.AutoScroll = true;
            DragDropCanvasPanel.AutoScrollMargin = new System.Drawing.Size(1, 1);
            DragDropCanvasPanel.Controls.Add(m_DragDropCanvasPreview);
            DragDropCanvasPanel.Location = new System.Drawing.Point(-2, 22);
            DragDropCanvasPanel.Name = "DragDropCanvasPanel";
            DragDropCanvasPanel.Size = new System.Drawing.Size(355, 369);
            DragDropCanvasPanel.TabIndex = 3;
            DragDropCanvasPanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnScrollCanvas);
            DragDropCanvasPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheelCanvas);
            // 
            // m_DragDropCanvasPreview
            // 
            m_DragDropCanvasPreview.AllowDrop = true;
            m_DragDropCanvasPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            m_DragDropCanvasPreview.Location = new System.Drawing.Point(3, 3);
            m_DragDropCanvasPreview.m_defaultZIndexImage = 1;
            m_DragDropCanvasPreview.m_defaultZIndexLine = 1;
            m_DragDropCanvasPreview.m_defaultZIndexPolygon = 1;
            m_DragDropCanvasPreview.m_defaultZIndexPolyLine = 1;
            m_DragDropCanvasPreview.m_defaultZIndexRectangle = 1;
            m_DragDropCanvasPreview.m_defaultZIndexTextblock = 1;
            m_DragDropCanvasPreview.Name = "m_DragDropCanvasPreview";
            m_DragDropCanvasPreview.Size = new System.Drawing.Size(150, 154);
            m_DragDropCanvasPreview.TabIndex = 1;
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
            this.m_ButtonNextN,
            this.dropDownPortraitLandscape});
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
            // dropDownPortraitLandscape
            // 
            this.dropDownPortraitLandscape.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dropDownPortraitLandscape.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemPortrait,
            this.itemLandscape});
            this.dropDownPortraitLandscape.Image = ((System.Drawing.Image)(resources.GetObject("dropDownPortraitLandscape.Image")));
            this.dropDownPortraitLandscape.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dropDownPortraitLandscape.Name = "dropDownPortraitLandscape";
            this.dropDownPortraitLandscape.Size = new System.Drawing.Size(29, 22);
            this.dropDownPortraitLandscape.Text = "%PortraitLandscape";
            // 
            // itemPortrait
            // 
            this.itemPortrait.Image = ((System.Drawing.Image)(resources.GetObject("itemPortrait.Image")));
            this.itemPortrait.Name = "itemPortrait";
            this.itemPortrait.Size = new System.Drawing.Size(152, 22);
            this.itemPortrait.Text = "%Portrait";
            this.itemPortrait.Click += new System.EventHandler(this.OnClickPortrait);
            // 
            // itemLandscape
            // 
            this.itemLandscape.Image = ((System.Drawing.Image)(resources.GetObject("itemLandscape.Image")));
            this.itemLandscape.Name = "itemLandscape";
            this.itemLandscape.Size = new System.Drawing.Size(152, 22);
            this.itemLandscape.Text = "%Landscape";
            this.itemLandscape.Click += new System.EventHandler(this.OnClickLandscape);
            // 
            // PanelPrintSettings
            // 
            PanelPrintSettings.Location = new System.Drawing.Point(3, 3);
            PanelPrintSettings.Name = "PanelPrintSettings";
            PanelPrintSettings.Size = new System.Drawing.Size(149, 122);
            PanelPrintSettings.TabIndex = 11;
            // 
            // ImageListPreview
            // 
            ImageListPreview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageListPreview.ImageStream")));
            ImageListPreview.TransparentColor = System.Drawing.Color.Transparent;
            ImageListPreview.Images.SetKeyName(0, "DragDropCanvasOpen");
            ImageListPreview.Images.SetKeyName(1, "DragDropCanvasDelete");
            ImageListPreview.Images.SetKeyName(2, "DragDropCanvasSettings");
            // 
            // contextMenuStripTemplate
            // 
            this.contextMenuStripTemplate.Name = "contextMenuStrip";
            this.contextMenuStripTemplate.ShowImageMargin = false;
            this.contextMenuStripTemplate.Size = new System.Drawing.Size(36, 4);
            // 
            // DragDropCanvasPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(splitContainer1);
            this.Name = "DragDropCanvasPreview";
            this.Size = new System.Drawing.Size(610, 396);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            DragDropCanvasPanel.ResumeLayout(false);
            this.m_ToolStripPageChange.ResumeLayout(false);
            this.m_ToolStripPageChange.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel DragDropCanvasPanel;
        public Fenmelor.Forms.Controls.DragDropCanvas m_DragDropCanvasPreview;
        // Made on first use, so the preview is built without loading WPF.
        public System.Windows.Controls.TextBlock m_DragPositionText => (System.Windows.Controls.TextBlock)(m_dragPositionText ?? (m_dragPositionText = new System.Windows.Controls.TextBlock()));
        private object m_dragPositionText;
        private System.Windows.Forms.ToolStrip m_ToolStripPageChange;
        private System.Windows.Forms.ToolStripLabel m_LblPagePosition;
        public System.Windows.Forms.ToolStripButton m_ButtonPrev1;
        public System.Windows.Forms.ToolStripButton m_ButtonNext1;
        public System.Windows.Forms.ToolStripButton m_ButtonPrevN;
        public System.Windows.Forms.ToolStripButton m_ButtonNextN;
        private System.Windows.Forms.ImageList ImageListPreview;
        private System.Windows.Forms.Panel PanelPrintSettings;
        public System.Windows.Forms.ContextMenuStrip contextMenuStripTemplate;
        private System.Windows.Forms.ToolStripDropDownButton dropDownPortraitLandscape;
        private System.Windows.Forms.ToolStripMenuItem itemPortrait;
        private System.Windows.Forms.ToolStripMenuItem itemLandscape;
    }
}
