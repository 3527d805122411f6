/*
 * Shows a borderless progress dialog with a caption, a progress bar and an optional cancel button.
 * Callers set the range and step with SetValues, then advance with SetPosition or PerformStep. A
 * cancel click only sets a flag, which the running work has to poll through IsCancelled; it
 * neither stops the work nor closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fenmelor.Lingua;

namespace Fenmelor.Forms
{
    public class ProgressBarDlg : Form
    {
        public ProgressBarDlg()
        {
            InitializeComponent();
            InitValues();
        }

        /// <summary>
        /// The designer hides the cancel button, and it becomes visible only when bCancelButton is
        /// true.
        /// </summary>
        public ProgressBarDlg(bool bCancelButton)
        {
            InitializeComponent();
            InitValues();

            if (bCancelButton) this.btnCancel.Visible = true;
        }

        /// <summary>
        /// Sets the localized cancel caption and clears the cancel flag, so every new dialog starts
        /// not cancelled.
        /// </summary>
        protected void InitValues()
        {
            btnCancel.Text = LingNet.Instance.Txt(9001, 1);
            ProgressDlgCaption.Text = "";
            SetCaption("");
            m_bCancelled = false;
        }

        public void SetCaption(string Text)
        {
            ProgressDlgCaption.Text = Text;
        }

        /// <summary>
        /// Call this before SetPosition so that the clamping there uses the new range.
        /// </summary>
        public void SetValues(int Minimum, int Maximum, int StepSize)
        {
            this.ProgressDlgBar.Minimum = Minimum;
            this.ProgressDlgBar.Maximum = Maximum;
            this.ProgressDlgBar.Step = StepSize;
        }

        /// <summary>
        /// Clamps to the bar's range, because ProgressBar.Value throws outside it. For example,
        /// with range 0..100, SetPosition(150) shows 100 and SetPosition(-5) shows 0.
        /// </summary>
        public void SetPosition(int Pos)
        {
            if (Pos < this.ProgressDlgBar.Minimum)
            {
                Pos = this.ProgressDlgBar.Minimum;
            }

            if (Pos > this.ProgressDlgBar.Maximum)
            {
                Pos = this.ProgressDlgBar.Maximum;
            }

            this.ProgressDlgBar.Value = Pos;
        }

        /// <summary>
        /// Advances by Step, and ProgressBar itself stops at Maximum.
        /// </summary>
        public void PerformStep()
        {
            this.ProgressDlgBar.PerformStep();
        }

        /// <summary>
        /// Once set, the flag is not reset again; only InitValues at construction clears it.
        /// </summary>
        private void OnClickCancel(object sender, EventArgs e)
        {
            m_bCancelled = true;
        }

        public bool IsCancelled()
        {
            return m_bCancelled;
        }


        #region COMPONENT DESIGNER
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected ProgressBar ProgressDlgBar;
        protected Label ProgressDlgCaption;
        protected Button btnCancel;
        protected Panel panel1;
        /// <summary>
        /// The cancel button sets this, and IsCancelled reads it.
        /// </summary>
        protected bool m_bCancelled;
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
            this.ProgressDlgBar = new System.Windows.Forms.ProgressBar();
            this.ProgressDlgCaption = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ProgressDlgBar
            // 
            this.ProgressDlgBar.Location = new System.Drawing.Point(7, 32);
            this.ProgressDlgBar.Name = "ProgressDlgBar";
            this.ProgressDlgBar.Size = new System.Drawing.Size(376, 27);
            this.ProgressDlgBar.TabIndex = 0;
            // 
            // ProgressDlgCaption
            // 
            this.ProgressDlgCaption.Location = new System.Drawing.Point(13, 9);
            this.ProgressDlgCaption.Name = "ProgressDlgCaption";
            this.ProgressDlgCaption.Size = new System.Drawing.Size(370, 20);
            this.ProgressDlgCaption.TabIndex = 1;
            this.ProgressDlgCaption.Text = "%Text";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(157, 65);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "%Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.OnClickCancel);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.ProgressDlgCaption);
            this.panel1.Controls.Add(this.ProgressDlgBar);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(390, 98);
            this.panel1.TabIndex = 3;
            // 
            // ProgressBarDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 123);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProgressBarDlg";
            this.Text = "ProgressBarDlg";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
