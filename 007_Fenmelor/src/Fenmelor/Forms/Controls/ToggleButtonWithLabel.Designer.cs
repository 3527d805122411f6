using System.Drawing;

using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
    partial class ToggleButtonWithLabel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageList;
        private Label label;
        private ToggleButton button;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToggleButtonWithLabel));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.label = new System.Windows.Forms.Label();
            this.button = new ToggleButton();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Checked");
            this.imageList.Images.SetKeyName(1, "Unchecked");
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(39, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(128, 32);
            this.label.TabIndex = 1;
            this.label.Text = "%Label";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button
            // 
            this.button.ButtonSize = new System.Drawing.Size(32, 32);
            this.button.ButtonText = "";
            this.button.Checked = false;
            this.button.Location = new System.Drawing.Point(0, 0);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(32, 32);
            this.button.TabIndex = 2;
            this.button.Click += new System.EventHandler(this.OnClick);
            // 
            // ToggleButtonWithLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.button);
            this.Controls.Add(this.label);
            this.Name = "ToggleButtonWithLabel";
            this.Size = new System.Drawing.Size(170, 32);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
