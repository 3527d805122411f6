/*
 * Shows a small edit dialog with one text field and OK and Cancel buttons. Callers set the button
 * captions and the starting text through the setters, show the form, then read the edited text
 * with GetValue. The constructor gives each button a DialogResult, so under ShowDialog a click
 * closes the form and reports which button was used.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fenmelor.Forms
{
    public class DlgEditBox : Form
    {
        public void SetTextOK(string txt)
        {
            BtnOK.Text = txt;
        }

        public void SetTextCancel(string txt)
        {
            BtnCancel.Text = txt;
        }

        public void SetValue(string txt)
        {
            EditField.Text = txt;
        }

        public DlgEditBox()
        {
            InitializeComponent();
            // This has to follow InitializeComponent, which creates the buttons. With DialogResult
            // set on the buttons, no click handlers are needed to close the dialog modally.
            BtnOK.DialogResult = DialogResult.OK;
            BtnCancel.DialogResult = DialogResult.Cancel;
        }

        public string GetValue()
        {
            return EditField.Text;
        }

        #region COMPONENT DESIGNER
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// GetValue reads this control, so it still returns the typed text after the dialog has
        /// closed.
        /// </summary>
        private System.Windows.Forms.TextBox EditField;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.EditField = new System.Windows.Forms.TextBox();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // EditField
            // 
            this.EditField.Location = new System.Drawing.Point(12, 12);
            this.EditField.Name = "EditField";
            this.EditField.Size = new System.Drawing.Size(100, 20);
            this.EditField.TabIndex = 0;
            // 
            // BtnOK
            // 
            this.BtnOK.Location = new System.Drawing.Point(12, 38);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(76, 23);
            this.BtnOK.TabIndex = 1;
            this.BtnOK.Text = "$OK";
            this.BtnOK.UseVisualStyleBackColor = true;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(96, 38);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(76, 23);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.Text = "$Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // DlgEditBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(182, 73);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.EditField);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = " ";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
