namespace Fenmelor.Forms.Controls {
    partial class PrintSettingsSP0110 {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Bereinigen von verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintSettingsSP0110));
            imageListIcons = new System.Windows.Forms.ImageList(components);
            GroupBoxSelection = new System.Windows.Forms.GroupBox();
            BtnSelection = new C1.Win.C1Input.C1Button();
            groupBoxBackgroundImage = new System.Windows.Forms.GroupBox();
            checkBoxDoorSignMode = new System.Windows.Forms.CheckBox();
            toggleButtonQRCode = new Fenmelor.Forms.Controls.ToggleButtonWithLabel();
            toggleButtonDayText = new Fenmelor.Forms.Controls.ToggleButtonWithLabel();
            draggableIconAdditionalTT = new Fenmelor.Forms.Controls.DragDropCanvasWithLabel();
            draggableIconClaTeaSub = new Fenmelor.Forms.Controls.DragDropCanvasWithLabel();
            draggableIconLesson = new Fenmelor.Forms.Controls.DragDropCanvasWithLabel();
            draggableIconAbbrev = new Fenmelor.Forms.Controls.DragDropCanvasWithLabel();
            draggableIconLegend = new Fenmelor.Forms.Controls.DragDropCanvasWithLabel();
            btnPicturePlacementMode = new Fenmelor.Forms.Controls.ToggleButton();
            toggleButtonBackgroundImage = new Fenmelor.Forms.Controls.ToggleButtonWithLabel();
            GroupBoxSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)BtnSelection).BeginInit();
            groupBoxBackgroundImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListIcons
            // 
            imageListIcons.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageListIcons.ImageStream");
            imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            imageListIcons.Images.SetKeyName(0, "DragMe");
            imageListIcons.Images.SetKeyName(1, "DragMeChecked");
            imageListIcons.Images.SetKeyName(2, "NotExisting");
            imageListIcons.Images.SetKeyName(3, "imgAbbrev");
            imageListIcons.Images.SetKeyName(4, "imgAbbrevChecked");
            imageListIcons.Images.SetKeyName(5, "imgLegend");
            imageListIcons.Images.SetKeyName(6, "imgLegendChecked");
            imageListIcons.Images.SetKeyName(7, "imgLesson");
            imageListIcons.Images.SetKeyName(8, "imgLessonChecked");
            imageListIcons.Images.SetKeyName(9, "imgOpenFile");
            imageListIcons.Images.SetKeyName(10, "imgClaTeaSub");
            imageListIcons.Images.SetKeyName(11, "imgClaTeaSubChecked");
            imageListIcons.Images.SetKeyName(12, "imgTTCla");
            imageListIcons.Images.SetKeyName(13, "imgTTClaChecked");
            imageListIcons.Images.SetKeyName(14, "imgTTTea");
            imageListIcons.Images.SetKeyName(15, "imgTTTeaChecked");
            imageListIcons.Images.SetKeyName(16, "imgDayText");
            imageListIcons.Images.SetKeyName(17, "imgDayTextChecked");
            imageListIcons.Images.SetKeyName(18, "imgQR_Untis_com");
            imageListIcons.Images.SetKeyName(19, "imgQR_Untis_com_Checked");
            // 
            // GroupBoxSelection
            // 
            GroupBoxSelection.Controls.Add(BtnSelection);
            GroupBoxSelection.Location = new System.Drawing.Point(3, 3);
            GroupBoxSelection.Name = "GroupBoxSelection";
            GroupBoxSelection.Size = new System.Drawing.Size(136, 50);
            GroupBoxSelection.TabIndex = 19;
            GroupBoxSelection.TabStop = false;
            GroupBoxSelection.Text = "$Auswahl";
            // 
            // BtnSelection
            // 
            BtnSelection.Location = new System.Drawing.Point(6, 19);
            BtnSelection.Name = "BtnSelection";
            BtnSelection.Size = new System.Drawing.Size(124, 23);
            BtnSelection.TabIndex = 0;
            BtnSelection.Text = "$Auswahl";
            BtnSelection.UseVisualStyleBackColor = true;
            BtnSelection.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            BtnSelection.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            BtnSelection.Click += new System.EventHandler(OnClickSelection);
            // 
            // groupBoxBackgroundImage
            // 
            groupBoxBackgroundImage.Controls.Add(btnPicturePlacementMode);
            groupBoxBackgroundImage.Controls.Add(toggleButtonBackgroundImage);
            groupBoxBackgroundImage.Location = new System.Drawing.Point(3, 496);
            groupBoxBackgroundImage.Name = "groupBoxBackgroundImage";
            groupBoxBackgroundImage.Size = new System.Drawing.Size(213, 111);
            groupBoxBackgroundImage.TabIndex = 24;
            groupBoxBackgroundImage.TabStop = false;
            groupBoxBackgroundImage.Text = "%Hintergrundbild";
            // 
            // checkBoxDoorSignMode
            // 
            checkBoxDoorSignMode.Location = new System.Drawing.Point(9, 613);
            checkBoxDoorSignMode.Name = "checkBoxDoorSignMode";
            checkBoxDoorSignMode.Size = new System.Drawing.Size(207, 17);
            checkBoxDoorSignMode.TabIndex = 27;
            checkBoxDoorSignMode.Text = "%DoorSignMode";
            checkBoxDoorSignMode.UseVisualStyleBackColor = true;
            checkBoxDoorSignMode.Click += new System.EventHandler(OnDoorsignModeCheckClicked);
            // 
            // toggleButtonQRCode
            // 
            toggleButtonQRCode.BackColor = System.Drawing.Color.Transparent;
            toggleButtonQRCode.ButtonEnabled = true;
            toggleButtonQRCode.ButtonSize = new System.Drawing.Size(52, 52);
            toggleButtonQRCode.CheckedImage = (System.Drawing.Image)resources.GetObject("toggleButtonQRCode.CheckedImage");
            toggleButtonQRCode.Location = new System.Drawing.Point(7, 438);
            toggleButtonQRCode.Name = "toggleButtonQRCode";
            toggleButtonQRCode.Pressed = false;
            toggleButtonQRCode.Size = new System.Drawing.Size(196, 52);
            toggleButtonQRCode.TabIndex = 29;
            toggleButtonQRCode.UncheckedImage = (System.Drawing.Image)resources.GetObject("toggleButtonQRCode.UncheckedImage");
            // 
            // toggleButtonDayText
            // 
            toggleButtonDayText.BackColor = System.Drawing.Color.Transparent;
            toggleButtonDayText.ButtonEnabled = true;
            toggleButtonDayText.ButtonSize = new System.Drawing.Size(52, 52);
            toggleButtonDayText.CheckedImage = (System.Drawing.Image)resources.GetObject("toggleButtonDayText.CheckedImage");
            toggleButtonDayText.Location = new System.Drawing.Point(7, 380);
            toggleButtonDayText.Name = "toggleButtonDayText";
            toggleButtonDayText.Pressed = false;
            toggleButtonDayText.Size = new System.Drawing.Size(196, 52);
            toggleButtonDayText.TabIndex = 28;
            toggleButtonDayText.UncheckedImage = (System.Drawing.Image)resources.GetObject("toggleButtonDayText.UncheckedImage");
            // 
            // draggableIconAdditionalTT
            // 
            draggableIconAdditionalTT.BackColor = System.Drawing.Color.FromArgb(213, 228, 242);
            draggableIconAdditionalTT.CanvasBackColor = System.Drawing.Color.Transparent;
            draggableIconAdditionalTT.CanvasName = "dragDropCanvas";
            draggableIconAdditionalTT.Location = new System.Drawing.Point(3, 317);
            draggableIconAdditionalTT.Name = "draggableIconAdditionalTT";
            draggableIconAdditionalTT.Size = new System.Drawing.Size(196, 59);
            draggableIconAdditionalTT.TabIndex = 26;
            // 
            // draggableIconClaTeaSub
            // 
            draggableIconClaTeaSub.BackColor = System.Drawing.Color.FromArgb(213, 228, 242);
            draggableIconClaTeaSub.CanvasBackColor = System.Drawing.Color.Transparent;
            draggableIconClaTeaSub.CanvasName = "dragDropCanvas";
            draggableIconClaTeaSub.Location = new System.Drawing.Point(3, 252);
            draggableIconClaTeaSub.Name = "draggableIconClaTeaSub";
            draggableIconClaTeaSub.Size = new System.Drawing.Size(196, 59);
            draggableIconClaTeaSub.TabIndex = 25;
            // 
            // draggableIconLesson
            // 
            draggableIconLesson.BackColor = System.Drawing.Color.FromArgb(213, 228, 242);
            draggableIconLesson.CanvasBackColor = System.Drawing.Color.Transparent;
            draggableIconLesson.CanvasName = "dragDropCanvas";
            draggableIconLesson.Location = new System.Drawing.Point(3, 58);
            draggableIconLesson.Name = "draggableIconLesson";
            draggableIconLesson.Size = new System.Drawing.Size(196, 59);
            draggableIconLesson.TabIndex = 6;
            // 
            // draggableIconAbbrev
            // 
            draggableIconAbbrev.BackColor = System.Drawing.Color.FromArgb(213, 228, 242);
            draggableIconAbbrev.CanvasBackColor = System.Drawing.Color.Transparent;
            draggableIconAbbrev.CanvasName = "dragDropCanvas";
            draggableIconAbbrev.Location = new System.Drawing.Point(3, 187);
            draggableIconAbbrev.Name = "draggableIconAbbrev";
            draggableIconAbbrev.Size = new System.Drawing.Size(196, 59);
            draggableIconAbbrev.TabIndex = 5;
            // 
            // draggableIconLegend
            // 
            draggableIconLegend.BackColor = System.Drawing.Color.Transparent;
            draggableIconLegend.CanvasBackColor = System.Drawing.Color.Transparent;
            draggableIconLegend.CanvasName = "dragDropCanvas";
            draggableIconLegend.Location = new System.Drawing.Point(3, 122);
            draggableIconLegend.Name = "draggableIconLegend";
            draggableIconLegend.Size = new System.Drawing.Size(196, 59);
            draggableIconLegend.TabIndex = 4;
            // 
            // btnPicturePlacementMode
            // 
            btnPicturePlacementMode.ButtonSize = new System.Drawing.Size(201, 27);
            btnPicturePlacementMode.ButtonText = "%Txt";
            btnPicturePlacementMode.Checked = false;
            btnPicturePlacementMode.CheckedImage = (System.Drawing.Image)resources.GetObject("btnPicturePlacementMode.CheckedImage");
            btnPicturePlacementMode.Location = new System.Drawing.Point(6, 73);
            btnPicturePlacementMode.Name = "btnPicturePlacementMode";
            btnPicturePlacementMode.Size = new System.Drawing.Size(201, 27);
            btnPicturePlacementMode.TabIndex = 23;
            btnPicturePlacementMode.UncheckedImage = (System.Drawing.Image)resources.GetObject("btnPicturePlacementMode.UncheckedImage");
            btnPicturePlacementMode.Click += new System.EventHandler(OnClickPicturePlacementMode);
            // 
            // toggleButtonBackgroundImage
            // 
            toggleButtonBackgroundImage.BackColor = System.Drawing.Color.Transparent;
            toggleButtonBackgroundImage.ButtonEnabled = true;
            toggleButtonBackgroundImage.ButtonSize = new System.Drawing.Size(52, 52);
            toggleButtonBackgroundImage.CheckedImage = (System.Drawing.Image)resources.GetObject("toggleButtonBackgroundImage.CheckedImage");
            toggleButtonBackgroundImage.Location = new System.Drawing.Point(6, 15);
            toggleButtonBackgroundImage.Name = "toggleButtonBackgroundImage";
            toggleButtonBackgroundImage.Pressed = false;
            toggleButtonBackgroundImage.Size = new System.Drawing.Size(196, 52);
            toggleButtonBackgroundImage.TabIndex = 22;
            toggleButtonBackgroundImage.UncheckedImage = (System.Drawing.Image)resources.GetObject("toggleButtonBackgroundImage.UncheckedImage");
            // 
            // PrintSettingsSP0110
            //
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(213, 228, 242);
            base.Controls.Add(toggleButtonQRCode);
            base.Controls.Add(toggleButtonDayText);
            base.Controls.Add(checkBoxDoorSignMode);
            base.Controls.Add(draggableIconAdditionalTT);
            base.Controls.Add(draggableIconClaTeaSub);
            base.Controls.Add(GroupBoxSelection);
            base.Controls.Add(draggableIconLesson);
            base.Controls.Add(draggableIconAbbrev);
            base.Controls.Add(draggableIconLegend);
            base.Controls.Add(groupBoxBackgroundImage);
            Name = "PrintSettingsSP0110";
            Size = new System.Drawing.Size(226, 646);
            GroupBoxSelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)BtnSelection).EndInit();
            groupBoxBackgroundImage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList imageListIcons;

        private DragDropCanvasWithLabel draggableIconLegend;
        private DragDropCanvasWithLabel draggableIconAbbrev;
        private DragDropCanvasWithLabel draggableIconLesson;
        public System.Windows.Forms.GroupBox GroupBoxSelection;
        public C1.Win.C1Input.C1Button BtnSelection;
        private System.Windows.Forms.GroupBox groupBoxBackgroundImage;
        private ToggleButtonWithLabel toggleButtonBackgroundImage;
        private ToggleButton btnPicturePlacementMode;

        private DragDropCanvasWithLabel draggableIconClaTeaSub;
        private DragDropCanvasWithLabel draggableIconAdditionalTT;
        private System.Windows.Forms.CheckBox checkBoxDoorSignMode;
        private ToggleButtonWithLabel toggleButtonDayText;
        private ToggleButtonWithLabel toggleButtonQRCode;
        
    }
}
