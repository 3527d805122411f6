/*
 * Combines a checkbox and a layout button into one control, showing the button only while the
 * control is visible and the box is checked. The Checked setter, SetVisible and the checkbox
 * handler each recompute that, and check changes and button presses are re-raised as Click and
 * ClickButton.
 */
using System;
using System.Windows.Forms;

namespace Fenmelor {
	public partial class CheckPrintReductions : UserControl {
		public CheckPrintReductions() {
			InitializeComponent();
			// Overrides the designer caption with a looked-up text.
			this.btnPrintLayout.Text = Lingua.LingNet.Instance.Txt(18013, 1);
		}

		public override string Text {
			get { return this.CheckReductions.Text; }
			set { this.CheckReductions.Text = value; }
		}

		public bool Checked {
			get { return this.CheckReductions.Checked; }
			set {
				this.CheckReductions.Checked = value;
				SetButtonVisibility();
			}
		}

		public void SetVisible(bool bVisible) {
			this.Visible = bVisible;
			this.CheckReductions.Visible = bVisible;
			SetButtonVisibility();
		}

		private void SetButtonVisibility() {
			if (!this.Visible) {
				this.btnPrintLayout.Visible = false;
				return;
			}
			this.btnPrintLayout.Visible = this.CheckReductions.Checked;
		}

		/// <summary>
		/// Hides UserControl.Click; it fires on check changes, not mouse clicks.
		/// </summary>
		public new event EventHandler Click;

		public event EventHandler ClickButton;

		private void OnCheckChanged(object sender, EventArgs e) {
			if (Click != null) {
				Click(sender, e);
			}
			SetButtonVisibility();
		}

		private void OnClickBtn(object sender, EventArgs e) {
			if (ClickButton != null) {
				ClickButton(sender, e);
			}
		}
	}
}
