/*
 * Shows a reduction summary: a one-line total label above a table with a lesson value and a target
 * value, each followed by a link label, and then a total value and a total difference. Host code
 * fills these labels through the string properties and subscribes to ReductionFormLinkClicked.
 * Clicks on either link label are re-raised as that event, and the enum value in the event args
 * tells which link was clicked. The constructor builds the controls, replaces the link texts with
 * localized ones, applies the theme background and only then attaches the link handlers. OnPaint
 * draws a horizontal rule below the lesson row.
 */
using System.Drawing;
using System.Windows.Forms;
using Fenmelor.Lingua;

namespace Fenmelor.Forms.Controls
{
    public class ReductionForm : UserControl
    {
        public ReductionForm()
        {
            // This must run first, because InitTexts and the handler wiring below use label fields
            // that are still null until InitializeComponent creates them.
            InitializeComponent();
            InitTexts();
            // ColorStore.Init is called before ThemeBkColor is read, so the background is taken
            // after that initialization.
            ColorStore.Init();
            BackColor = ColorStore.ThemeBkColor;

            lessonLinkLabel.LinkClicked += lessonLinkLabel_LinkClicked;
            targetLinkLabel.LinkClicked += targetLinkLabel_LinkClicked;
        }

        /// <summary>
        /// Fired when someone clicks on one of the links in this form's widgets
        /// </summary>
        public event ReductionFormLinkClickedEventHandler ReductionFormLinkClicked;
        /// <summary>
        /// Handlers receive this control as sender and an args object whose LinkClicked says which
        /// of the two links fired.
        /// </summary>
        public delegate void ReductionFormLinkClickedEventHandler(object sender, ReductionFormLinkClickedEventArgs e);

        /// <summary>
        /// Text of the first, single line label
        /// </summary>
        public string TotalReductionText
        {
            get { return labelReductionTotal.Text; }
            set { labelReductionTotal.Text = value; }
        }

        public string LessonValueText
        {
            get { return lessonValueLabel.Text; }
            set { lessonValueLabel.Text = value; }
        }

        public string TargetValueText
        {
            get { return targetLabel.Text; }
            set { targetLabel.Text = value; }
        }

        public string TotalValueText
        {
            get { return totalValueLabel.Text; }
            set { totalValueLabel.Text = value; }
        }

        public string TotalDifferenceText
        {
            get { return totalDifferenceValueLabel.Text; }
            set { totalDifferenceValueLabel.Text = value; }
        }

        /// <summary>
        /// Read from a label that sits inside tableLayoutPanel1, so the value is in the table's
        /// coordinates, not in this control's.
        /// </summary>
        public int BottomOnlyReductions
        {
            get { return labelReductionTotal.Bottom; }
        }

        /// <summary>
        /// Gives the lower edge of the table rather than the control's own extent: with the
        /// designer layout that is 3 + 86 = 89, although the control is 108 high.
        /// </summary>
        public int Bottom
        {
            get { return tableLayoutPanel1.Bottom; }
        }

        public bool AZeitenHHButtonVisible
        {
            get { return AZeitenButton.Visible; }
            set { AZeitenButton.Visible = value; }
        }

        private void targetLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no subscribers the click is dropped. Otherwise the event carries TargetClicked.
            if (ReductionFormLinkClicked != null)
                ReductionFormLinkClicked(this,
                    new ReductionFormLinkClickedEventArgs(ReductionFormLinkClickedEnum.TargetClicked));
        }

