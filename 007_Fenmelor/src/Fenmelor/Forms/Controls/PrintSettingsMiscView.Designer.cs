namespace Fenmelor.Forms.Controls {
    partial class PrintSettingsMiscView {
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
            CheckHeaderPerElem = new System.Windows.Forms.CheckBox();
            CheckPagePerElement = new System.Windows.Forms.CheckBox();
            CheckBalance = new System.Windows.Forms.CheckBox();
            CheckLessonsOfElement = new System.Windows.Forms.CheckBox();
            CheckWithoutInterruptions = new System.Windows.Forms.CheckBox();
            BtnHeadline = new C1.Win.C1Input.C1Button();
            CheckMergeLessons = new System.Windows.Forms.CheckBox();
            CheckCombinedClasses = new System.Windows.Forms.CheckBox();
            CheckReductions = new CheckPrintReductions();
            ((System.ComponentModel.ISupportInitialize)BtnHeadline).BeginInit();
            this.SuspendLayout();
            // 
            // checkHeaderPerElem
            // 
            CheckHeaderPerElem.Location = new System.Drawing.Point(3, 3);
            CheckHeaderPerElem.Name = "CheckHeaderPerElem";
            CheckHeaderPerElem.Size = new System.Drawing.Size(144, 17);
            CheckHeaderPerElem.TabIndex = 6;
            CheckHeaderPerElem.Text = "$Überschrift / Element";
            CheckHeaderPerElem.UseVisualStyleBackColor = true;
            CheckHeaderPerElem.Visible = false;
            // 
            // checkPagePerElement
            // 
            CheckPagePerElement.Location = new System.Drawing.Point(3, 21);
            CheckPagePerElement.Name = "CheckPagePerElement";
            CheckPagePerElement.Size = new System.Drawing.Size(144, 17);
            CheckPagePerElement.TabIndex = 2;
            CheckPagePerElement.Text = "$1 Seite / Element";
            CheckPagePerElement.UseVisualStyleBackColor = true;
            CheckPagePerElement.Visible = false;
            // 
            // checkBalance
            // 
            CheckBalance.Location = new System.Drawing.Point(3, 39);
            CheckBalance.Name = "CheckBalance";
            CheckBalance.Size = new System.Drawing.Size(144, 17);
            CheckBalance.TabIndex = 3;
            CheckBalance.Text = "$Bilanzzeile (Ist-Soll)";
            CheckBalance.UseVisualStyleBackColor = true;
            CheckBalance.Visible = false;
            // 
            // checkLessonsOfElement
            // 
            CheckLessonsOfElement.Location = new System.Drawing.Point(3, 57);
            CheckLessonsOfElement.Name = "CheckLessonsOfElement";
            CheckLessonsOfElement.Size = new System.Drawing.Size(144, 17);
            CheckLessonsOfElement.TabIndex = 4;
            CheckLessonsOfElement.Text = "$Unterricht des Elements";
            CheckLessonsOfElement.UseVisualStyleBackColor = true;
            CheckLessonsOfElement.Visible = false;
            // 
            // checkWithoutInterruptions
            // 
            CheckWithoutInterruptions.Location = new System.Drawing.Point(3, 114);
            CheckWithoutInterruptions.Name = "CheckWithoutInterruptions";
            CheckWithoutInterruptions.Size = new System.Drawing.Size(144, 17);
            CheckWithoutInterruptions.TabIndex = 7;
            CheckWithoutInterruptions.Text = "$ohne Unterbrechungen";
            CheckWithoutInterruptions.UseVisualStyleBackColor = true;
            CheckWithoutInterruptions.Visible = false;
            // 
            // btnHeadline
            // 
            BtnHeadline.Location = new System.Drawing.Point(3, 132);
            BtnHeadline.Name = "BtnHeadline";
            BtnHeadline.Size = new System.Drawing.Size(120, 23);
            BtnHeadline.TabIndex = 8;
            BtnHeadline.Text = "$Ueberschrift";
            BtnHeadline.UseVisualStyleBackColor = true;
            BtnHeadline.Visible = false;
            BtnHeadline.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            BtnHeadline.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            // 
            // CheckMergeLessons
            // 
            CheckMergeLessons.AutoSize = true;
            CheckMergeLessons.Location = new System.Drawing.Point(3, 75);
            CheckMergeLessons.Name = "CheckMergeLessons";
            CheckMergeLessons.Size = new System.Drawing.Size(168, 17);
            CheckMergeLessons.TabIndex = 9;
            CheckMergeLessons.Text = "$Unterrichte zusammenfassen";
            CheckMergeLessons.UseVisualStyleBackColor = true;
            CheckMergeLessons.Visible = false;
            // 
            // CheckCombinedClasses
            // 
            CheckCombinedClasses.Location = new System.Drawing.Point(3, 161);
            CheckCombinedClasses.Name = "CheckCombinedClasses";
            CheckCombinedClasses.Size = new System.Drawing.Size(209, 23);
            CheckCombinedClasses.TabIndex = 9;
            CheckCombinedClasses.Text = "$kombinierte Klassen";
            CheckCombinedClasses.UseVisualStyleBackColor = true;
            CheckCombinedClasses.Visible = false;
            // 
            // CheckReductions
            // 
            CheckReductions.Checked = true;
            CheckReductions.Location = new System.Drawing.Point(0, 92);
            CheckReductions.Name = "CheckReductions";
            CheckReductions.Size = new System.Drawing.Size(245, 21);
            CheckReductions.TabIndex = 5;
            CheckReductions.Visible = false;
            // 
            // PrintSettingsMiscView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(CheckMergeLessons);
            this.Controls.Add(CheckCombinedClasses);
            this.Controls.Add(BtnHeadline);
            this.Controls.Add(CheckWithoutInterruptions);
            this.Controls.Add(CheckHeaderPerElem);
            this.Controls.Add(CheckReductions);
            this.Controls.Add(CheckLessonsOfElement);
            this.Controls.Add(CheckBalance);
            this.Controls.Add(CheckPagePerElement);
            this.Name = "PrintSettingsMiscView";
            this.Size = new System.Drawing.Size(254, 195);
            ((System.ComponentModel.ISupportInitialize)BtnHeadline).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.CheckBox CheckHeaderPerElem;
        public System.Windows.Forms.CheckBox CheckPagePerElement;
        public System.Windows.Forms.CheckBox CheckBalance;
        public System.Windows.Forms.CheckBox CheckLessonsOfElement;
        public CheckPrintReductions CheckReductions;
        public System.Windows.Forms.CheckBox CheckWithoutInterruptions;
        public C1.Win.C1Input.C1Button BtnHeadline;
        public System.Windows.Forms.CheckBox CheckMergeLessons;
        public System.Windows.Forms.CheckBox CheckCombinedClasses;
    }
}
