/*
 * Implements a type-ahead picker: a text box, a drop-down button and an icon, with the list of
 * items held in a separate borderless JalleRiaForm that this control creates, fills and shows
 * below itself. Typing fires TextChanged, which searches the popup for the text after the last
 * comma. Clicks, keys and the mouse wheel then move or change the popup's selection, and
 * UpdateTextBox, AutoComplete or AutoMultiComplete write that selection back as text. FinishEdit
 * copies the selection into ChosenElements and raises FinishedEdit. Many methods set the shared
 * AbortSearch flag around their own text writes so that these writes do not start a new search.
 * While the popup is open the control is an application message filter that closes it on outside
 * clicks, and entity notifications keep the item list in step with created and deleted entities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Fenmelor.Lingua;
using Fenmelor.Forms.Controls.ComboBox;
using Fenmelor.Notification;
using Fenmelor.DataModel;





namespace Fenmelor.Forms.Controls
{
	/// <summary>
	/// Search-as-you-type dropdown whose popup list lives in a separate borderless JalleRiaForm.
	/// While the popup is open, the control is registered as an application message filter so it
	/// can close the popup on a click anywhere else.
	/// </summary>
	public class JalleRia : UntisUserControl, IMessageFilter
	{

		/// <summary>
		/// Runs for every message in the application's queue while registered: OpenComboBox adds
		/// the filter and CloseComboBox removes it. It returns false on every path, so the click
		/// still reaches its target. The filter only watches for presses that land outside both the
		/// popup and this control, and then closes the popup and finishes the edit.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			// The first three are button presses in a window's client area; the last three are
			// presses in a non-client area such as a title bar or border.
			const int WM_LBUTTONDOWN = 0x201;
			const int WM_RBUTTONDOWN = 0x204;
			const int WM_MBUTTONDOWN = 0x207;

			const int WM_NCLBUTTONDOWN = 0xA1;
			const int WM_NCRBUTTONDOWN = 0xA4;
			const int WM_NCMBUTTONDOWN = 0xa7;

			if (Form == null || !Form.Visible)
			{
				// when the form isn't visible, we don't need to monitor mouse input
				return false;
			}

			short xCursor;
			short yCursor;
			Point point;
			Rectangle formClientRectangle;
			Rectangle comboBoxClientRectangle;

			switch (m.Msg)
			{
			case WM_LBUTTONDOWN :
			case WM_RBUTTONDOWN :
			case WM_MBUTTONDOWN :
			case WM_NCLBUTTONDOWN :
			case WM_NCRBUTTONDOWN :
			case WM_NCMBUTTONDOWN :
				// LParam packs the point as two 16-bit words. Casting through long and then int
				// keeps the low 32 bits, which also works in a 64-bit process.
				int cursorX = (int)(long) m.LParam;
				// the low order word is the x value
				xCursor = (short)(cursorX & 0xffff);
				// the high order word is the y value
				yCursor = (short)(cursorX >> 16 & 0xffff);

				// is the mouse within our form?
				point = new Point(xCursor,yCursor);
				// The coordinates are relative to the window that received the message (m.HWnd),
				// so they are re-expressed in the popup's client coordinates before the test
				// against ClientRectangle.
				MapWindowPoints(m.HWnd, this.Form.Handle, ref point, 1);
				formClientRectangle = this.Form.ClientRectangle;

				if (!formClientRectangle.Contains(point))
				{
					// it's not us
					// is the mouse within our control?
					point = new Point(xCursor, yCursor);
					// The original coordinates are mapped a second time, now into this control, so
					// that clicks on the text box, icon or drop-down button leave the popup open.
					MapWindowPoints(m.HWnd, this.Handle, ref point, 1);
					comboBoxClientRectangle = this.ClientRectangle;

					if (!comboBoxClientRectangle.Contains(point))
					{
						// The visible text becomes InternalText before the popup closes.
						// FinishEdit(false) then copies the popup's selection into ChosenElements
						// and raises FinishedEdit.
						InternalText = ComboBoxText;
						CloseComboBox();
						FinishEdit(false);
					}
				}
				break;

			default :
				break;
			}


			return false;

		}

		/// <summary>
		/// MapWindowPoints for a single point (cPoints = 1): maps it from one window's client area to
		/// the other's.
		/// </summary>
		public static int MapWindowPoints(IntPtr hWndFrom, IntPtr hWndTo, ref Point pt, int cPoints)
		{
			// Goes through screen coordinates: the source control turns the client point into a
			// screen point, and the target control turns it back into its own client coordinates.
			// Both handles are resolved with Control.FromChildHandle, so both must belong to
			// controls of this process.
			pt = Control.FromChildHandle(hWndTo).PointToClient(Control.FromChildHandle(hWndFrom).PointToScreen(pt));
			return 0;
		}

		/// <summary>
		/// Guard read by textBox1_TextChanged. While it is true, writes to ComboBoxText do not
		/// start a search or reset the popup's selection. It is a plain flag, not a counter, so a
		/// nested method that resets it to false also ends the suppression for its caller.
		/// </summary>
		private bool AbortSearch { get; set; }
		public bool ArrowKeyOpensForm { get; set; }
		/// <summary>
		/// The popup. FinishEdit sets this to null when DisposeFormOnFinishEdit is true, and Init
		/// builds a new one. Many members use it without a null check.
		/// </summary>
		public JalleRiaForm Form { get; set; }

		/// <summary>
		/// Forwards to the popup, so reading or writing it while Form is null throws a
		/// NullReferenceException.
		/// </summary>
		public bool OnlyOneElementPerType
		{
			get {
				return Form.OnlyOneElementPerType;
			}
			set {
				Form.OnlyOneElementPerType = value;
			}
		}


		public SelectionMode SelectionMode { get; set; }

		public delegate void FinishedEditEventHandler(object sender, CooleComboBoxFinishedEditEventArgs e);
		/// <summary>
		/// Reads true when either icon is enabled; writing sets both icons to the same value.
		/// </summary>
		public bool PictureBoxEnabled {
			get {
				return this.PictureBoxSpyglassEnabled || this.PictureBoxCrossEnabled;
			}
			set {
				this.PictureBoxSpyglassEnabled = value;
				this.PictureBoxCrossEnabled = value;
			}
		}
		public bool PictureBoxSpyglassEnabled { get; set; }
		public bool PictureBoxCrossEnabled { get; set; }

		/// <summary>
		/// Lowest SelectionCount at which IsDeleteCrossIconToShow allows the cross icon. The
		/// constructor sets 1, so one chosen element is enough.
		/// </summary>
		public int MinSelectCountDisplayCross { get; set; }
		public bool IsOpen
		{
			get
			{
				if (Form == null) 
				{
					return false;
				}

				return Form.Visible;
			}
		}
		/// <summary>
		/// PressKeyEscape sets this to false and SetSelectedElements sets it back to true.
		/// </summary>
		protected bool ValueValid { get; set; }

		/// <summary>
		/// Set by SetSelectedElements to the same list object as ChosenElements. A later FinishEdit
		/// assigns a new list to ChosenElements, so this keeps the earlier one.
		/// </summary>
		protected List<IComboBoxItem> InitialChosenElements { get; set; }
		public bool DisposeFormOnFinishEdit { get; set; }

		/// <summary>
		/// Master list of every item ever added. Init uses it to refill a rebuilt popup,
		/// GetReturnText uses it for name lookups, and OnEntityChanged adds to it and removes from
		/// it.
		/// </summary>
		protected List<IComboBoxItem> OriginalElements { get; set; }
		/// <summary>
		/// Entity types this control receives notifications for. SetVisibleTypes stores the same
		/// list object here and in Form.VisibleTypes.
		/// </summary>
		protected List<Type> VisibleTypes { get; set; }

		/// <summary>
		/// Origin types of all items added so far. OnEntityChanged adds a new entity to the popup
		/// only if its type is already listed here.
		/// </summary>
		protected List<Type> CurrentTypes { get; set; }
		/// <summary>
		/// Copy of the selection taken by FinishEdit or SetSelectedElements, not the live popup
		/// selection, which GetChosenElements returns. It is null until one of them runs, or after
		/// SetSelectedElements(string) matched nothing.
		/// </summary>
		protected List<IComboBoxItem> ChosenElements { get; set; }

		/// <summary>
		/// Number of items in the popup's Entries map; 0 when there is no popup.
		/// </summary>
		public int Count {
			get 
			{
				if (Form == null)
				{
					return 0;
				}

				return Form.Entries.Count;
			}
		}
		/// <summary>
		/// Counts the ChosenElements snapshot, so it changes only when FinishEdit or a SetSelected
		/// method runs, not on every click.
		/// </summary>
		public int SelectionCount
		{
			get
			{
				if (ChosenElements == null) 
				{
					return 0;
				}

				return ChosenElements.Count;
			}
		}

		/// <summary>
		/// Returns only the visible text. InternalText holds the parallel form with names and tabs.
		/// </summary>
		public override string Text
		{
			get { return ComboBoxText; }
		}

		/// <summary>
		/// Machine-readable twin of the visible text. UpdateTextBox writes one Name, tab, LongName
		/// pair per selected item, joined by ", " (for example "Ma\tMathematics, En\tEnglish").
		/// GetReturnText reads the part before each tab back as a Name.
		/// </summary>
		public string InternalText { get; set; }

		public string ComboBoxText
		{
			get
			{
				return textBox1.Text;
			}
			set
			{
				textBox1.Text = value;
			}
		}
		/// <summary>
		/// Tracks whether OnEntityChanged is registered for the types in VisibleTypes, so
		/// SetVisibleTypes unsubscribes before it subscribes the new list.
		/// </summary>
		protected bool EntityNotificationsSubscribed { get; set; }
		public DisplayNameOptions DisplayNameOption { get; set; }
		/// <summary>
		/// When true, GetReturnText returns each item's display name instead of its Name.
		/// </summary>
		public bool ReturnDisplayNameForGrid { get; set; }

		/// <summary>
		/// Wraps the single provider into an array for the main constructor.
		/// </summary>
		public JalleRia(IComboBoxItemProvider itemProvider)
			: this(
				new IComboBoxItemProvider[] {itemProvider}) 
		{
		}

		public JalleRia()
			: this(new IComboBoxItemProvider[] { }) 
		{
		}

		List<Control> _parentChain = new List<Control>();
		/// <summary>
		/// Order matters here. Init needs defaultLabel from InitializeComponent and must create
		/// Form before OnlyOneElementPerType, which forwards to it, is set. OriginalElements and
		/// CurrentTypes must both exist before AddElements runs for the providers.
		/// </summary>
		public JalleRia(IComboBoxItemProvider[] itemProvider)
		{
			if (Globals.IsRightToLeft) {
				this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			}

			InitializeComponent();

			// VisibleTypes and OriginalElements are still null at this point, so Init skips the
			// refill and passes null to SetVisibleTypes, which subscribes nothing. The real type
			// list is set further down.
			Init();

			this.PictureBoxEnabled = true;
			this.EntityNotificationsSubscribed = false;

			this.SelectionMode = SelectionMode.MULTISELECT;
			defaultLabel.Text = LingNet.Instance.Txt(8054);
			toolTip1.SetToolTip(pictureBox1, LingNet.Instance.Txt(218081, 2));
			// The tooltip stays inactive until SetDefaultLabelVisibility shows the cross icon.
			this.toolTip1.Active = false;
			AbortSearch = false;

			ValueValid = true;

			splitContainer1.Panel1MinSize = 0;
			splitContainer1.SplitterWidth = 1;

			MinSelectCountDisplayCross = 1;

			_fixedContent = "";


			InternalText = "";
			m_bKeyWasEscapeOrEnter = false;


			OnlyOneElementPerType = false;

			// Fourteen entity types are watched by default. SetVisibleTypes subscribes
			// OnEntityChanged for each one, so new and deleted entities of these types reach the
			// list.
			this.VisibleTypes = new List<Type>();
			this.VisibleTypes.Add(typeof(ITeacher));
			this.VisibleTypes.Add(typeof(IClass));
			this.VisibleTypes.Add(typeof(ISubject));
			this.VisibleTypes.Add(typeof(IRoom));
			this.VisibleTypes.Add(typeof(IRoomGroup));
			this.VisibleTypes.Add(typeof(IStudent));
			this.VisibleTypes.Add(typeof(ICorridor));
			this.VisibleTypes.Add(typeof(IDepartment));
			this.VisibleTypes.Add(typeof(ILessonTimeScheme));
			this.VisibleTypes.Add(typeof(ILessonSequence));
			this.VisibleTypes.Add(typeof(IAbsenceReason));
			this.VisibleTypes.Add(typeof(IDescription));
			this.VisibleTypes.Add(typeof(IReductionReason));
			this.VisibleTypes.Add(typeof(IExternElement));

			SetVisibleTypes(this.VisibleTypes);

			this.CurrentTypes = new List<Type>();
			this.DisposeFormOnFinishEdit = false;
			this.ReturnDisplayNameForGrid = false;
			this.DisplayNameOption = DisplayNameOptions.ShortName;

			this.OriginalElements = new List<IComboBoxItem>();
			// Each provider's items go into the popup. An item already in OriginalElements is not
			// recorded there a second time.
			foreach (IComboBoxItemProvider provider in itemProvider) {
				AddElements(provider.Items);
			}


		}

		/// <summary>
		/// Builds the popup only when Form is null, wires its click events back to this control and
		/// refills it from OriginalElements. Calling it again after FinishEdit disposed the popup
		/// therefore restores the same items and visible types.
		/// </summary>
		public void Init()
		{
			if (Form == null)
			{
				Form = new JalleRiaForm();
				Form.defaultLabel = defaultLabel;
				Form.FormBorderStyle = FormBorderStyle.None;

				Form.ItemClicked += new JalleRiaForm.ItemClickedEventHandler(Form_ItemClicked);
				Form.ItemDoubleClicked += new JalleRiaForm.ItemDoubleClickedEventHandler(Form_ItemDoubleClicked);

				Form.ComboBox = this;

				if (this.OriginalElements != null) {
					// Iterates over a copy, because AddElements may add to OriginalElements, and a
					// List must not change while it is being enumerated.
					IEnumerable<IComboBoxItem> tmpElements = this.OriginalElements.ToList();
					this.AddElements(tmpElements);
				}

				this.SetVisibleTypes(this.VisibleTypes);

			}

			// Reset to true on every call, even when the popup already existed.
			ArrowKeyOpensForm = true;
		}

		/// <summary>
		/// Fires when edit has been finished.
		/// </summary>
		public event FinishedEditEventHandler FinishedEdit;

		public event KeyEventHandler KeyDownArrowKey;
		public event DragEventHandler DragDropCooleCombobox;
		public event DragEventHandler DragOverCooleCombobox;
		public event DragEventHandler DragEnterCooleCombobox;
		public event EventHandler DragLeaveCooleCombobox;
		public event EventHandler ClickPictureBox;
		public event EventHandler TextBoxClick;


		/// <summary>
		/// A double-click first completes the last comma-separated part, then rewrites the text
		/// from the chosen elements, and only then closes and finishes.
		/// </summary>
		private void Form_ItemDoubleClicked(object sender, ItemDoubleClickedEventArgs e)
		{
			AutoComplete();
			AutoCorrect();
			CloseComboBox();
			FinishEdit();
		}

		/// <summary>
		/// Picks the text shown for an item from DisplayNameOption. Example: Name "Ma" and LongName
		/// "Mathematics" give "Ma", "Mathematics" or "Ma/Mathematics"; with LongName "" the
		/// LongName option falls back to "Ma". FindElement compares against this same text.
		/// </summary>
		public string GetDisplayName(IComboBoxItem e) 
		{
			if (this.DisplayNameOption == DisplayNameOptions.ShortName) 
			{
				return e.Name;
			}
			else if (this.DisplayNameOption == DisplayNameOptions.LongName) 
			{
				if (e.LongName == "") 
				{
					return e.Name;
				}

				return e.LongName;
			}
			else 
			{
				return e.Name + "/" + e.LongName;
			}
		}
		/// <summary>
		/// Rebuilds both text forms from the popup's SelectionEntries, in their stored order.
		/// </summary>
		private void UpdateTextBox()
		{
			string text = "";
			string internalText = "";
			int nSelectedItemFound = 0;

			foreach (IComboBoxItem item in Form.SelectionEntries)
			{
				// Selected items that are no longer in Entries are skipped, so the separator count
				// follows only the items actually written.
				if (Form.Entries.Keys.Contains(item))
				{
					// add separator if not first element
					if (nSelectedItemFound > 0)
					{
						text += ", ";
						internalText += ", ";
					}

					text += GetDisplayName(item);
					internalText += item.Name + "\t" + item.LongName;
					nSelectedItemFound++;
				}
			}

			// In multi-select mode the text frozen when a comma was typed comes first. Example:
			// _fixedContent "Ma, En" plus selected "Ph" gives "Ma, En, Ph".
			if (SelectionMode == SelectionMode.MULTISELECT && _fixedContent.Length > 0)
			{
				text = String.Format("{0}, {1}", _fixedContent, text);
			}
				

			InternalText = internalText;
			// Assigning ComboBoxText fires TextChanged, so callers set AbortSearch beforehand when
			// the search must not run again.
			ComboBoxText = text;
		}

		/// <summary>
		/// Handles a single click on a list entry. Ctrl toggles one entry and Shift selects a
		/// range; both keep the popup open. A plain click, or any click in single-select mode,
		/// replaces the selection and finishes the edit.
		/// </summary>
		private void Form_ItemClicked(object sender, ItemClickedEventArgs e)
		{
			// Set first, because every branch rewrites the text through UpdateTextBox, and that
			// must not trigger a new search that rebuilds the list being clicked.
			AbortSearch = true;

			bool isCtrl = ModifierKeys.HasFlag(Keys.Control);
			bool isShift = ModifierKeys.HasFlag(Keys.Shift);
			bool isCtrlOrShift = isCtrl || isShift;

			if (SelectionMode == SelectionMode.MULTISELECT)
			{
				if (isCtrlOrShift)
				{
					// multiselect
					if (isCtrl)
					{
						// Ctrl toggles the entry and makes it the anchor for a later Shift-click.
						Form.AddOrRemoveSelectionItem(e.Element, e.PictureRichTextBox);
						Form.Highlight(e.PictureRichTextBox);

						Form.LastSingleClicked = e.PictureRichTextBox;
						UpdateTextBox();

						textBox1.Focus();

					}
					else if (isShift)
					{
						// With no search hits there is nothing to index, so the click is ignored
						// and the selection is left as it was.
						if (Form.FoundEntries.Count == 0)
						{
							return;
						}

						Form.SelectionEntries.Clear();

						// Without an earlier anchor the range starts at the first hit. An anchor
						// that has dropped out of FoundEntries also falls back to index 0.
						if (Form.LastSingleClicked == null) 
						{
							Form.LastSingleClicked = Form.FoundEntries[0];
						}
						int nLast = Form.FoundEntries.IndexOf(Form.LastSingleClicked);
						if (nLast == -1)
						{
							nLast = 0;
						}

						int nNew = Form.FoundEntries.IndexOf(e.PictureRichTextBox);
						if (nNew == -1)
						{
							nNew = 0;
						}

						// Both ends are included. Example: anchor at index 2 and a click at index
						// 5 select hits 2, 3, 4 and 5. The anchor is only moved when both indexes
						// are equal, so repeated Shift-clicks extend from the same start.
						if (nNew > nLast)
						{
							for (int i = nLast; i <= nNew; i++)
							{
								PictureRichTextBox pb = Form.FoundEntries[i];

								IComboBoxItem elem = Form.Entries.Where(p => p.Value.RichTextBox.Text.Equals(pb.RichTextBox.Text)).Select(p => p.Key).FirstOrDefault();
								Form.AddSelectionItem(elem, pb);
							}
						}
						else if (nNew < nLast)
						{
							for (int i = nNew; i <= nLast; i++)
							{
								PictureRichTextBox pb = Form.FoundEntries[i];

								IComboBoxItem elem = Form.Entries.Where(p => p.Value == pb).Select(p => p.Key).FirstOrDefault();
								Form.AddSelectionItem(elem, pb);
							}
						}
						else
						{
							// nLast == nNew =>only one select box
							Form.AddSelectionItem(e.Element, e.PictureRichTextBox);
							textBox1.Focus();
							Form.LastSingleClicked = e.PictureRichTextBox;
						}

						// highlight
						foreach (PictureRichTextBox pb in Form.flowLayoutPanel1.Controls)
						{
							IComboBoxItem item = Form.Entries.Where(pair => pair.Value.Equals(pb)).Select(pair => pair.Key).FirstOrDefault();
							if (Form.SelectionEntries.Contains(item))
							{
								pb.SetHighLight();
							}
							else
							{
								pb.RemoveHighLight();
							}
						}

						// The text is rebuilt only after the highlight pass, from the new
						// selection.
						UpdateTextBox();

						textBox1.Focus();
					}

					// The Ctrl and Shift paths end here, with the popup still open and without
					// finishing the edit.
					AbortSearch = false;
					return;
				}
			}

			// single select
			Form.SelectionEntries.Clear();
			// Plain click: the clicked entry becomes the only selection.
			Form.AddSelectionItem(e.Element, e.PictureRichTextBox);
			UpdateTextBox();

			// FinishEdit may close the popup and set Form to null when DisposeFormOnFinishEdit is
			// set, which is why Form is checked again below.
			FinishEdit();
			textBox1.Focus();

			if (Form != null)
			{
				Form.LastSingleClicked = e.PictureRichTextBox;
			}

			if (Form != null)
			{
				CloseComboBox();
			}
			AbortSearch = false;

		}

		private void AddElement(IComboBoxItem e)
		{
			Form.AddEntry(e);
		}

		/// <summary>
		/// Adds each item to the popup, records it once in OriginalElements and adds its origin
		/// type to CurrentTypes. CurrentTypes must already exist. Unlike the provider overload,
		/// this one does not recompute the popup width.
		/// </summary>
		public void AddElements(IEnumerable<IComboBoxItem> elements)
		{
			foreach (IComboBoxItem elem in elements)
			{
				AddElement(elem);
				if (!this.OriginalElements.Contains(elem))
				{
					this.OriginalElements.Add(elem);
				}

				Type currType = elem.GetOriginType();
				if (!CurrentTypes.Contains(currType))
				{
					CurrentTypes.Add(currType);
				}
			}
		}

		public void AddElements(IComboBoxItemProvider provider)
		{
			AddElements(provider.Items);
			// Recomputed after all items are added, so the popup width fits the longest entry.
			Form.CalculateNecessaryWidth();
		}

		public void RemoveElement(IComboBoxItem e)
		{
			Form.RemoveEntry(e);
		}

		/// <summary>
		/// Removes all elements from the form. The original elements list is cleared, too.
		/// </summary>
		public void Clear()
		{
			// Empties both the master list and the popup, so a later Init has nothing to refill.
			// CurrentTypes keeps its types.
			this.OriginalElements.Clear();
			Form.Clear();
		}

		/// <summary>
		/// Parses a comma-separated list of display names. Names not found in the popup are
		/// dropped: "Ma, XX" with only "Ma" known selects "Ma". The names must be written in the
		/// current DisplayNameOption format, because FindElement compares display names.
		/// </summary>
		public void SetSelectedElements(string strElements, bool bFilter)
		{
			List<IComboBoxItem> elements = new List<IComboBoxItem>();

			// find all elements and put them into a combobox item list
			if (strElements != null)
			{
				string[] astrTemp = strElements.Split(new char[] { ',' });
				foreach (string strTemp in astrTemp)
				{
					string strElement = strTemp.Trim();

					IComboBoxItem elem = FindElement(strElement);
					if (elem != null)
					{
						elements.Add(elem);
					}
				}
			}

			// set found elements
			if (elements.Count > 0)
			{
				SetSelectedElements(elements, bFilter);
			}
			else
			{
				// When nothing matched, the raw string is shown unchanged and both chosen lists
				// are cleared.
				this.InitialChosenElements = null;
				this.ChosenElements = null;
				// When bFilter is true the text write is allowed to run the search, so the list is
				// filtered by the given string.
				AbortSearch = !bFilter;

				InternalText = strElements;
				ComboBoxText = strElements;

				SetDefaultLabelVisibility();

				AbortSearch = false;
			}
		}

		/// <summary>
		/// Linear scan over Entries that returns the first item whose display name equals the
		/// string exactly, or null.
		/// </summary>
		protected IComboBoxItem FindElement(string strElement)
		{
			foreach (KeyValuePair<IComboBoxItem, PictureRichTextBox> pair in Form.Entries)
			{
				if (GetDisplayName(pair.Key) == strElement)
				{
					return pair.Key;
				}
			}

			return null;
		}


		///<summary>
		///Sets the element selected in the combobox form with the passed element.
		///</summary>
		///<param name = "elements">An IEnumerable filled with entities, e.g a list.</param>
		public void SetSelectedElements(System.Collections.IEnumerable elements, bool bFilter)
		{
			// Wraps plain entities into combo box items and then uses the item overload.
			IComboBoxItemProvider provider = ComboBoxItemProviderFactory.CreateProvider(elements);
			SetSelectedElements(provider.Items, bFilter);
		}

		/// <summary>
		/// Replaces the popup selection with the given items and treats the result as both the
		/// current and the initial value. bFilter false suppresses the search that the text write
		/// would otherwise start.
		/// </summary>
		private void SetSelectedElements(IEnumerable<IComboBoxItem> elements, bool bFilter)
		{
			if (!bFilter) 
			{
				AbortSearch = true;
			}

			Form.SelectionEntries.Clear();

			foreach (IComboBoxItem elem in elements)
			{
                if (elem != null)
                {
                    // Each item is looked up again by display name, so the instance stored in the
                    // popup is selected even when the caller passes a freshly wrapped entity.
                    Form.AddMultiSelectionItem(FindElement(GetDisplayName(elem))); 				
                }
			}

			UpdateTextBox();
			// Snapshot taken right away, so SelectionCount and the cross icon reflect the new
			// selection without waiting for FinishEdit.
			this.ChosenElements = this.GetChosenElements();

			SetDefaultLabelVisibility();

			InitialChosenElements = this.ChosenElements;

			ValueValid = true;

			AbortSearch = false;
		}

		public void SetSelectedElement(IComboBoxItem element, bool bFilter)
		{
			if (!bFilter) 
			{
				AbortSearch = true;
			}

			Form.SelectionEntries.Clear();
			Form.SetSelectedElement(element);

			// Shows Name whatever DisplayNameOption is. ChosenElements is left unchanged until the
			// next FinishEdit.
			InternalText = element.Name;
			ComboBoxText = element.Name;

			SetDefaultLabelVisibility();

			AbortSearch = false;
		}

		/// <summary>
		/// Moves the selection by iStep positions in Entries key order, counted from the first
		/// chosen element. A target outside the list is ignored. Example: with 5 entries and the
		/// chosen one at index 4, Step(+1) tries index 5, which is not below 5, so nothing changes.
		/// </summary>
		public void Step(int iStep)
		{
			int nCount = Form.Entries.Count;
			List<IComboBoxItem> list = Form.Entries.Keys.ToList();

			if (list.Count == 0)
			{
				return;
			}

			// With nothing chosen there is no start position, so the call does nothing.
			if (GetChosenElements().Count <= 0)
			{
				return;
			}

			IComboBoxItem elem = GetChosenElements()[0];
			int nPos = list.IndexOf(elem);
			if ((nPos + iStep) < list.Count && (nPos + iStep) >= 0)
			{
				SetSelectedElement(list[nPos+iStep], false);
			}
		}

		/// <summary>
		/// Clamps iSelect into 0..Count-1 and selects the entry whose PictureRichTextBox.Index
		/// equals the result. Example: Count 3 and iSelect 7 give 2; iSelect -4 gives 0. With no
		/// entries the search finds no match and nothing is selected.
		/// </summary>
		public void SelectElement(int iSelect)
		{
			int nCount = Form.Entries.Count;
			int nIndex = Math.Min(nCount-1, iSelect);
			nIndex = Math.Max(0, nIndex);

			IComboBoxItem elemSel = null;
			foreach (KeyValuePair<IComboBoxItem, PictureRichTextBox> pair in Form.Entries)
			{
				PictureRichTextBox pb = pair.Value;
				if (pb.Index == nIndex)
				{
					elemSel = pair.Key;
					break;
				}
			}

			if (elemSel != null)
			{
				// Passes bFilter true, so the text write runs the search.
				SetSelectedElement(elemSel, true);
			}
		}

		/// <summary>
		/// Uses only the provider's first item and matches it by Name and runtime type. Returns the
		/// entry's Index, or -1 when there is no match.
		/// </summary>
		public int FindElement(IComboBoxItemProvider provider)
		{
			IComboBoxItem itemProv = provider.Items.FirstOrDefault();
			foreach (KeyValuePair<IComboBoxItem, PictureRichTextBox> pair in Form.Entries)
			{
				PictureRichTextBox pb = pair.Value;
				IComboBoxItem elem = pair.Key;
				if (itemProv.Name == elem.Name && itemProv.GetType() == elem.GetType()) 
				{
					return pb.Index;
				}
			}

			return -1;
		}

		#region userControl events

		/// <summary>
		/// Handles the gotfocus event of the user control.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			// Focus on the user control is passed to the inner text box, with all text selected so
			// typing replaces it.
			textBox1.Focus();
			textBox1.SelectAll();
		}

		/// <summary>
		/// Handles the visible changed event of the user control.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			// The popup is a separate form, so it is closed explicitly when this control is hidden
			// or shown.
			CloseFormIfVisible();

		}

		/// <summary>
		/// Handles the on parent frame move event of the user control.
		/// </summary>
		public override void OnParentFrameMove(ParentFrameMoveEventArgs e)
		{
			base.OnParentFrameMove(e);

			// OpenComboBox places the popup only once, in screen coordinates, so it would no
			// longer line up after the parent frame moves or resizes; it is closed instead.
			CloseFormIfVisible();
		}

		public override void OnParentFrameSize(ParentFrameSizeEventArgs e)
		{
			base.OnParentFrameSize(e);

			CloseFormIfVisible();
		}

		/// <summary>
		/// Handles the on parent frame close event of the user control.
		/// </summary>
		public override void OnParentFrameClose(EventArgs e)
		{
			base.OnParentFrameClose(e);

			CloseFormIfVisible();
			// Ends the NotificationCenter subscriptions, so OnEntityChanged no longer runs for
			// this control after its frame closes.
			UnsubscribeEntityNotifications();
        }

		public void UnsubscribeEntityNotifications() 
		{
			foreach (Type type in this.VisibleTypes) 
			{
				NotificationCenter.Instance.UnsubscribeEntityNotifications(OnEntityChanged, type);
			}
		}

		protected void CloseFormIfVisible() 
		{
			if (Form != null && Form.Visible) 
			{
				this.CloseComboBox();
			}
		}

		/// <summary>
		/// Closes the dropdown form.
		/// </summary>
		public void CloseComboBox()
		{
			// Removes the filter that OpenComboBox added. Form.Hide then requires Form to be
			// non-null, which is why callers check it first.
			Application.RemoveMessageFilter(this);

			Form.Hide();
			textBox1.Focus();
			textBox1.SelectAll();
		}

		/// <summary>
		/// Hides the combobox form.
		/// </summary>
		public void HideForm()
		{
			CloseComboBox();
		}

		#region filter

		/// <summary>
		/// Sets the visible types that get filtered in the from.
		/// </summary>
		/// <param name = "visibleTypes">A list of types.</param>
		public void SetVisibleTypes(List<Type> visibleTypes)
		{
			// Unsubscribes the old types before switching, so a type in both lists is not
			// subscribed twice.
			if (EntityNotificationsSubscribed) 
			{
				foreach (Type type in this.VisibleTypes) 
				{
					NotificationCenter.Instance.UnsubscribeEntityNotifications(
						OnEntityChanged,
						type);
				}

				EntityNotificationsSubscribed = false;
			}

			this.VisibleTypes = visibleTypes;
			// Requires Form to be non-null. The same list object is shared with the popup.
			Form.VisibleTypes = visibleTypes;

			// A null list leaves the control with no subscriptions.
			if (visibleTypes != null) 
			{
				if (!EntityNotificationsSubscribed) 
				{
					foreach (Type type in visibleTypes) 
					{
						NotificationCenter.Instance.SubscribeEntityNotifications(
							OnEntityChanged,
							type);
					}

					EntityNotificationsSubscribed = true;
				}
			}
		}

		/// <summary>
		/// Replaces the visible types with a one-element list.
		/// </summary>
		public void SetVisibleType(Type visibleType)
		{
			List<Type> visibleTypes = new List<Type>();
			visibleTypes.Add(visibleType);

			SetVisibleTypes(visibleTypes);
		}


		public List<Type> GetVisibleTypes()
		{
			return Form.VisibleTypes;
		}

		#endregion

		#region getter & setter
		/// <summary>
		/// Reads the live selection from the popup, unlike the ChosenElements snapshot. The
		/// optional type is passed through to the popup.
		/// </summary>
		public List<IComboBoxItem> GetChosenElements(Type requestedType = null)
		{
			return Form.GetChosenElements(requestedType);
		}
		#endregion

		/// <summary>
		/// Rewrites the text as the display names of the live selection joined by ", ". The text is
		/// replaced only if it differs, the caret index is kept, and focus goes back to the
		/// drop-down button if it had it.
		/// </summary>
		private void AutoCorrect() 
		{
			bool bControlBox = false;

			// Checks whether the drop-down button holds focus inside the active container, so
			// focus can be restored after the text has been rewritten.
			if (((ContainerControl)ActiveControl).ActiveControl == btnDropDown)
			{
				bControlBox = true;
			}

			// allow separator in different format (with  spaces or not)
			string oldString = ComboBoxText;
			List<IComboBoxItem> elems = GetChosenElements();

			if (elems.Count == 0)
			{
				return;
			}

			StringBuilder sb = new StringBuilder();
			StringBuilder sbTab = new StringBuilder();
			foreach (IComboBoxItem elem in elems)
			{
				// Example: chosen "Ma" and "En" build "Ma, En, ". Trimming spaces and then commas
				// leaves "Ma, En".
				sb.Append(GetDisplayName(elem) + ", ");
				sbTab.Append(elem.Name + "\t" + GetDisplayName(elem) + ", ");
			}

			string newString = sb.ToString();
			newString = newString.Trim(new char[] { ' ' });
			// delete last comma
			newString = newString.Trim(new char[] { ',' });

			string newStringTab = sbTab.ToString();
			newStringTab = newStringTab.Trim(new char[] { ' ' });
			newStringTab = newStringTab.Trim(new char[] { ',' });

			// do compare
			if (!newString.Equals(oldString))
			{
				// The caret index is taken before the text changes, because assigning the text
				// moves it.
				int nPosition = textBox1.SelectionStart;

				InternalText = newStringTab;
				ComboBoxText = newString;

				MoveCursorTo(nPosition);
			}
			// end do compare

			if (bControlBox) 
			{
				btnDropDown.Focus();
			}
		}

		private void NextWithoutSearch() {
		}

		private void PreviousWithoutSearch() {
		}

		/// <summary>
		/// Set by textBox1_PreviewKeyDown, which runs before KeyDown for the same key. It stops
		/// textBox1_KeyDown from treating an Enter or Escape that was already handled as ordinary
		/// input.
		/// </summary>
		private bool m_bKeyWasEscapeOrEnter;

		/// <summary>
		/// Handles the keydown event of the inner textbox.
		/// </summary>
		private void textBox1_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+V with text on the clipboard is pasted here by hand as a plain-text replacement
			// of the selection, with the caret placed after the inserted text, so the rich text
			// box must not paste it as well.
			if (e.KeyData == (Keys.Control | Keys.V) && Clipboard.ContainsText())
			{
				ReplaceSelection(Clipboard.GetText());
				e.Handled = true;
				return;
			}

			// Everything below uses the popup.
			if (Form == null)
			{
				return;
			}

			if (m_bKeyWasEscapeOrEnter)
			{
				return;
			}

			// Any key opens a hidden popup, unless one of the exceptions below applies. For Up and
			// Down, ArrowKeyOpensForm decides instead.
			bool bFormRampup = !Form.Visible;
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) 
			{
				bFormRampup = ArrowKeyOpensForm;
			}

			// Tab, Delete, Backspace and Ctrl combinations never open the popup.
			if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.Control)
			{
				bFormRampup = false;
			}

			if (bFormRampup) 
			{
				OpenComboBox();
				textBox1.Focus();
			}

			// In single-select mode with the popup still hidden, the arrows change the value in
			// place. AbortSearch keeps the text writes from filtering the list.
			if (!Form.Visible && SelectionMode == SelectionMode.SINGLESELECT) 
			{
				// autocomplete for single select combobox
				if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
				{
					AbortSearch = true;
					if (e.KeyCode == Keys.Down)
					{
						if (!ArrowKeyOpensForm)
						{
							Step(+1);
						}
						else
						{
							Form.Next();

							ComboBoxText = Form.GetSelectedElement().RichTextBox.Text;
							InternalText = ComboBoxText;
							MoveCursorToEnd();
						}
					}
					else if (e.KeyCode == Keys.Up)
					{
						if (!ArrowKeyOpensForm)
						{
							Step(-1);
						}
						else
						{
							Form.Previous();
							ComboBoxText = Form.GetSelectedElement().RichTextBox.Text;
							InternalText = ComboBoxText;
							MoveCursorToEnd();
						}
					}
					AbortSearch = false;
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				if (!ArrowKeyOpensForm && !Form.Visible)
				{
					Step(+1);
				}
				else
				{
					Form.Next();
				}
			}
			else if (e.KeyCode == Keys.Up)
			{
				if (!ArrowKeyOpensForm && !Form.Visible)
				{
					Step(-1);
				}
				else
				{
					Form.Previous();
				}
			}

			// Up and Down are marked handled so the rich text box does not move its caret as well.
			// Subscribers of KeyDownArrowKey still see them.
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
			{
				if (KeyDownArrowKey != null)
				{
					KeyDownArrowKey(sender, e);
				}
				e.Handled = true;
			}
		}


		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// Handles the mouse wheel event of the inner textbox.
		/// </summary>
		private void textBox1_MouseWheel(object sender, MouseEventArgs e)
		{
			// A negative Delta is the wheel turned toward the user. With the popup open this
			// scrolls the list; with it closed it steps the value and finishes the edit at once,
			// so FinishedEdit fires on each notch.
			if (e.Delta < 0) 
			{
				if (IsOpen)
				{
					// The scroll bar value is clamped before DoScroll, so a step past Maximum (or
					// below 0 in the other direction) lands exactly on the bound.
					if (Form.vScrollBar1.Value + Form.vScrollBar1.SmallChange > Form.vScrollBar1.Maximum)
					{
						Form.vScrollBar1.Value = Form.vScrollBar1.Maximum;
					}
					Form.DoScroll(+1);
				}
				else
				{
					Step(+1);
					FinishEdit();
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
					FinishEdit();
				}
			}
		}

		/// <summary>
		/// Handles the leave event of the inner textbox.
		/// </summary>
		private void textBox1_Leave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Handles the click event of the inner textbox.
		/// </summary>
		private void textBox1_Click(object sender, EventArgs e)
		{
			if (TextBoxClick != null)
			{
				TextBoxClick(sender, e);
			}
		}

		/// <summary>
		/// Text typed before the most recent comma in multi-select mode. UpdateTextBox puts it in
		/// front of the selected names. FinishEdit clears it.
		/// </summary>
		private string _fixedContent;

		/// <summary>
		/// Completes the edit process of the user control.
		/// </summary>
		private void FinishEdit(bool bEscape = false)
		{
			// Cleared first, so even an early return leaves no frozen prefix for the next edit.
			_fixedContent = "";
			if (Form == null)
			{
				return;
			}

			// A normal finish takes the live selection. An escape keeps the previous
			// ChosenElements and restores the text from their names.
			if (!bEscape)
			{
				ChosenElements = GetChosenElements();
			}
			else
			{
				ComboBoxText = ChosenElementsToString();
				InternalText = ComboBoxText;
			}

			// Not raised while ChosenElements is null, for example after an escape when no value
			// was ever chosen.
			if (this.FinishedEdit != null && ChosenElements != null)
			{
				CooleComboBoxFinishedEditEventArgs args = new CooleComboBoxFinishedEditEventArgs(ChosenElements.ToArray());
				FinishedEdit(this, args);
			}

			// Closing here and setting Form to null makes every later Form-dependent call wait for
			// Init.
			if (DisposeFormOnFinishEdit && Form != null) 
			{
				Form.Close();
				Form = null;
			}

			// Focus is moved to the parent, so the text box loses focus after each finished edit.
			if (Parent != null)
			{
				Parent.Focus();
			}

			SetDefaultLabelVisibility();
		}

		private void AutoComplete() 
		{
			// With no visible entries but some typed text, completion fails and the typed text is
			// kept as InternalText.
			if (Form.flowLayoutPanel1.Controls.Count == 0 && !ComboBoxText.Trim().Equals(""))
			{
				// failed to autocomplete
				InternalText = ComboBoxText;
				return;
			}

			if (Form.GetSelectedElement() != null)
			{
				// If the selected control has been disposed, the selection is looked up again in
				// Entries before its text is read.
				if (Form.GetSelectedElement().IsDisposed)
				{
					PictureRichTextBox pb = Form.GetSelectedElement();
					IComboBoxItem elem = Form.Entries.Where(p => p.Value == pb).Select(p => p.Key).FirstOrDefault();
					Form.SetSelectedElement(elem);
				}

				string oldString = ComboBoxText;
				string[] array = oldString.Split(new char[] { ',' });
				string[] array2 = new string[array.Length];

				for (int i = 0; i < array.Length; i++)
				{
					array2[i] = array[i].Trim(new char[] { ' ' });
				}
				// Only the last comma-separated part is replaced by the selected entry's text.
				// Example: "Ma, E" with "En" selected becomes "Ma, En".
				array2[array2.Length - 1] = Form.GetSelectedElement().RichTextBox.Text;

				StringBuilder sb = new StringBuilder();
				foreach (string s in array2)
				{
					sb.Append(s + ", ");
				}

				string newString = sb.ToString();
				newString = newString.Trim(new char[] { ' ' });
				// delete last comma
				newString = newString.Trim(new char[] { ',' });
				ComboBoxText = newString;
				InternalText = newString;

				MoveCursorToEnd();
			}
			else
			{
				// Without a selected element InternalText is cleared, while the visible text stays
				// as typed.
				InternalText = "";
			}
		}

		/// <summary>
		/// Fades the popup in with 20 steps of 5 ms each, so the UI thread is blocked for about 100
		/// ms.
		/// </summary>
		public void FadeIn()
		{
			if (Form == null)
			{
				return;
			}

			int steps = 20;
			// Integer division gives 5, so the loop sets opacity 0.00, 0.05, … up to 0.95.
			float opacityIncrement = 100 / steps;
			float currentOpacity = 0f;

			for (byte p = 0; p < steps; p++)
			{
				Form.Opacity = currentOpacity / 100;
				Form.Refresh();
				System.Threading.Thread.Sleep(5);
				currentOpacity += opacityIncrement;
			}

			Form.Opacity = 100;
		}

		/// <summary>
		/// Counts down from 1.00 in steps of 0.05. The last value applied is 0.05, and the popup is
		/// left at that opacity.
		/// </summary>
		public void FadeOut()
		{
			if (Form == null)
			{
				return;
			}

			int steps = 20;
			float opacityDecrement = 100 / steps;
			float currentOpacity = 100;

			for (byte p = 0; p < steps; p++)
			{
				Form.Opacity = currentOpacity / 100;
				System.Threading.Thread.Sleep(5);
				Form.Refresh();
				currentOpacity -= opacityDecrement;
			}
		}

		/// <summary>
		/// Normalises the separators of a multi-select text without changing any names. Example:
		/// "Ma,En ,  Ph" becomes "Ma, En, Ph". The caret keeps its old index, and InternalText is
		/// not updated.
		/// </summary>
		private void AutoMultiComplete()
		{
			if (Form.SelectionEntries.Count > 0)
			{
				List<IComboBoxItem> elems = GetChosenElements();
				string oldString = ComboBoxText;

				// split into seperate words
				string[] array = oldString.Split(new char[] { ',' });

				// delete whitespaces
				string[] array2 = new string[array.Length];

				for (int i = 0; i < array.Length; i++)
				{
					array2[i] = array[i].Trim(new char[] { ' ' });
				}

				// append ',' and ' '
				StringBuilder sb = new StringBuilder();
				foreach (string s in array2)
				{
					sb.Append(s + ", ");
				}

				// delete last comma
				int nCursorPos = textBox1.SelectionStart;
				// Appending ", " after every part and then trimming spaces and commas removes the
				// trailing separator, which also drops a trailing empty part.
				string newString = sb.ToString();
				newString = newString.Trim(new char[] { ' ' });
				newString = newString.Trim(new char[] { ',' });
				ComboBoxText = newString;
				MoveCursorTo(nCursorPos);
			}
		}

		private void MoveCursorToEnd()
		{
			// Puts the caret after the last character with nothing selected.
			textBox1.SelectionStart = ComboBoxText.Length;
			textBox1.SelectionLength = 0;
		}

		private void MoveCursorTo(int Position)
		{
			textBox1.SelectionStart = Position;
			textBox1.SelectionLength = 0;
		}

		/// <summary>
		/// The spyglass is shown only while the text is empty. Subclasses may override this.
		/// </summary>
		protected virtual bool IsSpyglassIconToShow()
		{
			if (this.PictureBoxSpyglassEnabled && ComboBoxText.Equals("")) 
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Virtual so subclasses can change when the cross appears. By default the cross needs
		/// SelectionCount of at least MinSelectCountDisplayCross.
		/// </summary>
		protected virtual bool IsDeleteCrossIconToShow()
		{
			if (this.PictureBoxCrossEnabled && this.SelectionCount >= this.MinSelectCountDisplayCross) 
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Picks at most one icon: the spyglass if it applies, otherwise the cross, otherwise none.
		/// It then resizes the text panel to leave room for the icon.
		/// </summary>
		protected virtual void SetDefaultLabelVisibility()
		{
			// set label visible
			int panelRightWidth = splitContainer1.Width - splitContainer1.Panel2MinSize;
			// In right-to-left layout the width is fixed at 22 before the icon is subtracted.
			if (Globals.IsRightToLeft) {
				panelRightWidth = 22;
			}

			if (IsSpyglassIconToShow())
			{
				pictureBox1.Visible = true;
				defaultLabel.Visible = true;
				pictureBox1.Image = UntisFormsResource.ReadingGlass_16x16;
				pictureBox1.Cursor = Cursors.Arrow;
				this.toolTip1.Active = false;
				panelRightWidth -= pictureBox1.Width;
			}
			else if(IsDeleteCrossIconToShow())
			{
				pictureBox1.Visible = true;
				defaultLabel.Visible = false;
				pictureBox1.Image = UntisFormsResource.DeleteCross_16x16;
				pictureBox1.Cursor = Cursors.Hand;
				toolTip1.Active = true;

				panelRightWidth -= pictureBox1.Width;

			}
			else
			{
				// With no icon and empty text, the placeholder keeps its current visibility.
				if (ComboBoxText != "")
				{
					defaultLabel.Visible = false;
				}
				pictureBox1.Visible = false;

				btnDropDown.Width = 22;
			}

			// adjust the panel size
			if (panelRightWidth > 0)
			{
				// SplitterDistance is Panel1's width. Example: a container 196 wide, Panel2MinSize
				// 25 and a 31-pixel icon give 196 - 25 - 31 = 140.
				splitContainer1.SplitterDistance = Math.Max(splitContainer1.Panel1MinSize, panelRightWidth);
			}
		}
		/// <summary>
		/// Handles the textchanged event for the inner textbox.
		/// </summary>
		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			// Runs on every text change, including programmatic writes. Those are skipped while
			// AbortSearch is set, and everything is skipped when there is no popup.
			if (AbortSearch || Form == null)
			{
				return;
			}

			// Clearing the text also clears the popup selection.
			if (ComboBoxText.Trim().Equals(""))
			{
				Form.SelectionEntries.Clear();
			}

			int nCurPos = textBox1.SelectionStart;
			if (this.SelectionMode == SelectionMode.SINGLESELECT)
			{
				// Single-select text may not start or end with a comma. Tabs at either end are
				// removed in both modes, because pasted InternalText such as "Ma\tMathematics"
				// would carry them.
				ComboBoxText = ComboBoxText.Trim(new char[] { ',' });
			}
			ComboBoxText = ComboBoxText.Trim(new char[] { '\t' });

			// Only the part after the last comma is searched, with the chosen elements passed
			// along. Example: "Ma, En" searches for "En".
			if (ComboBoxText.Contains(','))
			{
				string strFullText = ComboBoxText;
				int nPos = strFullText.LastIndexOf(',');
				string strSuffix = strFullText.Substring(nPos);
				strSuffix = strSuffix.Trim(new char[] { ',' });

				Form.SearchEntries(strSuffix.Trim(new char[] { ' ' }), GetChosenElements());
			}
			else
			{
				// Without a comma the whole text is the search term, and the first hit becomes the
				// selected element.
				Form.SearchEntries(ComboBoxText.Trim(new char[] { ' ' }), null);
				if (Form.flowLayoutPanel1.Controls.Count > 0)
				{
					Form.SelectFirstElement();
				}
			}

			// The caret index is restored, since the trim assignments above may have moved it.
			MoveCursorTo(nCurPos);

			if (this.SelectionMode == SelectionMode.MULTISELECT)
			{
				// In multi-select mode the highlight follows the first hit rather than any earlier
				// selection.
				Form.SelectionEntries.Clear();
				if (ComboBoxText != "")
				{
					Form.SelectFirstElement();
				}
			}

			SetDefaultLabelVisibility();


			// Empty text removes the highlight and clears the popup's selected text box.
			if (ComboBoxText.Trim().Equals(""))
			{
				// remove highlighted entry
				if (Form.GetSelectedElement() != null)
				{
					Form.GetSelectedElement().RemoveHighLight();
				}

				Form.SetSelectedTextBox(null);
			}
		}

		#endregion

		#region helper

		/// <summary>
		/// Split the key from a string
		/// </summary>
		/// <param name="strIn">string with maybe key</param>
		/// <returns></returns>
		internal string GetSearchString(string strIn)
		{
			// only use the search string, if containing the key
			if (!strIn.Contains('\t'))
			{
				return strIn;
			}

			// Returns the part before the first tab. Example: "Ma\tMathematics" gives "Ma". A
			// string without a tab is returned unchanged.
			string[] result = strIn.Split(new char[] { '\t' });
			if (result == null || result.Length < 2)
			{
				return strIn;
			}

			return result[0];
		}


		/// <summary>
		/// Handles the enter key in the inner textbox.
		/// </summary>
		private void textBox1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Reset for each key, so only an Enter or Escape handled here blocks the KeyDown that
			// follows.
			m_bKeyWasEscapeOrEnter = false;
			if (e.KeyCode == Keys.Enter)
			{
				PressKeyEnter();
				m_bKeyWasEscapeOrEnter = true;
			}
			else if (e.KeyCode == Keys.Tab)
			{
				// Marking Tab as an input key stops WinForms from using it to move focus, so
				// PressKeyTab handles it instead.
				e.IsInputKey = true;
				PressKeyTab();

			}
			else if (e.KeyCode == Keys.Escape)
			{
				PressKeyEscape();
				m_bKeyWasEscapeOrEnter = true;
			}
			else if (e.KeyCode == Keys.Oemcomma && 
				SelectionMode == SelectionMode.MULTISELECT)
			{
				// Freezes the text typed so far when a comma is typed in multi-select mode.
				// UpdateTextBox then keeps it in front of the names picked next. Example: "Ma, En"
				// becomes _fixedContent "Ma, En".
				_fixedContent = ComboBoxText;
				_fixedContent = _fixedContent.Trim(new char[] {','});
			}
		}

		public void PressKeyEnter()
		{
			if (Form == null)
			{
				return;
			}

			// In single-select mode with the popup hidden, completing the text must not reopen the
			// search.
			if (!Form.Visible && this.SelectionMode == SelectionMode.SINGLESELECT)
			{
				AbortSearch = true;
			}

			if (this.SelectionMode == SelectionMode.SINGLESELECT)
			{
				AutoComplete();
				CloseComboBox();
				FinishEdit();

			}
			else if (this.SelectionMode == SelectionMode.MULTISELECT)
			{
				// With no selection the last typed part is completed; otherwise only the
				// separators are normalised before finishing.
				if (Form.SelectionEntries.Count == 0)
				{
					AutoComplete();
					CloseComboBox();
					FinishEdit();
				}
				else
				{
					AutoMultiComplete();
					CloseComboBox();
					FinishEdit();
				}
				if (Parent != null)
				{
					Parent.Focus();
				}
			}
			// Focus returns to the text box after FinishEdit has moved it to the parent.
			textBox1.Focus();
			
			AbortSearch = false;
		}

		/// <summary>
		/// Same as Enter, except that multi-select mode always suppresses the search. The popup is
		/// also closed before FinishEdit here.
		/// </summary>
		public void PressKeyTab()
		{
			if (Form == null)
			{
				return;
			}

			if (!Form.Visible && this.SelectionMode == SelectionMode.SINGLESELECT)
			{
				AbortSearch = true;
			}


			if (this.SelectionMode == SelectionMode.SINGLESELECT)
			{
				AutoComplete();
				CloseComboBox();
				FinishEdit();

			}
			else if (this.SelectionMode == SelectionMode.MULTISELECT)
			{
				AbortSearch = true;
				if (Form.SelectionEntries.Count == 0)
				{
					AutoComplete();
					textBox1.Focus();
					CloseComboBox();
				}
				else
				{
					AutoMultiComplete();
					textBox1.Focus();
					CloseComboBox();
				}

				FinishEdit();

			}

			AbortSearch = false;
		}

		/// <summary>
		/// Cancels the edit. ValueValid is set false, and FinishEdit(true) puts back the text of
		/// the previously chosen elements.
		/// </summary>
		public void PressKeyEscape()
		{
			if (Form == null)
			{
				return;
			}

			if (!Form.Visible && this.SelectionMode == SelectionMode.SINGLESELECT)
			{
				AbortSearch = true;
			}

			if (this.SelectionMode == SelectionMode.SINGLESELECT)
			{
				ValueValid = false;
				CloseComboBox();
				FinishEdit(true);

			}
			else if (this.SelectionMode == SelectionMode.MULTISELECT)
			{
				AbortSearch = true;
				ValueValid = false;
				CloseComboBox();
				FinishEdit(true);
			}

			AbortSearch = false;
		}

		/// <summary>
		/// Handles the DragDrop event for the inner textbox.
		/// </summary>
		private void textBox1_DragDrop(object sender, DragEventArgs e)
		{
			// The text box drag events, and the control's own events wired in InitializeComponent,
			// all end in the same public events. A drag over either surface therefore reaches the
			// same handlers.
			OnJalleRiaDragDrop(sender, e);
		}

		/// <summary>
		/// Handles the DragEnter event for the inner textbox.
		/// </summary>
		private void textBox1_DragEnter(object sender, DragEventArgs e)
		{
			OnJalleRiaDragEnter(sender, e);
		}

		/// <summary>
		/// Handles the DragOver event for the inner textbox.
		/// </summary>
		private void textBox1_DragOver(object sender, DragEventArgs e)
		{
			OnJalleRiaDragOver(sender, e);
		}


		private void textBox1_DragLeave(object sender, EventArgs e)
		{
			OnJalleRiaDragLeave(sender, e);
		}


		/// <summary>
		/// Raises the DragDropCooleCombobox event.
		/// </summary>
		private void OnJalleRiaDragDrop(object sender, DragEventArgs e)
		{
			// Raised only when a handler is attached.
			if (this.DragDropCooleCombobox != null)
			{
				this.DragDropCooleCombobox(sender, e);
			}
		}

		private void OnJalleRiaDragEnter(object sender, DragEventArgs e)
		{
			if (this.DragEnterCooleCombobox != null)
			{
				this.DragEnterCooleCombobox(sender, e);
			}
		}

		private void OnJalleRiaDragOver(object sender, DragEventArgs e)
		{
			if (this.DragOverCooleCombobox != null)
			{
				this.DragOverCooleCombobox(sender, e);
			}
		}
		private void OnJalleRiaDragLeave(object sender, EventArgs e)
		{
			if (this.DragLeaveCooleCombobox != null)
			{
				this.DragLeaveCooleCombobox(sender, e);
			}
		}



		/// <summary>
		/// Handles the click event of the drop down button.
		/// </summary>
		private void btnDropDown_Click(object sender, EventArgs e)
		{
			// Clears the popup's selected text box before toggling the popup.
			Form.SetSelectedTextBox(null);

			// The button takes focus, so AutoCorrect can later see it as the active control.
			btnDropDown.Focus();

			if (!Form.Visible)
			{
				OpenComboBox();
			}
			else
			{
				CloseComboBox();
			}
		}

		/// <summary>
		/// Opens the dropdown form.
		/// </summary>
		public void OpenComboBox()
		{
			// Shows the popup under the text box if it is hidden. The width is updated even when
			// it is already open.
			if (Form == null)
			{
				return;
			}

			Form.iComboBoxWidth = this.Width;

			if (!Form.Visible)
			{
				Form.ExpandUpwards = false;

				// The screen point of the text box's lower left corner becomes the popup's top
				// left corner.
				Point screenPoint = textBox1.PointToScreen(new Point(0, textBox1.Height));
				Screen screen = Screen.FromPoint(screenPoint);
				Rectangle formRectangle = screen.WorkingArea;

				// Flags upward expansion when the popup would pass the bottom of the working area.
				// Example: working area Y 0 and height 1040, point Y 900 and popup height 300 give
				// 1040 < 1200, so it expands upwards.
				if (formRectangle.Y + screen.WorkingArea.Height < screenPoint.Y + Form.Height)
				{
					Form.ExpandUpwards = true;
				}

				Form.Location = screenPoint;
				textBox1.Focus();
				Form.ShowLazy(this);
				// The filter is added only after the popup is shown, and CloseComboBox removes it
				// again.
				Application.AddMessageFilter(this);

				defaultLabel.Visible = false;
				Form.CorrectPosition();
			}
		}

		/// <summary>
		/// Handles the click event of the default label.
		/// </summary>
		private void defaultLabel_Click(object sender, EventArgs e)
		{
			// Clicking the placeholder hides it and shows the cross, giving the text box focus for
			// typing.
			defaultLabel.Visible = false;
			pictureBox1.Image = UntisFormsResource.DeleteCross_16x16;
			pictureBox1.Cursor = Cursors.Hand;
			toolTip1.Active = true;

			textBox1.Focus();
		}

		/// <summary>
		/// Handles the keyup event of the inner textbox
		/// </summary>
		private void textBox1_KeyUp(object sender, KeyEventArgs e)
		{
			// Ctrl+A selects every visible entry in the list, in display order, and marks the key
			// handled.
			if (e.KeyData == (Keys.Control | Keys.A) && Form != null)
			{
				Form.SelectionEntries.Clear();
				for (int i = 0; i < Form.flowLayoutPanel1.Controls.Count; i++)
				{
					PictureRichTextBox pb = (PictureRichTextBox)Form.flowLayoutPanel1.Controls[i];
					IComboBoxItem elem = Form.Entries.Where(p => p.Value == pb && pb.Visible).Select(p => p.Key).FirstOrDefault();
					
					if(elem != null)
					{
						Form.AddSelectionItem(elem, pb);
					}
				}
				textBox1.Focus();
				e.Handled = true;
			}
			else if (e.KeyData == (Keys.Control | Keys.V))
			{
				// Only marks the key handled here.
				if (Clipboard.ContainsText())
				{
					// The paste was done in KeyDown.
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Assigning SelectedText replaces the current selection, or inserts at the caret when
		/// nothing is selected.
		/// </summary>
		private void ReplaceSelection(string newText)
		{
			int selStart = textBox1.SelectionStart;
			int selLen = textBox1.SelectionLength;

			textBox1.SelectedText = newText;
			textBox1.SelectionStart = textBox1.SelectionStart + newText.Length;
			textBox1.SelectionLength = 0;

		}


		/// <summary>
		/// Handles the click event of the picturebox which holds the spyglass image.
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			// Subscribers are notified before the icon switches.
			if (this.ClickPictureBox != null)
			{
				this.ClickPictureBox(sender, e);
			}

			if (!defaultLabel.Visible && this.PictureBoxSpyglassEnabled)
			{
				// With the placeholder hidden, clicking the spyglass clears the text. This fires
				// TextChanged with empty text, and the placeholder and spyglass come back.
				textBox1.Clear();
				defaultLabel.Visible = true;
				pictureBox1.Image = UntisFormsResource.ReadingGlass_16x16;
				pictureBox1.Cursor = Cursors.Arrow;
				this.toolTip1.Active = false;
			}
			else if (defaultLabel.Visible && this.PictureBoxCrossEnabled)
			{
				defaultLabel.Visible = false;
				pictureBox1.Image = UntisFormsResource.DeleteCross_16x16;
				pictureBox1.Cursor = Cursors.Hand;

				textBox1.Focus();
				this.toolTip1.Active = true;
			}

			textBox1.Focus();
		}

		#endregion

		/// <summary>
		/// x and y are screen coordinates. Example: a control 200 wide with a 25-wide button
		/// returns DropDownButton for client X from 175 up, and TextBox for any point to the left
		/// of that.
		/// </summary>
		public CooleComboBoxHitTestInfo HitTest(int x, int y)
		{
			Point p = new Point(x, y);

			// is the point outside of the control?
			Rectangle screenRect = new Rectangle(new Point(0, 0), this.Size);
			if (!this.RectangleToScreen(screenRect).Contains(p))
			{
				return new CooleComboBoxHitTestInfo(CooleComboBoxHitTestEnum.Nowhere);
			}

			// is the mouse over the drop down button?
			if (this.PointToClient(new Point(x, y)).X >= this.Width - btnDropDown.Width)
			{
				return new CooleComboBoxHitTestInfo(CooleComboBoxHitTestEnum.DropDownButton);
			}

			// the mouse must be over the text box or picture boxes
			return new CooleComboBoxHitTestInfo(CooleComboBoxHitTestEnum.TextBox);
		}


		private void JalleRia_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Tests a screen point against the popup's bounds, with the right and bottom edges counted
		/// as inside.
		/// </summary>
		private bool MouseHitComboBoxForm(int x, int y)
		{
			if (Form == null) 
			{
				return false;
			}

			if ((x < Form.Location.X) ||
				(x > Form.Location.X + Form.Width) ||
				(y < Form.Location.Y) ||
				(y > Form.Location.Y + Form.Height))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Tests a screen point against a rectangle this control's size placed directly above the
		/// popup's top left corner.
		/// </summary>
		private bool MouseHitComboBox(int x, int y)
		{
			if (Form == null) 
			{
				return false;
			}

			int xScreen, yScreen;
			xScreen = Form.Location.X;
			yScreen = Form.Location.Y - this.Height;

			if ((x < xScreen) ||
				(x > xScreen + this.Width) ||
				(y < yScreen) ||
				(y > yScreen + this.Height))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Compares origins with ==, which for interface-typed operands is reference equality, so
		/// only the very same entity object matches.
		/// </summary>
		public IComboBoxItem FindEntity(IEntity entity)
		{
			if (Form == null || Form.Entries.Count == 0)
			{
				return null;
			}

			return Form.Entries.Keys.Where(item => item.GetOrigin() == entity).FirstOrDefault();
		}

		/// <summary>
		/// Reacts only to created and deleted entities. Other change kinds return at once.
		/// </summary>
		private void OnEntityChanged(object sender, EntityChangedEventArgs e)
		{
			if (e.Action != CausingAction.New && e.Action != CausingAction.Deleted)
			{
				return;
			}

			IComboBoxItem item = FindEntity(e.Entity);

			if (e.Action == CausingAction.New)
			{
				if (item == null)
				{
					IComboBoxItemProvider provider = ComboBoxItemProviderFactory.CreateProvider(e.Entity);
					// A new entity is recorded in OriginalElements even when it is not shown, so a
					// rebuilt popup includes it.
					this.OriginalElements.AddRange(provider.Items);

					if (Form != null)
					{
						IEnumerable<IComboBoxItem> elements = provider.Items;
						// The new item is added to the popup only if items of its origin type are
						// already present. A list holding only one kind of entity therefore does
						// not gain other kinds.
						if (elements.Count() > 0 && CurrentTypes.Contains(elements.First().GetOriginType()))
						{
							this.AddElements(provider);
						}
					}
				}
			}
			else if (item != null && e.Action == CausingAction.Deleted)
			{
				// A deleted entity is removed from both the master list and the popup.
				if (this.OriginalElements.Contains(item))
				{
					this.OriginalElements.Remove(item);
				}

				if (Form != null && Form.Entries.ContainsKey(item))
				{
					RemoveElement(item);
				}
			}
		}

		#region interface


		/// <summary>
		/// Returns the styles supported by the editor. For this editor, returns the style
		/// DropDown.
		/// </summary>
		/// <returns></returns>
		public UITypeEditorEditStyle C1EditorGetStyle()
		{
			// Editor interface: reports the drop-down editing style.
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Close popup when pressing these keys.
		/// </summary>
		/// <param name="e">Key event data.</param>
		/// <returns></returns>
		public bool C1EditorKeyDownFinishEdit(KeyEventArgs e)
		{
			// Keys.Return and Keys.Enter have the same value, so the keys that end editing are
			// Enter, Tab, Left and Right.
			if (e.KeyCode == Keys.Return)
			{
				return true;
			}
			else if (e.KeyCode == Keys.Enter)
			{
				return true;
			}
			else if (e.KeyCode == Keys.Tab)
			{
				return true;
			}
			else if (e.KeyCode == Keys.Left)
			{
				return true;
			}
			else if (e.KeyCode == Keys.Right)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Initializes the editor interface.
		/// </summary>
		/// <param name="value">The value object to work with. Currently unused.</param>
		/// <param name="editorAttributes">The editor attributes to work on. Currently unused.</param>
		public void C1EditorInitialize(object value, IDictionary editorAttributes)
		{
			// Starts an edit with no selection and empty text. AbortSearch keeps the clearing from
			// running a search, and the arguments are not read.
			AbortSearch = true;
			Form.SelectionEntries.Clear();
			ComboBoxText = "";
			AbortSearch = false;
		}

		/// <summary>
		/// Returns the current value of the editor.
		/// </summary>
		/// <returns>The current value of the editor.</returns>
		public object C1EditorGetValue()
		{
			// With short names the visible text already holds names. Other display options are
			// mapped back to names, or to display names, through GetReturnText.
			if (this.DisplayNameOption != DisplayNameOptions.ShortName) {
				return GetReturnText();
			}

			return ComboBoxText;
		}


		/// <summary>
		/// Converts all chosen elements to a comma separated string.
		/// </summary>
		/// <returns></returns>
		private string ChosenElementsToString()
		{
			// If nothing is chosen we have to return an empty string instead of a null value.
			if (this.ChosenElements == null) 
			{
				// Joins the Name of each chosen element with ", ", whatever DisplayNameOption is.
				return "";
			}

			StringBuilder sb = new StringBuilder();
			int i = 0;
			foreach (var element in this.ChosenElements) 
			{
				if (i > 0) 
				{
					sb.Append(", ");
				}

				sb.Append(element.Name);
				i++;
			}

			return sb.ToString();
		}

		/// <summary>
		/// Converts InternalText back into a list of names. Each part is trimmed and split at the
		/// tab, and its first piece is looked up as a Name in ChosenElements and then in
		/// OriginalElements. Example: "Ma\tMathematics, En\tEnglish" gives "Ma, En". A name found
		/// in neither list is copied unchanged.
		/// </summary>
		protected string GetReturnText() {
			string[] elems = null;
			if (SelectionMode == SelectionMode.MULTISELECT) {
				elems = this.InternalText.Split(new char[] {','});
			}
			else {
				elems = new string[] {this.InternalText};
			}

			// remove whitespaces
			for (int i = 0; i < elems.Length; ++i) {
				elems[i] = elems[i].Trim();
			}

			// Element, damit aus der Grid heraus nur der Short Name zurückgegeben wird
			// Short Name, <tab> - Kennzeichnet Kurzname
			// Name, <nichts> - Kennzeichnet Langname
			StringBuilder sb = new StringBuilder();
			int i2 = 0;
			foreach (string strKey in elems) {

				string[] arStr0 = strKey.Split(new char[] { '\t' });
				IComboBoxItem item = null;

				if (ChosenElements != null)
				{
					// ChosenElements is searched first, so an item that is currently chosen is
					// preferred over another item with the same Name in the master list.
					item = ChosenElements.Where(el => el.Name == arStr0[0]).FirstOrDefault();
				}

				if (item == null)
				{
					item = OriginalElements.Where(el => el.Name == arStr0[0]).FirstOrDefault();
				}

				if (i2 > 0) {
					sb.Append(", ");
				}

				if (item == null) {
					sb.Append(arStr0[0]);
				}
				else {
					// ReturnDisplayNameForGrid chooses between the display name and the plain Name
					// for a matched item.
					if (this.ReturnDisplayNameForGrid)
					{
						sb.Append(GetDisplayName(item));
					}
					else
					{
						sb.Append(item.Name);
					}
				}

				i2++;
			}
			return sb.ToString();
		}


		/// <summary>
		/// Returns wheter the current value of the editor is valid.
		/// </summary>
		/// <returns>True if the current value is valid, otherwise false.</returns>
		public bool C1EditorValueIsValid()
		{
			return true;
		}

		#endregion

		/// <summary>
		/// Handles the ussercontrol size is changed
		/// </summary>
		private void JalleRia_SizeChanged(object sender, EventArgs e)
		{
			if (Form == null)
			{
				return;
			}

			// Keeps the popup's width matched to this control.
			Form.iComboBoxWidth = this.Width;
		}

		protected override void Dispose(bool disposing)
		{
			// The popup is not in this control's Controls collection, so disposing the child
			// controls does not close it; it is closed here.
			if (disposing && (components != null))
			{
				components.Dispose();

				if (Form != null) {
					Form.Close();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Designer erstellter Code
		/// <summary>
		/// Designer layout. Panel1 of splitContainer1 stacks defaultLabel in front of textBox1,
		/// because it was added first and so is above it in z-order. Panel2 holds the icon and the
		/// drop-down button in splitContainer2.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JalleRia));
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
			this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
			this.textBox1.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseWheel);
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
			// JalleRia
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel4);
			this.Name = "JalleRia";
			this.Size = new System.Drawing.Size(200, 26);
			this.Load += new System.EventHandler(this.JalleRia_Load);
			this.SizeChanged += new System.EventHandler(this.JalleRia_SizeChanged);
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
		#endregion

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Single-line rich text box (Multiline is false) holding the typed text; ComboBoxText
		/// reads and writes it.
		/// </summary>
		public System.Windows.Forms.RichTextBox textBox1;
		public C1.Win.C1Input.C1Button btnDropDown;
		private System.Windows.Forms.Label defaultLabel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Panel panel4;

	}

}
