namespace Fenmelor {
	partial class CheckPrintReductions {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.CheckReductions = new System.Windows.Forms.CheckBox();
            this.btnPrintLayout = new C1.Win.C1Input.C1Button();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintLayout)).BeginInit();
            this.SuspendLayout();
            // 
            // CheckReductions
            // 
            this.CheckReductions.Location = new System.Drawing.Point(0, 2);
            this.CheckReductions.Name = "CheckReductions";
            this.CheckReductions.Size = new System.Drawing.Size(125, 17);
            this.CheckReductions.TabIndex = 6;
            this.CheckReductions.Text = "$Anrechnungen";
            this.CheckReductions.UseVisualStyleBackColor = true;
            this.CheckReductions.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // btnPrintLayout
            // 
            this.btnPrintLayout.Location = new System.Drawing.Point(134, 0);
            this.btnPrintLayout.Name = "btnPrintLayout";
            this.btnPrintLayout.Size = new System.Drawing.Size(108, 19);
            this.btnPrintLayout.TabIndex = 7;
            this.btnPrintLayout.Text = "%Seitenlayout";
            this.btnPrintLayout.UseVisualStyleBackColor = true;
            this.btnPrintLayout.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.btnPrintLayout.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.btnPrintLayout.Click += new System.EventHandler(this.OnClickBtn);
            // 
            // CheckPrintReductions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnPrintLayout);
            this.Controls.Add(this.CheckReductions);
            this.Name = "CheckPrintReductions";
            this.Size = new System.Drawing.Size(244, 22);
            ((System.ComponentModel.ISupportInitialize)(this.btnPrintLayout)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        public System.Windows.Forms.CheckBox CheckReductions;
        public C1.Win.C1Input.C1Button btnPrintLayout;
	}
}
