using System;

namespace Fenmelor
{
    public partial class ElementSelectionDropDownForm : C1.Win.C1Input.DropDownForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Fenmelor.Forms.Controls.LessonMatrixDataTypeEnum SelectedType
        {
            get { return this.elementSelectionForm1.SelectedType; }
            set { this.elementSelectionForm1.SelectedType = value; }
        }

        public int SelectedIndex
        {
            get { return this.elementSelectionForm1.SelectedIndex; }
        }

        private bool OKButtonClicked
        {
            get { return this.elementSelectionForm1.OKButtonClicked; }
            set { this.elementSelectionForm1.OKButtonClicked = value; }
        }

        /// <summary>
        /// Is true, if the selection process is complete.
        /// </summary>
        public bool IsSelectionOK { get; protected set; }

        public System.Collections.Generic.Dictionary<string, Forms.Controls.ElementSelectionDropDownFormData> Elements
        {
            get { return this.elementSelectionForm1.Elements; }
        }

        /// <summary>
        /// Creates a new drop down form.
        /// </summary>
        public ElementSelectionDropDownForm()
        {
            this.InitializeComponent();
            this.BackColor = Forms.ColorStore.ThemeBkColor;
            this.OKButtonClicked = false;
            this.IsSelectionOK = false;
        }

        public void AddElements(string name, DataModel.IElement[] elements)
        {
            this.elementSelectionForm1.AddElements(name, elements);
        }

        public void AddElements(string name, DataModel.IElement[] elements, System.Collections.Generic.Dictionary<string, bool> visibility)
        {
            this.elementSelectionForm1.AddElements(name, elements, visibility);
        }

        public void ElementSelectionDropDownForm_Load(object sender, EventArgs e)
        {
            this.elementSelectionForm1.ElementSelectionForm_Load(sender, e);


        }

        private void c1Button1_Click(object sender, EventArgs e)
        {
            this.OKButtonClicked = true;
            this.IsSelectionOK = true;
            this.OwnerControl.CloseDropDown(true);
        }

        public void SetLabel()
        {
            this.elementSelectionForm1.SetLabel();
        }

        private void ElementSelectionDropDownForm_PostChanges(object sender, EventArgs e)
        {
            Forms.Controls.ElementSelectionDropDownFormValues fv;
            if (this.elementSelectionForm1.OKButtonClicked)
            {
                fv = new Forms.Controls.ElementSelectionDropDownFormValues(false);
            }
            else
            {
                // Es soll auf dem alten Wert zurückgesetzt werden, denn dieser Wert kann valide sein oder auf einen noch nicht gültigen Wert zeigen
                fv = new Forms.Controls.ElementSelectionDropDownFormValues(true);
                this.elementSelectionForm1.SelectedIndex = this.elementSelectionForm1.m_iSelectedIndexAtStart;
            }

            {
                foreach (System.Collections.Generic.KeyValuePair<string, Forms.Controls.ElementSelectionDropDownFormData> entry in this.elementSelectionForm1.Elements)
                {
                    fv.Visibilities.Add(entry.Key, entry.Value.Visibility);
                }
            }

            ((Forms.Controls.GpC1DropDownControl)this.OwnerControl).Tag = fv.Clone();
            ((Forms.Controls.GpC1DropDownControl)this.OwnerControl).Value = new Object(); // Erzwingt, das die leavehandler des C1DropdownControl Events aufgerufen werden
            this.OwnerControl.CloseDropDown(true);

            this.elementSelectionForm1.SetLabel();
            this.elementSelectionForm1.OKButtonClicked = false;
        }

        public void SetSelectedType(string name)
        {
            this.elementSelectionForm1.SetSelectedType(name);
        }

        public int GetSelectedIndex()
        {
            return this.elementSelectionForm1.GetSelectedIndex();
        }

        public override string ToString()
        {
            return this.elementSelectionForm1.ToString();
        }

        /// <summary>
        /// Anpassung der Dropdownformengröße an die Größe des UserControls
        /// </summary>
        private void ElementSelectionFormSizeChanged(object sender, EventArgs e)
        {
            this.Size = new System.Drawing.Size(
                this.elementSelectionForm1.Size.Width,
                this.elementSelectionForm1.Size.Height);
            this.Refresh();
        }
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
            this.elementSelectionForm1 = new Fenmelor.Forms.Controls.ElementSelectionForm();
            this.SuspendLayout();
            // 
            // elementSelectionForm1
            // 
            this.elementSelectionForm1.Location = new System.Drawing.Point(0, 0);
            this.elementSelectionForm1.Name = "elementSelectionForm1";
            this.elementSelectionForm1.OKButtonClicked = false;
            this.elementSelectionForm1.SelectedType = Fenmelor.Forms.Controls.LessonMatrixDataTypeEnum.Teachers;
            this.elementSelectionForm1.Size = new System.Drawing.Size(230, 357);
            this.elementSelectionForm1.TabIndex = 0;
            this.elementSelectionForm1.SizeChanged += new System.EventHandler(this.ElementSelectionFormSizeChanged);
            this.elementSelectionForm1.c1Button1.Click += new System.EventHandler(this.c1Button1_Click);
            // 
            // ElementSelectionDropDownForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(231, 359);
            this.Controls.Add(this.elementSelectionForm1);
            this.Name = "ElementSelectionDropDownForm";
            this.Options = C1.Win.C1Input.DropDownFormOptionsFlags.UpDownResizable;
            this.Text = "ElementSelectionDropDownForm";
            this.PostChanges += new System.EventHandler(this.ElementSelectionDropDownForm_PostChanges);
            this.ResumeLayout(false);

        }

        #endregion

        public Fenmelor.Forms.Controls.ElementSelectionForm elementSelectionForm1;




    }
}
