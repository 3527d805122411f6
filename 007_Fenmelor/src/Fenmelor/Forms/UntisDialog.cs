/*
 * Base modal dialog with an OK and a Cancel button from the C1 input library, centred on its
 * parent and painted in the theme background colour. The constructor builds the buttons, replaces
 * their designer captions with localized texts and gives them the OK and Cancel dialog results.
 * The form's AcceptButton and CancelButton let Enter and Escape trigger them. PlaceOkCancelButtons
 * is virtual and recentres both buttons at the bottom of the current client area.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Fenmelor.Forms
{
	/// <summary>
	/// Base dialog with OK and Cancel buttons.
	/// </summary>
	public class UntisDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private C1.Win.C1Input.C1Button Button_Abbrechen;
        private C1.Win.C1Input.C1Button Button_OK;

		public UntisDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent; 
			this.BackColor = ColorStore.ThemeBkColor;
			InitializeComponent();
			this.Button_OK.Text = Fenmelor.Lingua.LingNet.Instance.Txt(9002,1);
			this.Button_Abbrechen.Text = Fenmelor.Lingua.LingNet.Instance.Txt(9001,1);
			this.Button_OK.Click += new System.EventHandler(Button_OK_Click);
            this.Button_OK.DialogResult = DialogResult.OK;
            this.Button_Abbrechen.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Spacing is a tenth of the button width and the pair is centred horizontally; with the
		/// designer sizes (client 331 by 263, buttons 75 by 23) spacing is 7, OK lands at 87, 233
		/// and Cancel at 169, 233.
		/// </summary>
		protected virtual void PlaceOkCancelButtons()
		{
			int iBtnVertSpacing = this.Button_OK.Size.Width/10;
			int iBtnHorSpacing = iBtnVertSpacing;
				
			this.SuspendLayout();
			
			int iBtnToRight = ClientSize.Width/2-iBtnVertSpacing/2-Button_OK.Size.Width;
			int iBtnToDown = ClientSize.Height - Button_OK.Size.Height - iBtnHorSpacing;
			this.Button_OK.Location = new System.Drawing.Point(iBtnToRight,iBtnToDown);
			
			iBtnToRight = iBtnToRight + Button_OK.Size.Width + iBtnVertSpacing;
			this.Button_Abbrechen.Location = new System.Drawing.Point(iBtnToRight,iBtnToDown);
			
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Closing ends the dialog, and since the button's DialogResult is OK, ShowDialog returns
		/// OK.
		/// </summary>
		private void Button_OK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.Button_Abbrechen = new C1.Win.C1Input.C1Button();
            this.Button_OK = new C1.Win.C1Input.C1Button();
            this.SuspendLayout();
            // 
            // Button_Abbrechen
            // 
            this.Button_Abbrechen.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.Button_Abbrechen.Location = new System.Drawing.Point(168, 228);
            this.Button_Abbrechen.Name = "Button_Abbrechen";
            this.Button_Abbrechen.Size = new System.Drawing.Size(75, 23);
            this.Button_Abbrechen.TabIndex = 5;
            this.Button_Abbrechen.Text = "Abbrechen";
            this.Button_Abbrechen.UseVisualStyleBackColor = true;
            this.Button_Abbrechen.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.Button_Abbrechen.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            // 
            // Button_OK
            // 
            this.Button_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.Button_OK.Location = new System.Drawing.Point(87, 228);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size(75, 23);
            this.Button_OK.TabIndex = 4;
            this.Button_OK.Text = "OK";
            this.Button_OK.UseVisualStyleBackColor = true;
            this.Button_OK.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.Button_OK.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            // 
            // UntisDialog
            // 
            this.AcceptButton = this.Button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Abbrechen;
            this.ClientSize = new System.Drawing.Size(331, 263);
            this.Controls.Add(this.Button_Abbrechen);
            this.Controls.Add(this.Button_OK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UntisDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "$Title";
            this.ResumeLayout(false);
        }
	}
}
