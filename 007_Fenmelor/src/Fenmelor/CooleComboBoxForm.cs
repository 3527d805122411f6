/*
 * Runs a combo box's drop-down list as a separate popup form that shows IComboBoxItem entries as
 * PictureRichTextBox rows stacked top-down in flowLayoutPanel1, keeping only about one window's
 * worth of rows in the panel at a time. MapItems caches one row control per item; rows that have
 * been disposed are rebuilt on demand, and rows scrolled out of view wait in RichTextBoxToDispose
 * until a batch flush. ShowLazy opens the list: it sizes the form, fills the panel from
 * Controller.QueryItems, places it under or above the combo box's text box and syncs the
 * scrollbar. Scrolling from the wheel, the scrollbar, and Next/Previous at the panel's edge all
 * runs through DoScroll, which shifts the window one row at a time by dropping a row at one end
 * and adding the neighbouring query item at the other. Highlighting combines currentHighlighted
 * (the cursor row), currentMouseHoverItem (the hovered row) and Controller.SelectedItems, and
 * ItemClicked/ItemDoubleClicked report rows to the owner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.Forms;
using Fenmelor.Forms.Controls;

namespace Fenmelor
{
    /// <summary>
    /// Callers must set ComboBox and Controller before showing the list, since SelectionMode,
    /// CorrectPosition, ShowLazy and the fill and scroll methods dereference them.
    /// </summary>
    public class CooleComboBoxForm : Form
    {
        /// <summary>
        /// Form height captured in the constructor; it fixes how many rows the list aims for (this
        /// value divided by the row height, plus 1), even after TailorHeight or Shrink change
        /// Height.
        /// </summary>
        private int m_iPotentialHeight;
        /// <summary>
        /// Upper bound in pixels that SetWidth applies to the form width.
        /// </summary>
        private int m_iMaxWidth;
        /// <summary>
        /// Largest width CalculateNecessaryWidth has measured; it only grows, and 0 means nothing
        /// has been measured yet, which makes SetWidth trigger a measurement.
        /// </summary>
        private int m_iBiggestTextWidth;
        public Label defaultLabel;
        /// <summary>
        /// Assigned from currentHighlighted just before SetSelectedTextBox replaces it.
        /// </summary>
        private PictureRichTextBox oldHighlighted;
        /// <summary>
        /// Cursor row moved by Next, Previous and SetSelectedTextBox; RemoveHighlight and the
        /// mouse-leave handlers reset it to null, and ClearRichTextBoxToDispose never disposes it.
        /// </summary>
        private PictureRichTextBox currentHighlighted;
        /// <summary>
        /// Row under the mouse, set by both mouse-enter handlers; CooleComboBoxForm_MouseClick
        /// reports this row, not currentHighlighted.
        /// </summary>
        private PictureRichTextBox currentMouseHoverItem;

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs e);
        public delegate void ItemDoubleClickedEventHandler(object sender, ItemDoubleClickedEventArgs e);

        /// <summary>
        /// Lower bound SetWidth applies to the form width.
        /// </summary>
        public int iComboBoxWidth { get; set; }

        public event ItemClickedEventHandler ItemClicked;
        public event ItemDoubleClickedEventHandler ItemDoubleClicked;

        /// <summary>
        /// Owning combo box: its textBox1 anchors CorrectPosition and gets focus back in tb_Enter,
        /// and its selected items decide where ShowLazy starts the list.
        /// </summary>
        public CooleComboBox ComboBox { get; set; }
        /// <summary>
        /// Shared list state: Items is the full list, QueryItems the filtered list the panel shows
        /// a window of, SelectedItems the chosen items, and CurrentPattern the text marked in each
        /// row.
        /// </summary>
        public CooleComboBoxController Controller { get; set; }
        /// <summary>
        /// Read through ComboBox on each access, so ComboBox must be set before SetSelectedTextBox
        /// runs.
        /// </summary>
        public CooleComboBoxSelectionModeEnum SelectionMode { get { return ComboBox.SelectionMode; } }

        /// <summary>
        /// Recomputed by every CorrectPosition call; true when the list would run past the bottom
        /// of the screen's working area and is placed above the text box instead.
        /// </summary>
        public bool ExpandUpwards { get; set; }

        public List<Type> VisibleTypes { get; set; }
        /// <summary>
        /// Values may be disposed controls; GetRichTextBox, Highlight and RecreateDisposed replace
        /// those with fresh rows and store them back here.
        /// </summary>
        public Dictionary<IComboBoxItem, PictureRichTextBox> MapItems { get; set; }
        /// <summary>
        /// AssignImageToType disposes an image it replaces, and DisposeImages disposes all of them.
        /// </summary>
        public Dictionary<Type, Image> Images { get; set; }

        /// <summary>
        /// Rows dropped from the panel by scrolling, kept undisposed until
        /// ClearRichTextBoxToDispose runs so a row scrolled back in can be reused; the one-step
        /// scroll methods take such a row off this list.
        /// </summary>
        protected List<PictureRichTextBox> RichTextBoxToDispose { get; set; }

        /// <summary>
        /// Mouse-over colours, used for hovered rows and by Highlight for the cursor row.
        /// </summary>
        protected Color MouseOverBkColor { get { return Color.LightBlue; } }
        protected Color MouseOverFgColor { get { return Color.Black; } }

        /// <summary>
        /// Number of rows the panel is filled with; it stays 0 until ShowLazy computes it, so
        /// FillEmptySpaceWithElements and RefreshForm add no rows before then.
        /// </summary>
        protected int MaxItemShow { get; set; }

        /// <summary>
        /// Returning true makes Show display the list without activating it, so focus stays where
        /// it was.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
        public CooleComboBoxForm()
        {
            m_iMaxWidth = 800;
            ExpandUpwards = false;
            InitializeComponent();
            VisibleTypes = new List<Type>();
            MapItems = new Dictionary<IComboBoxItem, PictureRichTextBox>();
            Images = new Dictionary<Type, Image>();
            BackColor = ColorStore.ThemeBkColor;
            RichTextBoxToDispose = new List<PictureRichTextBox>();
            MouseWheel += CooleComboBoxForm_MouseWheel;
            // Setting both to 1 overrides the designer's 30 so each scrollbar unit is one row;
            // with LargeChange 1 the thumb can also reach Maximum, because a WinForms scrollbar's
            // highest user-reachable value is Maximum - LargeChange + 1.
            vScrollBar1.LargeChange = 1; vScrollBar1.SmallChange = 1;
            m_iBiggestTextWidth = 0;

            // Taken right after InitializeComponent, so it holds the designer height.
            m_iPotentialHeight = Height;
            // Tooltips appear at once and stay up to 30 seconds; the mouse-enter handlers supply
            // the text for each row.
            ToolTip.IsBalloon = true;
            ToolTip.UseFading = true;
            ToolTip.ShowAlways = true;
            ToolTip.AutoPopDelay = 30000;
            ToolTip.InitialDelay = 0;
            ToolTip.BackColor = Color.FromArgb( 255, 255, 192 );

            ToolTip.BackgroundGradient = C1.Win.C1SuperTooltip.BackgroundGradient.None;

            ToolTip.Font = new System.Drawing.Font("Tahoma", 8F);

            // TopDown flow stacks rows vertically, so a row's index in Controls is its position
            // from the top; the scroll and navigation code relies on that.
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;

            MaxItemShow = 0;
        }

        /// <summary>
        /// Measures the whole string with MeasureCharacterRanges inside a 1000 by 1000 layout
        /// rectangle, then adds 1 to the right edge and truncates, e.g. a right edge of 241.3 gives
        /// 242.
        /// </summary>
        private int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
        {
            System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF(0, 0, 1000, 1000);

            System.Drawing.CharacterRange[] ranges = 
            { 
                new System.Drawing.CharacterRange(0, text.Length) 
            };

            format.SetMeasurableCharacterRanges(ranges);

            System.Drawing.RectangleF rectF = graphics
                .MeasureCharacterRanges(text, font, rect, format)[0]
                .GetBounds(graphics);

            format.Dispose();

            return (int)(rectF.Right + 1.0f);
        }

        /// <summary>
        /// Returns the pixel width the widest row needs and raises m_iBiggestTextWidth to it;
        /// returns 0 when no row is cached or Controller.Items is empty. A cached row is needed
        /// only to borrow its font and picture width.
        /// </summary>
        public int CalculateNecessaryWidth()
        {
            if (MapItems.Count == 0)
                return 0;

            // The longest LongName and the longest Name are picked separately and may come from
            // different items, so the measured string combines the two worst cases.
            IComboBoxItem item = Controller.Items
                .OrderByDescending(i => i.LongName.Length)
                .FirstOrDefault();

            if (item == null)
                return 0;

            // Any cached row serves as the template; a disposed one is replaced so its RichTextBox
            // can still supply a Graphics and a font.
            PictureRichTextBox pb = MapItems.Values.FirstOrDefault();
            if (pb.IsDisposed)
            {
                pb = CreatePictureRichTextBox(pb.m_element);
                MapItems[pb.m_element] = pb;
            }

            // Four 'M' characters are measured in the gap where the row text has a tab between
            // Name and LongName.
            string name = Controller.Items.OrderByDescending(i => i.Name.Length).First().Name + new String('M', 4) + item.LongName;

            Font font = pb.RichTextBox.Font;
            Graphics graphics = pb.RichTextBox.CreateGraphics();
            // Adds the picture box width and 15 pixels to the text width; e.g. text 300 and
            // picture 16 give 331.
            int width = MeasureDisplayStringWidth(graphics, name , font) + pb.PictureBox.Width + 15;
            m_iBiggestTextWidth = Math.Max(m_iBiggestTextWidth, width);
            graphics.Dispose();
            return width;
        }
        /// <summary>
        /// A positive Delta moves the list up one row; any other value, zero included, moves it
        /// down one row. The Value clamps before DoScroll keep the thumb inside 0..Maximum.
        /// </summary>
        private void CooleComboBoxForm_MouseWheel(object sender, MouseEventArgs e)
        {
            if( e.Delta > 0 )
            {
                if( vScrollBar1.Value - vScrollBar1.SmallChange < 0 )
                    vScrollBar1.Value = 0;

                DoScroll(-1);
            }
            else
            {
                if( vScrollBar1.Value + vScrollBar1.SmallChange > vScrollBar1.Maximum )
                    vScrollBar1.Value = vScrollBar1.Maximum;

                DoScroll(1);
            }
        }


        /// <summary>
        /// Current row count plus half a row; with a 20-pixel row height and 8 rows in the panel
        /// this gives 170.
        /// </summary>
        private void TailorHeight()
        {
            Height = PictureRichTextBox.m_Height * flowLayoutPanel1.Controls.Count + PictureRichTextBox.m_Height / 2;
        }
        /// <summary>
        /// Applies the measured width directly, without SetWidth's iComboBoxWidth floor and
        /// m_iMaxWidth cap, and widens every cached row to match, including rows not in the panel.
        /// </summary>
        private void TailorWidth()
        {
            Width = CalculateNecessaryWidth();
            foreach (PictureRichTextBox pb in MapItems.Values)
            {
                pb.Width = this.Width;
            }
        }

        /// <summary>
        /// Null when there is no cursor row or it has been disposed.
        /// </summary>
        public PictureRichTextBox GetSelectedElement()
        {
            if (currentHighlighted != null && !currentHighlighted.IsDisposed)
                return currentHighlighted;

            return null;
        }

        public IComboBoxItem GetSelectedItem()
        {
            PictureRichTextBox pb = GetSelectedElement();

            if (pb != null)
                return pb.m_element;

            return null;
        }


        /// <summary>
        /// Moves the cursor one row down. With no cursor, the first panel row is selected;
        /// otherwise the first visible row after it is taken. If the cursor is the last panel row,
        /// the list scrolls one row and the new last row is selected. A cursor row not in the panel
        /// has index -1, so the first visible panel row is chosen.
        /// </summary>
        public void Next()
        {
            PictureRichTextBox pb = GetSelectedElement();
            if (pb == null)
            {
                if (flowLayoutPanel1.Controls.Count == 0)
                    return;

                pb = (PictureRichTextBox)flowLayoutPanel1.Controls[0];
                SetSelectedTextBox(pb);
                return;
            }

            int index = flowLayoutPanel1.Controls.IndexOf(pb);
            // If rows follow but none is visible, nothing changes.
            if (flowLayoutPanel1.Controls.Count > index + 1)
            {
                PictureRichTextBox pbNext = flowLayoutPanel1.Controls.Cast<PictureRichTextBox>().Where(pb_ => pb_.Visible && flowLayoutPanel1.Controls.IndexOf(pb_) > index).FirstOrDefault();
                if (pbNext != null)
                {
                    SetSelectedTextBox(pbNext);
                    return;
                }
            }
            else
            {
                // Scroll down
                ScrollEventArgs ScrollArgs = new ScrollEventArgs(ScrollEventType.SmallIncrement, vScrollBar1.Value, vScrollBar1.Value + vScrollBar1.SmallChange, ScrollOrientation.VerticalScroll);

                vScrollBar1_Scroll(vScrollBar1, ScrollArgs);

                if (flowLayoutPanel1.Controls.Count > 0)
                    SetSelectedTextBox((PictureRichTextBox)flowLayoutPanel1.Controls[flowLayoutPanel1.Controls.Count - 1]);
            }
        }

        /// <summary>
        /// Same walk as Next but read-only: no visibility filter, no scrolling, and null at the end
        /// of the panel.
        /// </summary>
        public PictureRichTextBox GetNext()
        {
            PictureRichTextBox pb = GetSelectedElement();
            if (pb == null)
            {
                if (flowLayoutPanel1.Controls.Count == 0)
                    return null;
                pb = (PictureRichTextBox)flowLayoutPanel1.Controls[0];
                return pb;
            }

            int index = flowLayoutPanel1.Controls.IndexOf(pb);
            if (flowLayoutPanel1.Controls.Count > index + 1)
            {
                PictureRichTextBox pbNext = flowLayoutPanel1.Controls.Cast<PictureRichTextBox>().Where(pb_ => flowLayoutPanel1.Controls.IndexOf(pb_) > index).FirstOrDefault();
                if (pbNext != null)
                    return pbNext;
            }
            return null;
        }

        /// <summary>
        /// Mirror of Next going up, except that with no cursor it still selects the first panel
        /// row; at the top, the list scrolls up one row and the prepended first row is selected. A
        /// cursor row outside the panel gives index -1 and so also scrolls up.
        /// </summary>
        public void Previous()
        {
            PictureRichTextBox pb = GetSelectedElement();
            if (pb == null)
            {
                if (flowLayoutPanel1.Controls.Count == 0)
                    return;

                pb = (PictureRichTextBox)flowLayoutPanel1.Controls[0];
                SetSelectedTextBox(pb);
                return;
            }

            int index = flowLayoutPanel1.Controls.IndexOf(pb);
            if (index - 1 >= 0)
            {
                PictureRichTextBox pbPrev = flowLayoutPanel1.Controls.Cast<PictureRichTextBox>().Where(pb_ => pb_.Visible && flowLayoutPanel1.Controls.IndexOf(pb_) < index).LastOrDefault();
                if (pbPrev != null)
                {
                    SetSelectedTextBox(pbPrev);
                    return;
                }
            }
            else
            {
                // Scroll up
                ScrollEventArgs ScrollArgs = new ScrollEventArgs(ScrollEventType.SmallDecrement, vScrollBar1.Value, vScrollBar1.Value - vScrollBar1.SmallChange, ScrollOrientation.VerticalScroll);

                vScrollBar1_Scroll(vScrollBar1, ScrollArgs);

                if (flowLayoutPanel1.Controls.Count > 0)
                    SetSelectedTextBox((PictureRichTextBox)flowLayoutPanel1.Controls[0]);
            }
        }
        /// <summary>
        /// Read-only counterpart of Previous: the nearest earlier panel row regardless of
        /// visibility, the first row when nothing is selected, and null at the top.
        /// </summary>
        public PictureRichTextBox GetPrevious()
        {
            PictureRichTextBox pb = GetSelectedElement();
            if (pb == null)
            {
                if (flowLayoutPanel1.Controls.Count == 0)
                    return null;
                pb = (PictureRichTextBox)flowLayoutPanel1.Controls[0];
                return pb;
            }

            int index = flowLayoutPanel1.Controls.IndexOf(pb);
            if (index - 1 >= 0)
            {
                PictureRichTextBox pbPrev = flowLayoutPanel1.Controls.Cast<PictureRichTextBox>().Where(pb_ => flowLayoutPanel1.Controls.IndexOf(pb_) < index).LastOrDefault();
                if (pbPrev != null)
                    return pbPrev;
            }
            return null;
        }

        /// <summary>
        /// A disposed p is rebuilt first, the old cursor row loses its cursor look, and p is
        /// highlighted before it is recorded as currentHighlighted.
        /// </summary>
        public void SetSelectedTextBox(PictureRichTextBox p)
        {
            IComboBoxItem element = null;
            if (p != null && p.IsDisposed)
                p = RecreateDisposed(p);
            if (currentHighlighted != null)
            {
                element = currentHighlighted.m_element;
                // RemoveHighlight also sets currentHighlighted to null unless that row was
                // disposed, and reapplies the selection look when the row's item is in
                // Controller.SelectedItems.
                RemoveHighlight(currentHighlighted); 
            }

            //Im multiple Mode wird das letzte currentPB nie zurückgeseztet, 
            //wenn das von eine Selected Box kommt, das würde gesamte Selektion wieder 
            //null setzen
            if (SelectionMode == CooleComboBoxSelectionModeEnum.Multiple 
                && Controller.SelectedItems.Contains(element))
                Highlight(currentHighlighted);

            if (p != null)
            {
                // currentHighlighted is assigned only below, so Highlight sees p as a different
                // row and applies the default SetHighLight look, not the mouse-over colours.
                Highlight(p);
            }

            oldHighlighted = currentHighlighted;
            currentHighlighted = p;
            flowLayoutPanel1.ScrollControlIntoView(p);

        }
        /// <summary>
        /// The row is looked up or created but not added to the panel here; ScrollToSelectedElement
        /// calls ScrollToElement first to put it there.
        /// </summary>
        public void SetSelectedItem(IComboBoxItem element)
        {
            PictureRichTextBox pb = GetRichTextBox(element);
            if (pb == null)
                return;
            SetSelectedTextBox(pb);
        }

        /// <summary>
        /// Order matters: the width is set before any row is created, because
        /// CreatePictureRichTextBox copies this.Width; MaxItemShow is set before
        /// FillEmptySpaceWithElements; and the final size is set before CorrectPosition, which uses
        /// Height to decide whether to open upwards.
        /// </summary>
        public void ShowLazy(IWin32Window Owner)
        {
            SetWidth();
            flowLayoutPanel1.Width = this.Width;
            MaxItemShow = m_iPotentialHeight / PictureRichTextBox.m_Height + 1;                      

            SuspendLayout();

            // Resets the filter so the fill starts from the full item list.
            Controller.QueryItems = Controller.Items;

            FillEmptySpaceWithElements();

            List<IComboBoxItem> selected = ComboBox.GetSelectedItems();

            int iSelected = 0;
            // With an existing selection, the panel is rebuilt around the first selected item and
            // the thumb starts at the index of the top row. Otherwise an empty query is run.
            if (selected.Count > 0)
            {
                ScrollToSelectedElement(selected[0]);
                iSelected = Controller.QueryItems.IndexOf(((PictureRichTextBox)flowLayoutPanel1.Controls[0]).m_element);
            }
            else
                ComboBox.PerformQuery("", null);


            TailorHeight(); 
            TailorWidth();

            CorrectPosition();
            UpdateScrollbar(iSelected);

            ResumeLayout(true);

            // Show runs only while the form is hidden, so calling ShowLazy on an open list
            // rebuilds and repositions it.
            if (!this.Visible)
                this.Show(Owner);
        }

        /// <summary>
        /// Uses the mouse-over colours when p is the cursor row and the row's default highlight
        /// otherwise. Null is ignored; a disposed row is replaced through RecreateDisposed, which
        /// also stores it in MapItems.
        /// </summary>
        public void Highlight(PictureRichTextBox p)
        {
            if (p == null)
                return;
            if (p.IsDisposed)
                p = RecreateDisposed(p);
            if (p == currentHighlighted)            
                p.SetHighLight(MouseOverBkColor, MouseOverFgColor);            
            else            
                p.SetHighLight();            
        }

        /// <summary>
        /// Clears the cursor if p was it, and items still in Controller.SelectedItems get their
        /// selection look back at once. A disposed p is skipped entirely, so the cursor stays set
        /// in that case.
        /// </summary>
        public void RemoveHighlight(PictureRichTextBox p)
        {
            if (p.IsDisposed)
                return;


            if (p == currentHighlighted)
                currentHighlighted = null;
            
            p.RemoveHighLight();
            IComboBoxItem element = p.m_element;

            if (Controller.SelectedItems.Contains(element))
                Highlight(p);
        }



        /// <summary>
        /// An image already stored for the type is disposed first, so callers must not keep using
        /// it.
        /// </summary>
        public void AssignImageToType(Type type, Image image)
        {
            if (Images.ContainsKey(type))
            {
                Images[type].Dispose();
                Images.Remove(type);
            }
            Images.Add(type, image);
        }

        public void ResetImages()
        {
            DisposeImages();

            Images.Clear();
        }

        /// <summary>
        /// Builds a hidden row for e and caches it in MapItems, replacing any earlier row for e,
        /// but does not add it to the panel. Handlers are attached to both the row and its inner
        /// RichTextBox because WinForms sends mouse events to the child control under the pointer,
        /// not to its parent.
        /// </summary>
        public PictureRichTextBox CreatePictureRichTextBox(IComboBoxItem e)
        {
            PictureRichTextBox p = new PictureRichTextBox();
            p.m_element = e;
            p.Visible = false;
            p.Enter += new System.EventHandler(tb_Enter);
            p.MouseClick += new MouseEventHandler(CooleComboBoxForm_MouseClick);
            p.RichTextBox.MouseClick += new MouseEventHandler(CooleComboBoxForm_MouseClick);

            p.DoubleClick += new System.EventHandler(CooleComboBoxForm_DoubleClick);
            p.RichTextBox.DoubleClick += new System.EventHandler(CooleComboBoxForm_DoubleClick);
            p.RichTextBox.MouseEnter += new System.EventHandler(this.tb_MouseEnter);
            p.RichTextBox.MouseLeave += new System.EventHandler(tb_MouseLeave);
            p.PictureBox.MouseEnter += new System.EventHandler(PictureBox_MouseEnter);
            p.PictureBox.MouseLeave += new System.EventHandler(PictureBox_MouseLeave);
            // CleanUpComboBoxEntries later finds the item again by comparing this text.
            p.RichTextBox.Text = e.Name + "\t" + e.LongName;
            p.PrimaryBackColor = e.BackColor;
            p.PrimaryForeColor = e.ForeColor;
            p.SecondaryBackColor = Color.Blue;
            p.SecondaryForeColor = Color.White;

            p.RichTextBox.BackColor = p.PrimaryBackColor;
            p.RichTextBox.ForeColor = p.PrimaryForeColor;
            p.RichTextBox.Cursor = Cursors.Arrow;
            p.RichTextBox.TabStop = false;
            p.Margin = new Padding(0, 0, 0, 0);
            p.RichTextBox.Multiline = false;
            p.RichTextBox.BorderStyle = BorderStyle.None;
            // Index is the item count at creation time, not the item's position in QueryItems.
            p.Index = Controller.Items.Count;

            p.RichTextBox.ReadOnly = true;

            // Side effect: the panel is also set to the form width.
            flowLayoutPanel1.Width = this.Width; 
            p.Width = this.Width;
            p.RichTextBox.Text = e.Name + "\t" + e.LongName;
            p.PictureBox.Image = p.m_element.GetImage();

            MapItems[e] = p;

            return p;
        }



        /// <summary>
        /// The row is three parents up from the PictureBox, so this depends on how
        /// PictureRichTextBox nests its children. The cursor is dropped if it was this row, and
        /// selected items get their selection look back.
        /// </summary>
        void PictureBox_MouseLeave(object sender, EventArgs e)
        {
            PictureRichTextBox pb = (PictureRichTextBox)((PictureBox)sender).Parent.Parent.Parent;
            if (currentHighlighted == pb)
                currentHighlighted = null;
            RemoveHighlight(pb);
            IComboBoxItem element = pb.m_element;

            if (Controller.SelectedItems.Contains(element))
                Highlight(pb);
        }

        /// <summary>
        /// Highlights the hovered row in mouse-over colours and shows its item's tooltip; a null
        /// tooltip text deactivates the shared ToolTip so the previous row's text does not appear.
        /// </summary>
        void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            PictureRichTextBox pb = (PictureRichTextBox)((PictureBox)sender).Parent.Parent.Parent;
            currentMouseHoverItem = pb;
            pb.SetHighLight(MouseOverBkColor, MouseOverFgColor);

            if (currentMouseHoverItem != null)
            {
                string strheader = currentMouseHoverItem.m_element.GetToolTipText();

                if (strheader == null)
                {
                    ToolTip.Active = false;
                    return;
                }

                ToolTip.Active = true;
                ToolTip.SetToolTip(pb, strheader);

            }
        }

        /// <summary>
        /// Appends e only when it is not already in Controller.Items; no row is created until the
        /// item is shown.
        /// </summary>
        public void AddItem(IComboBoxItem e)
        {
            if (Controller.Items.IndexOf(e) < 0)
            {
                Controller.Items.Add(e);
            }
        }
        /// <summary>
        /// Width is the larger of iComboBoxWidth and the widest measured text, capped at
        /// m_iMaxWidth; e.g. 300 and 950 give 800, and 300 and 240 give 300. The measurement runs
        /// only while m_iBiggestTextWidth is still 0.
        /// </summary>
        void SetWidth()
        {
            if (m_iBiggestTextWidth == 0)
                CalculateNecessaryWidth();
            Width = Math.Max(iComboBoxWidth, m_iBiggestTextWidth);
            Width = Math.Min(m_iMaxWidth, Width);
        }
        /// <summary>
        /// Rows leave the panel without being disposed, and MapItems keeps its entries.
        /// </summary>
        public void Clear()
        {
            flowLayoutPanel1.Controls.Clear();
            Controller.Items.Clear();
        }
        /// <summary>
        /// Also called from Dispose.
        /// </summary>
        protected void DisposeImages()
        {
            foreach (Image image in Images.Values)
            {
                if (image != null)
                    image.Dispose();
            }

            Images.Clear();
        }
        /// <summary>
        /// The entries stay in MapItems; GetRichTextBox sees IsDisposed and builds replacements
        /// when they are needed again.
        /// </summary>
        public void DisposePictureTextBoxes()
        {
            foreach (PictureRichTextBox pbRTB in MapItems.Values)
                pbRTB.Dispose();

            flowLayoutPanel1.Controls.Clear();
        }

        /// <summary>
        /// When a row gets focus, focus moves to the panel and, if the active control was a row, on
        /// to the combo box's text box, so focus does not stay on a row. ActiveControl is read
        /// before the panel takes focus.
        /// </summary>
        void tb_Enter(object sender, EventArgs e)
        {
            PictureRichTextBox rtb = ActiveControl as PictureRichTextBox;

            flowLayoutPanel1.Focus();

            if (rtb == null)
                return;

            CooleComboBox ccomb = (CooleComboBox)Parent;
            if (ccomb != null)
            {
                ccomb.textBox1.Focus();
            }


        }
        /// <summary>
        /// Same as PictureBox_MouseEnter for the text part of the row, again three parents up from
        /// the sender.
        /// </summary>
        void tb_MouseEnter(object sender, EventArgs e)
        {
            PictureRichTextBox pb = (PictureRichTextBox)((RichTextBox)sender).Parent.Parent.Parent;
            currentMouseHoverItem = pb;
            pb.SetHighLight(MouseOverBkColor, MouseOverFgColor);

            if (currentMouseHoverItem != null)
            {
                string strheader = currentMouseHoverItem.m_element.GetToolTipText();

                if (strheader == null)
                {
                    ToolTip.Active = false;
                    return;
                }

                ToolTip.Active = true;
                ToolTip.SetToolTip(pb, strheader);
                
            }
        }

        /// <summary>
        /// Text-part counterpart of PictureBox_MouseLeave.
        /// </summary>
        void tb_MouseLeave(object sender, EventArgs e)
        {
            PictureRichTextBox pb = (PictureRichTextBox)((RichTextBox)sender).Parent.Parent.Parent;
            if (currentHighlighted == pb)
                currentHighlighted = null;
            RemoveHighlight(pb);
            IComboBoxItem element = pb.m_element;

            if (Controller.SelectedItems.Contains(element))
                Highlight(pb);
        }

        /// <summary>
        /// Called after a new control is made for a panel row's item. The cursor is matched by row
        /// text, because the old control is about to be disposed, and moved to the new control.
        /// </summary>
        protected void RestoreNecessary(PictureRichTextBox p)
        {
            if (currentHighlighted != null && currentHighlighted.RichTextBox.Text.Equals(p.RichTextBox.Text))
                currentHighlighted = p;

            if (Controller.LastClickedItem != null && Controller.LastClickedItem == p.m_element)
                Controller.LastClickedItem = p.m_element;
            
        }
        /// <summary>
        /// Rows that fit is Height divided by the row height, and the unused rows' height is
        /// removed. Example: Height 210 and row height 20 give 10; with 4 rows, Height drops by 120
        /// to 90. With more rows than fit, the difference is negative and Height grows.
        /// </summary>
        public void Shrink()
        {
            int iMaxSize = Height / PictureRichTextBox.m_Height;
            int iActualSize = flowLayoutPanel1.Controls.Count;
            int iDiff = (iMaxSize - iActualSize) * PictureRichTextBox.m_Height;
            Height -= iDiff;

            CorrectPosition();
        }


        /// <summary>
        /// Places the list at the text box's bottom-left in screen coordinates. If its bottom would
        /// pass the screen's working area, it moves up so its bottom meets the text box's top.
        /// Example: text box top 900 and height 20 put the list at 920; with Height 200 its bottom,
        /// 1120, exceeds a 1080 working area, so Diff = 900 - 1120 = -220 and the list moves to
        /// 700.
        /// </summary>
        public void CorrectPosition()
        {

            ExpandUpwards = false;
            //Funktioniert bedingt auf einer Dualmonitor Umgebung -
            //Fenster kann auf nebeliegendem Monitor angezeigt werden

            //Korrekte Position ermitteln
            Point TextBoxScreenLocation = ComboBox.textBox1.PointToScreen(new Point(0, ComboBox.textBox1.Height));

            //Screen holen
            Screen CurrentScreen = Screen.FromPoint(TextBoxScreenLocation);


            //INFO - Point enthält Bildschirmkoordinaten
            if ((CurrentScreen.WorkingArea.Y + CurrentScreen.WorkingArea.Height) < (TextBoxScreenLocation.Y + Height))
            {
                ExpandUpwards = true;
            }

            
            Location = TextBoxScreenLocation;

            if( ExpandUpwards )
            {
                Point ComboBoxLocation = ComboBox.PointToScreen(ComboBox.textBox1.Location);
                       
                int Diff = ComboBoxLocation.Y - (Location.Y + Height);
                Point p = Location;
                p.Y = p.Y + Diff;
                Location = p;
            }
        }
        /// <summary>
        /// Adds up to MaxItemShow rows from the start of Controller.QueryItems without search
        /// marking; rows already in the panel are not added twice.
        /// </summary>
        public void FillEmptySpaceWithElements()
        {
            FillItems(MaxItemShow, "");
        }
        /// <summary>
        /// Appends the row to the end of the panel only if it is not there yet.
        /// </summary>
        private PictureRichTextBox GetOrAddRichTextBox(IComboBoxItem el)
        {
            PictureRichTextBox p = GetRichTextBox(el);
            if (p != null)
                if (flowLayoutPanel1.Controls.Contains(p) == false)
                    flowLayoutPanel1.Controls.Add(p);

            return p;
        }

        /// <summary>
        /// Returns the cached row, or a new one when none exists or it was disposed, so the result
        /// is never null. Each call resets the match state (ResetMatch, Find with an empty pattern,
        /// SetMatch) and makes the row visible, even when it is not in the panel.
        /// </summary>
        private PictureRichTextBox GetRichTextBox(IComboBoxItem el)
        {
            PictureRichTextBox p = null;
            if (MapItems.Keys.Contains(el))
                p = MapItems[el];
            if (p == null || p.IsDisposed == true)
                p = CreatePictureRichTextBox(el);

            p.ResetMatch();
            p.RichTextBox.Find("");
            p.SetMatch();
            p.Visible = true;
            return p;
        }

        /// <summary>
        /// Cached rows are forgotten without being disposed; later requests create new rows.
        /// </summary>
        public void InvalidateItems()
        {
            MapItems.Clear();
        }

        /// <summary>
        /// Adds up to nItems rows in QueryItems order, stops at the end of the list, highlights
        /// selected items, marks the pattern unless it is empty, and grows the panel by one row
        /// height per row. The panel is not cleared first. Each step finds the next item by
        /// reference, and GetNextQueryItem rescans QueryItems from the start every time.
        /// </summary>
        private void FillItems(int nItems, string pattern)
        {
            IComboBoxItem element = Controller.QueryItems.FirstOrDefault();

            for (int i = 0; i < nItems; i++)
            {
                if (element == null)
                    break;

                PictureRichTextBox p = GetOrAddRichTextBox(element);
                if (Controller.SelectedItems.Contains(element))
                {
                    p.SetHighLight();
                }

                if (pattern != "")
                    p.RichTextBox.Find(pattern);
                p.SetMatch();
                flowLayoutPanel1.Height += PictureRichTextBox.m_Height;
                element = GetNextQueryItem(element);
                
            }
        }

        /// <summary>
        /// Checks panel membership, not the Visible property.
        /// </summary>
        private bool IsItemVisible(IComboBoxItem el)
        {
            foreach (Control c in flowLayoutPanel1.Controls)
            {
                PictureRichTextBox p = c as PictureRichTextBox;
                if (p != null && p.m_element == el)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the panel around el when its row is not already there. Walking back from el,
        /// the nearest earlier item in the panel sets how many rows precede el: its index minus
        /// half the panel count, plus one, or none if no earlier item is in the panel. Example:
        /// panel holds items 0 to 9 (half = 5) and el is item 30; item 9 is found, so items 25 to
        /// 29 go first, then el, then indices 30 to 34.
        /// </summary>
        private void ScrollToElement(IComboBoxItem el)
        {
            PictureRichTextBox p = GetRichTextBox(el);
            if (p != null && flowLayoutPanel1.Controls.Contains(p) == false)
            {
                int iHalf = flowLayoutPanel1.Controls.Count / 2;
                int index = Controller.QueryItems.IndexOf(el);
                int iOrgIndex = index;
                while (index > 0)
                {
                    index--;
                    IComboBoxItem current = Controller.QueryItems[index];
                    if (IsItemVisible(current))
                    {
                        index -= iHalf;
                        index++;
                        break;
                    }
                }


                // Old rows are removed without being disposed and stay cached in MapItems.
                flowLayoutPanel1.Controls.Clear();

                for (int i = 0; i < index; i++)
                {
                    int iIndex = iOrgIndex - index + i;
                    PictureRichTextBox pTB = GetRichTextBox(Controller.QueryItems[iIndex]);
                    flowLayoutPanel1.Controls.Add(pTB);
                }

                flowLayoutPanel1.Controls.Add(p);

                index = iOrgIndex;

                iOrgIndex = index + iHalf;
                // Caps the forward range at the last query index.
                if (iOrgIndex >= Controller.QueryItems.Count)
                    iOrgIndex = Controller.QueryItems.Count - 1;

                for (int i = index; i < iOrgIndex; i++)
                {
                    PictureRichTextBox pTB = GetRichTextBox(Controller.QueryItems[i]);
                    flowLayoutPanel1.Controls.Add(pTB);
                }
            }
        }

        /// <summary>
        /// Shows Controller.Items from iIndex on. iStart equals iIndex, since multiplying and
        /// dividing by the row height cancel, and iEnd is iIndex plus m_iPotentialHeight divided by
        /// the row height, both inclusive. Example: index 40, potential height 272 and row height
        /// 20 give iEnd = 1072 / 20 = 53, so items 40 to 53. The indices address Items, not
        /// QueryItems, so iEnd must stay below Items' count.
        /// </summary>
        private void ScrollToElement(int iIndex)
        {
            SuspendLayout();

            int index = iIndex;

            int proposedHeight = m_iPotentialHeight;

            int iStart = index * PictureRichTextBox.m_Height / PictureRichTextBox.m_Height;
            int iEnd = (index * PictureRichTextBox.m_Height + proposedHeight) / PictureRichTextBox.m_Height;


            List<IComboBoxItem> delis = new List<IComboBoxItem>();
            for (int i = iStart; i <= iEnd; i++)
                delis.Add(Controller.Items[i]);

            flowLayoutPanel1.Height = PictureRichTextBox.m_Height * delis.Count;


            // Existing panel rows are disposed and replaced, the new window is added, any
            // shortfall is filled and the height is fitted.
            CleanUpComboBoxEntries();
            AddItemsToPanel(delis);
            FillEmptySpaceWithElements();
            Shrink();
            ResumeLayout();
        }

        /// <summary>
        /// Order matters: the row must be in the panel before it becomes the cursor.
        /// </summary>
        public void ScrollToSelectedElement(IComboBoxItem e)
        {
            ScrollToElement(e);
            SetSelectedItem(e);
        }

        /// <summary>
        /// Rebuilds after the query changes: clears the panel, adds up to MaxItemShow query items
        /// with CurrentPattern marked, resizes, and puts the thumb back at the top for the new
        /// count.
        /// </summary>
        public void
        RefreshForm()
        {
            flowLayoutPanel1.SuspendLayout();
            int queryItems = Controller.QueryItems.Count;

            defaultLabel.Visible = ComboBox.ComboBoxText.Equals("");

            flowLayoutPanel1.Controls.Clear();
            
            FillItems(Math.Min(MaxItemShow, queryItems), Controller.CurrentPattern);
            Shrink();
            
            TailorHeight();
            TailorWidth();
            UpdateScrollbar(queryItems, 0);

            flowLayoutPanel1.ResumeLayout();
        }
        /// <summary>
        /// Syncs with the full query count and places the thumb at iSelected.
        /// </summary>
        void UpdateScrollbar(int iSelected)
        {
            UpdateScrollbar(Controller.QueryItems.Count, iSelected);
        }
        /// <summary>
        /// Maximum is the entry count minus the rows shown, so Value counts the query items above
        /// the panel. Example: 50 entries and 14 rows shown give Maximum 36; a position of 40
        /// becomes 36 and -3 becomes 0. When everything fits, the bar is reset to 0 and hidden.
        /// </summary>
        void UpdateScrollbar(int iAnzahlEinträge, int iPosition)
        {

            vScrollBar1.Minimum = 0;

            // Local copy of the MaxItemShow formula; it shadows the property of the same name.
            int MaxItemShow = m_iPotentialHeight / PictureRichTextBox.m_Height + 1;

            vScrollBar1.Maximum = iAnzahlEinträge - MaxItemShow;

            if (iAnzahlEinträge <= MaxItemShow)
            {
                vScrollBar1.Maximum = 0;
                vScrollBar1.Value = 0;
                vScrollBar1.Visible = false;
                return;
            }
            else
            {
                vScrollBar1.Visible = true;
            }

            if (iPosition > vScrollBar1.Maximum)
            {
                vScrollBar1.Value = vScrollBar1.Maximum;
                return;
            }

            if (iPosition < 0)
            {
                vScrollBar1.Value = 0;
                return;
            }

            vScrollBar1.Value = iPosition;
        }

        /// <summary>
        /// Without a pattern, the match state keeps the reset done by GetRichTextBox.
        /// </summary>
        void AddItemsToPanel(List<IComboBoxItem> items, string pattern = null)
        {
            foreach (IComboBoxItem item in items)
            {
                PictureRichTextBox p = GetRichTextBox(item);
                if (pattern != null)
                {
                    p.RichTextBox.Find(pattern);
                    p.SetMatch();
                }
                flowLayoutPanel1.Controls.Add(p);
            }
        }

        /// <summary>
        /// Replaces a disposed p with a new cached row, resets the match state (marking pattern if
        /// one is given), sets visibility as requested, applies the selection look for selected
        /// items and matches the form width.
        /// </summary>
        private PictureRichTextBox RecreateDisposed(PictureRichTextBox p, string pattern = null, bool bSetToVisible = true)
        {
            if (p.IsDisposed)
            {
                p = CreatePictureRichTextBox(p.m_element);
                MapItems[p.m_element] = p;
            }

            p.ResetMatch();
            if (pattern != null)
                p.RichTextBox.Find(pattern);
            p.SetMatch();
            p.Visible = bSetToVisible;

            if (Controller.SelectedItems.Contains(p.m_element))
            {
                p.SetHighLight();
            }
            p.Width = this.Width;

            return p;
        }



        /// <summary>
        /// Compares by reference; null when element is last or absent.
        /// </summary>
        private IComboBoxItem GetNext(IComboBoxItem element)
        {
            bool bFound = false;
            for (int i = 0; i < Controller.Items.Count; i++)
            {
                IComboBoxItem current = Controller.Items.ElementAt(i);
                if (bFound)
                    return current;

                if (current == element)
                    bFound = true;
            }
            return null;
        }

        /// <summary>
        /// Same search over QueryItems; items listed twice are found at their first occurrence.
        /// </summary>
        private IComboBoxItem GetNextQueryItem(IComboBoxItem element)
        {
            bool bFound = false;
            for (int i = 0; i < Controller.QueryItems.Count; i++)
            {
                IComboBoxItem current = Controller.QueryItems.ElementAt(i);
                if (bFound)
                    return current;

                if (current == element)
                    bFound = true;
            }
            return null;
        }

        /// <summary>
        /// Walks QueryItems backwards; null when element is first or absent.
        /// </summary>
        private IComboBoxItem GetPreviousQueryItem(IComboBoxItem element)
        {
            bool bFound = false;
            for (int i = Controller.QueryItems.Count - 1; i >= 0; i--)
            {
                IComboBoxItem current = Controller.QueryItems[i];
                if (bFound)
                    return current;

                if (current == element)
                    bFound = true;
            }
            return null;
        }
        private IComboBoxItem GetPrevious(IComboBoxItem element)
        {
            bool bFound = false;
            for (int i = Controller.Items.Count - 1; i >= 0; i--)
            {
                IComboBoxItem current = Controller.Items.ElementAt(i);
                if (bFound)
                    return current;

                if (current == element)
                    bFound = true;
            }
            return null;
        }

        /// <summary>
        /// A page is the number of rows currently in the panel.
        /// </summary>
        private int GetLargeScrollStep()
        {
            return flowLayoutPanel1.Controls.Count;
        }


        /// <summary>
        /// Shifts the panel by Step rows (positive down, negative up), one row at a time, moving
        /// vScrollBar1.Value by one per row within 0..Maximum under a single layout suspension. The
        /// disposal queue is flushed every 500 steps so long jumps do not pile up undisposed rows;
        /// a jump of 1200 flushes at steps 500 and 1000.
        /// </summary>
        public void DoScroll(int Step)
        {
            flowLayoutPanel1.SuspendLayout();
            if (Step > 0)
            {
                for (int i = 0; i < (Step); i++)
                {
                    ScrollDownOneStep();

                    if (vScrollBar1.Value + 1 <= vScrollBar1.Maximum)
                        vScrollBar1.Value += 1;

                    if (i > 0 && i % 500 == 0)
                    {
                        ClearRichTextBoxToDispose();
                    }

                }
            }
            else if (Step < 0)
            {
                Step = -1 * Step;

                for (int i = 0; i < Step; i++)
                {

                    ScrollUpOneStep();

                    if (vScrollBar1.Value - 1 >= 0)
                        vScrollBar1.Value -= 1;

                    if (i > 0 && i % 500 == 0)
                    {
                        ClearRichTextBoxToDispose();
                    }

                }
            }
            flowLayoutPanel1.ResumeLayout();
        }



        /// <summary>
        /// Drops the top row into RichTextBoxToDispose and appends the query item after the current
        /// last row; e.g. a panel showing items 10 to 23 becomes 11 to 24. Returns null with no
        /// change when the panel is empty or already ends at the last query item.
        /// </summary>
        private IComboBoxItem ScrollDownOneStep()
        {
            int iNrVisibleElements = flowLayoutPanel1.Controls.Count;
            if (iNrVisibleElements == 0)
                return null;

            PictureRichTextBox first = flowLayoutPanel1.Controls[0] as PictureRichTextBox;
            PictureRichTextBox last = flowLayoutPanel1.Controls[iNrVisibleElements - 1] as PictureRichTextBox;
            PictureRichTextBox current = last;

            if (current == null)
                return null;
            IComboBoxItem item = current.m_element;
            int index = Controller.QueryItems.IndexOf(item);

            if (index + 1 >= Controller.QueryItems.Count)
                return null;

            IComboBoxItem newitem = Controller.QueryItems[index + 1];
            flowLayoutPanel1.Controls.Remove(first);
            RichTextBoxToDispose.Add(first);


            // A row that an earlier step queued for disposal is taken off the queue, so the next
            // flush does not dispose a row that is back on screen.
            PictureRichTextBox NewTextBox = GetRichTextBox(newitem);
            int iListPos = RichTextBoxToDispose.FindIndex(tb => tb.m_element == NewTextBox.m_element);
            if (iListPos >= 0)
                RichTextBoxToDispose.Remove(NewTextBox);


            // Marks CurrentPattern again, since GetRichTextBox reset the match state.
            NewTextBox.ResetMatch();
            NewTextBox.RichTextBox.Find(Controller.CurrentPattern);
            NewTextBox.SetMatch();
            NewTextBox.Visible = true;
            if (Controller.SelectedItems.Contains(newitem))
            {
                NewTextBox.SetHighLight();
            }
            NewTextBox.Width = this.Width;
            flowLayoutPanel1.Controls.Add(NewTextBox);
            return newitem;
        }

        /// <summary>
        /// Mirror of ScrollDownOneStep: drops the bottom row and puts the item before the current
        /// first row at the top. Returns null at the start of the query list.
        /// </summary>
        private IComboBoxItem ScrollUpOneStep()
        {
            int iNrVisibleElements = flowLayoutPanel1.Controls.Count;
            if (iNrVisibleElements == 0)
                return null;

            PictureRichTextBox first = flowLayoutPanel1.Controls[0] as PictureRichTextBox;
            PictureRichTextBox last = flowLayoutPanel1.Controls[iNrVisibleElements - 1] as PictureRichTextBox;
            PictureRichTextBox current = first;

            if (current == null)
                return null;
            IComboBoxItem item = current.m_element;
            int index = Controller.QueryItems.IndexOf(item);

            if (index - 1 < 0)
                return null;

            IComboBoxItem newitem = Controller.QueryItems[index - 1];
            flowLayoutPanel1.Controls.Remove(last);
            RichTextBoxToDispose.Add(last);


            PictureRichTextBox NewTextBox = GetRichTextBox(newitem);
            if (NewTextBox == null || NewTextBox.IsDisposed == true)
            {
                NewTextBox = CreatePictureRichTextBox(newitem);
                MapItems[newitem] = NewTextBox;
            }
            int iListPos = RichTextBoxToDispose.FindIndex(tb => tb.m_element == NewTextBox.m_element);
            if (iListPos >= 0)
                RichTextBoxToDispose.Remove(NewTextBox);


            NewTextBox.ResetMatch();
            NewTextBox.RichTextBox.Find(Controller.CurrentPattern);
            NewTextBox.SetMatch();
            NewTextBox.Visible = true;
            if (Controller.SelectedItems.Contains(newitem))
            {
                NewTextBox.SetHighLight();
            }

            NewTextBox.Width = this.Width;
            flowLayoutPanel1.Controls.Add(NewTextBox);
            // Add appends at the end; child index 0 moves the row to the top of the TopDown flow.
            flowLayoutPanel1.Controls.SetChildIndex(NewTextBox, 0);
            return newitem;
        }

        /// <summary>
        /// Nothing happens when no panel row is visible.
        /// </summary>
        public void SelectFirstElement()
        {
            PictureRichTextBox p = flowLayoutPanel1.Controls
                .Cast<PictureRichTextBox>()
                .Where(p_ => p_.Visible)
                .FirstOrDefault();

            if (p != null)
                SetSelectedTextBox(p);
        }
        /// <summary>
        /// Nothing is raised without a subscriber or before any row has been hovered.
        /// </summary>
        void CooleComboBoxForm_MouseClick(object sender, MouseEventArgs e)
        {
            if (ItemClicked != null
                && currentMouseHoverItem != null)
            {
                ItemClickedEventArgs ItemArgs = new ItemClickedEventArgs();


                ItemArgs.Text = currentMouseHoverItem.RichTextBox.Text;
                IComboBoxItem item = currentMouseHoverItem.m_element;

                ItemArgs.Item = item;
                ItemArgs.PictureRichTextBox = currentMouseHoverItem;

                ItemClicked(this, ItemArgs);
            }


        }

        /// <summary>
        /// Reports the cursor row, not the hovered one; nothing is raised when there is no cursor.
        /// </summary>
        void CooleComboBoxForm_DoubleClick(object sender, EventArgs e)
        {
            if (ItemDoubleClicked != null
                && currentHighlighted != null)
            {
                ItemDoubleClickedEventArgs ItemArgs = new ItemDoubleClickedEventArgs();
                
                
                ItemArgs.Text = currentHighlighted.RichTextBox.Text;
                IComboBoxItem element = currentHighlighted.m_element;

                ItemArgs.Element = element;
                ItemArgs.PictureRichTextBox = currentHighlighted;

                ItemDoubleClicked(this, ItemArgs);
            }
        }
        /// <summary>
        /// Changes only the look, not Controller.SelectedItems; items outside the panel are
        /// skipped, although GetRichTextBox still creates and caches their row.
        /// </summary>
        public void AddSelectionItem(IComboBoxItem element)
        {
            PictureRichTextBox p = GetRichTextBox(element);
            if (p != null && flowLayoutPanel1.Controls.Contains(p))
                p.SetHighLight();
        }

        /// <summary>
        /// RemoveHighlight restores the look if the item is still in Controller.SelectedItems, so
        /// remove it there first.
        /// </summary>
        public void RemoveSelectionItem(IComboBoxItem element)
        {
            PictureRichTextBox p = GetRichTextBox(element);
            if (p != null && flowLayoutPanel1.Controls.Contains(p))
                RemoveHighlight(p);

        }
        /// <summary>
        /// The set changes before the look: Highlight does not consult it, but RemoveHighlight
        /// would restore the selection look if the item were still in the set.
        /// </summary>
        public void AddOrRemoveSelectionItem(IComboBoxItem element)
        {
            PictureRichTextBox p = GetRichTextBox(element);
            if (Controller.SelectedItems.Contains(element) == false)
            {

                Controller.SelectedItems.Add(element);

                Highlight(p);
            }
            else
            {
                Controller.SelectedItems.Remove(element);

                RemoveHighlight(p);

            }
        }

        /// <summary>
        /// Only panel rows are affected; Controller.SelectedItems is left as it is, and every panel
        /// control is assumed to be a row.
        /// </summary>
        public void ClearSelection()
        {
            foreach (var p in flowLayoutPanel1.Controls)
                ((PictureRichTextBox)p).RemoveHighLight();

        }
        /// <summary>
        /// Skips the cursor row and rows that are back in the panel, then empties the queue;
        /// disposed rows stay in MapItems and are rebuilt on demand.
        /// </summary>
        void ClearRichTextBoxToDispose()
        {
            // Freigabe von nicht benötigten RTB Controls
            foreach (PictureRichTextBox p in RichTextBoxToDispose)
            {
                if (p != currentHighlighted && !flowLayoutPanel1.Controls.Contains(p))
                    p.Dispose();

            }
            RichTextBoxToDispose.Clear();
        }

        /// <summary>
        /// Next and Previous also call this directly. Small steps move one SmallChange, large steps
        /// one panel page, and thumb moves the difference between the new and old values; EndScroll
        /// flushes the disposal queue. When WinForms raises this event, it sets Value to e.NewValue
        /// afterwards, so NewValue is adjusted and clamped here.
        /// </summary>
        public void vScrollBar1_Scroll(Object sender, ScrollEventArgs e)
        {
            if (e.Type != ScrollEventType.EndScroll)
            {
                if (e.Type == ScrollEventType.SmallDecrement)
                {
                    DoScroll(-vScrollBar1.SmallChange);
                }
                else if (e.Type == ScrollEventType.SmallIncrement)
                {
                    DoScroll(vScrollBar1.SmallChange);
                }
                else if (e.Type == ScrollEventType.LargeDecrement)
                {
                    int iStep = GetLargeScrollStep();
                    DoScroll(-iStep);
                    e.NewValue -= iStep;
                }
                else if (e.Type == ScrollEventType.LargeIncrement)
                {
                    int iStep = GetLargeScrollStep();
                    DoScroll(iStep);
                    e.NewValue += iStep;
                }
                else if (e.Type == ScrollEventType.ThumbTrack ||
                         e.Type == ScrollEventType.ThumbPosition)
                {
                    DoScroll(e.NewValue - e.OldValue);
                }
            }
            else
                ClearRichTextBoxToDispose();

            // Keeps the value the scrollbar takes next inside Minimum..Maximum.
            if (e.NewValue > vScrollBar1.Maximum)
                e.NewValue = vScrollBar1.Maximum;
            else if (e.NewValue < vScrollBar1.Minimum)
                e.NewValue = vScrollBar1.Minimum;
        }

        /// <summary>
        /// Hiding the list disposes its panel rows and leaves fresh hidden replacements in
        /// MapItems.
        /// </summary>
        private void CooleComboBoxForm_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == false)
                CleanUpComboBoxEntries();
        }

        /// <summary>
        /// Walks the panel from the end. For each row with text, it finds the first MapItems entry
        /// with the same text, creates a fresh hidden row for that item and moves the cursor to it
        /// when their texts match, then disposes the old control. Rows with empty text are only
        /// disposed. Items sharing the same row text all resolve to the first matching key.
        /// </summary>
        private void CleanUpComboBoxEntries()
        {
            for (int i = flowLayoutPanel1.Controls.Count - 1; i >= 0; i--)
            {
                Control c = flowLayoutPanel1.Controls[i];
                string text = ((PictureRichTextBox)c).RichTextBox.Text;
                if (text != "")
                {
                    IComboBoxItem element = MapItems
                        .Where(pair => pair.Value.RichTextBox.Text.Equals(text))
                        .Select(pair => pair.Key)
                        .FirstOrDefault();

                    PictureRichTextBox p = CreatePictureRichTextBox(element);

                    MapItems[element] = p;
                    RestoreNecessary(p);
                }

                ((PictureRichTextBox)c).Dispose();
            }
            flowLayoutPanel1.Controls.Clear();
        }

        /// <summary>
        /// The components container includes the tooltip; type images are disposed as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DisposeImages();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            panel2 = new Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            panel1 = new Panel();
            this.ToolTip = new C1.Win.C1SuperTooltip.C1SuperTooltip(this.components);
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            panel2.Controls.Add(this.vScrollBar1);
            panel2.Controls.Add(this.flowLayoutPanel1);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(264, 270);
            panel2.TabIndex = 7;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.LargeChange = 30;
            this.vScrollBar1.Location = new System.Drawing.Point(247, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 270);
            this.vScrollBar1.SmallChange = 30;
            this.vScrollBar1.TabIndex = 7;
            this.vScrollBar1.Scroll += new ScrollEventHandler( vScrollBar1_Scroll );
            //
            // flowLayoutPanel1
            //
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(264, 270);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // panel1
            // 
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(panel2);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(266, 272);
            panel1.TabIndex = 5;
            // 
            // ToolTip
            // 
            this.ToolTip.Font = new System.Drawing.Font("Tahoma", 8F);
            // 
            // CooleComboBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(266, 272);
            this.Controls.Add(panel1);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(16, 60);
            this.Name = "CooleComboBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CooleComboBoxForm";
            this.VisibleChanged += new System.EventHandler(this.CooleComboBoxForm_VisibleChanged);
            this.MouseClick += new MouseEventHandler(CooleComboBoxForm_MouseClick);
            panel2.ResumeLayout(false);
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Holds only PictureRichTextBox rows; the casts throughout the form rely on that.
        /// </summary>
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        public System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Its Value counts the query items above the top panel row, moved one per row by DoScroll.
        /// </summary>
        public System.Windows.Forms.VScrollBar vScrollBar1;
        /// <summary>
        /// One tooltip is shared by all rows; each row hover replaces its text.
        /// </summary>
        private C1.Win.C1SuperTooltip.C1SuperTooltip ToolTip;

        /// <summary>
        /// Matches the field order and types of the Win32 WINDOWPOS structure.
        /// </summary>
        public struct WindowPos
        {
            public IntPtr hwnd;
            public IntPtr hwndInsertAfter;
            public int x;
            public int y;
            public int cx;
            public int cy;
            public uint flags;
        }
    }
}
