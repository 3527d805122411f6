/*
 * Builds a panel for inline-header settings: a numeric spin for the row or column interval, a
 * day-change checkbox, and a text box with a label for the elements that get a header. The
 * constructor localizes the texts after InitializeComponent, and the properties read and write the
 * child controls directly.
 */
namespace Fenmelor.Forms.Controls {
  using System.Windows.Forms;

  public class PrintSettingsSPOverviewInlineHeader : UserControl {

    private System.ComponentModel.IContainer components;

    public PrintSettingsSPOverviewInlineHeader() {
      this.InitializeComponent();

      // After InitializeComponent, rename the label text
      this.groupBoxInlineHeader.Text = Fenmelor.Lingua.LingNet.Instance.Txt(50205, 1);

      this.checkHeaderOnDayChange.Text = Fenmelor.Lingua.LingNet.Instance.Txt(50205, 4);
      this.labelHeaderBeforeElems.Text = Fenmelor.Lingua.LingNet.Instance.Txt(11646, 1);
      // The label gets two localized parts joined with a newline. The second assignment builds on
      // the first, so their order matters.
      this.labelHeaderBeforeElems.Text = string.Concat(this.labelHeaderBeforeElems.Text, "\n",
          Fenmelor.Lingua.LingNet.Instance.Txt(11646, 2));
    }

    /// <summary>
    /// The getter reads only the text box, while the setter shows or hides both the text box and
    /// its label together.
    /// </summary>
    public bool HeaderBeforeElementVisible {
      get { return this.textBoxHeaderBeforeElems.Visible; }
      set {
        this.textBoxHeaderBeforeElems.Visible = value;
        this.labelHeaderBeforeElems.Visible = value;
      }
    }

    /// <summary>
    /// The checkbox checked for the default settings.
    /// </summary>
    public bool CheckHeaderOnDayChange {
      get { return this.checkHeaderOnDayChange.Checked; }
      set { this.checkHeaderOnDayChange.Checked = value; }
    }

    /// <summary>
    /// The numeric spin for the default settings.
    /// </summary>
    public int NumericHeaderAfterRowCol {
      // InitializeComponent limits the spin to 0 through 100 and starts it at 0.
      get { return this.numericSpinEveryRowCol.Value; }
      set { this.numericSpinEveryRowCol.Value = value; }
    }

    public string HeaderBeforeElems {
      get { return this.textBoxHeaderBeforeElems.Text; }
      set { this.textBoxHeaderBeforeElems.Text = value; }
    }

    /// <summary>
    /// Reads or replaces the caption beside the numeric spin. The constructor does not localize
    /// this caption, so callers set it here.
    /// </summary>
    public string TXTNumericSpinEveryRowCol {
      get { return this.numericSpinEveryRowCol.Label; }
      set { this.numericSpinEveryRowCol.Label = value; }
    }


    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.groupBoxInlineHeader = new System.Windows.Forms.GroupBox();
      this.labelHeaderBeforeElems = new System.Windows.Forms.Label();
      this.checkHeaderOnDayChange = new System.Windows.Forms.CheckBox();
      this.numericSpinEveryRowCol = new Fenmelor.Forms.Controls.NumericSpinWithLabel();
      this.textBoxHeaderBeforeElems = new System.Windows.Forms.TextBox();
      this.groupBoxInlineHeader.SuspendLayout();
      this.SuspendLayout();
      //
      // groupBoxInlineHeader
      //
      this.groupBoxInlineHeader.Controls.Add(this.textBoxHeaderBeforeElems);
      this.groupBoxInlineHeader.Controls.Add(this.labelHeaderBeforeElems);
      this.groupBoxInlineHeader.Controls.Add(this.checkHeaderOnDayChange);
      this.groupBoxInlineHeader.Controls.Add(this.numericSpinEveryRowCol);
      this.groupBoxInlineHeader.Location = new System.Drawing.Point(3, 3);
      this.groupBoxInlineHeader.Name = "groupBoxInlineHeader";
      this.groupBoxInlineHeader.Size = new System.Drawing.Size(222, 144);
      this.groupBoxInlineHeader.TabIndex = 0;
      this.groupBoxInlineHeader.TabStop = false;
      this.groupBoxInlineHeader.Text = "%Zwischenüberschriften";
      //
      // labelHeaderBeforeElems
      //
      this.labelHeaderBeforeElems.Location = new System.Drawing.Point(3, 78);
      this.labelHeaderBeforeElems.Name = "labelHeaderBeforeElems";
      this.labelHeaderBeforeElems.Size = new System.Drawing.Size(213, 37);
      this.labelHeaderBeforeElems.TabIndex = 3;
      this.labelHeaderBeforeElems.Text = "%Überschrift vor folgenden Elementen (Eingabe z.B.: (2a,5a,7a)";
      this.labelHeaderBeforeElems.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // checkHeaderOnDayChange
      //
      this.checkHeaderOnDayChange.Location = new System.Drawing.Point(6, 51);
      this.checkHeaderOnDayChange.Name = "checkHeaderOnDayChange";
      this.checkHeaderOnDayChange.Size = new System.Drawing.Size(210, 24);
      this.checkHeaderOnDayChange.TabIndex = 2;
      this.checkHeaderOnDayChange.Text = "%bei Tageswechsel";
      this.checkHeaderOnDayChange.UseVisualStyleBackColor = true;
      //
      // numericSpinEveryRowCol
      //
      this.numericSpinEveryRowCol.AutoSize = true;
      this.numericSpinEveryRowCol.BackColor = System.Drawing.Color.Transparent;
      this.numericSpinEveryRowCol.Label = "%Nach jeder X. Zeile/Spalte";
      this.numericSpinEveryRowCol.Location = new System.Drawing.Point(6, 19);
      this.numericSpinEveryRowCol.Maximum = 100;
      this.numericSpinEveryRowCol.Minimum = 0;
      this.numericSpinEveryRowCol.Name = "numericSpinEveryRowCol";
      this.numericSpinEveryRowCol.Size = new System.Drawing.Size(218, 26);
      this.numericSpinEveryRowCol.TabIndex = 1;
      this.numericSpinEveryRowCol.Value = 0;
      //
      // textBoxHeaderBeforeElems
      //
      this.textBoxHeaderBeforeElems.Location = new System.Drawing.Point(6, 118);
      this.textBoxHeaderBeforeElems.Name = "textBoxHeaderBeforeElems";
      this.textBoxHeaderBeforeElems.Size = new System.Drawing.Size(210, 20);
      this.textBoxHeaderBeforeElems.TabIndex = 4;
      //
      // PrintSettingsSPOverviewInlineHeader
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
      this.Controls.Add(this.groupBoxInlineHeader);
      this.Name = "PrintSettingsSPOverviewInlineHeader";
      this.Size = new System.Drawing.Size(228, 150);
      this.groupBoxInlineHeader.ResumeLayout(false);
      this.groupBoxInlineHeader.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private GroupBox groupBoxInlineHeader;
    private NumericSpinWithLabel numericSpinEveryRowCol;
    private CheckBox checkHeaderOnDayChange;
    private Label labelHeaderBeforeElems;
    private TextBox textBoxHeaderBeforeElems;
  }
}
