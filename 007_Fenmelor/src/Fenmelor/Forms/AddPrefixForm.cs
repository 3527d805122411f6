/*
 * Dialog that collects a prefix, a suffix, one element-type letter and an only-marked flag, and
 * hands them back through its four public properties, which the caller reads after ShowDialog
 * returns OK.
 */
using Fenmelor.Forms.Controls;
using Fenmelor.Lingua;
using System;
using System.Windows.Forms;

namespace Fenmelor.Forms {
    public partial class AddPrefixForm : Form {

        public string Prefix { get; set; }

        public string Suffix { get; set; }

        public char ElementType { get; set; }

        public bool OnlyMarked { get; set; }

        /// <summary>
        /// InitializeComponent must run before InitText, InitComboBox and InitDataBindings, since
        /// they touch the controls it creates; the button DialogResult values close the dialog, and
        /// AcceptButton and CancelButton map Enter and Escape to those buttons.
        /// </summary>
        public AddPrefixForm() {
            this.StartPosition = FormStartPosition.CenterParent;
            this.InitializeComponent();
            this.InitText();
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.okButton.DialogResult = DialogResult.OK;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.InitComboBox();
            this.InitDataBindings();
        }

        protected void InitText() {
            this.Text = "";
            this.prefixLabel.Text = LingNet.Instance.Txt(18207, 1);
            this.suffixLabel.Text = LingNet.Instance.Txt(18207, 2);
            this.elArtLabel.Text = LingNet.Instance.Txt(1900, 1);
            this.markiertCheckBox.Text = LingNet.Instance.Txt(18208);
            this.okButton.Text = LingNet.Instance.Txt(9002);
            this.cancelButton.Text = LingNet.Instance.Txt(9001);
        }

        protected void InitComboBox() {
            // The switch in ElArtComboBox_SelectedIndexChanged maps positions, not texts, so its
            // cases must follow this Add order: index 0 gives 'K', 1 'L', 2 'F' and 3 'R'.
            this.elArtComboBox.Items.Add(LingNet.Instance.Txt(6030, 1));
            this.elArtComboBox.Items.Add(LingNet.Instance.Txt(6031));
            this.elArtComboBox.Items.Add(LingNet.Instance.Txt(6033));
            this.elArtComboBox.Items.Add(LingNet.Instance.Txt(6032));
            this.elArtComboBox.SelectedIndex = 0;
            // SelectedIndex is set before the handler is attached, so ElementType is matched to
            // item 0 by hand here.
            this.ElementType = 'K';
            this.elArtComboBox.SelectedIndexChanged += new EventHandler(this.ElArtComboBox_SelectedIndexChanged);
        }

        protected void InitDataBindings() {
            // The properties raise no change events, so these bindings carry edits from the
            // controls into the properties but do not pick up later assignments to them.
            this.prefixEdit.DataBindings.Add("Text", this, "Prefix");
            this.suffixEdit.DataBindings.Add("Text", this, "Suffix");
            this.markiertCheckBox.DataBindings.Add("Checked", this, "OnlyMarked");
        }

        /// <summary>
        /// Any other index, such as -1 when the selection is cleared, leaves ElementType as it was.
        /// </summary>
        private void ElArtComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            switch (this.elArtComboBox.SelectedIndex) {
            case 0: {
                    this.ElementType = 'K';
                    break;
                }
            case 1: {
                    this.ElementType = 'L';
                    break;
                }
            case 2: {
                    this.ElementType = 'F';
                    break;
                }
            case 3: {
                    this.ElementType = 'R';
                    break;
                }
            }
        }
    }
}
