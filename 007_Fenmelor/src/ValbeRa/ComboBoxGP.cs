/*
 * Wraps one WinForms ComboBox in a UserControl and stores ComboBoxGPItem objects in it, each
 * pairing display text with an integer ID. Callers add, insert and clear items through this class.
 * They look items up by position, by displayed text or by ID, and can read or rewrite an item's ID
 * by position. The selection and formatting properties pass straight through to the inner combo
 * box, which is also exposed as the public field m_comboBox.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeRa
{
    public class ComboBoxGP : UserControl
    {
        public ComboBoxGP()
        {
            InitializeComponent();
        }

        public bool FormattingEnabled
        {
            get
            {
                return m_comboBox.FormattingEnabled;
            }
            set
            {
                m_comboBox.FormattingEnabled = value;
            }
        }

        public int Count
        {
            get
            {
                return m_comboBox.Items.Count;
            }
        }

        public int SelectedIndex
        {
            get
            {
                return m_comboBox.SelectedIndex;
            }
            set
            {
                m_comboBox.SelectedIndex = value;
            }
        }

        public object SelectedItem
        {
            get
            {
                return m_comboBox.SelectedItem;
            }
            set
            {
                m_comboBox.SelectedItem = value;
            }
        }

        /// <summary>
        /// Items added without an ID get ID 0.
        /// </summary>
        public int AddItem(string str)
        {
            return AddItem(str, 0);
        }

        public int AddItem(string str, int ID)
        {
            ComboBoxGPItem item = new ComboBoxGPItem(str, ID);
            m_comboBox.Items.Add(item);
            // Returns the count after adding, not the new item's index: adding to an empty list
            // returns 1 while the item sits at index 0.
            return m_comboBox.Items.Count;
        }

        public void Clear()
        {
            m_comboBox.Items.Clear();
        }

        public bool InsertItem(int index, string str)
        {
            return InsertItem(index, str, 0);
        }

        /// <summary>
        /// An out-of-range index or a null argument makes this return false instead of throwing;
        /// any other exception still propagates.
        /// </summary>
        public bool InsertItem(int index, string str, int ID)
        {
            bool bRet = true;
            ComboBoxGPItem item = new ComboBoxGPItem(str, ID);
            try
            {
                m_comboBox.Items.Insert(index, item);
            }

            catch (ArgumentNullException ex)
            {
                ex.ToString();
                bRet = false;
            }

            catch (ArgumentOutOfRangeException ex)
            {
                ex.ToString();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Compares each item's ToString text with exact, case-sensitive string equality and
        /// returns the first matching index, or -1 when nothing matches.
        /// </summary>
        public int IndexOf(string str)
        {
            int nItemnCnt = m_comboBox.Items.Count;
            for (int i = 0; i < nItemnCnt; ++i)
            {
                ComboBoxGPItem item = GetItem(i);
                if (item.ToString() == str)
                {
                    return i;
                }
            }
            return -1;
        }

        public ComboBoxGPItem GetItem(int index)
        {
            // Only an index at or past Count yields null here; an entry that is not a
            // ComboBoxGPItem also comes back null through the as cast.
            if (m_comboBox.Items.Count <= index)
            {
                return null;
            }

            return m_comboBox.Items[index] as ComboBoxGPItem;
        }

        public string GetItemStr(int index)
        {
            ComboBoxGPItem item = GetItem(index);
            if (item != null)
            {
                return item.ToString();
            }
            return "";
        }

        /// <summary>
        /// Returns an empty string when no item carries the ID.
        /// </summary>
        public string GetItemByIDStr(int ID)
        {
            ComboBoxGPItem item = GetItemByID(ID);
            if (item != null)
            {
                return item.ToString();
            }
            return "";
        }

        public ComboBoxGPItem GetItemByID(int ID)
        {
            // Linear scan in list order, so with duplicate IDs the earliest item wins.
            int nItemnCnt = m_comboBox.Items.Count;
            for (int i = 0; i < nItemnCnt; ++i)
            {
                ComboBoxGPItem item = m_comboBox.Items[i] as ComboBoxGPItem;
                if (item.m_ID == ID)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Rewrites only the stored ID; the displayed text stays unchanged.
        /// </summary>
        public bool SetItemData(int index, int ID)
        {
            if (m_comboBox.Items.Count <= index)
            {
                return false;
            }

            ComboBoxGPItem item = m_comboBox.Items[index] as ComboBoxGPItem;
            item.m_ID = ID;
            return true;
        }

        public int GetItemData(int index)
        {
            // An index past the end returns 0, the same value AddItem gives items added without an
            // ID, so 0 alone does not show whether the index was valid.
            int nID = 0;
            if (m_comboBox.Items.Count > index)
            {
                ComboBoxGPItem item = m_comboBox.Items[index] as ComboBoxGPItem;
                nID = item.m_ID;
            }

            return nID;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components only on explicit disposal, then lets the base
            // control dispose its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        public ComboBox m_comboBox;

        /// <summary>
        /// Anchoring to all four edges makes the combo box stretch with the 142 by 22 host control.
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
}
