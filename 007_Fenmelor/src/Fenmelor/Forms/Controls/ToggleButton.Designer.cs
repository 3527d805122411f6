using System.Drawing;

using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    partial class ToggleButton
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private C1.Win.C1Input.C1CheckBox toggleBtn;
        private System.Windows.Forms.ImageList imageList;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToggleButton));
            this.toggleBtn = new C1.Win.C1Input.C1CheckBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // toggleBtn
            // 
            this.toggleBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toggleBtn.Appearance = System.Windows.Forms.Appearance.Button;
            this.toggleBtn.AutoEllipsis = true;
            this.toggleBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            this.toggleBtn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toggleBtn.ForeColor = System.Drawing.Color.Black;
            this.toggleBtn.Location = new System.Drawing.Point(0, 0);
            this.toggleBtn.Name = "toggleBtn";
            this.toggleBtn.Padding = new System.Windows.Forms.Padding(1);
            this.toggleBtn.Size = new System.Drawing.Size(74, 24);
            this.toggleBtn.TabIndex = 0;
            this.toggleBtn.Text = "%Txt";
            this.toggleBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toggleBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.toggleBtn.UseVisualStyleBackColor = false;
            this.toggleBtn.Value = "False";
            this.toggleBtn.Click += new System.EventHandler(this.OnClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "imgChecked");
            this.imageList.Images.SetKeyName(1, "imgUnchecked");
            // 
            // ToggleButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toggleBtn);
            this.Name = "ToggleButton";
            this.Size = new System.Drawing.Size(74, 24);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
