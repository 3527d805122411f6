using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    public class PictureRichTextBox : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public IComboBoxItem m_element { get; set; }
        public PictureBox PictureBox;
        public RichTextBoxEx RichTextBox;

        /// Farben und Formate
        public Color PrimaryBackColor { get; set; }
        public Color PrimaryForeColor { get; set; }
        public Color SecondaryBackColor { get; set; }
        public Color SecondaryForeColor { get; set; }
        public Color MatchBackColor { get; set; }
        public Color MatchForeColor { get; set; }
        public FontStyle MatchFontStyle { get; set; }
        public FontStyle NormalFontStyle { get; set; } 

        public int Index { get; set; } // Position im Grid
        public int SearchIndex { get; set; } // Position in combobox.items[], um nach text zu suchen

        /// <summary>
        /// Setzt Vordergrund- und Hinergrundfarbe für RichTextBox
        /// </summary>
        public void SetHighLight()
        {
            RichTextBox.BackColor = SecondaryBackColor;
            RichTextBox.ForeColor = SecondaryForeColor;
            RichTextBox.SelectionColor = MatchForeColor;
            RichTextBox.SelectionBackColor = MatchBackColor;
        }
           
        /// <summary>
        /// Setzt die angegebenen Hinter- und Vordergrundfarben für gesamten Text
        /// </summary>
        public void SetHighLight(Color BkColor, Color FgColor)
        {
            RichTextBox.BackColor = BkColor;
            RichTextBox.ForeColor = FgColor;
            RichTextBox.SelectionColor = MatchForeColor;
            RichTextBox.SelectionBackColor = MatchBackColor;
        }

        /// <summary>
        /// Setzt Vordergrund- und Hinterundfarbe für Text zurück
        /// </summary>
        public void RemoveHighLight()
        {
            RichTextBox.BackColor = PrimaryBackColor;
            RichTextBox.ForeColor = PrimaryForeColor;
            RichTextBox.SelectionColor = MatchForeColor;
            RichTextBox.SelectionBackColor = MatchBackColor;
        }

        /// <summary>
        /// Setzt aktuell ausgewählten text auf Hinter- und Vordergrund
        /// </summary>
        public void SetMatch()
        {
            RichTextBox.SelectionBackColor = MatchBackColor;
            RichTextBox.SelectionColor = MatchForeColor;
            Font f = RichTextBox.SelectionFont;
            RichTextBox.SelectionFont = new Font(f, MatchFontStyle);
            f.Dispose();
        }

        /// <summary>
        /// Setzt aktuell ausgewählten text auf Standardschrift und Hintergrundfarben
        /// </summary>
        public void RemoveMatch()
        {
            RichTextBox.SelectionBackColor = PrimaryBackColor;
            RichTextBox.SelectionColor = PrimaryForeColor;
            Font f = RichTextBox.SelectionFont;
            RichTextBox.SelectionFont = new Font(f, NormalFontStyle);
            f.Dispose();
        }

        /// <summary>
        /// Hebt jede Hervorhebung insgesamt auf
        /// </summary>
        public void ResetMatch()
        {
            String s = RichTextBox.Text;
            RichTextBox.Clear();
            RichTextBox.Text=s;
        }

        private SplitContainer splitContainer1;

        /// <summary>
        /// Höhe, die alle Kind-Elemente aufweisen
        /// </summary>
        public static int m_Height { get { return (int)(15 * Utils.ScalingFactor); } }

        #region Component Designer generated code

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PictureBox = new System.Windows.Forms.PictureBox();
            this.RichTextBox = new Fenmelor.Forms.Controls.RichTextBoxEx();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PictureBox
            // 
            this.PictureBox.Location = new System.Drawing.Point(6, 0);
            this.PictureBox.Name = "PictureBox";
            this.PictureBox.Size = new System.Drawing.Size(16, 16);
            this.PictureBox.TabIndex = 0;
            this.PictureBox.TabStop = false;

            // 
            // RichTextBox
            // 
            this.RichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichTextBox.Location = new System.Drawing.Point(0, 0);
            this.RichTextBox.Name = "RichTextBox";
            this.RichTextBox.Size = new System.Drawing.Size(28, 15);
            this.RichTextBox.TabIndex = 1;
            this.RichTextBox.Text = "";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.PictureBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.RichTextBox);
            this.splitContainer1.Size = new System.Drawing.Size(0, 15);
            this.splitContainer1.SplitterDistance = 25;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 2;
            // 
            // PictureRichTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Margin = new System.Windows.Forms.Padding(0); 
            this.MaximumSize = new System.Drawing.Size(0, 15);
            this.MinimumSize = new System.Drawing.Size(0, 15);
            this.Name = "PictureRichTextBox";
            this.Size = new System.Drawing.Size(0, 15);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        public PictureRichTextBox()
            : base()
        {
            InitializeComponent();
            SearchIndex = -1;
            Index = -1;
            PrimaryBackColor   = Color.White;
            PrimaryForeColor   = Color.Black;
            SecondaryBackColor = Color.Blue;
            SecondaryForeColor = Color.White;
            MatchBackColor     = Color.Yellow;
            MatchForeColor     = Color.Black;
            MatchFontStyle     = FontStyle.Bold;
            NormalFontStyle    = FontStyle.Regular;
            this.MaximumSize = new System.Drawing.Size(0, m_Height);
            this.MinimumSize = new System.Drawing.Size(0, m_Height);
            this.Height = PictureRichTextBox.m_Height;
        }

        public class PictureRichTextBoxComparer : IComparer<Controls.PictureRichTextBox>
        {
            #region IComparer<PictureRichTextBox> Members

            /// <summary>
            /// Compares two PictureRichTextBoxes by their text, ignoring case
            /// </summary>
            public int Compare(PictureRichTextBox x, PictureRichTextBox y)
            {
                if (x == null)
                {
                    if (y == null)
                    {
                        // yfrom and xfrom are null this means that they are the same
                        return 0;
                    }
                    else
                    {
                        // x is null and y is not which means that x is smaller than y
                        return -1;
                    }
                }
                else
                {
                    if (y == null)
                    {
                        return 1;
                    }
                    else
                    {
                        return (x.RichTextBox.Text.ToUpper()).CompareTo(y.RichTextBox.Text.ToUpper());
                    }
                }
            }

            #endregion
        }
    }

    public partial class RichTextBoxEx : System.Windows.Forms.RichTextBox
    {
        private const int WM_SETCURSOR = 0x0020;

        public RichTextBoxEx()
        {
            
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SETCURSOR)
            {
                // don't let the control process the message
                return;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

    }
}
