/*
 * Lets the user pick a .bmp file and shows it as a thumbnail the size of the picture box. The open
 * and remove buttons both set the stored file name and then call DisplayBitmapThumb, which either
 * clears the picture box or loads the file from that name. The full-size bitmap is kept only long
 * enough to make the thumbnail.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace ValbeRa
{
 public class BitmapThumbnail : System.Windows.Forms.UserControl
	{
	  private System.ComponentModel.IContainer components;
		
		public BitmapThumbnail()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}
		#region custom code

		private void OnClickOpen(object sender, EventArgs e)
		{
			OpenFileDialog MyOpenFileDlg = 	new OpenFileDialog();
			MyOpenFileDlg.Filter= "bmp files (*.bmp)|*.bmp";

      // Cancelling the dialog leaves the stored name and the shown thumbnail unchanged.
      if (MyOpenFileDlg.ShowDialog() != DialogResult.OK)
				return; 
			m_FileName = MyOpenFileDlg.FileName;

			// read bitmap and display a thumbnail of image in pictureBox
			DisplayBitmapThumb();

		}

		private void OnClickRemove(object sender, EventArgs e)
		{
			// An empty name is what DisplayBitmapThumb reads as "clear the picture box" rather
			// than "load a file".
			m_FileName= "";
			DisplayBitmapThumb();

		}

		private void DisplayBitmapThumb()
		{
			// bitmap file name = "" -> remove image from PictureBox
			if (m_FileName=="")
			{
				if (pictureBox1.Image != null)
				{
					// The old image is disposed before the reference is dropped so its GDI
					// resources are freed at once.
					pictureBox1.Image.Dispose();
					pictureBox1.Image = null;
				}
				return;
			}
			
			// load and display the bitmap image
			Bitmap MyBitmap=null;
			// Any load error goes to the caller, and the previous thumbnail stays shown.
			try 
			{
				MyBitmap = (Bitmap)Bitmap.FromFile(m_FileName);
			}
			catch(System.IO.FileNotFoundException enf) 
			{
				throw(enf); 
			}
			catch(System.Exception e) 
			{
				throw(e);
			}

			if (MyBitmap==null)
				return;

			//"Display" small image
			pictureBox1.Image = MyBitmap.GetThumbnailImage(pictureBox1.Width, pictureBox1.Height,null, IntPtr.Zero) ;
			// The thumbnail is a separate image, so the full-size bitmap can be freed as soon as
			// it is made.
			MyBitmap.Dispose();
		}

		public void SetBtnToolTipText(string Text)
		{
			ToolTipOpenButton.SetToolTip(BtnOpenBmp, Text);
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValbeRa.BitmapThumbnail));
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
		#endregion Component Designer generated code

		private System.Windows.Forms.Button BtnOpenBmp;
		private System.Windows.Forms.PictureBox pictureBox1;

		#region custom Members
		private String _FileName;
		/// <summary>
		/// Path of the bitmap on display; an empty string means no image.
		/// </summary>
		public String m_FileName
		{
			get{ return _FileName;}
			set{_FileName = value;}
		}
		#endregion
		private System.Windows.Forms.ToolTip ToolTipOpenButton;
		private System.Windows.Forms.Button BtnRemoveBmp;



	}



}
