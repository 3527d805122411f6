using Fenmelor.Lingua;
namespace Fenmelor.Forms.Controls {
    partial class ElementSelectionForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic1 = new GpStatic();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.c1Button1 = new C1.Win.C1Input.C1Button();
            this.btnSelectAll = new C1.Win.C1Input.C1Button();
            this.btnSelectInvers = new C1.Win.C1Input.C1Button();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpStatic2 = new GpStatic();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.radioButtonAscending = new System.Windows.Forms.RadioButton();
            this.radioButtonDescending = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.gpStatic1);
            this.flowLayoutPanel1.Controls.Add(this.comboBox1);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(4, 4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(220, 34);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // gpStatic1
            // 
            this.gpStatic1.AutoSize = true;
            this.gpStatic1.bIsDragable = false;
            this.gpStatic1.iMouseDownPosX = 0;
            this.gpStatic1.iMouseDownPosY = 0;
            this.gpStatic1.Location = new System.Drawing.Point(3, 10);
            this.gpStatic1.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.gpStatic1.Name = "gpStatic1";
            this.gpStatic1.Size = new System.Drawing.Size(28, 13);
            this.gpStatic1.TabIndex = 0;
            this.gpStatic1.Text = "Typ:";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(37, 6);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(162, 21);
            this.comboBox1.TabIndex = 1;
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Location = new System.Drawing.Point(4, 104);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(221, 167);
            this.listView1.TabIndex = 9;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView1_ItemChecked);
            this.listView1.SizeChanged += new System.EventHandler(this.listView1_SizeChanged);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown_1);
            this.listView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseMove_1);
            this.listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp_1);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.pictureBox1.Image = UntisFormsResource.BlueArrowBottomRight;
            this.pictureBox1.Location = new System.Drawing.Point(209, 310);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // c1Button1
            // 
            this.c1Button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.c1Button1.Location = new System.Drawing.Point(4, 303);
            this.c1Button1.Name = "c1Button1";
            this.c1Button1.Size = new System.Drawing.Size(75, 23);
            this.c1Button1.TabIndex = 7;
            this.c1Button1.Text = "OK";
            this.c1Button1.UseVisualStyleBackColor = true;
            this.c1Button1.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.c1Button1.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.c1Button1.Click += new System.EventHandler(this.c1Button1_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Location = new System.Drawing.Point(4, 275);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 10;
            this.btnSelectAll.Text = "%Alle";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.btnSelectAll.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnSelectInvers
            // 
            this.btnSelectInvers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectInvers.Location = new System.Drawing.Point(85, 275);
            this.btnSelectInvers.Name = "btnSelectInvers";
            this.btnSelectInvers.Size = new System.Drawing.Size(75, 23);
            this.btnSelectInvers.TabIndex = 11;
            this.btnSelectInvers.Text = "%Inverse";
            this.btnSelectInvers.UseVisualStyleBackColor = true;
            this.btnSelectInvers.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.btnSelectInvers.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.btnSelectInvers.Click += new System.EventHandler(this.btnSelectInvers_Click);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.gpStatic2);
            this.flowLayoutPanel2.Controls.Add(this.comboBox2);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(4, 41);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(220, 34);
            this.flowLayoutPanel2.TabIndex = 7;
            // 
            // gpStatic2
            // 
            this.gpStatic2.AutoSize = true;
            this.gpStatic2.bIsDragable = false;
            this.gpStatic2.iMouseDownPosX = 0;
            this.gpStatic2.iMouseDownPosY = 0;
            this.gpStatic2.Location = new System.Drawing.Point(3, 10);
            this.gpStatic2.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.gpStatic2.Name = "gpStatic2";
            this.gpStatic2.Size = new System.Drawing.Size(61, 13);
            this.gpStatic2.TabIndex = 0;
            this.gpStatic2.Text = "$Sortierung";
            // 
            // comboBox2
            // 
            this.comboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(70, 6);
            this.comboBox2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(130, 21);
            this.comboBox2.TabIndex = 1;
            // 
            // radioButtonAscending
            // 
            this.radioButtonAscending.AutoSize = true;
            this.radioButtonAscending.Location = new System.Drawing.Point(4, 81);
            this.radioButtonAscending.Name = "radioButtonAscending";
            this.radioButtonAscending.Size = new System.Drawing.Size(86, 17);
            this.radioButtonAscending.TabIndex = 12;
            this.radioButtonAscending.TabStop = true;
            this.radioButtonAscending.Text = "$aufsteigend";
            this.radioButtonAscending.UseVisualStyleBackColor = true;
            // 
            // radioButtonDescending
            // 
            this.radioButtonDescending.AutoSize = true;
            this.radioButtonDescending.Location = new System.Drawing.Point(139, 81);
            this.radioButtonDescending.Name = "radioButtonDescending";
            this.radioButtonDescending.Size = new System.Drawing.Size(83, 17);
            this.radioButtonDescending.TabIndex = 13;
            this.radioButtonDescending.TabStop = true;
            this.radioButtonDescending.Text = "$absteigend";
            this.radioButtonDescending.UseVisualStyleBackColor = true;
            // 
            // ElementSelectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radioButtonDescending);
            this.Controls.Add(this.radioButtonAscending);
            this.Controls.Add(this.btnSelectInvers);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.c1Button1);
            this.Name = "ElementSelectionForm";
            this.Size = new System.Drawing.Size(231, 333);
            this.Load += new System.EventHandler(this.ElementSelectionForm_Load);
            this.SizeChanged += new System.EventHandler(this.ElementSelectionForm_SizeChanged);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private GpStatic gpStatic1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.PictureBox pictureBox1;
        public C1.Win.C1Input.C1Button c1Button1;
        private C1.Win.C1Input.C1Button btnSelectAll;
        private C1.Win.C1Input.C1Button btnSelectInvers;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private GpStatic gpStatic2;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.RadioButton radioButtonAscending;
        private System.Windows.Forms.RadioButton radioButtonDescending;
    }
}
