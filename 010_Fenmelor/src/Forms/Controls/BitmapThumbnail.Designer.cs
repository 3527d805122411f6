namespace Fenmelor.Forms.Controls
{
    partial class BitmapThumbnail
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button BtnOpenBmp;
        private System.Windows.Forms.PictureBox pictureBox1;
        private string _FileName;  
        private System.Windows.Forms.ToolTip ToolTipOpenButton;
        private System.Windows.Forms.Button BtnRemoveBmp;
        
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BitmapThumbnail));
            this.BtnOpenBmp = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ToolTipOpenButton = new System.Windows.Forms.ToolTip(this.components);
            this.BtnRemoveBmp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnOpenBmp
            // 
            this.BtnOpenBmp.Image = ((System.Drawing.Image)(resources.GetObject("BtnOpenBmp.Image")));
            this.BtnOpenBmp.Location = new System.Drawing.Point(0, 0);
            this.BtnOpenBmp.Name = "BtnOpenBmp";
            this.BtnOpenBmp.Size = new System.Drawing.Size(32, 32);
            this.BtnOpenBmp.TabIndex = 0;
            this.ToolTipOpenButton.SetToolTip(this.BtnOpenBmp, "$Open");
            this.BtnOpenBmp.UseVisualStyleBackColor = true;
            this.BtnOpenBmp.Click += new System.EventHandler(this.OnClickOpen);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(3, 44);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(76, 74);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // BtnRemoveBmp
            // 
            this.BtnRemoveBmp.Image = ((System.Drawing.Image)(resources.GetObject("BtnRemoveBmp.Image")));
            this.BtnRemoveBmp.Location = new System.Drawing.Point(50, 0);
            this.BtnRemoveBmp.Name = "BtnRemoveBmp";
            this.BtnRemoveBmp.Size = new System.Drawing.Size(32, 32);
            this.BtnRemoveBmp.TabIndex = 2;
            this.BtnRemoveBmp.UseVisualStyleBackColor = true;
            this.BtnRemoveBmp.Click += new System.EventHandler(this.OnClickRemove);
            // 
            // BitmapThumbnail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BtnRemoveBmp);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.BtnOpenBmp);
            this.Name = "BitmapThumbnail";
            this.Size = new System.Drawing.Size(82, 121);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Properties
        public string m_FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
            }

        }
        
        #endregion
    }
}
