using System;
using System.Windows.Forms;
using Fenmelor.Lingua;

namespace Fenmelor.Forms.Controls
{
    public partial class PrintSettingsListDru : UserControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
            this.GroupBoxSelection = new System.Windows.Forms.GroupBox();
            this.BtnSelection = new C1.Win.C1Input.C1Button();
            this.CheckRestrictPageWidth = new System.Windows.Forms.CheckBox();
            this.CheckPrintGrid = new System.Windows.Forms.CheckBox();
            this.CheckRepeatFirstCols = new System.Windows.Forms.CheckBox();
            this.PanelSettingsForView = new System.Windows.Forms.Panel();
            this.GroupBoxBackPic = new System.Windows.Forms.GroupBox();
            this.LblBackPicPath = new System.Windows.Forms.Label();
            this.BtnBackPicRemove = new C1.Win.C1Input.C1Button();
            this.BtnBackPicOpen = new C1.Win.C1Input.C1Button();
            this.GroupBoxFields = new System.Windows.Forms.GroupBox();
            this.CanvasFieldsPanel = new System.Windows.Forms.Panel();
            this.GroupBoxPrintChangesPast = new System.Windows.Forms.GroupBox();
            this.CheckQRCodeInLicenceRow = new System.Windows.Forms.CheckBox();
            this.m_DragDropCanvasFields = new Fenmelor.Forms.Controls.DragDropCanvas();
            this.CtrlPrintChangesPast = new Fenmelor.Forms.Controls.DateTimeControl();
            this.GroupBoxSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BtnSelection)).BeginInit();
            this.GroupBoxBackPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BtnBackPicRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnBackPicOpen)).BeginInit();
            this.GroupBoxFields.SuspendLayout();
            this.CanvasFieldsPanel.SuspendLayout();
            this.GroupBoxPrintChangesPast.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxSelection
            // 
            this.GroupBoxSelection.Controls.Add(this.BtnSelection);
            this.GroupBoxSelection.Location = new System.Drawing.Point(6, 2);
            this.GroupBoxSelection.Name = "GroupBoxSelection";
            this.GroupBoxSelection.Size = new System.Drawing.Size(136, 50);
            this.GroupBoxSelection.TabIndex = 18;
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
            this.BtnSelection.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.BtnSelection.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.BtnSelection.Click += new System.EventHandler(this.OnClickSelection);
            // 
            // CheckRestrictPageWidth
            // 
            this.CheckRestrictPageWidth.Location = new System.Drawing.Point(6, 89);
            this.CheckRestrictPageWidth.Name = "CheckRestrictPageWidth";
            this.CheckRestrictPageWidth.Size = new System.Drawing.Size(200, 17);
            this.CheckRestrictPageWidth.TabIndex = 17;
            this.CheckRestrictPageWidth.Text = "$Beschränkung auf Seitenbreite";
            this.CheckRestrictPageWidth.UseVisualStyleBackColor = true;
            // 
            // CheckPrintGrid
            // 
            this.CheckPrintGrid.Location = new System.Drawing.Point(6, 72);
            this.CheckPrintGrid.Name = "CheckPrintGrid";
            this.CheckPrintGrid.Size = new System.Drawing.Size(97, 17);
            this.CheckPrintGrid.TabIndex = 16;
            this.CheckPrintGrid.Text = "$Raster";
            this.CheckPrintGrid.UseVisualStyleBackColor = true;
            // 
            // CheckRepeatFirstCols
            // 
            this.CheckRepeatFirstCols.Location = new System.Drawing.Point(6, 55);
            this.CheckRepeatFirstCols.Name = "CheckRepeatFirstCols";
            this.CheckRepeatFirstCols.Size = new System.Drawing.Size(271, 17);
            this.CheckRepeatFirstCols.TabIndex = 15;
            this.CheckRepeatFirstCols.Text = "$Erste Beschriftungsspalte auf jeder Seite";
            this.CheckRepeatFirstCols.UseVisualStyleBackColor = true;
            // 
            // PanelSettingsForView
            // 
            this.PanelSettingsForView.Location = new System.Drawing.Point(6, 282);
            this.PanelSettingsForView.Name = "PanelSettingsForView";
            this.PanelSettingsForView.Size = new System.Drawing.Size(249, 94);
            this.PanelSettingsForView.TabIndex = 14;
            // 
            // GroupBoxBackPic
            // 
            this.GroupBoxBackPic.Controls.Add(this.LblBackPicPath);
            this.GroupBoxBackPic.Controls.Add(this.BtnBackPicRemove);
            this.GroupBoxBackPic.Controls.Add(this.BtnBackPicOpen);
            this.GroupBoxBackPic.Location = new System.Drawing.Point(136, 126);
            this.GroupBoxBackPic.Name = "GroupBoxBackPic";
            this.GroupBoxBackPic.Size = new System.Drawing.Size(158, 125);
            this.GroupBoxBackPic.TabIndex = 13;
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
            this.BtnBackPicRemove.Image = global::Fenmelor.Forms.Controls.UntisFormsResource.DeleteCrossB_16x16;
            this.BtnBackPicRemove.Location = new System.Drawing.Point(82, 19);
            this.BtnBackPicRemove.Name = "BtnBackPicRemove";
            this.BtnBackPicRemove.Size = new System.Drawing.Size(32, 32);
            this.BtnBackPicRemove.TabIndex = 1;
            this.BtnBackPicRemove.UseVisualStyleBackColor = true;
            this.BtnBackPicRemove.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.BtnBackPicRemove.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            // 
            // BtnBackPicOpen
            // 
            this.BtnBackPicOpen.Image = global::Fenmelor.Forms.Controls.UntisFormsResource.OpenFile_16x16;
            this.BtnBackPicOpen.Location = new System.Drawing.Point(44, 19);
            this.BtnBackPicOpen.Name = "BtnBackPicOpen";
            this.BtnBackPicOpen.Size = new System.Drawing.Size(32, 32);
            this.BtnBackPicOpen.TabIndex = 0;
            this.BtnBackPicOpen.UseVisualStyleBackColor = true;
            this.BtnBackPicOpen.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.BtnBackPicOpen.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            // 
            // GroupBoxFields
            // 
            this.GroupBoxFields.Controls.Add(this.CanvasFieldsPanel);
            this.GroupBoxFields.Location = new System.Drawing.Point(6, 126);
            this.GroupBoxFields.Name = "GroupBoxFields";
            this.GroupBoxFields.Size = new System.Drawing.Size(124, 153);
            this.GroupBoxFields.TabIndex = 12;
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
            // 
            // GroupBoxPrintChangesPast
            // 
            this.GroupBoxPrintChangesPast.Controls.Add(this.CtrlPrintChangesPast);
            this.GroupBoxPrintChangesPast.ForeColor = System.Drawing.SystemColors.ControlText;
            this.GroupBoxPrintChangesPast.Location = new System.Drawing.Point(148, 2);
            this.GroupBoxPrintChangesPast.Name = "GroupBoxPrintChangesPast";
            this.GroupBoxPrintChangesPast.Size = new System.Drawing.Size(271, 50);
            this.GroupBoxPrintChangesPast.TabIndex = 11;
            this.GroupBoxPrintChangesPast.TabStop = false;
            this.GroupBoxPrintChangesPast.Text = "GroupBoxPrintChangesPast";
            // 
            // CheckQRCodeInLicenceRow
            // 
            this.CheckQRCodeInLicenceRow.Location = new System.Drawing.Point(6, 106);
            this.CheckQRCodeInLicenceRow.Name = "CheckQRCodeInLicenceRow";
            this.CheckQRCodeInLicenceRow.Size = new System.Drawing.Size(219, 17);
            this.CheckQRCodeInLicenceRow.TabIndex = 19;
            this.CheckQRCodeInLicenceRow.Text = "$QR-Code in Lizenzzeile";
            this.CheckQRCodeInLicenceRow.UseVisualStyleBackColor = true;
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
            // PrintSettingsListDru
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.CheckQRCodeInLicenceRow);
            this.Controls.Add(this.GroupBoxSelection);
            this.Controls.Add(this.CheckRestrictPageWidth);
            this.Controls.Add(this.CheckPrintGrid);
            this.Controls.Add(this.CheckRepeatFirstCols);
            this.Controls.Add(this.PanelSettingsForView);
            this.Controls.Add(this.GroupBoxBackPic);
            this.Controls.Add(this.GroupBoxFields);
            this.Controls.Add(this.GroupBoxPrintChangesPast);
            this.Name = "PrintSettingsListDru";
            this.Size = new System.Drawing.Size(427, 379);
            this.GroupBoxSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BtnSelection)).EndInit();
            this.GroupBoxBackPic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BtnBackPicRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BtnBackPicOpen)).EndInit();
            this.GroupBoxFields.ResumeLayout(false);
            this.CanvasFieldsPanel.ResumeLayout(false);
            this.GroupBoxPrintChangesPast.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public System.Windows.Forms.GroupBox GroupBoxSelection;
        public C1.Win.C1Input.C1Button BtnSelection;
        public System.Windows.Forms.CheckBox CheckRestrictPageWidth;
        public System.Windows.Forms.CheckBox CheckPrintGrid;
        public System.Windows.Forms.CheckBox CheckRepeatFirstCols;
        private System.Windows.Forms.Panel PanelSettingsForView;
        private System.Windows.Forms.GroupBox GroupBoxBackPic;
        private System.Windows.Forms.Label LblBackPicPath;
        public C1.Win.C1Input.C1Button BtnBackPicRemove;
        public C1.Win.C1Input.C1Button BtnBackPicOpen;
        private System.Windows.Forms.GroupBox GroupBoxFields;
        private System.Windows.Forms.Panel CanvasFieldsPanel;
        public DragDropCanvas m_DragDropCanvasFields;
        private System.Windows.Forms.GroupBox GroupBoxPrintChangesPast;
        public DateTimeControl CtrlPrintChangesPast;
        private string _BackgroundPictureFile;
        private System.Drawing.Size _BackgroundPictureSize;
        public System.Windows.Forms.CheckBox CheckQRCodeInLicenceRow;
    }
}
