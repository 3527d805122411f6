/*
 * Provides a text-entry control with a pop-up list that filters its items as the user types and
 * lets them pick one or several items. Typing runs textBox1_TextChanged, which sends the text
 * after the last comma to the controller and refreshes the pop-up. Enter, Tab, Escape, the mouse
 * wheel and clicks outside the control commit or cancel through AutoComplete, CloseUp and
 * FinishEdit, and FinishEdit raises FinishedEdit with the selected items. Selection state lives in
 * the controller and is re-derived from InternalText, while the text box shows the shorter display
 * string. The DontProcessQuery flag keeps text that the code sets itself from starting a new
 * query. While the pop-up is open, the control is registered as an application message filter so
 * that a click elsewhere closes it, and CloseUp removes that filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using Fenmelor.DataModel;
using Fenmelor.Lingua;
using Fenmelor.Forms.Controls.ComboBox;

namespace Fenmelor.Forms.Controls
{
    /// <summary>
    /// Serves as the view for CooleComboBoxController and as the message filter that watches for
    /// mouse presses while the pop-up is open.
    /// </summary>
    public class CooleComboBox : UntisUserControl, IMessageFilter, Fenmelor.Forms.Controls.ICooleComboBoxView
    {
        /// <summary>
        /// These are the standard Win32 button-down message numbers for the left, right and middle
        /// buttons; the NC variants below are the same presses over a window's non-client area.
        /// </summary>
        const int WM_LBUTTONDOWN = 0x201;
        const int WM_RBUTTONDOWN = 0x204;
        const int WM_MBUTTONDOWN = 0x207;
        const int WM_NCLBUTTONDOWN = 0xA1;
        const int WM_NCRBUTTONDOWN = 0xA4;
        const int WM_NCMBUTTONDOWN = 0xA7;
        /// <summary>
        /// PreviewKeyDown sets this after handling Enter or Escape, so the KeyDown that follows for
        /// the same key returns early and does not reopen the pop-up that was just closed.
        /// </summary>
        private bool m_bKeyWasEscapeOrEnter;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.RichTextBox textBox1;
        public C1.Win.C1Input.C1Button btnDropDown;
        private System.Windows.Forms.Label defaultLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel4;

        /// <summary>
        /// Passes straight through to JalleRia.MapWindowPoints; PreFilterMessage calls it with a
        /// single point to move a click position out of the clicked window's coordinates.
        /// </summary>
        public static Int32 MapWindowPoints(System.IntPtr hWndFrom, IntPtr hWndTo, ref System.Drawing.Point pt, Int32 cPoints)
            => JalleRia.MapWindowPoints(hWndFrom, hWndTo, ref pt, cPoints);


        /// <summary>
        /// DropDown registers this filter and CloseUp removes it, so it sees the application's
        /// mouse presses only while the pop-up has been opened. It returns false in every case, so
        /// each message is still delivered to its target.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (this.Form == null)
                return false;

            if (this.Form.Visible)
            {
                switch (m.Msg)
                {
                    case WM_LBUTTONDOWN:
                    case WM_RBUTTONDOWN:
                    case WM_MBUTTONDOWN:
                    case WM_NCLBUTTONDOWN:
                    case WM_NCRBUTTONDOWN:
                    case WM_NCMBUTTONDOWN:
                        {
                            // LParam packs x into the low word and y into the high word. Casting
                            // through long keeps the low 32 bits on 64-bit processes, and the
                            // short casts keep negative values, so a low word of 0xFFF6 becomes x
                            // = -10. For example, 0x00320014 gives x = 20 and y = 50.
                            int lparam = (int)(long)m.LParam;

                            short x = (short)(lparam & 0xFFFF);


                            short y = (short)((lparam >> 16) & 0xFFFF);

                            Point p = new Point(x, y);

                            // A press inside the pop-up's client area is left for the pop-up to
                            // handle.
                            MapWindowPoints(m.HWnd, this.Form.Handle, ref p, 1);

                            if (!this.Form.ClientRectangle.Contains(p))
                            {

                                // MapWindowPoints overwrote p, so the raw coordinates are rebuilt
                                // before they are mapped into this control.
                                p = new Point(x, y);

                                MapWindowPoints(m.HWnd, this.Handle, ref p, 1);

                                // A press outside both the pop-up and this control commits the
                                // typed text: it becomes InternalText, the pop-up closes, which
                                // also removes this filter, and FinishEdit raises FinishedEdit.
                                if (!this.ClientRectangle.Contains(p))
                                {
                                    InternalText = this.ComboBoxText;

                                    this.CloseUp();

                                    FinishEdit(false);
                                }

                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            return false;
        }



        /// <summary>
        /// The constructor creates this before it touches any forwarding property. Items, selected
        /// items, selection mode, selection logic and display options all live here.
        /// </summary>
        public CooleComboBoxController Controller { get; set; }

        public CooleComboBoxSelectionModeEnum SelectionMode
        {
            get
            {
                return Controller.SelectionMode;
            }
            set
            {
                Controller.SelectionMode = value;
            }
        }

        public CooleComboBoxMultiSelectionLogic SelectionLogic
        {
            get
            {
                return this.Controller.SelectionLogic;
            }
            set
            {
                this.Controller.SelectionLogic = value;
            }
        }

        /// <summary>
        /// While this is true, textBox1_TextChanged returns at once, so text that the code assigns
        /// neither re-queries nor clears the selection. Callers set it, assign the text, then reset
        /// it to false.
        /// </summary>
        private bool DontProcessQuery { get; set; }

        
        /// <summary>
        /// When true, Up and Down open the pop-up. When false and the pop-up is closed, they step
        /// the selection instead. Init sets it to true.
        /// </summary>
        public bool ArrowKeyOpensForm { get; set; }

        /// <summary>
        /// Init creates the pop-up, and FinishEdit sets it to null when DisposeFormOnFinishEdit is
        /// true. Many methods return early while it is null.
        /// </summary>
        public CooleComboBoxForm Form { get; set; }



        /// <summary>
        /// Reads true if either icon is enabled; setting it writes the same value to both.
        /// </summary>
        public bool PictureBoxEnabled
        {
            get
            {
                return PictureBoxSpyglassEnabled || PictureBoxCrossEnabled;
            }
            set
            {
                PictureBoxSpyglassEnabled = value;
                PictureBoxCrossEnabled = value;
            }
        }

        public bool PictureBoxSpyglassEnabled
        {
            get;
            set;
        }
        public bool PictureBoxCrossEnabled
        {
            get;
            set;
        }

        public bool DefaultLabelVisible
        {
            get
            {
                return this.defaultLabel.Visible;
            }
            set
            {
                this.defaultLabel.Visible = value;
            }
        }

        /// <summary>
        /// This is the number of selected items needed before the delete cross is shown. The
        /// constructor sets it to 1, so any selection shows the cross.
        /// </summary>
        public int MinSelectCountDisplayCross
        {
            get;
            set;
        }


        /// <summary>
        /// Reads false when no pop-up exists.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                if (this.Form == null)
                    return false;

                return this.Form.Visible;
            }
        }

        protected bool ValueValid { get; set; }

        /// <summary>
        /// When true, each non-escape FinishEdit closes the pop-up and clears Form; calling Init
        /// afterwards creates a new one.
        /// </summary>
        public bool DisposeFormOnFinishEdit { get; set; }

        protected List<IComboBoxItem> SelectedItems
        {
            get
            {
                return this.Controller.SelectedItems;

            }
        }

        public int Count
        {
            get
            {
                return this.Controller.Items.Count;
            }
        }

        /// <summary>
        /// Reads 0 when the controller's selected list is null.
        /// </summary>
        public int SelectionCount
        {
            get
            {
                if (SelectedItems == null)
                    return 0;
                else
                    return SelectedItems.Count;
            }
        }

        public override string Text
        {
            get
            {
                return ComboBoxText;
            }
        }

        /// <summary>
        /// Holds the full string from Controller.GetFullString, or typed free text.
        /// GetSelectedItems and GetReturnText parse this, not the visible text, so the two can
        /// differ.
        /// </summary>
        public string InternalText
        {
            get;
            set;
        }

        /// <summary>
        /// Assigning this raises the text box's TextChanged event, which re-runs the query unless
        /// DontProcessQuery is set.
        /// </summary>
        public string ComboBoxText
        {
            get
            {
                return this.textBox1.Text;
            }
            set
            {
                this.textBox1.Text = value;
            }
        }

        public int EditSelStart
        {
            get
            {
                return this.textBox1.SelectionStart;
            }
            set
            {
                this.textBox1.SelectionStart = value;
            }
        }

        public int EditSelLength
        {
            get
            {
                return this.textBox1.SelectionLength;
            }
            set
            {
                this.textBox1.SelectionLength = value;
            }
        }

     
        public CooleComboBoxDisplayNameEnum DisplayNameOption
        {
            get
            {
                return this.Controller.DisplayNameOption;
            }
            set
            {
                this.Controller.DisplayNameOption = value;
            }
        }

        public bool ReturnDisplayNameForGrid
        {
            get
            {
                return this.Controller.ReturnDisplayNameForGrid;
            }
            set
            {
                this.Controller.ReturnDisplayNameForGrid = value;
            }
        }

        /// <summary>
        /// When true, each query highlights the first result in the pop-up, so Enter or a comma
        /// picks it without navigating.
        /// </summary>
        public bool AutoSelectBestMatch { get; set; }


        /// <summary>
        /// Wraps the single provider in an array for the main constructor.
        /// </summary>
        public CooleComboBox(IComboBoxItemProvider itemProvider)
            : this(new IComboBoxItemProvider[] { itemProvider })
        {

        }

        public CooleComboBox() : this(new IComboBoxItemProvider[] { })
        {
        }

        private List<Control> _parentChain = new List<Control>();

        /// <summary>
        /// The order matters here. InitializeComponent creates the child controls, the controller
        /// is built against this view, and Init then wires the pop-up to that controller.
        /// DisplayNameOption forwards to the controller, so it must come after the controller is
        /// created, and the provider items are added last.
        /// </summary>
        public CooleComboBox(IComboBoxItemProvider[] itemProvider)
        {
            if (Globals.IsRightToLeft)
                this.RightToLeft = RightToLeft.Yes;

            InitializeComponent();

            this.Controller = new CooleComboBoxController(this);

            this.Init();

            this.PictureBoxEnabled = true;

            // The placeholder and the icon tooltip text are looked up by number. The tooltip stays
            // inactive until the delete cross is shown.
            this.defaultLabel.Text = LingNet.Instance.Txt(8054);

            this.toolTip1.SetToolTip(this.pictureBox1, LingNet.Instance.Txt(218081, 2));

            this.toolTip1.Active = false;

            this.DontProcessQuery = false;

            this.ValueValid = true;

            // A minimum of 0 lets SetDefaultLabelVisibility shrink the text panel fully; its
            // Math.Max uses this value as the floor.
            this.splitContainer1.Panel1MinSize = 0;
            this.splitContainer1.SplitterWidth = 1;

            this.MinSelectCountDisplayCross = 1;

            this.InternalText = "";

            this.m_bKeyWasEscapeOrEnter = false;

            this.DisposeFormOnFinishEdit = false;

            this.DisplayNameOption = CooleComboBoxDisplayNameEnum.ShortName;

            this.AutoSelectBestMatch = true;

            foreach (IComboBoxItemProvider provider in itemProvider)
            {
                AddItems(provider.Items);
            }


        }

        /// <summary>
        /// Creates the pop-up only once. When Form already exists, a call only resets
        /// ArrowKeyOpensForm.
        /// </summary>
        public void Init()
        {
            if (this.Form == null)
            {
                this.Form = new CooleComboBoxForm();
                this.Form.Controller = this.Controller;
                this.Form.defaultLabel = this.defaultLabel;

                this.Form.FormBorderStyle = FormBorderStyle.None;

                // Clicks in the pop-up list come back through Form_ItemClicked.
                this.Form.ItemClicked += new CooleComboBoxForm.ItemClickedEventHandler(Form_ItemClicked);
                this.Form.ComboBox = this;
                this.Form.Controller = this.Controller;
            }

            this.ArrowKeyOpensForm = true;
        }

     

        public delegate void FinishedEditEventHandler(object sender, CooleComboBoxFinishedEditEventArgs e);

        public event FinishedEditEventHandler FinishedEdit;

        public delegate void CooleComboBoxKeyUpEditHandler(object sender, CooleComboBoxKeyUpEditEventArgs e);

        public event CooleComboBoxKeyUpEditHandler KeyUpEdit;

        public event KeyEventHandler KeyDownArrowKey;

        public event DragEventHandler DragDropCooleCombobox;

        public event DragEventHandler DragOverCooleCombobox;

        public event DragEventHandler DragEnterCooleCombobox;

        public event EventHandler DragLeaveCooleCombobox;

        public event EventHandler ClickPictureBox;


        public event EventHandler TextBoxClick;


        public event EventHandler TabKeyPressed;



        /// <summary>
        /// Uses ',' as the delimiter for And logic and '|' for Or logic. The full string goes to
        /// InternalText and the display string goes to the text box. The flag keeps that assignment
        /// from running textBox1_TextChanged, which would otherwise clear the selection when the
        /// text has no comma.
        /// </summary>
        public void UpdateSelectionText()

        {
            char cDelimiter = ',';

            if (this.SelectionLogic == CooleComboBoxMultiSelectionLogic.Or)
            {
                cDelimiter = '|';
            }

            string strNew = Controller.GetDisplayString(Controller.SelectedItems, cDelimiter);

            string strDropDown = Controller.GetFullString(Controller.SelectedItems, cDelimiter);

            InternalText = strDropDown;

            DontProcessQuery = true;

            ComboBoxText = strNew;

            DontProcessQuery = false;

        }

        /// <summary>
        /// Passes the Ctrl and Shift state read at click time, so the controller can apply the
        /// click to the selection.
        /// </summary>
        void Form_ItemClicked(object sender, ItemClickedEventArgs e)
        {

            bool isCtrl = Control.ModifierKeys.HasFlag(Keys.Control);
            bool isShift = Control.ModifierKeys.HasFlag(Keys.Shift);

            Controller.OnItemClicked(e, isCtrl, isShift);

            // Focus returns to the text box so that typing, Enter and Escape keep working after a
            // mouse pick.
            textBox1.Focus();

            Controller.LastClickedItem = e.Item;

            if (Form != null)
                Form.SetSelectedTextBox(e.PictureRichTextBox);


        }

        /// <summary>
        /// These three forward to the pop-up and do nothing when there is no pop-up.
        /// </summary>
        public void AddOrRemoveSelectionItem(IComboBoxItem element)
        {
            if (Form != null)
                Form.AddOrRemoveSelectionItem(element);
        }

        public void AddSelectionItem(IComboBoxItem element)
        {
            if (Form != null)
                Form.AddSelectionItem(element);
        }

        public void RemoveSelectionItem(IComboBoxItem element)
        {
            if (Form != null)
                Form.RemoveSelectionItem(element);
        }

        private void AddItem(IComboBoxItem e)
        {
            Controller.AddItem(e);
        }

        public void AddItems(IEnumerable<IComboBoxItem> elements)
        {
            Controller.AddItems(elements);
        }


        public void AddItems(IComboBoxItemProvider provider)
        {
            AddItems(provider, true);
        }

        /// <summary>
        /// When bCalcNecessaryWidth is true, the pop-up recomputes its width from the new items.
        /// The one-argument overload always asks for this.
        /// </summary>
        public void AddItems(IComboBoxItemProvider provider, bool bCalcNecessaryWidth)
        {
            Controller.AddItems(provider);

            if (bCalcNecessaryWidth)
                CalculateNecessaryWidth();
        }

        public void SetScheduleSlots(IEnumerable<ScheduleSlot> slots)
        {
            Controller.SetScheduleSlots(slots);
        }

        public void InvalidateItems()
        {
            if (Form == null)
                return;

            Form.InvalidateItems();
        }

        public void CalculateNecessaryWidth()
        {
            Form.CalculateNecessaryWidth();
        }

        public void RemoveItem(IComboBoxItem e)
        {
            Controller.RemoveItem(e);
        }


        /// <summary>
        /// Empties both the controller's item list and the pop-up's contents; ClearSelection below
        /// does the same for the selection.
        /// </summary>
        public void Clear()
        {
            Controller.Items.Clear();
            Form.Clear();
        }

        public void ClearSelection()
        {
            Controller.ClearSelectedItems();
            Form.ClearSelection();
        }

        public int FindItem(IComboBoxItemProvider provider)
        {
            return Controller.FindItem(provider);
        }


        /// <summary>
        /// Resolves the string into items through the controller. If nothing matches, the selection
        /// is cleared and the raw string is used as both InternalText and the visible text. With
        /// bFilter true, that assignment runs the query; with bFilter false it does not.
        /// </summary>
        public void SetSelectedItems(string strElements, bool bFilter)
        {
            List<IComboBoxItem> items = Controller.GetItemsFromString(strElements);

            if (items.Count > 0)
            {
                SetSelectedItems(items, bFilter);

            }
            else
            {
                Controller.ClearSelectedItems();


                this.DontProcessQuery = !bFilter;

                this.InternalText = strElements;

                this.ComboBoxText = strElements;

                SetDefaultLabelVisibility();

                this.DontProcessQuery = false;
            }
        }

        /// <summary>
        /// Returns null when iIndex is at or past Count.
        /// </summary>
        public IComboBoxItem GetAt(int iIndex)
        {
            if (this.Count > iIndex)
            {
                return this.Controller.Items[iIndex];
            }

            return null;
        }


        /// <summary>
        /// Converts an untyped sequence to items through ComboBoxItemProviderFactory before
        /// selecting them.
        /// </summary>
        public void SetSelectedItems(System.Collections.IEnumerable elements, bool bFilter)
        {
            IComboBoxItemProvider provider = ComboBoxItemProviderFactory.CreateProvider(elements);

            SetSelectedItems(provider.Items, bFilter);
        }

        /// <summary>
        /// Replaces the selection and skips null entries. After UpdateSelectionText rewrites
        /// InternalText, the selection is re-read by parsing that string, so the controller's list
        /// matches what GetSelectedItems returns later.
        /// </summary>
        public void SetSelectedItems(IEnumerable<IComboBoxItem> elements, bool bFilter)
        {

            if (!bFilter)
                this.DontProcessQuery = true;

            Controller.ClearSelectedItems();

            foreach (IComboBoxItem element in elements)
            {
                if (element != null)
                {
                    Controller.AddSelectionItem(element);
                }
            }

            UpdateSelectionText();

            Controller.SelectedItems = GetSelectedItems();

            SetDefaultLabelVisibility();

            this.ValueValid = true;

            this.DontProcessQuery = false;
        }



        /// <summary>
        /// Selects one item and shows its Name in both texts. With bFilter true, the visible-text
        /// assignment runs textBox1_TextChanged, which queries the pop-up with that name.
        /// </summary>
        public void SetSelectedItem(IComboBoxItem element, bool bFilter)
        {
            if (!bFilter)
                this.DontProcessQuery = true;

            Controller.ClearSelectedItems();

            Controller.AddSelectionItem(element);

            this.InternalText = element.Name;

            this.ComboBoxText = element.Name;

            SetDefaultLabelVisibility();

            this.DontProcessQuery = false;
        }

        /// <summary>
        /// Moves from the first selected item by iStep positions in Controller.Items and does
        /// nothing when nothing is selected. For example, with 5 items and index 4 selected,
        /// Step(1) tests 5 &lt; 5 and stays put. If the selected item is not in Items, IndexOf
        /// gives -1, so Step(1) selects item 0.
        /// </summary>
        public void Step(int iStep)
        {
            int iCount = Controller.Items.Count;

            if (this.GetSelectedItems().Count > 0)
            {

                this.DontProcessQuery = true;




                IComboBoxItem items = this.GetSelectedItems()[0];


                int i = Controller.Items.IndexOf(items);



                if (((i + iStep) < Controller.Items.Count) && ((i + iStep) >= 0))
                {
                    this.SetSelectedItem(Controller.Items[i + iStep], false);
                }


                this.DontProcessQuery = false;

            }

        }

        /// <summary>
        /// Clamps the index into range. With 3 items, iSelect 7 becomes min(2, 7) = 2 and iSelect
        /// -4 becomes max(0, -4) = 0. An empty list returns without change.
        /// </summary>
        public void SetSelectedIndex(int iSelect)
        {
            int iCount = Controller.Items.Count;

            if (iCount == 0)
                return;

            int iIndex = Math.Min(iCount - 1, iSelect);

            iIndex = Math.Max(0, iIndex);

            IComboBoxItem items = Controller.Items[iIndex];

            if (items != null)
                this.SetSelectedItem(items, true);
        }


        /// <summary>
        /// Focus on the control is passed to the text box with all text selected, so typing
        /// replaces the current value.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            this.textBox1.Focus();

            this.textBox1.SelectAll();
        }

        /// <summary>
        /// The pop-up is a separate form, so it is closed whenever this control's visibility
        /// changes or its parent frame moves, resizes or closes.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            this.CloseUp();
            return;
        }

        public override void OnParentFrameMove(ParentFrameMoveEventArgs e)
        {
            base.OnParentFrameMove(e);

            this.CloseUp();
            return;
        }

        public override void OnParentFrameSize(ParentFrameSizeEventArgs e)
        {
            base.OnParentFrameSize(e);

            this.CloseUp();
            return;
        }

        public override void OnParentFrameClose(EventArgs e)
        {
            base.OnParentFrameClose(e);

            this.CloseUp();
            return;
        }

        /// <summary>
        /// Removes the message filter first and in every case, so a call with the pop-up already
        /// hidden or missing still unregisters it. When the pop-up is open, it is hidden, its
        /// picture text boxes are disposed, and focus returns to the text with all text selected.
        /// </summary>
        public void CloseUp()
        {
            Application.RemoveMessageFilter(this);

            if ((this.Form == null) || (!this.Form.Visible))
                return;

            this.Form.Hide();

            Form.DisposePictureTextBoxes();

            this.textBox1.Focus();
            this.textBox1.SelectAll();
        }



        /// <summary>
        /// Stores the allowed item types in the controller and subscribes it to entity
        /// notifications.
        /// </summary>
        public void SetVisibleTypes(List<Type> visibleTypes)
        {
            Controller.VisibleTypes = visibleTypes;
            Controller.SubscribeEntityNotifications();

        }

        public void SetVisibleType(Type visibleType)
        {
            List<Type> visibleList = new List<Type>();
            visibleList.Add(visibleType);
            SetVisibleTypes(visibleList);
        }

        public List<Type> GetVisibleTypes()
        {
            return Controller.VisibleTypes;
        }

        /// <summary>
        /// Re-parses InternalText on each call rather than reading the controller's list, so the
        /// result follows the last string written to InternalText.
        /// </summary>
        public List<IComboBoxItem> GetSelectedItems()
        {
            return Controller.GetSelectedItems(InternalText, null);
        }

        /// <summary>
        /// Retrieves only the SelectedItems that are related to the requestedType
        /// for example, a Teacher might have Groups and Subjects selected
        /// if you follow GetSelectedItems(typeof(Group)) the result will contain all groups
        /// that were selected
        /// </summary>
        public List<IComboBoxItem> GetSelectedItems(Type requestedType)
        {
            return Controller.GetSelectedItems(InternalText, requestedType );
        }


        /// <summary>
        /// Rewrites the visible text into the display form of the items parsed from InternalText,
        /// keeping the caret position, and returns early when nothing parses. It remembers whether
        /// the drop-down button had focus and restores that afterwards.
        /// </summary>
        private void AutoCorrect()
        {
            bool bActiveIsBtnDropDown = false;
            if (((ContainerControl)this.ActiveControl).ActiveControl == btnDropDown)
                bActiveIsBtnDropDown = true;

            string strContent = this.ComboBoxText;


            List<IComboBoxItem> elements = GetSelectedItems();

            if (elements.Count == 0)
                return;

            char cDelimiter = ',';
            if (this.SelectionLogic == CooleComboBoxMultiSelectionLogic.Or)
            {
                cDelimiter = '|';
            }
            string strNew = Controller.GetDisplayString(elements, cDelimiter);


            string strDropDown = Controller.GetFullString(elements, cDelimiter);

            // The assignment below is not wrapped in DontProcessQuery, so textBox1_TextChanged
            // runs for it.
            if (!strNew.Equals(strContent))
            {
                int iPosition = textBox1.SelectionStart;
                InternalText = strDropDown;

                
                ComboBoxText = strNew;

                MoveCursorTo(iPosition);
            }

            if (bActiveIsBtnDropDown)
            {
                btnDropDown.Focus();
            }
        }

        private void NextWithoutSearch()
        {
            
        }

        private void PreviousWithoutSearch()
        {
            
        }

        /// <summary>
        /// Only Up and Down count; Left and Right return false.
        /// </summary>
        protected bool IsArrowKey(Keys KeyCode)
        {
            if ((KeyCode == Keys.Down) || (KeyCode == Keys.Up))
            {
                return true;
            }

            return false;

        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+V with text on the clipboard is inserted here as plain text, so the rich text
            // box must not paste it as well.
            if (e.KeyData == (Keys.Control | Keys.V) && Clipboard.ContainsText())
            {
                // Handling the key here keeps the rich text box from pasting the clipboard
                // contents a second time, with formatting.
                ReplaceSelection(Clipboard.GetText());
                e.Handled = true;
                return;
            }

            if (this.Form == null)
                return;
            
            // PreviewKeyDown has already processed this Enter or Escape key.
            if (m_bKeyWasEscapeOrEnter)
                return;

            // Any other key opens a closed pop-up. Arrows open it only when ArrowKeyOpensForm is
            // true, and Tab, Delete, Backspace and Ctrl combinations never open it. For example,
            // with the pop-up closed and ArrowKeyOpensForm false, Down leaves it closed and the
            // branch below calls Step(1).
            bool popDropDown = !this.Form.Visible;
            if (IsArrowKey(e.KeyCode))
            {
                popDropDown = this.ArrowKeyOpensForm;
            }
            else if ((e.KeyCode == Keys.Tab || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.Control))
            {
                popDropDown = false;
            }

            if (popDropDown)
            {
                this.DropDown();
                textBox1.Focus();
            }

            // With the pop-up closed, arrows step the selection directly; with it open, they move
            // the highlight in the list.
            if (!this.Form.Visible)
            {
                if (e.KeyCode == Keys.Down)
                {
                    this.Step(1);
                }
                else if (e.KeyCode == Keys.Up)
                {
                    this.Step(-1);
                }
            }
            else
            {

                if (e.KeyCode == Keys.Down)
                {
                    this.Form.Next();
                }
                else if (e.KeyCode == Keys.Up)
                {
                    this.Form.Previous();
                }

            }

            // A comma switches Or logic to And and commits the highlighted item with AutoComplete.
            // The event is not marked handled, so the comma is still typed afterwards and starts
            // the next query segment.
            if (e.KeyCode == Keys.Oemcomma)
            {
                if (this.SelectionLogic == CooleComboBoxMultiSelectionLogic.Or)
                {
                    this.SelectionLogic = CooleComboBoxMultiSelectionLogic.And;
                }

                AutoComplete();
                return;
                
            }

            // Arrow keys are marked handled after KeyDownArrowKey is raised, so the rich text box
            // does not also move its caret.
            if (IsArrowKey(e.KeyCode))
            {
                if (KeyDownArrowKey != null)
                    this.KeyDownArrowKey(sender, e);

                e.Handled = true;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        private void textbox1_MouseWheel(object sender, MouseEventArgs e)
        {
            DoMouseWheel(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            DoMouseWheel(e);
        }

        /// <summary>
        /// Both the text box's and the control's wheel events end up here. A negative delta scrolls
        /// the open pop-up forward, after clamping the scrollbar value to Maximum. When the pop-up
        /// is closed, each notch steps the selection and commits it at once, so FinishedEdit fires
        /// for every notch.
        /// </summary>
        private void DoMouseWheel(MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                if (IsOpen)
                {
                    if (Form.vScrollBar1.Value + Form.vScrollBar1.SmallChange > Form.vScrollBar1.Maximum)
                    {
                        Form.vScrollBar1.Value = Form.vScrollBar1.Maximum;
                    }

                    Form.DoScroll(1);
                }
                else
                {
                    Step(1);
                    this.FinishEdit(false);
                }
            }
            else
            {
                if (IsOpen)
                {
                    if (Form.vScrollBar1.Value - Form.vScrollBar1.SmallChange < 0)
                    {
                        Form.vScrollBar1.Value = 0;
                    }

                    Form.DoScroll(-1);
                }
                else
                {
                    Step(-1);
                    this.FinishEdit(false);
                }
            }
        }

        private void textBox1_Click(object sender, EventArgs e)
        {
            if (this.TextBoxClick != null)
                this.TextBoxClick(sender, e);
        }

        /// <summary>
        /// With bEscape true, the visible text is rebuilt from the controller's selected names, the
        /// typed text is discarded, the pop-up closes, and focus moves to the parent without
        /// raising FinishedEdit. Otherwise, the selection is re-parsed from InternalText,
        /// FinishedEdit gets an array copy of it, the pop-up is disposed if requested, focus moves
        /// to the parent, and the icons are refreshed.
        /// </summary>
        public void FinishEdit( bool bEscape = false)
        {
            if (this.Form == null)
                return;

            if(bEscape == true)
            {
                this.ComboBoxText = GetSelectedItemsString();
                this.InternalText = ComboBoxText;

                this.CloseUp();

                if(this.Parent != null)
                   this.Parent.Focus();

                return;
            }

            Controller.SelectedItems = GetSelectedItems();

            if(FinishedEdit != null && SelectedItems != null)
            {
                CooleComboBoxFinishedEditEventArgs e = new CooleComboBoxFinishedEditEventArgs(SelectedItems.ToArray());
                this.FinishedEdit(this, e);
            }
            
            if(this.DisposeFormOnFinishEdit && this.Form != null)
            {
                this.Form.DisposePictureTextBoxes();
                this.Form.Close();

                this.Form = null;
            }



            if (this.Parent != null)
                this.Parent.Focus();

            SetDefaultLabelVisibility();
        }


        /// <summary>
        /// If the pop-up shows no results but the text is not blank, the typed text becomes
        /// InternalText, so free text passes through. Otherwise, the highlighted item is added to
        /// the selection, replacing it in Single mode, and the texts are rebuilt with the caret at
        /// the end. In Single mode with nothing highlighted, InternalText is emptied.
        /// </summary>
        private void AutoComplete()
        {
            if (this.Form.flowLayoutPanel1.Controls.Count == 0 &&
                !this.ComboBoxText.Trim().Equals(""))
            {
                InternalText = ComboBoxText;
                return;
            }

            IComboBoxItem comboBoxItem = this.Form.GetSelectedItem();

            if (comboBoxItem != null)
            {
                if(this.SelectionMode == CooleComboBoxSelectionModeEnum.Single)
                {
                    this.Controller.ClearSelectedItems();
                   
                }

                this.Controller.AddSelectionItem(comboBoxItem);

                UpdateSelectionText();

                MoveCursorToEnd();


            }
            else if (this.SelectionMode == CooleComboBoxSelectionModeEnum.Single)
            {
                this.InternalText = "";
            }


        }

        private void MoveCursorToEnd()
        {
            this.textBox1.SelectionStart = this.ComboBoxText.Length;
            this.textBox1.SelectionLength = 0;
        }

        private void MoveCursorTo(int Position)
        {
            this.textBox1.SelectionStart = Position;
            this.textBox1.SelectionLength = 0;
        }

        /// <summary>
        /// The spyglass is shown only when it is enabled and the text is empty.
        /// </summary>
        protected virtual bool IsSpyglassIconToShow()
        {
            if (this.PictureBoxSpyglassEnabled && this.ComboBoxText.Equals(""))
                return true;

            return false;
        }

        /// <summary>
        /// The cross is shown when it is enabled and at least MinSelectCountDisplayCross items are
        /// selected.
        /// </summary>
        protected virtual bool IsDeleteCrossIconToShow()
        {
            if (this.PictureBoxCrossEnabled && this.SelectionCount >= this.MinSelectCountDisplayCross)
                return true;

            return false;
        }

        /// <summary>
        /// Picks one of three states: empty text shows the spyglass and placeholder, enough
        /// selected items show the cross with its tooltip, and otherwise the icon is hidden. The
        /// text panel width is the container width minus Panel2MinSize, minus the icon width when
        /// an icon shows. For example, 196 - 25 - 31 = 140.
        /// </summary>
        protected virtual void SetDefaultLabelVisibility()
        {
            

                int iSplitterDistance = this.splitContainer1.Width - this.splitContainer1.Panel2MinSize;

            if (Globals.IsRightToLeft)
            {
                // In right-to-left layout, the starting distance is fixed at 22 instead of being
                // derived from the width.
                iSplitterDistance = 22; 
            }


            if (this.IsSpyglassIconToShow())
            {
                this.pictureBox1.Visible = true;
                this.defaultLabel.Visible = true;
                this.pictureBox1.Image = UntisFormsResource.ReadingGlass_16x16;
                this.pictureBox1.Cursor = Cursors.Arrow;
                this.toolTip1.Active = false;

                iSplitterDistance -= this.pictureBox1.Width;
            }
            else if (this.IsDeleteCrossIconToShow())
            {
                this.pictureBox1.Visible = true;
                this.defaultLabel.Visible = false;
                this.pictureBox1.Image = UntisFormsResource.DeleteCross_16x16;
                this.pictureBox1.Cursor = Cursors.Hand;
                this.toolTip1.Active = true;

                iSplitterDistance -= this.pictureBox1.Width;

            }
            else
            {
                if (!this.ComboBoxText.Equals(""))
                    this.defaultLabel.Visible = false;

                this.pictureBox1.Visible = false;
                this.btnDropDown.Width = 22;
            }

            // The splitter moves only for a positive result and never below Panel1MinSize.
            if (iSplitterDistance > 0)
                this.splitContainer1.SplitterDistance = Math.Max(splitContainer1.Panel1MinSize, iSplitterDistance);
        }

        /// <summary>
        /// This is the main query path for typed text, and it is skipped for code-set text or when
        /// there is no pop-up. Blank text clears the selection. Single mode strips leading and
        /// trailing commas, and every mode strips tabs. The caret position is saved first so that
        /// it can be restored after these rewrites.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (DontProcessQuery)
                return;

            if (this.Form == null)
                return;

            if (ComboBoxText.Trim().Equals(""))
            {
                this.Controller.ClearSelectedItems();
            }

            int iPosition = textBox1.SelectionStart;

            if (SelectionMode == CooleComboBoxSelectionModeEnum.Single)
            {
                ComboBoxText = ComboBoxText.Trim(',');
            }

            ComboBoxText = ComboBoxText.Trim('\t');


            // With a comma, only the text after the last comma is queried and the selected items
            // are excluded. For example, "Math, Eng" gives the substring ", Eng", then " Eng"
            // after Trim(','), and PerformQuery trims that to "Eng". Without a comma, the
            // selection is cleared and the whole text is queried with nothing excluded.
            if (ComboBoxText.Contains(","))
            {
                string strString = ComboBoxText;



                int iLastIndex = strString.LastIndexOf(",");

                string strQuery = strString.Substring(iLastIndex);

                strQuery = strQuery.Trim(',');


                PerformQuery(strQuery, this.GetSelectedItems());
            }
            else
            {
                this.Controller.ClearSelectedItems();
                PerformQuery(ComboBoxText, null);
            }

            if (this.AutoSelectBestMatch)
            {
                if (Form.flowLayoutPanel1.Controls.Count > 0)
                    Form.SelectFirstElement();
            }

            MoveCursorTo(iPosition);

            SetDefaultLabelVisibility();

            // Blank text also clears the highlight and the pop-up's selected text box, so a later
            // Enter does not pick a stale item.
            if (ComboBoxText.Trim().Equals(""))
            {
                if (this.Form.GetSelectedElement() != null)
                    this.Form.GetSelectedElement().RemoveHighLight();

                this.Form.SetSelectedTextBox(null);
            }

        }

        /// <summary>
        /// Runs before KeyDown for the same key. The flag is reset for every key, so only the
        /// KeyDown of an Enter or Escape processed here is skipped. IsInputKey keeps Tab from
        /// moving focus, and PressKeyTab then raises TabKeyPressed.
        /// </summary>
        private void textBox1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            m_bKeyWasEscapeOrEnter = false;

            if (e.KeyCode == Keys.Return)
            {
                PressKeyEnter();
                m_bKeyWasEscapeOrEnter = true;
                return;
            }

            if (e.KeyCode == Keys.Tab)
            {
                e.IsInputKey = true;
                PressKeyTab();
                return;
            }

            if (e.KeyCode == Keys.Escape)
            {
                PressKeyEscape();
                m_bKeyWasEscapeOrEnter = true;
                return;
            }
        }

        /// <summary>
        /// Enter and Tab share this path. AutoComplete runs before CloseUp because it reads the
        /// pop-up's results and highlight. FinishEdit then raises FinishedEdit, and focus passes to
        /// the parent and back to the text box.
        /// </summary>
        protected void ProcessFinishKey()
        {
            if (this.Form == null)
                return;

            // In Single mode with the pop-up closed, text rewrites during the commit do not start
            // a query.
            if (SelectionMode == CooleComboBoxSelectionModeEnum.Single &&
                !Form.Visible)
            {
                DontProcessQuery = true;
            }

            AutoComplete();
            CloseUp();

            FinishEdit(false);

            if (this.Parent != null)
                this.Parent.Focus();

            textBox1.Focus();

            this.DontProcessQuery = false;
        }

        public void PressKeyEnter()
        {
            ProcessFinishKey();
        }

        public void PressKeyTab()
        {
            ProcessFinishKey();

            if (TabKeyPressed != null)
                this.TabKeyPressed(this, null);
        }

        /// <summary>
        /// In both Single and Multiple modes, the value is marked invalid, the pop-up closes and
        /// FinishEdit(true) restores the text from the selected items. Multiple mode always
        /// suppresses queries while this happens. Any other mode only resets the flag.
        /// </summary>
        public void PressKeyEscape()
        {
            if (this.Form == null)
                return;

            if (!Form.Visible && SelectionMode == CooleComboBoxSelectionModeEnum.Single)
                DontProcessQuery = true;

            if (SelectionMode == CooleComboBoxSelectionModeEnum.Single)
            {
                ValueValid = false;
                CloseUp();
                FinishEdit(true);
            }
            else if (SelectionMode == CooleComboBoxSelectionModeEnum.Multiple)
            {
                DontProcessQuery = true;
                ValueValid = false;
                CloseUp();
                FinishEdit(true);
            }
            DontProcessQuery = false;
        }

        private void textBox1_DragDrop(object sender, DragEventArgs e)
        {
            this.OnJalleRiaDragDrop(sender, e);
        }

        private void textBox1_DragEnter(object sender, DragEventArgs e)
        {
            this.OnJalleRiaDragEnter(sender, e);
        }

        private void textBox1_DragOver(object sender, DragEventArgs e)
        {
            this.OnJalleRiaDragOver(sender, e);
        }

        private void textBox1_DragLeave(object sender, EventArgs e)
        {
            this.OnJalleRiaDragLeave(sender, e);
        }

        /// <summary>
        /// These re-raise drag events from the text box and from the control itself through the
        /// public CooleCombobox events, passing on the original sender.
        /// </summary>
        void OnJalleRiaDragDrop(object sender, DragEventArgs e)
        {
            if (this.DragDropCooleCombobox != null)
                this.DragDropCooleCombobox(sender, e);
        }

        void OnJalleRiaDragEnter(object sender, DragEventArgs e)
        {
            if (this.DragEnterCooleCombobox != null)
                this.DragEnterCooleCombobox(sender, e);
        }

        void OnJalleRiaDragOver(object sender, DragEventArgs e)
        {
            if (this.DragOverCooleCombobox != null)
                this.DragOverCooleCombobox(sender, e);
        }

        void OnJalleRiaDragLeave(object sender, EventArgs e)
        {
            if (this.DragLeaveCooleCombobox != null)
                this.DragLeaveCooleCombobox(sender, e);
        }

        /// <summary>
        /// Toggles the pop-up. It clears the pop-up's selected text box first and moves focus to
        /// the button.
        /// </summary>
        private void btnDropDown_Click(object sender, EventArgs e)
        {
            if (this.Form == null)
                return;

            this.Form.SetSelectedTextBox(null);

            this.btnDropDown.Focus();

            if (!this.Form.Visible)
            {
                this.DropDown();
            }
            else
            {
                this.CloseUp();
            }
        }

        /// <summary>
        /// The current width is passed to the pop-up on every call. Only a hidden pop-up is shown,
        /// so the message filter is added once per opening and CloseUp removes it.
        /// </summary>
        public void DropDown()
        {
            if (this.Form == null)
                return;

            this.Form.iComboBoxWidth = this.Width;


            if (!this.Form.Visible)
            {
                textBox1.Focus();

                Form.ShowLazy(this);

                Application.AddMessageFilter(this);

                defaultLabel.Visible = false;
            }
        }


        /// <summary>
        /// Spaces are trimmed before the controller filters its items against the pattern. The
        /// pop-up is refreshed only when it is visible.
        /// </summary>
        public void PerformQuery(string strQuery, List<IComboBoxItem> excluded)
        {
            strQuery = strQuery.Trim(' ');
            Controller.QueryPattern(strQuery, excluded);

            
            if (this.Form != null && this.Form.Visible)
                Form.RefreshForm();
        }

        public void SetPosition(int iX, int iY)
        {
            this.Location = new Point(iX, iY);
        }

        /// <summary>
        /// Clicking the placeholder hides it, switches the icon to the delete cross with its
        /// tooltip, and focuses the text box.
        /// </summary>
        private void defaultLabel_Click(object sender, EventArgs e)
        {
            defaultLabel.Visible = false;

            this.pictureBox1.Image = UntisFormsResource.DeleteCross_16x16;
            this.pictureBox1.Cursor = Cursors.Hand;
            toolTip1.Active = true;

            this.textBox1.Focus();

        }

        /// <summary>
        /// In Multiple mode, Ctrl+A selects every item and updates both texts and the pop-up.
        /// </summary>
        private void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.SelectionMode == CooleComboBoxSelectionModeEnum.Multiple &&
                e.KeyData == (Keys.Control | Keys.A))
            {
                Controller.ClearSelectedItems();
                Controller.AddSelectionItems(Controller.Items);
                
                UpdateSelectionText();
                if (Form != null)
                    Form.RefreshForm();
                textBox1.Focus();
                e.Handled = true;
                return;
            }

            // KeyDown already inserted the clipboard text, so this key-up is swallowed and
            // KeyUpEdit is not raised for it.
            if (e.KeyData.Equals(Keys.Control | Keys.V))
            {
                if (Clipboard.ContainsText())
                {
                    e.Handled = true;
                    return;
                }
            }

            // Every other key-up reports the key and the current text to KeyUpEdit listeners.
            if(this.KeyUpEdit != null)
            {
                this.KeyUpEdit(this,
                    new CooleComboBoxKeyUpEditEventArgs(e.KeyCode, this.textBox1.Text));

            }
        }

        /// <summary>
        /// Replaces the current selection with newText and leaves no text selected. KeyDown uses
        /// this to paste clipboard text as plain text.
        /// </summary>
        void ReplaceSelection(string newText)
        {
            textBox1.SelectedText = newText;

            textBox1.SelectionStart = textBox1.SelectionStart + newText.Length;
            textBox1.SelectionLength = 0;
        }

        /// <summary>
        /// ClickPictureBox is raised before the icon state changes. With the spyglass enabled and
        /// the placeholder hidden, the click clears the text, which also clears the selection
        /// through textBox1_TextChanged, and shows the spyglass. With the cross enabled and the
        /// placeholder showing, it hides the placeholder and shows the cross.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (this.ClickPictureBox != null)
                this.ClickPictureBox(sender, e);

            if (!defaultLabel.Visible && this.PictureBoxSpyglassEnabled)
            {
                textBox1.Clear();
                defaultLabel.Visible = true;
                this.pictureBox1.Image = UntisFormsResource.ReadingGlass_16x16;
                this.pictureBox1.Cursor = Cursors.Arrow;
                this.toolTip1.Active = false;

            }
            else if (defaultLabel.Visible && this.PictureBoxCrossEnabled)
            {
                defaultLabel.Visible = false;
                this.pictureBox1.Image = UntisFormsResource.DeleteCross_16x16;
                this.pictureBox1.Cursor = Cursors.Hand;
                textBox1.Focus();

                this.toolTip1.Active = true;
            }

            textBox1.Focus();
        }

        /// <summary>
        /// Takes screen coordinates. A point outside the control is Nowhere, and a point within the
        /// rightmost btnDropDown.Width client pixels is the button. For example, with width 200 and
        /// a 25-pixel button, client x of 175 or more counts as DropDownButton.
        /// </summary>
        public CooleComboBoxHitTestInfo HitTest(int x, int y)
        {
            Point p = new Point(x, y);

            Rectangle rect = new Rectangle(new Point(0, 0), Size);

            if (!RectangleToScreen(rect).Contains(p))
                return new CooleComboBoxHitTestInfo(CooleComboBoxHitTestEnum.Nowhere);

            if (this.PointToClient(new System.Drawing.Point(x, y)).X >= (this.Width - btnDropDown.Width))
                return new CooleComboBoxHitTestInfo(CooleComboBoxHitTestEnum.DropDownButton);
            else
                return new CooleComboBoxHitTestInfo(CooleComboBoxHitTestEnum.TextBox);
        }



        /// <summary>
        /// Tests the point against the pop-up's location and size, with both edges inclusive.
        /// </summary>
        private bool MouseHitComboBoxForm(int x, int y)
        {
            if (this.Form == null)
                return false;

            if (x < this.Form.Location.X)
                return false;

            if (x > (this.Form.Location.X + this.Form.Width))
                return false;

            if (y < this.Form.Location.Y)
                return false;

            if (y > (this.Form.Location.Y + this.Form.Height))
                return false;

            return true;

        }

        /// <summary>
        /// Treats the control as lying directly above the pop-up with the same left edge. For
        /// example, with the pop-up at (100, 300) and a 200 by 26 control, x must be from 100 to
        /// 300 and y from 274 to 300.
        /// </summary>
        private bool MouseHitComboBox(int x, int y)
        {
            if (this.Form == null)
                return false;

            int iLeft = this.Form.Location.X;
            int iTop = this.Form.Location.Y - this.Height;


            if (x < iLeft)
                return false;

            if (x > (iLeft + this.Width))
                return false;

            if (y < iTop || y > iTop + this.Height)
                return false;
            return true;

        }

        public UITypeEditorEditStyle C1EditorGetStyle()
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Enter, Tab, Left and Right end grid editing. Up and Down return false, so they stay in
        /// the combo box for stepping and list navigation.
        /// </summary>
        public bool C1EditorKeyDownFinishEdit(KeyEventArgs e)
        {



            if (e.KeyCode == Keys.Return)
            {
                return true;
            }
            if (e.KeyCode == Keys.Return)
            {
                return true;
            }
            if (e.KeyCode == Keys.Tab)
            {
                return true;
            }
            if (e.KeyCode == Keys.Left)
            {
                // Commit the value if the arrow key is the left arrow
                return true;
            }
            if (e.KeyCode == Keys.Right)
            {
                // Commit the value if the arrow key is the right arrow
                return true;
            }
            return false;
        }

        /// <summary>
        /// The passed value is ignored. The selection and text are cleared with queries suppressed,
        /// so the editor starts empty without filtering.
        /// </summary>
        public void C1EditorInitialize(object value, System.Collections.IDictionary editorAttributes)
        {
            this.DontProcessQuery = true;

            Controller.ClearSelectedItems();

            this.ComboBoxText = "";

            this.DontProcessQuery = false;



        }

        /// <summary>
        /// Except with long-name display, the value returned to the grid comes from InternalText
        /// through the controller, not from the visible text.
        /// </summary>
        public object C1EditorGetValue()
        {
            // Long-name display returns the visible text as it is; any other option has the
            // controller format InternalText.
            if (this.DisplayNameOption != CooleComboBoxDisplayNameEnum.LongName)
                return GetReturnText();
            else
                return this.ComboBoxText;
        }

        /// <summary>
        /// Joins the selected names with ", ", so Math and Eng give "Math, Eng". When the list is
        /// null, InternalText is returned instead.
        /// </summary>
        private string GetSelectedItemsString()
        {

            if (this.SelectedItems == null)
                return this.InternalText;


            StringBuilder strBuilder = new StringBuilder();

            int iIndex = 0;
            foreach (IComboBoxItem selected in this.SelectedItems)
            {
                 
                if (iIndex > 0)
                {
                    
                    strBuilder.Append(", ");
                }


                strBuilder.Append(selected.Name);
                
                iIndex++;
                
            }

            return strBuilder.ToString();
            

        }

        protected string GetReturnText()
        {

            return Controller.GetOutputString(InternalText);

        }

        public bool C1EditorValueIsValid()
        {
            return true;

        }

        /// <summary>
        /// Keeps the pop-up's width in step with the control.
        /// </summary>
        private void CooleComboBox_SizeChanged(object sender, EventArgs e)
        {
            if (this.Form == null)
                return;

            Form.iComboBoxWidth = this.Width;
        }

        /// <summary>
        /// Moves focus from the text box to the drop-down button.
        /// </summary>
        public void PrepareToLooseFocus()
        {
            this.btnDropDown.Focus();
        }

        /// <summary>
        /// The pop-up is closed only on an explicit dispose with components present. The controller
        /// is disposed on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

                if (Form != null)
                    this.Form.Close();
            }
            Controller.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// A bordered panel fills the control and holds splitContainer1, whose fixed right panel
        /// holds the icon and drop-down button in splitContainer2. The left panel stacks the
        /// placeholder label over the text box, both filling the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBox1 = new System.Windows.Forms.RichTextBox();
            this.btnDropDown = new C1.Win.C1Input.C1Button();
            this.defaultLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.AllowDrop = true;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(136, 22);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "";
            this.textBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox1_DragDrop);
            this.textBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox1_DragEnter);
            this.textBox1.DragLeave += new System.EventHandler(this.textBox1_DragLeave);
            this.textBox1.DragOver += new System.Windows.Forms.DragEventHandler(this.textBox1_DragOver);
            this.textBox1.Click += new System.EventHandler(this.textBox1_Click);
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
            this.textBox1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.textbox1_MouseWheel);
            this.textBox1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox1_PreviewKeyDown);
            // 
            // btnDropDown
            // 
            this.btnDropDown.AllowDrop = true;
            this.btnDropDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDropDown.Image = UntisFormsResource.arrowDown;
            this.btnDropDown.Location = new System.Drawing.Point(0, 0);
            this.btnDropDown.Name = "btnDropDown";
            this.btnDropDown.Size = new System.Drawing.Size(25, 22);
            this.btnDropDown.TabIndex = 1;
            this.btnDropDown.UseVisualStyleBackColor = true;
            this.btnDropDown.VisualStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.btnDropDown.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2010Blue;
            this.btnDropDown.Click += new System.EventHandler(this.btnDropDown_Click);
            // 
            // defaultLabel
            // 
            this.defaultLabel.AllowDrop = true;
            this.defaultLabel.BackColor = System.Drawing.Color.White;
            this.defaultLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defaultLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultLabel.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.defaultLabel.Location = new System.Drawing.Point(0, 0);
            this.defaultLabel.Name = "defaultLabel";
            this.defaultLabel.Size = new System.Drawing.Size(136, 22);
            this.defaultLabel.TabIndex = 1;
            this.defaultLabel.Text = "Suche";
            this.defaultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.defaultLabel.Click += new System.EventHandler(this.defaultLabel_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitContainer2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(-4, 0);
            this.panel2.MaximumSize = new System.Drawing.Size(60, 0);
            this.panel2.MinimumSize = new System.Drawing.Size(23, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(60, 22);
            this.panel2.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.pictureBox1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btnDropDown);
            this.splitContainer2.Size = new System.Drawing.Size(60, 22);
            this.splitContainer2.SplitterDistance = 31;
            this.splitContainer2.TabIndex = 3;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = UntisFormsResource.ReadingGlass_16x16;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(31, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel1.Controls.Add(this.defaultLabel);
            this.splitContainer1.Panel1.Controls.Add(this.textBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(196, 22);
            this.splitContainer1.SplitterDistance = 136;
            this.splitContainer1.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Controls.Add(this.splitContainer1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(200, 26);
            this.panel4.TabIndex = 3;
            // 
            // CooleComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel4);
            this.Name = "CooleComboBox";
            this.Size = new System.Drawing.Size(200, 26);
            this.SizeChanged += new System.EventHandler(this.CooleComboBox_SizeChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnJalleRiaDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnJalleRiaDragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.OnJalleRiaDragOver);
            this.DragLeave += new System.EventHandler(this.OnJalleRiaDragLeave);
            this.panel2.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
