using Fenmelor.Lingua;

namespace Fenmelor.Forms {
	partial class ClassFilterForm {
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.classFilterControl1 = new ClassFilterControl();
			this.SuspendLayout();
			// 
			// classFilterControl1
			// 
			this.classFilterControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.classFilterControl1.Location = new System.Drawing.Point(3, 12);
			this.classFilterControl1.Name = "classFilterControl1";
			this.classFilterControl1.Size = new System.Drawing.Size(322, 102);
			this.classFilterControl1.TabIndex = 0;
			this.classFilterControl1.Text = "classFilterControl1";
			// 
			// ClassFilterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(330, 207);
			this.Controls.Add(this.classFilterControl1);
			this.Name = "ClassFilterForm";
			this.Text = "ClassFilterForm";
			this.ResumeLayout(false);

		}

		#endregion

		private ClassFilterControl classFilterControl1;
	}
}
