/*
 * A user control that lets the user pick an element type in comboBox1 and switch its elements on
 * or off as checkboxes in listView1. Callers register each type with AddElements before the
 * control loads; the Elements dictionary maps each type name to its element list, its sorted copy
 * and its name-to-bool visibility map. Checking items writes into that map, and
 * GetSelectedElements reads it back. comboBox2 chooses master-data or alphabetical order and the
 * radio buttons choose the direction; both re-sort the current type and rebuild the list. The
 * picture box resizes the control by dragging, and dragging in the list selects a range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.DataModel;
using Fenmelor.Lingua;

namespace Fenmelor.Forms.Controls {
    public partial class ElementSelectionForm : UserControl{
        /// <summary>
        /// Set in ElementSelectionForm_Load to comboBox1's index at that moment, or -1 if nothing
        /// is selected.
        /// </summary>
        public int m_iSelectedIndexAtStart = 0;

        /// <summary>
        /// allowResize is true only between a mouse-down and mouse-up on pictureBox1; mouseDownLV
        /// and the two indices track a drag-selection in listView1.
        /// </summary>
        private bool allowResize = false;
        private bool mouseDownLV = false;
        private int m_iStartIndex = 0, m_iEndIndex = 0;
        public LessonMatrixDataTypeEnum SelectedType { get; set; }
        public bool OKButtonClicked { get; set; }
        /// <summary>
        /// Setting this changes comboBox1's index, which raises comboBox1_SelectedIndexChanged and
        /// rebuilds the list.
        /// </summary>
        public int SelectedIndex { get { return comboBox1.SelectedIndex; } set { comboBox1.SelectedIndex = value; } }

        /// <summary>
        /// Keys are the same strings as the items of comboBox1, so comboBox1.Text is used as the
        /// lookup key throughout.
        /// </summary>
        public Dictionary<string, ElementSelectionDropDownFormData> Elements { get; private set; } 

        public ElementSelectionForm() {
            // Required for Windows Form Designer
            InitializeComponent();
            BackColor = ColorStore.ThemeBkColor;
            Elements = new Dictionary<string, ElementSelectionDropDownFormData>();

            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            btnSelectAll.Text = LingNet.Instance.Txt(6029, 1);
            btnSelectInvers.Text = LingNet.Instance.Txt(6029, 5);
            c1Button1.Text = LingNet.Instance.Txt(9002, 1);

            gpStatic1.Text = LingNet.Instance.Txt(19952, 1);
            gpStatic2.Text = LingNet.Instance.Txt(19952, 2);
            comboBox2.Items.Add(LingNet.Instance.Txt(19952, 3));
            comboBox2.Items.Add(LingNet.Instance.Txt(19952, 4));
            // The index is set before the handler is attached, so construction does not run
            // UpdateSorting; index 0 means master-data order and index 1 means alphabetical (see
            // UpdateSorting).
            comboBox2.SelectedIndex = 0;
            comboBox2.SelectedIndexChanged += comboBox2_SelectedIndexChanged;
            radioButtonAscending.Text = LingNet.Instance.Txt(61940, 4);
            radioButtonDescending.Text = LingNet.Instance.Txt(61940, 5);
            // Checked is set before the CheckedChanged handlers are attached, for the same reason.
            radioButtonAscending.Checked = true;
            radioButtonAscending.CheckedChanged += radioButtonAscending_CheckedChanged;
            radioButtonDescending.CheckedChanged += radioButtonDescending_CheckedChanged;
            OKButtonClicked = false;
        }

        /// <summary>
        /// Add the elements using the nearly default order as they are given in the data included in UntisProject. This should be ordered by id.
        /// The GUI Components of this Combobox will serve the task of making order possible.
        /// </summary>
        /// <param name="name">name of this dropdown-element</param>
        /// <param name="elements">Array of IElement stored in this dropdown-element</param>
        public void AddElements(string name, IElement[] elements) {
            // check if the list of elements is a new type or an unknown type
            if (!comboBox1.Items.Contains(name)) {
                // The combo box tolerates a repeated name, but Elements.Add throws
                // ArgumentException if the name is already a key.
                comboBox1.Items.Add(name);
            }
            ElementSelectionDropDownFormData elementSelectionDropDownFormData = new ElementSelectionDropDownFormData(name, elements);

            // add this combination of values
            Elements.Add(name, elementSelectionDropDownFormData);
        }

        /// <summary>
        /// Add the elements using the nearly default order as they are given in the data included in UntisProject. 
        /// The GUI Components of this Combobox will serve the task of making order possible.
        /// </summary>
        /// <param name="name">name of this dropdown-element</param>
        /// <param name="elements">Array of IElement stored in this dropdown-element</param>
        /// <param name="visibility">visibility for colors of this element</param>
        public void AddElements(string name, IElement[] elements, Dictionary<string, bool> visibility) {
            if (!comboBox1.Items.Contains(name)) {
                comboBox1.Items.Add(name);
            }
            // The visibility map must hold every element name; otherwise ResetListView,
            // GetSelectedElements and listView1_ItemChecked fail with KeyNotFoundException on the
            // missing name.
            ElementSelectionDropDownFormData elementSelectionDropDownFormData = new ElementSelectionDropDownFormData(name, elements, visibility);

            // add this combination of values
            Elements.Add(name, elementSelectionDropDownFormData);
        }

        /// <summary>
        /// Names not in the combo box are ignored. Selecting a known name rebuilds the list through
        /// the SelectedIndexChanged handler.
        /// </summary>
        public void SetSelectedType(string name) {
            if (comboBox1.Items.Contains(name)) {
                comboBox1.Text = name;
                comboBox1.SelectedItem = name;
            }
        }

        /// <summary>
        /// Returns the visible elements in their original order, not the sorted order, and throws
        /// KeyNotFoundException if the name was never added.
        /// </summary>
        public IElement[] GetSelectedElements(String name) {
            List<IElement> result = new List<IElement>();
            ElementSelectionDropDownFormData formData = Elements[name];
            Dictionary<string, bool> visibility = Elements[name].Visibility;
            foreach (IElement e in formData.Elements) {
                if (visibility[e.Name]) {
                    result.Add(e);
                }
            }
            return result.ToArray();
        }

        public int GetSelectedIndex() {
            return comboBox1.SelectedIndex;
        }

        /// <summary>
        /// Counts the visibility entries, not the elements. For example, a selected type "X" with
        /// five entries, three of them true, yields "X (3/5)". An empty or unknown selection falls
        /// back to the base text.
        /// </summary>
        override public string ToString() {
            if ((comboBox1.Text != null) && !(comboBox1.Text.Equals(""))) {
                String iName = comboBox1.Text;
                if (Elements.ContainsKey(iName)) {
                    int iCounter = 0;
                    int iEnabledCounter = 0;
                    foreach (KeyValuePair<string, bool> kvp in Elements[iName].Visibility) {
                        iCounter++;
                        if (kvp.Value) {
                            iEnabledCounter++;
                        }
                    }
                    return iName + " (" + iEnabledCounter  + "/" + iCounter + ")";
                }
                else {
                    return base.ToString();
                }
            }
            return  base.ToString();
        }

        public void SetLabel() {
            if ((comboBox1.Text != null) && !(comboBox1.Text.Equals(""))) {
                SetLabel(comboBox1.Text);
            }
        }

        private void SetLabel(string name) {
            if (Elements.ContainsKey(name)) {
                int iCounter = 0;
                int iEnabledCounter = 0;
                foreach (KeyValuePair<string, bool> kvp in Elements[name].Visibility) {
                    iCounter++;
                    if (kvp.Value) {
                        iEnabledCounter++;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from the current type's SortedElements. Each item's Name is the
        /// element name, so the button handlers can find items with listView1.Items[name]. The drag
        /// indices go back to 0 because the old item indices no longer apply.
        /// </summary>
        protected void ResetListView() {
            if (Elements.ContainsKey(comboBox1.Text)) {
                listView1.Items.Clear();
                m_iStartIndex = 0;
                m_iEndIndex = 0;
                IElement[] elements = Elements[comboBox1.Text].SortedElements;
                Dictionary<string, bool> visibility = Elements[comboBox1.Text].Visibility;

                foreach (IElement e in elements) {
                    ListViewItem item = new ListViewItem();
                    item.Name = e.Name;
                    item.Text = item.Name;
                    item.Checked = visibility[e.Name];
                    listView1.Items.Add(item);
                }
            }
        }

        // ###################################################################################################################
        // EVENTS
        //

        public void ElementSelectionForm_Load(object sender, EventArgs e) {
            // sort the selection elements
            UpdateSorting();
            // UpdateSorting already rebuilds the list when the type is known; this call rebuilds
            // it once more from the same data.
            ResetListView();
            m_iSelectedIndexAtStart = comboBox1.SelectedIndex;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
            ResetListView();
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e) {
            // With no type selected there is nothing to re-sort.
            if (comboBox1.Text == "") {
                return;
            }
            UpdateSorting();
        }
        private void radioButtonDescending_CheckedChanged(object sender, EventArgs e) {
            UpdateSorting();
        }
        private void radioButtonAscending_CheckedChanged(object sender, EventArgs e) {
            UpdateSorting();
        }

        /// <summary>
        /// Maps the controls to a sort request and then redraws. For example, comboBox2 index 1
        /// with "descending" checked sorts alphabetically in descending order. Only SortedElements
        /// changes, so the visibility flags keep their values.
        /// </summary>
        protected void UpdateSorting() {
            bool bAscending = radioButtonAscending.Checked; // "masterdata" = UntisProject-Order
            ElementSelectionDropDownFormData.SortDirection eDirection = ElementSelectionDropDownFormData.SortDirection.Ascending;
            if (!bAscending) {
                eDirection = ElementSelectionDropDownFormData.SortDirection.Descending;
            }
            // Does nothing unless comboBox1.Text is a key of Elements.
            if (!Elements.ContainsKey(comboBox1.Text)) {
                // Returns before any sorting, so the list is left unchanged.
                return;
            }
            ElementSelectionDropDownFormData data = Elements[comboBox1.Text];
            if (comboBox2.SelectedIndex == 0) {
                data.SortElements(ElementSelectionDropDownFormData.SortType.MasterData, eDirection);
            }
            else {
                data.SortElements(ElementSelectionDropDownFormData.SortType.Alphabetical, eDirection);
            }
            ResetListView();
        }
        
        private void ElementSelectionForm_SizeChanged(object sender, EventArgs e) {
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e) {
            allowResize = true;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e) {
            if (allowResize) {
                // e.Y is relative to pictureBox1. For example, Top 310 and e.Y 20 make the control
                // 330 pixels high, so the bottom edge follows the cursor.
                this.Height = pictureBox1.Top + e.Y;
                this.Refresh();
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e) {
            allowResize = false;
        }

        private void c1Button1_Click(object sender, EventArgs e) {
            OKButtonClicked = true;
        }

        private void btnSelectAll_Click(object sender, EventArgs e) {
            // Looks up each element's list item by name, so it assumes the list currently shows
            // this type. Each change raises ItemChecked, which stores the new flag in Visibility.
            foreach (IElement element in Elements[comboBox1.Text].Elements) {
                ListViewItem lvi = listView1.Items[element.Name];
                if (!lvi.Checked) {
                    lvi.Checked = true;
                }
            }
        }

        private void btnSelectInvers_Click(object sender, EventArgs e) {
            // Flips every item. Each flip raises ItemChecked, so Visibility is updated one element
            // at a time.
            foreach (IElement element in Elements[comboBox1.Text].Elements) {
                ListViewItem lvi = listView1.Items[element.Name];
                lvi.Checked = !lvi.Checked;
            }
        }


        private void listView1_SizeChanged(object sender, EventArgs e) {
            // Keeps the single column 25 pixels narrower than the list whenever the list is
            // resized.
            listView1.Columns[0].Width = listView1.Width - 25;
        }

        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e) {
            if (e.Item == null) {
                return;
            }
            
            // Uses the type shown in comboBox1; if that text is not a key of Elements, this lookup
            // throws.
            IElement[] elements = Elements[comboBox1.Text].Elements;
            Dictionary<string, bool> visibility = Elements[comboBox1.Text].Visibility;

            string sName = e.Item.Name;
            int iIndex = e.Item.Index;
            // Visibility is keyed by element name, which matches the item Name set in
            // ResetListView.
            visibility[sName] = e.Item.Checked;
        }

        private void SelectItems(int iStart, int iEnd) {
            // Swaps the bounds when the drag went upward. For example, start 5 and end 2 become 2
            // and 5, and items 2 through 5 are selected.
            if (iStart > iEnd) {
                int iTemp = iStart;
                iStart = iEnd;
                iEnd = iTemp;
            }
            // Mark all items.
            for (int i = iStart; i <= iEnd; i++) {
                if ((i >= iStart) && (i <= iEnd)) {
                    listView1.Items[i].Selected = true;
                }
                else {
                    listView1.Items[i].Selected = false;
                }
            }
        }

        /// <summary>
        /// The flag is set even on empty space; only a hit on an item moves the anchor.
        /// </summary>
        private void listView1_MouseDown_1(object sender, MouseEventArgs e) {
            mouseDownLV = true;
            ListViewItem item = listView1.HitTest(e.Location).Item;
            if (item == null) {
                return;
            }
            int iIndex = item.Index;
            m_iStartIndex = iIndex;
            m_iEndIndex = iIndex;
        }

        /// <summary>
        /// Extends the selection from the anchor to the item under the cursor while the button is
        /// held. Movement over empty space changes nothing.
        /// </summary>
        private void listView1_MouseMove_1(object sender, MouseEventArgs e) {
            if (mouseDownLV) {
                ListViewItem item = listView1.HitTest(e.Location).Item;
                if (item == null) {
                    return;
                }
                int iIndex = item.Index;
                m_iEndIndex = iIndex;
                SelectItems(m_iStartIndex, m_iEndIndex);
            }
        }

        private void listView1_MouseUp_1(object sender, MouseEventArgs e) {
            // Ends drag-selection; the selected items stay selected.
            mouseDownLV = false;
        }
    }
}
