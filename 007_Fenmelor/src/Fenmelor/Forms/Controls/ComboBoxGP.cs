/*
 * Wraps a WinForms ComboBox so that each entry is a ComboBoxGPItem pairing display text with an
 * integer ID, giving index-based and ID-based access to entries. Items are added or inserted with
 * an ID (default 0), found by text with IndexOf or by ID with GetItemByID, and their IDs read or
 * changed by index. The combo box shows each entry through ComboBoxGPItem.ToString, which returns
 * its text. The inner combo box is public as m_comboBox, and the lookups expect each entry in it
 * to be a ComboBoxGPItem.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fenmelor.Forms.Controls
{
	/// <summary>
    /// Combo box whose items carry an ID
	/// </summary>
    public class ComboBoxGP : System.Windows.Forms.UserControl
	{
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ComboBox m_comboBox;

        public ComboBoxGP()
        {
            this.InitializeComponent();
        }
		public bool FormattingEnabled
		{
			get {return this.m_comboBox.FormattingEnabled;}
			set {this.m_comboBox.FormattingEnabled = value;}
		}
        public int Count {get {return this.m_comboBox.Items.Count;}}
        public int SelectedIndex {get {return this.m_comboBox.SelectedIndex;} set {this.m_comboBox.SelectedIndex = value;}}
		public object SelectedItem {get {return this.m_comboBox.SelectedItem;} set {this.m_comboBox.SelectedItem = value;}}
        public int AddItem(string str){return this.AddItem(str,0);}
		public int AddItem(string str, int ID)
		{
            ComboBoxGPItem t = new ComboBoxGPItem(str,ID);
			this.m_comboBox.Items.Add(t);
			// Returns the new count, not the new index: adding to an empty list returns 1, so the
			// added item sits at the returned value minus one.
			return this.m_comboBox.Items.Count;
		}
        public void Clear() { this.m_comboBox.Items.Clear(); }
        public bool InsertItem(int index, string str) { return this.InsertItem(index, str, 0); }
        public bool InsertItem(int index, string str, int ID)
        {
            bool retVal = true;
            ComboBoxGPItem t = new ComboBoxGPItem(str, ID);
            // Insert throws for an index below 0 or above Count, and those errors become a false
            // result; an index equal to Count appends.
            try
            {
                this.m_comboBox.Items.Insert(index, t);
            }
            catch(System.ArgumentNullException e1)
            {
                e1.ToString();
                retVal = false;
            }
            catch(System.ArgumentOutOfRangeException e2)
            {
                e2.ToString();
                retVal = false;
            }
            return retVal;
        }

		public int IndexOf(string str)
		{
			// Linear scan comparing each entry's display text exactly; the first match wins, and
			// -1 means no entry has that text.
			for(int i = this.m_comboBox.Items.Count,j=0; j<i; j++)
			{
				if(this.GetItem(j).ToString() == str)
					return j;
			}
			return -1;
		}

        public ComboBoxGPItem GetItem(int index)
        {
            // An index at or past the end yields null rather than an exception, which GetItemStr
            // turns into an empty string.
            if (this.m_comboBox.Items.Count <= index)
                return null;
            return (this.m_comboBox.Items[index] as ComboBoxGPItem);
        }

        public string GetItemStr(int index)
        {
			ComboBoxGPItem t = this.GetItem(index);
			if(t != null)
				return t.ToString();
			return "";
        }
        public string GetItemByIDStr(int ID)
        {
            ComboBoxGPItem t = this.GetItemByID(ID);
            if (t != null)
                return t.ToString();
            return "";
        }
        public ComboBoxGPItem GetItemByID(int ID)
        {
            // Returns the first entry with the given ID, so with duplicate IDs (for example
            // several items added with the default 0) later ones are never found by ID.
            for (int i = this.m_comboBox.Items.Count, j = 0; j < i; j++)
            {
                ComboBoxGPItem tt = this.m_comboBox.Items[j] as ComboBoxGPItem;
                if (tt.m_ID == ID)
                    return tt;
            }
            return null;
        }
        public bool SetItemData(int index, int ID)
        {
            // False for an index at or past the end; otherwise the stored item's ID changes in
            // place, keeping its text and position.
            if (this.m_comboBox.Items.Count <= index)
                return false;
            (this.m_comboBox.Items[index] as ComboBoxGPItem).m_ID = ID;
            return true;
        }
		public int GetItemData(int index)
		{
			// An index at or past the end gives 0, the same value as an item added without an ID,
			// so the result alone can't tell the two apart.
			int retVal = 0;
            if (this.m_comboBox.Items.Count > index)
            	retVal = (int)(this.m_comboBox.Items[index] as ComboBoxGPItem).m_ID;
			return retVal;
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.m_comboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.m_comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBox.FormattingEnabled = true;
            this.m_comboBox.Location = new System.Drawing.Point(0, 0);
            this.m_comboBox.Name = "comboBox1";
            this.m_comboBox.Size = new System.Drawing.Size(142, 21);
            this.m_comboBox.TabIndex = 0;
            // 
            // ComboBoxNet1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_comboBox);
            this.Name = "ComboBoxNet1";
            this.Size = new System.Drawing.Size(142, 22);
            this.ResumeLayout(false);
        }
    }
    /// <summary>
    /// Display text plus integer ID stored in the combo box; ToString supplies the text the combo
    /// box shows and that IndexOf compares.
    /// </summary>
    public class ComboBoxGPItem
    {
        string _str;
        int _ID;

        public ComboBoxGPItem()
        {
            this._str = "";
            this._ID = 0;
        }
        public ComboBoxGPItem(string str)
        {
            this._str = str;
            this._ID = 0;
        }

        public ComboBoxGPItem(string str, int ID)
        {
            this._str = str;
            this._ID = ID;
        }

        public override string ToString()
        {
            return this._str;
        }
        public int m_ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }
    }
}