        private void lessonLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ReductionFormLinkClicked != null)
                ReductionFormLinkClicked(this,
                    new ReductionFormLinkClickedEventArgs(ReductionFormLinkClickedEnum.LessonClicked));
        }

        protected void InitTexts()
        {
            // The designer placeholder texts are overwritten with strings looked up from LingNet
            // by numeric key.
            lessonLinkLabel.Text = LingNet.Instance.Txt(6024);
            targetLinkLabel.Text = LingNet.Instance.Txt(6076, 1);
            AZeitenButton.Text = LingNet.Instance.Txt(10559, 4);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The line runs along the lesson panel's bottom edge across the table's width: with
            // designer sizes that is y = 23 + 21 = 44, from x = 14 to x = 14 + 277 = 291.
            Point p1 = new Point(0, 0);
            Point p2 = new Point(0, 0);

            p1.X = tableLayoutPanel1.Left;
            p1.Y = flowLayoutPanelLessonValue.Bottom;

            p2.X = tableLayoutPanel1.Right;
            p2.Y = p1.Y;

            e.Graphics.DrawLine(new Pen(new SolidBrush(Color.Black)), p1, p2);
        }

        #region Designer generated code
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

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label labelReductionTotal;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelLessonValue;
        private System.Windows.Forms.Label lessonValueLabel;
        private System.Windows.Forms.LinkLabel lessonLinkLabel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTarget;
        private System.Windows.Forms.Label targetLabel;
        private System.Windows.Forms.LinkLabel targetLinkLabel;
        private System.Windows.Forms.Label totalValueLabel;
        private System.Windows.Forms.Label totalDifferenceValueLabel;

        /// <summary>
        /// This field is public, unlike the labels, and starts hidden because the designer sets
        /// Visible to false.
        /// </summary>
        public GpButton AZeitenButton;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            labelReductionTotal = new System.Windows.Forms.Label();
            flowLayoutPanelLessonValue = new System.Windows.Forms.FlowLayoutPanel();
            lessonValueLabel = new System.Windows.Forms.Label();
            lessonLinkLabel = new System.Windows.Forms.LinkLabel();
            flowLayoutPanelTarget = new System.Windows.Forms.FlowLayoutPanel();
            targetLabel = new System.Windows.Forms.Label();
            targetLinkLabel = new System.Windows.Forms.LinkLabel();
            totalValueLabel = new System.Windows.Forms.Label();
            totalDifferenceValueLabel = new System.Windows.Forms.Label();
            AZeitenButton = new GpButton();
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanelLessonValue.SuspendLayout();
            flowLayoutPanelTarget.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(labelReductionTotal, 0, 0);
            tableLayoutPanel1.Controls.Add(flowLayoutPanelLessonValue, 0, 1);
            tableLayoutPanel1.Controls.Add(flowLayoutPanelTarget, 1, 1);
            tableLayoutPanel1.Controls.Add(totalValueLabel, 0, 2);
            tableLayoutPanel1.Controls.Add(totalDifferenceValueLabel, 1, 2);
            tableLayoutPanel1.Location = new Point(14, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 37.03704F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 62.96296F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            tableLayoutPanel1.Size = new Size(277, 86);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // labelReductionTotal
            // 
            labelReductionTotal.AutoSize = true;
            labelReductionTotal.Location = new Point(3, 0);
            labelReductionTotal.Name = "labelReductionTotal";
            labelReductionTotal.Size = new Size(35, 13);
            labelReductionTotal.TabIndex = 0;
            labelReductionTotal.Text = "label1";
            // 
            // flowLayoutPanelLessonValue
            // 
            flowLayoutPanelLessonValue.Controls.Add(lessonValueLabel);
            flowLayoutPanelLessonValue.Controls.Add(lessonLinkLabel);
            flowLayoutPanelLessonValue.Location = new Point(3, 23);
            flowLayoutPanelLessonValue.Name = "flowLayoutPanelLessonValue";
            flowLayoutPanelLessonValue.Size = new Size(132, 21);
            flowLayoutPanelLessonValue.TabIndex = 1;
            // 
            // lessonValueLabel
            // 
            lessonValueLabel.AutoSize = true;
            lessonValueLabel.Location = new Point(3, 0);
            lessonValueLabel.Name = "lessonValueLabel";
            lessonValueLabel.Size = new Size(35, 13);
            lessonValueLabel.TabIndex = 0;
            lessonValueLabel.Text = "label1";
            // 
            // lessonLinkLabel
            // 
            lessonLinkLabel.AutoSize = true;
            lessonLinkLabel.Location = new Point(44, 0);
            lessonLinkLabel.Name = "lessonLinkLabel";
            lessonLinkLabel.Size = new Size(55, 13);
            lessonLinkLabel.TabIndex = 1;
            lessonLinkLabel.TabStop = true;
            lessonLinkLabel.Text = "linkLabel1";
            // 
            // flowLayoutPanelTarget
            // 
            flowLayoutPanelTarget.Controls.Add(targetLabel);
            flowLayoutPanelTarget.Controls.Add(targetLinkLabel);
            flowLayoutPanelTarget.Location = new Point(141, 23);
            flowLayoutPanelTarget.Name = "flowLayoutPanelTarget";
            flowLayoutPanelTarget.Size = new Size(133, 21);
            flowLayoutPanelTarget.TabIndex = 2;
            // 
            // targetLabel
            // 
            targetLabel.AutoSize = true;
            targetLabel.Location = new Point(3, 0);
            targetLabel.Name = "targetLabel";
            targetLabel.Size = new Size(35, 13);
            targetLabel.TabIndex = 0;
            targetLabel.Text = "label1";
            // 
            // targetLinkLabel
            // 
            targetLinkLabel.AutoSize = true;
            targetLinkLabel.Location = new Point(44, 0);
            targetLinkLabel.Name = "targetLinkLabel";
            targetLinkLabel.Size = new Size(55, 13);
            targetLinkLabel.TabIndex = 1;
            targetLinkLabel.TabStop = true;
            targetLinkLabel.Text = "linkLabel1";
            // 
            // totalValueLabel
            // 
            totalValueLabel.AutoSize = true;
            totalValueLabel.Location = new Point(3, 54);
            totalValueLabel.Name = "totalValueLabel";
            totalValueLabel.Size = new Size(35, 13);
            totalValueLabel.TabIndex = 3;
            totalValueLabel.Text = "label1";
            // 
            // totalDifferenceValueLabel
            // 
            totalDifferenceValueLabel.AutoSize = true;
            totalDifferenceValueLabel.Location = new Point(141, 54);
            totalDifferenceValueLabel.Name = "totalDifferenceValueLabel";
            totalDifferenceValueLabel.Size = new Size(35, 13);
            totalDifferenceValueLabel.TabIndex = 4;
            totalDifferenceValueLabel.Text = "label1";
            // 
            // AZeitenButton
            // 
            AZeitenButton.Location = new Point(314, 3);
            AZeitenButton.Name = "AZeitenButton";
            AZeitenButton.Size = new Size(118, 27);
            AZeitenButton.TabIndex = 1;
            AZeitenButton.Text = "HH A-Zeiten";
            AZeitenButton.UseVisualStyleBackColor = true;
            AZeitenButton.Visible = false;
            // 
            // ReductionForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(AZeitenButton);
            Controls.Add(tableLayoutPanel1);
            Name = "ReductionForm";
            Size = new Size(452, 108);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            flowLayoutPanelLessonValue.ResumeLayout(false);
            flowLayoutPanelLessonValue.PerformLayout();
            flowLayoutPanelTarget.ResumeLayout(false);
            flowLayoutPanelTarget.PerformLayout();
            ResumeLayout(false);

        }
        #endregion
    }
}
