/*
 * A panel of six print-option checkboxes and a headline button, all hidden at first, whose
 * captions callers set through the TXT methods. Once callers have chosen which controls to show,
 * ArrangeItems stacks the visible checkboxes from the top, puts the button under them and fits the
 * panel's height.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;

namespace ValbeRa
{
	public class PrintSettingsMiscView : UserControl
	{
		private System.ComponentModel.IContainer components;

		public System.Windows.Forms.CheckBox CheckHeaderPerElem;
		public System.Windows.Forms.CheckBox CheckPagePerElement;
		public System.Windows.Forms.CheckBox CheckBalance;
		public System.Windows.Forms.CheckBox CheckLessonsOfElement;
		public System.Windows.Forms.CheckBox CheckReductions;
		public System.Windows.Forms.CheckBox CheckWithoutInterruptions;

		public System.Windows.Forms.Button BtnHeadline;

		public PrintSettingsMiscView()
		{
			InitializeComponent();
		}

		public void TXTCheckHeaderPerElem(string Text)
		{
			CheckHeaderPerElem.Text = Text;
		}
		public void TXTCheckPagePerElement(string Text)
		{
			CheckPagePerElement.Text = Text;
		}
		public void TXTCheckBalance(string Text)
		{
			CheckBalance.Text = Text;
		}
		public void TXTCheckLessonsOfElement(string Text)
		{
			CheckLessonsOfElement.Text = Text;
		}
		public void TXTCheckReductions(string Text)
		{
			CheckReductions.Text = Text;
		}
		public void TXTCheckWithoutInterruptions(string Text)
		{
			CheckWithoutInterruptions.Text = Text;
		}
		public void TXTBtnHeadline(string Text)
		{
			BtnHeadline.Text = Text;
		}

		/// <summary>
		/// Lays out from the current Visible flags, so call it after changing visibility; hidden
		/// controls keep their old position and take no slot.
		/// </summary>
		public void ArrangeItems()
		{
			CheckBox[] ar1 = new CheckBox[]
			{
				CheckHeaderPerElem,
				CheckPagePerElement,
				CheckBalance,
				CheckLessonsOfElement,
				CheckReductions,
				CheckWithoutInterruptions
			};
			// Each visible checkbox takes the next 18-pixel row, starting at y=3.
			int pos = 3;

			for (int i = 0; i < ar1.Count(); i++)
			{
				CheckBox ctrl = ar1[i];
				if (ctrl.Visible)
				{
					ctrl.Location = new Point(3, pos);
					pos += 18;
				}
			}

			if (BtnHeadline.Visible)
				BtnHeadline.Location = new Point(3, pos);

			// resize control
			int w = this.Size.Width;
			// Leaves room for the 23-pixel button even when it is hidden; with two visible
			// checkboxes pos is 39, so the height becomes 62 while the width stays.
			int h = pos + 23;
			this.Size = new Size(w, h);
		}

		/// <summary>
		/// Disposes of component resources.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Prepares the designer interface.
		/// </summary>
		void InitializeComponent()
		{
			this.CheckHeaderPerElem = new System.Windows.Forms.CheckBox();
			this.CheckPagePerElement = new System.Windows.Forms.CheckBox();
			this.CheckBalance = new System.Windows.Forms.CheckBox();
			this.CheckLessonsOfElement = new System.Windows.Forms.CheckBox();
			this.CheckReductions = new System.Windows.Forms.CheckBox();
			this.CheckWithoutInterruptions = new System.Windows.Forms.CheckBox();
			this.BtnHeadline = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// CheckHeaderPerElem
			// 
			this.CheckHeaderPerElem.Location = new System.Drawing.Point(3, 3);
			this.CheckHeaderPerElem.Name = "CheckHeaderPerElem";
			this.CheckHeaderPerElem.Size = new System.Drawing.Size(144, 17);
			this.CheckHeaderPerElem.TabIndex = 6;
			this.CheckHeaderPerElem.Text = "$Überschrift / Element";
			this.CheckHeaderPerElem.UseVisualStyleBackColor = true;
			this.CheckHeaderPerElem.Visible = false;
			// 
			// CheckPagePerElement
			// 
			this.CheckPagePerElement.Location = new System.Drawing.Point(3, 21);
			this.CheckPagePerElement.Name = "CheckPagePerElement";
			this.CheckPagePerElement.Size = new System.Drawing.Size(144, 17);
			this.CheckPagePerElement.TabIndex = 2;
			this.CheckPagePerElement.Text = "$1 Seite / Element";
			this.CheckPagePerElement.UseVisualStyleBackColor = true;
			this.CheckPagePerElement.Visible = false;
			// 
			// CheckBalance
			// 
			this.CheckBalance.Location = new System.Drawing.Point(3, 39);
			this.CheckBalance.Name = "CheckBalance";
			this.CheckBalance.Size = new System.Drawing.Size(144, 17);
			this.CheckBalance.TabIndex = 3;
			this.CheckBalance.Text = "$Bilanzzeile (Ist-Soll)";
			this.CheckBalance.UseVisualStyleBackColor = true;
			this.CheckBalance.Visible = false;
			// 
			// CheckLessonsOfElement
			// 
			this.CheckLessonsOfElement.Location = new System.Drawing.Point(3, 57);
			this.CheckLessonsOfElement.Name = "CheckLessonsOfElement";
			this.CheckLessonsOfElement.Size = new System.Drawing.Size(144, 17);
			this.CheckLessonsOfElement.TabIndex = 4;
			this.CheckLessonsOfElement.Text = "$Unterricht des Elements";
			this.CheckLessonsOfElement.UseVisualStyleBackColor = true;
			this.CheckLessonsOfElement.Visible = false;
			// 
			// CheckReductions
			// 
			this.CheckReductions.Location = new System.Drawing.Point(3, 75);
			this.CheckReductions.Name = "CheckReductions";
			this.CheckReductions.Size = new System.Drawing.Size(144, 17);
			this.CheckReductions.TabIndex = 5;
			this.CheckReductions.Text = "$Anrechnungen";
			this.CheckReductions.UseVisualStyleBackColor = true;
			this.CheckReductions.Visible = false;
			// 
			// CheckWithoutInterruptions
			// 
			this.CheckWithoutInterruptions.Location = new System.Drawing.Point(3, 93);
			this.CheckWithoutInterruptions.Name = "CheckWithoutInterruptions";
			this.CheckWithoutInterruptions.Size = new System.Drawing.Size(144, 17);
			this.CheckWithoutInterruptions.TabIndex = 7;
			this.CheckWithoutInterruptions.Text = "$ohne Unterbrechungen";
			this.CheckWithoutInterruptions.UseVisualStyleBackColor = true;
			this.CheckWithoutInterruptions.Visible = false;
			// 
			// BtnHeadline
			// 
			this.BtnHeadline.Location = new System.Drawing.Point(3, 116);
			this.BtnHeadline.Name = "BtnHeadline";
			this.BtnHeadline.Size = new System.Drawing.Size(120, 23);
			this.BtnHeadline.TabIndex = 8;
			this.BtnHeadline.Text = "$Ueberschrift";
			this.BtnHeadline.UseVisualStyleBackColor = true;
			this.BtnHeadline.Visible = false;
			// 
			// PrintSettingsMiscView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.BtnHeadline);
			this.Controls.Add(this.CheckWithoutInterruptions);
			this.Controls.Add(this.CheckHeaderPerElem);
			this.Controls.Add(this.CheckReductions);
			this.Controls.Add(this.CheckLessonsOfElement);
			this.Controls.Add(this.CheckBalance);
			this.Controls.Add(this.CheckPagePerElement);
			this.Name = "PrintSettingsMiscView";
			this.Size = new System.Drawing.Size(160, 155);
			this.ResumeLayout(false);

		}
	}
}
