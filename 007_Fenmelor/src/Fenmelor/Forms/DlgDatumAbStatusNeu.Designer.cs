using Fenmelor.Lingua;

namespace Fenmelor.Forms {
	partial class DlgDatumAbStatusNeu {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private C1.Win.C1Input.C1Button cancelButton;
		private C1.Win.C1Input.C1Button okButton;
		private System.Windows.Forms.DateTimePicker dateTimePicker_DatumNeu;
		private System.Windows.Forms.ComboBox comboBox_StatusNeu;
		private System.Windows.Forms.TextBox textBox_SollNeu;
		private System.Windows.Forms.Label label_DatumNeu;
		private System.Windows.Forms.Label label_StatusNeu;
		private System.Windows.Forms.Label label_SollNeu;
		private System.Windows.Forms.TextBox textBox_StatusNeu;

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
            this.cancelButton = new C1.Win.C1Input.C1Button();
            this.okButton = new C1.Win.C1Input.C1Button();
            this.dateTimePicker_DatumNeu = new System.Windows.Forms.DateTimePicker();
            this.comboBox_StatusNeu = new System.Windows.Forms.ComboBox();
            this.textBox_SollNeu = new System.Windows.Forms.TextBox();
            this.label_DatumNeu = new System.Windows.Forms.Label();
            this.label_StatusNeu = new System.Windows.Forms.Label();
            this.label_SollNeu = new System.Windows.Forms.Label();
            this.textBox_StatusNeu = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(197, 98);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "$Abbrechen";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(116, 98);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "$Ok";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // dateTimePicker_DatumNeu
            // 
            this.dateTimePicker_DatumNeu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_DatumNeu.Location = new System.Drawing.Point(12, 12);
            this.dateTimePicker_DatumNeu.Name = "dateTimePicker_DatumNeu";
            this.dateTimePicker_DatumNeu.Size = new System.Drawing.Size(97, 20);
            this.dateTimePicker_DatumNeu.TabIndex = 11;
            // 
            // comboBox_StatusNeu
            // 
            this.comboBox_StatusNeu.FormattingEnabled = true;
            this.comboBox_StatusNeu.Location = new System.Drawing.Point(12, 38);
            this.comboBox_StatusNeu.Name = "comboBox_StatusNeu";
            this.comboBox_StatusNeu.Size = new System.Drawing.Size(97, 21);
            this.comboBox_StatusNeu.TabIndex = 12;
            // 
            // textBox_SollNeu
            // 
            this.textBox_SollNeu.Location = new System.Drawing.Point(12, 65);
            this.textBox_SollNeu.Name = "textBox_SollNeu";
            this.textBox_SollNeu.Size = new System.Drawing.Size(97, 20);
            this.textBox_SollNeu.TabIndex = 13;
            // 
            // label_DatumNeu
            // 
            this.label_DatumNeu.Location = new System.Drawing.Point(115, 12);
            this.label_DatumNeu.Name = "label_DatumNeu";
            this.label_DatumNeu.Size = new System.Drawing.Size(157, 20);
            this.label_DatumNeu.TabIndex = 14;
            this.label_DatumNeu.Text = "$Datum Neu";
            this.label_DatumNeu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_StatusNeu
            // 
            this.label_StatusNeu.Location = new System.Drawing.Point(115, 38);
            this.label_StatusNeu.Name = "label_StatusNeu";
            this.label_StatusNeu.Size = new System.Drawing.Size(157, 21);
            this.label_StatusNeu.TabIndex = 15;
            this.label_StatusNeu.Text = "$Status Neu";
            this.label_StatusNeu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_SollNeu
            // 
            this.label_SollNeu.Location = new System.Drawing.Point(115, 65);
            this.label_SollNeu.Name = "label_SollNeu";
            this.label_SollNeu.Size = new System.Drawing.Size(157, 20);
            this.label_SollNeu.TabIndex = 16;
            this.label_SollNeu.Text = "$Soll Neu";
            this.label_SollNeu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_StatusNeu
            // 
            this.textBox_StatusNeu.Location = new System.Drawing.Point(12, 38);
            this.textBox_StatusNeu.Name = "textBox_StatusNeu";
            this.textBox_StatusNeu.Size = new System.Drawing.Size(97, 20);
            this.textBox_StatusNeu.TabIndex = 17;
            this.textBox_StatusNeu.Visible = false;
            // 
            // DlgDatumAbStatusNeu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 135);
            this.Controls.Add(this.textBox_StatusNeu);
            this.Controls.Add(this.label_SollNeu);
            this.Controls.Add(this.label_StatusNeu);
            this.Controls.Add(this.label_DatumNeu);
            this.Controls.Add(this.textBox_SollNeu);
            this.Controls.Add(this.comboBox_StatusNeu);
            this.Controls.Add(this.dateTimePicker_DatumNeu);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Name = "DlgDatumAbStatusNeu";
            this.Text = "DlgDatumAbStatusNeu";
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

	}
}
