using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1SuperTooltip;
using Fenmelor.Forms;
using Fenmelor.Forms.Controls;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace Fenmelor
{
    public class JalleRiaForm : Form
    {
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
        private string m_LastSearchString;
        private List<IComboBoxItem> m_LastToHide; 

        private int m_iPotentialHeight; // dieses Feld ist absichtlich nicht public
        private int m_iMaxWidth;
        private int m_iBiggestTextWidth;

        public delegate void ItemClickedEventHandler(object sender, ItemClickedEventArgs e);
        public delegate void ItemDoubleClickedEventHandler(object sender, ItemDoubleClickedEventArgs e);

        public System.Windows.Forms.Label defaultLabel;

        public int iComboBoxWidth { get; set; }
        public event ItemClickedEventHandler ItemClicked;
        public event ItemDoubleClickedEventHandler ItemDoubleClicked;
        public JalleRia ComboBox { get; set; }
        public PictureRichTextBox LastSingleClicked { get; set; }
        public SelectionMode SelectionMode { get { return ComboBox.SelectionMode; } }

        public bool OnlyOneElementPerType { get; set; }
        
        public bool ExpandUpwards { get; set; }
        /// <summary>
        /// gibt an welche Art von Objekten angezeigt werden sollen
        /// </summary>
        public List<Type> VisibleTypes { get; set; }
        /// <summary>
        /// dict enthaelt alle konkreten Eintraege (verzierte Textboxen) der Combobox
        /// </summary>
        public Dictionary<IComboBoxItem, PictureRichTextBox> Entries { get; set; }
        /// <summary>
        /// gibt die aktuell "verzierten" RichTextboxen in der gefundenen Ergebnisliste an (nach aktuellem Suchstring),
        /// diese werden dann, falls noetig, generiert
        /// </summary>
        public List<PictureRichTextBox> FoundEntries { get; set; }
        /// <summary>
        /// enthaelt eine Liste der Eintraege, die per Highlighting als ausgewaehlt markiert sind
        /// </summary>
        public List<IComboBoxItem> SelectionEntries { get; set; }
        /// <summary>
        /// Dict mit Types -> Icons für alle Selektionen
        /// </summary>
        public Dictionary<Type, Image> Images { get; set; }
        /// <summary>
        /// zum Zwischenspeichern aller RichTextBoxen, die vom Slider gescrollt werden sollen. Auch die ScrollBar selbst nutzt
        /// die Liste  (im ScrollEvent) !!! Sie sollte IMMER leer sein, sobald der Slider ein EndScroll-Event wirft.
        /// </summary>
        protected List<PictureRichTextBox> RichTextBoxToDispose { get; set; }

        protected Color MouseOverBkColor { get { return Color.LightBlue; } }
        protected Color MouseOverFgColor { get { return Color.Black; } }

        private PictureRichTextBox oldHighlighted;

        private PictureRichTextBox currentHighlighted;
        private PictureRichTextBox currentMouseHoverItem;

        protected override bool ShowWithoutActivation //Donot focus this form on show
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public JalleRiaForm()
        {
            // Upper limit for the list width in pixels, applied in SetWidth.
            m_iMaxWidth = 800;

            ExpandUpwards = false;
            InitializeComponent();
            OnlyOneElementPerType = false;
            VisibleTypes = new List<Type>(); //alle Arten von Objekten werden aufgelistet

            LastSingleClicked = null;

            Entries = new Dictionary<IComboBoxItem, PictureRichTextBox>();
            SelectionEntries = new List<IComboBoxItem>();

            Images = new Dictionary<Type, Image>();
            BackColor = ColorStore.ThemeBkColor;
            m_LastSearchString = "";
            m_LastToHide = new List<IComboBoxItem>();

            RichTextBoxToDispose = new List<PictureRichTextBox>();

            MouseWheel += JalleRiaForm_MouseWheel;
            // Both changes are 1 because the scrollbar value counts rows, not pixels; the designer
            // values of 30 are overwritten here.
            vScrollBar1.LargeChange = 1;
            vScrollBar1.SmallChange = 1;

            FoundEntries = new List<PictureRichTextBox>();

            m_iBiggestTextWidth = 0;

            // The designer height is kept as the space available for rows; later Shrink and
            // TailorHeight change Height but not this value.
            m_iPotentialHeight = Height;

            // Tooltip shows immediately and stays up to 30 seconds.
            ToolTip.IsBalloon = true;
            ToolTip.UseFading = true;
            ToolTip.ShowAlways = true;
            ToolTip.AutoPopDelay = 30000;
            ToolTip.InitialDelay = 0;
            ToolTip.BackColor = Color.FromArgb(255, 255, 192);
            ToolTip.BackgroundGradient = BackgroundGradient.None;
            ToolTip.Font = new Font("Tahoma", 8);
        }

        /// <summary>
        /// liefert die Pixelbreite eines strings, aber bisher auch in einer Schriftart, die viel kleiner als die in Textboxen ist!
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
        {
            StringFormat format = new StringFormat();
            RectangleF rect = new RectangleF(0, 0, 1000, 1000);
            CharacterRange[] ranges = { new CharacterRange(0, text.Length) };
            Region[] regions = new Region[1];
            format.SetMeasurableCharacterRanges(ranges);
            regions = graphics.MeasureCharacterRanges(text, font, rect, format);
            rect = regions[0].GetBounds(graphics);
            format.Dispose();
            // Right edge of the measured text plus one pixel, truncated; e.g. 123.4 gives 124.
            return (int)(rect.Right + 1.0f);
        }

        /// <summary>
        /// berechnet die Comboboxbreite, die sich aus dem laengsten Elementstring in der Liste vergeben sollte
        /// verwendet longname und name
        /// </summary>
        /// <returns></returns>
        public int CalculateNecessaryWidth()
        {
            if (Entries.Count == 0)
            {
                return 0;
            }

            var tempRichTextBox = new PictureRichTextBox();

            // The longest entry is picked by character count, not by pixel width, so a shorter
            // string of wide glyphs can be missed.
            var longestEntry = Entries.Keys.OrderByDescending(i => i.Name.Length + i.LongName.Length).First();

            var stringToMeasure = longestEntry.Name + "\t" + longestEntry.LongName;

            Font fonttouse = tempRichTextBox.RichTextBox.Font;
            System.Drawing.Graphics g = tempRichTextBox.RichTextBox.CreateGraphics();
            // 100 px are added on top of the measured text, presumably room for the icon and
            // scrollbar.
            int widthneeded = MeasureDisplayStringWidth(g, stringToMeasure, fonttouse) + 100;
            m_iBiggestTextWidth = Math.Max(m_iBiggestTextWidth, widthneeded);
            g.Dispose();

            tempRichTextBox.Dispose();

            return widthneeded;
        }

        void JalleRiaForm_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                // At the top the value is pinned to 0; DoScroll itself returns without moving when
                // no earlier match exists.
                if (vScrollBar1.Value - vScrollBar1.SmallChange < 0)
                {
                    vScrollBar1.Value = 0;
                }
                DoScroll(-1);
            }
            else
            {
                if (vScrollBar1.Value + vScrollBar1.SmallChange > vScrollBar1.Maximum)
                {
                    vScrollBar1.Value = vScrollBar1.Maximum;
                }
                DoScroll(1);
            }
        }

        private void TailorHeight()
        {
            //now make sure to (roughly) fill the whole visible screen if possible
            int iTest = Height % PictureRichTextBox.m_Height;
            if (iTest == 0)
            {
                //our height is completely dividable without residual
            }
            else
            {
                //there exists residual
                //needs to fill the whole board
                int iDifference = PictureRichTextBox.m_Height - iTest;
                Height = Height + iDifference;
            }
        }

        public PictureRichTextBox GetSelectedElement()
        {
            if (currentHighlighted != null)
            {
                return currentHighlighted;
            }
            return null;
        }

        public void Next()
        {
            var curr = GetSelectedElement();

            if (curr == null)
            {
                if (flowLayoutPanel1.Controls.Count == 0)
                {
                    return;
                }
                curr = (PictureRichTextBox)flowLayoutPanel1.Controls[0];
                SetSelectedTextBox(curr);
            }
            else
            {
                var index1 = flowLayoutPanel1.Controls.IndexOf(curr);
                if (flowLayoutPanel1.Controls.Count > index1 + 1)
                {
                    // Only visible rows are candidates; rows created hidden by
                    // CreatePictureRichTextBox are skipped.
                    var next = flowLayoutPanel1.Controls.Cast<PictureRichTextBox>().Where(pb => pb.Visible && flowLayoutPanel1.Controls.IndexOf(pb) > index1).FirstOrDefault();
                    if (next != null)
                    {
                        SetSelectedTextBox(next);
                    }
                }
                else
                {
                    // At the bottom of the rendered rows the window is scrolled by one step
                    // through the same handler the scrollbar uses, then the new last row is
                    // selected.
                    var e = new ScrollEventArgs(ScrollEventType.SmallIncrement, vScrollBar1.Value, vScrollBar1.Value + vScrollBar1.SmallChange, ScrollOrientation.VerticalScroll);
                    // The handler's DoScroll moves the value, capped at Maximum.
                    vScrollBar1_Scroll(vScrollBar1, e);

                    if (flowLayoutPanel1.Controls.Count > 0)
                    {
                        SetSelectedTextBox((PictureRichTextBox)flowLayoutPanel1.Controls[flowLayoutPanel1.Controls.Count - 1]);
                    }

                }
            }
        }

        public PictureRichTextBox GetNext()
        {
            var curr = GetSelectedElement();
            if (curr == null)
            {
                if (flowLayoutPanel1.Controls.Count == 0)
                {
                    return null;
                }
                curr = (PictureRichTextBox)flowLayoutPanel1.Controls[0];
                return curr;
            }
            var index1 = flowLayoutPanel1.Controls.IndexOf(curr);
            if (flowLayoutPanel1.Controls.Count > index1 + 1)
            {
                var next = flowLayoutPanel1.Controls.Cast<PictureRichTextBox>().Where(pb => flowLayoutPanel1.Controls.IndexOf(pb) > index1).FirstOrDefault();
                if (next != null)
                {
                    return next;
                }
            }
            return null;
        }

        public IComboBoxItem GetIElement(PictureRichTextBox p)
        {
            return FindElement(p.RichTextBox.Text);
        }

        public void Previous()
        {
            var curr = GetSelectedElement();
            if (curr == null)
            {
                if (flowLayoutPanel1.Controls.Count == 0)
                {
                    return;
                }
                curr = (PictureRichTextBox)flowLayoutPanel1.Controls[0];
                SetSelectedTextBox(curr);
            }
            else
            {
                var index1 = flowLayoutPanel1.Controls.IndexOf(curr);
                if (index1 - 1 >= 0)
                {
                    var next = flowLayoutPanel1.Controls.Cast<PictureRichTextBox>().Where(pb => pb.Visible && flowLayoutPanel1.Controls.IndexOf(pb) < index1).LastOrDefault();
                    if (next != null)
                    {
                        SetSelectedTextBox(next);
                    }
                }
                else
                {
                    // Mirror of the downward case: scroll one row up, then select the new top row.
                    var e = new ScrollEventArgs(ScrollEventType.SmallDecrement, vScrollBar1.Value,
                        vScrollBar1.Value - vScrollBar1.SmallChange, ScrollOrientation.VerticalScroll);
                    vScrollBar1_Scroll(vScrollBar1, e);

                    if (flowLayoutPanel1.Controls.Count > 0)
                    {
                        SetSelectedTextBox((PictureRichTextBox)flowLayoutPanel1.Controls[0]);
                    }
                }
            }
        }

        public PictureRichTextBox GetPrevious()
        {
            var curr = GetSelectedElement();
            if (curr == null)
            {
                if (flowLayoutPanel1.Controls.Count == 0)
                {
                    return null;
                }
                curr = (PictureRichTextBox)flowLayoutPanel1.Controls[0];
                return curr;
            }
            var index1 = flowLayoutPanel1.Controls.IndexOf(curr);
            if (index1 - 1 >= 0)
            {
                PictureRichTextBox previous =
                    flowLayoutPanel1.Controls.Cast<PictureRichTextBox>().Where(pb => flowLayoutPanel1.Controls.IndexOf(pb) < index1).LastOrDefault();
                if (previous != null)
                {
                    return previous;
                }
            }
            return null;
        }

        public void SetSelectedTextBox(PictureRichTextBox p)
        {
            // A disposed row is rebuilt and stored back into Entries before it is highlighted.
            if (p != null && p.IsDisposed)
            {
                p = RecreateDisposed(p);
            }
            if (currentHighlighted != null)
            {
                RemoveHighlight(currentHighlighted);
            }

            // The previously highlighted row keeps its selection colour in multi-select mode after
            // losing the mouse-over colour.
            var element = Entries.FirstOrDefault(x => x.Value.Equals(currentHighlighted)).Key;
            if (SelectionMode == SelectionMode.MULTISELECT && SelectionEntries.Contains(element))
            {
                Highlight(currentHighlighted);
            }
            if (p != null)
            {
                Highlight(p);
            }

            oldHighlighted = currentHighlighted;
            currentHighlighted = p;

            // With p null this still asks the panel to scroll to a null control.
            flowLayoutPanel1.ScrollControlIntoView(p);
        }

        public void SetSelectedElement(IComboBoxItem element)
        {
            var tb = Entries[element];
            if (tb == null)
            {
                return;
            }
            SetSelectedTextBox(tb);
        }

        public void ShowLazy(IWin32Window Owner)
        {
            // Width must be set before rows are created or filled, because each row takes the form
            // width.
            SetWidth();

            // only display what is already in the the full-field for a better optical criteria (vs. all elements in the list)
            FoundEntries =  Entries.Values.ToList();
            flowLayoutPanel1.Width = Width;
            if (!Visible)
            {
                // The form is shown at height 0 and sized afterwards, so it does not appear
                // briefly at its designer size.
                Height = 0;
                Show(Owner);
            }
            FillEmptySpaceWithElements(false);
            Shrink();
            // scroll to right element if possible
            if (GetChosenElements(null).Count > 0)
            {
                ScrollToSelectedElement(GetChosenElements(null)[0]);
            }
            else
            {
                //otherwise: display all possible elements
                SearchEntries("", null);

                // and select first element
                if (flowLayoutPanel1.Controls.Count > 0)
                {
                    SelectFirstElement();
                }
            }

            TailorHeight();

            Refresh(); // prevent flackering
        }

        public void Highlight(PictureRichTextBox p)
        {
            if (p == null)
            {
                return;
            }
            // The current highlight gets the mouse-over colours; other rows get the default
            // selection highlight.
            if (p == currentHighlighted)
            {
                p.SetHighLight(MouseOverBkColor, MouseOverFgColor);
                return;
            }
            p.SetHighLight();
        }

        public void RemoveHighlight(PictureRichTextBox p)
        {
            if (p.IsDisposed)
            {
                return;
            }
            if (p == currentHighlighted)
            {
                currentHighlighted = null;
            }
            
            p.RemoveHighLight();
            // and now if it is part of the selection
            var element = Entries.FirstOrDefault(x => x.Value.RichTextBox.Text.Equals(p.RichTextBox.Text)).Key;
            if (SelectionEntries.Contains(element))
            {
                Highlight(p);
                // recall highlight as it is a choice
            }
        }

        /// <summary>
        /// Ordnet dem übergebenen Type ein Image zu; existiert der Key schon, wird das Image ersetzt, 
        /// das alte disposed (sollte eind, die keiner wirklich mehr braucht)
        /// </summary>
        /// <param name="type"></param>
        /// <param name="image"></param>
        public void AssignImageToType(Type type, Image image)
        {
            // The replaced image is disposed here, so callers must not keep using an image they
            // passed in earlier for the same type.
            if (Images.ContainsKey(type))
            {
                Image img = Images[type];
                img.Dispose();
                Images.Remove(type);
            }
            Images.Add(type, image);
        }

        public void ResetImages()
        {
            DisposeImages();
            Images.Clear();
        }

        public PictureRichTextBox CreatePictureRichTextBox(IComboBoxItem e)
        {
            // Entry combobox item exists -> display it
            var richTextBox1 = new PictureRichTextBox();
            richTextBox1.m_element = e;
            richTextBox1.Visible = false;
            richTextBox1.Enter += new System.EventHandler(tb_Enter);
            richTextBox1.MouseClick += JalleRiaForm_MouseClick;
            richTextBox1.RichTextBox.MouseClick += JalleRiaForm_MouseClick;
            
            // add Double click handlers to each element
            richTextBox1.DoubleClick += JalleRiaForm_DoubleClick;
            richTextBox1.RichTextBox.DoubleClick += JalleRiaForm_DoubleClick;

            richTextBox1.RichTextBox.MouseEnter += tb_MouseEnter;
            richTextBox1.RichTextBox.MouseLeave += tb_MouseLeave;

            richTextBox1.PictureBox.MouseEnter += PictureBox_MouseEnter;
            richTextBox1.PictureBox.MouseLeave += PictureBox_MouseLeave;
            
            // The text format Name + tab + LongName is also what FindElement and the text-based
            // lookups compare against; changing one requires changing all.
            richTextBox1.RichTextBox.Text = e.Name + "\t" + e.LongName;
            richTextBox1.PrimaryBackColor = e.BackColor;
            richTextBox1.PrimaryForeColor = e.ForeColor;
            richTextBox1.SecondaryBackColor = Color.Blue;
            richTextBox1.SecondaryForeColor = Color.White;
            richTextBox1.RichTextBox.BackColor = richTextBox1.PrimaryBackColor;
            richTextBox1.RichTextBox.ForeColor = richTextBox1.PrimaryForeColor;
            richTextBox1.RichTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;

            richTextBox1.RichTextBox.TabStop = false;
            richTextBox1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            richTextBox1.RichTextBox.Multiline = false;
            richTextBox1.RichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;

            // Index records the Entries count at creation time, so a recreated row gets a
            // different Index than the original.
            richTextBox1.Index = Entries.Count;
            richTextBox1.RichTextBox.ReadOnly = true;

            flowLayoutPanel1.Width = Width;
            richTextBox1.Width = Width;

            richTextBox1.RichTextBox.Text = e.Name + "\t" + e.LongName;
            richTextBox1.PictureBox.Image = richTextBox1.m_element.GetImage();

            return richTextBox1;
        }

        void PictureBox_MouseLeave(object sender, EventArgs e)
        {
            // The handler relies on the picture box sitting exactly three parents below its
            // PictureRichTextBox.
            var outer = (PictureRichTextBox) ((PictureBox) sender).Parent.Parent.Parent;
            if (currentHighlighted == outer)
            {
                currentHighlighted = null;
            }

            RemoveHighlight(outer);
            // and now if it is part of the selection
            var element = Entries.FirstOrDefault(x => x.Value.RichTextBox.Text.Equals(outer.RichTextBox.Text)).Key;

            if (SelectionEntries.Contains(element))
            {
                Highlight(outer);
                // recall highlight as it is a choice
            }
        }

        void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            var outer = (PictureRichTextBox)((PictureBox)sender).Parent.Parent.Parent;
            currentMouseHoverItem = outer;
            outer.SetHighLight(MouseOverBkColor, MouseOverFgColor);

            // currentMouseHoverItem was just set to outer, so this check only guards against a
            // null parent chain.
            if (currentMouseHoverItem != null)
            {
                string s = currentMouseHoverItem.m_element.GetToolTipText();
                if (s == null)
                {
                    // Items without tooltip text switch the shared tooltip off, so it must be
                    // switched on again for the next item that has one.
                    ToolTip.Active = false;
                    return;
                }
                ToolTip.Active = true;
                ToolTip.SetToolTip(outer, s);
            }
        }

        public void AddEntry(IComboBoxItem e)
        {
            // Adding an existing item is a no-op; its row and position in Entries stay unchanged.
            if (!Entries.Keys.Contains(e))
            {
                // only add if it not already exists
                var tb = CreatePictureRichTextBox(e);
                Entries.Add(e, tb);
            }
        }

        private void SetWidth()
        {
            // The width is measured only once; a later, longer entry does not widen the list
            // unless m_iBiggestTextWidth is reset.
            if (m_iBiggestTextWidth == 0)
            {
                CalculateNecessaryWidth();
            }

            // The list is at least as wide as the combo box and the widest text, but never wider
            // than m_iMaxWidth (800 px).
            Width = Math.Max(iComboBoxWidth, m_iBiggestTextWidth);
            
            Width = Math.Min(m_iMaxWidth, Width);
        }

        public void RemoveEntry(IComboBoxItem e)
        {
            // Throws KeyNotFoundException when the item was never added.
            var rtb = Entries[e];
            Entries.Remove(e);
            flowLayoutPanel1.Controls.Remove(rtb);
        }

        public void Clear()
        {
            flowLayoutPanel1.Controls.Clear();
            Entries.Clear();
        }

        protected void DisposeImages()
        {
            foreach (var img in Images.Values)
            {
                img?.Dispose();
            }
            Images.Clear();
        }

        private void tb_Enter(object sender, EventArgs e)
        {
            // ActiveControl is read before focus moves to the panel, because Focus changes it.
            var activeTextBox = ActiveControl as PictureRichTextBox; //sollte nie passieren...
            flowLayoutPanel1.Focus();
            if (activeTextBox == null)
            {
                return;
            }
            
            // This cast throws if the parent is not a JalleRia.
            var cb = (JalleRia) Parent;
            cb?.textBox1.Focus();
        }


        void tb_MouseEnter(object sender, EventArgs e)
        {
            // Same fixed three-level parent chain as in PictureBox_MouseEnter, here starting at
            // the inner RichTextBox.
            var outer = (PictureRichTextBox)((RichTextBox)sender).Parent.Parent.Parent;
            currentMouseHoverItem = outer;
            // quasi als Vorstufe vor cursorDown ... nachher sollte einmal hightlight genügen, bis in eine andere Box
            // gefahren wird
            outer.SetHighLight(MouseOverBkColor, MouseOverFgColor);

            if (currentMouseHoverItem != null)
            {
                string s = currentMouseHoverItem.m_element.GetToolTipText();
                if (s == null)
                {
                    ToolTip.Active = false;
                    return;
                }
                ToolTip.Active = true;
                ToolTip.SetToolTip(outer, s);
            }
        }

        void tb_MouseLeave(object sender, EventArgs e)
        {
            var outer = (PictureRichTextBox)((RichTextBox)sender).Parent.Parent.Parent;
            if (currentHighlighted == outer)
            {
                currentHighlighted = null;
            }
            
            RemoveHighlight(outer);

            // and now if it is part of the selection
            var element = Entries.FirstOrDefault(x => x.Value.RichTextBox.Text.Equals(outer.RichTextBox.Text)).Key;

            if (SelectionEntries.Contains(element))
            {
                Highlight(outer);
                // recall highlight as it is a choice
            }
        }

        /// <summary>
        /// Variante von SearchEntries(); sucht einfach, ohne auszufüllen
        /// </summary>
        /// <returns></returns>
        private Dictionary<IComboBoxItem, PictureRichTextBox> SearchAndSort(string pattern, List<IComboBoxItem> toHide, ref int countFoundEntries)
        {
            Dictionary<IComboBoxItem, PictureRichTextBox> tbsToAdd = new Dictionary<IComboBoxItem, PictureRichTextBox>();
            // Sort order: Order1 first, then TypeKey, then SortKey, and Order2 descending last;
            // ToDictionary below is relied on to keep this enumeration order.
            var findents =
                Entries.Where(pair => pair.Key.Matches(pattern))
                    .OrderBy(pair => pair.Key.Order1(pattern))
                    .ThenBy(pair => pair.Key.TypeKey)
                    .ThenBy(pair => pair.Key.SortKey)
                    .ThenByDescending(pair => pair.Key.Order2(pattern));
            tbsToAdd = findents.ToDictionary(x => x.Key, x => x.Value);
            
            //pfeife sortierung (im string-sinn), aber eher type-weise sortieren (nach aktuellem text)
            countFoundEntries = tbsToAdd.Count;

            foreach (var item in toHide)
            {
                if (tbsToAdd.Keys.Contains(item))
                {
                    tbsToAdd.Remove(item);
                }
            }
            // FoundEntries keeps the sorted order without the hidden items; ScrollDownOneStep and
            // ScrollUpOneStep walk it by index, so it must match the rendered window and scrollbar range.
            FoundEntries = tbsToAdd.Values.ToList(); // und eben sortiert haben
            //pass only a certain number of possible pictureboxes, maybe (=> flexibility)
            int iStartPosition = 0;
            int iVariableHeight = m_iPotentialHeight; // 9 Elemente => 280 Pixel
            // With iStartPosition fixed at 0 this evaluates to 0; the multiply-then-divide form
            // only matters if a nonzero start row is passed in.
            int iFirstIndex = (iStartPosition * PictureRichTextBox.m_Height)/PictureRichTextBox.m_Height;
            // Inclusive upper bound, so one row more than fits is taken: with m_iPotentialHeight
            // 270 and m_Height 30 this gives 9, i.e. rows 0..9, ten rows.
            int iLastIndex = (iStartPosition * PictureRichTextBox.m_Height + iVariableHeight)/PictureRichTextBox.m_Height;
            Dictionary<IComboBoxItem, PictureRichTextBox> toAdd = new Dictionary<IComboBoxItem, PictureRichTextBox>();
            for (int i = iFirstIndex; i <= iLastIndex; i++)
            {
                if (i >= tbsToAdd.Count)
                {
                    break;
                }
                var item = tbsToAdd.ElementAt(i);
                toAdd.Add(item.Key, item.Value);
            }
            m_LastSearchString = pattern;
            m_LastToHide = toHide;

            // The panel is sized for every matching row, not just the rendered window; e.g. 40
            // matches at m_Height each give a panel 40 rows tall while only about
            // m_iPotentialHeight / m_Height + 1 rows exist as controls.
            flowLayoutPanel1.Height = PictureRichTextBox.m_Height*tbsToAdd.Count;

            // Eigenschaften des Sliders anpassen !!!
            vScrollBar1.Minimum = 0;
            // The scrollbar range counts window offsets, not rows: 40 matches with 10 rendered
            // rows give Maximum 30, so Value 30 shows the last ten.
            vScrollBar1.Maximum = tbsToAdd.Count - toAdd.Count;

            return toAdd;
        }


        private void RestoreNecessary(PictureRichTextBox p)
        {
            if (currentHighlighted != null)
            {
                if (currentHighlighted.RichTextBox.Text.Equals(p.RichTextBox.Text))
                {
                    currentHighlighted = p;
                }
            }
            if (LastSingleClicked != null)
            {
                if (LastSingleClicked.RichTextBox.Text.Equals(p.RichTextBox.Text))
                {
                    LastSingleClicked = p;
                }
            }
        }

        /// <summary>
        /// verkleinert die Höhe auf passend zum Inhalt der Controls in flowlayoutpanel
        /// </summary>
        public void Shrink()
        {
            // Removes the space of rows not currently rendered; e.g. 10 rows fit and 4 rendered
            // reduce the height by 6 * m_Height.
            int howmanyelementsfitters = Height/PictureRichTextBox.m_Height;
            int howmanyelementstartwithnow = flowLayoutPanel1.Controls.Count;
            int difference = (howmanyelementsfitters - howmanyelementstartwithnow)*PictureRichTextBox.m_Height;
            Height -= difference;
            // When opening upwards the form must be moved after every height change, so its bottom
            // stays on the combo box text field.
            CorrectPosition();
        }

        public void CorrectPosition()
        {
            if (ExpandUpwards)
            {
                var position = ComboBox.PointToScreen(ComboBox.textBox1.Location);
                // Difference between the text field's top on screen and the form's bottom; adding
                // it aligns the two.
                var synchronousDifference = position.Y - (this.Location.Y + this.Height);
                var newLocation = this.Location;
                newLocation.Y += synchronousDifference;
                Location = newLocation;
            }
        }

        public void FillEmptySpaceWithElements(bool showAll)
        {
            // Same row count as UpdateScrollbar: one more than fully fits in m_iPotentialHeight.
            int howmanyelementsfitters = m_iPotentialHeight / PictureRichTextBox.m_Height + 1;
            int howmanyelementsstartwithnow = flowLayoutPanel1.Controls.Count;
            int differenceincells = howmanyelementsfitters - howmanyelementsstartwithnow;
            MoveDown(differenceincells, showAll);
        }

        /// <summary>
        /// warum nicht einfach scroll(sepx) implementieren????
        /// </summary>
        /// <param name="steps">Anzahl der Boxen, die hinzugefügt werden!</param>
        private void MoveDown(int steps, bool showAll)
        {
            if (showAll)
            {
                // Nothing is prepended when there are too few items or the panel is empty, since
                // the loop needs an existing first row.
                if (Entries.Count < steps || flowLayoutPanel1.Controls.Count == 0)
                {
                    //not enough elements to choose from
                    return;
                }
            } else
            {
                if (FoundEntries.Count < steps || flowLayoutPanel1.Controls.Count == 0)
                {
                    //not enough elements to choose from
                    return;
                }
            }

            for (int i = 0; i < steps; i++)
            {
                int iCount1 = flowLayoutPanel1.Controls.Count;
                var FirstTextBox = flowLayoutPanel1.Controls[0] as PictureRichTextBox;
                var LastTextBox = flowLayoutPanel1.Controls[iCount1 - 1];
                // The dictionary has no index lookup, so the first row's item is found by
                // comparing its displayed text.
                var FirstElement = Entries.FirstOrDefault(p => p.Value.RichTextBox.Text == FirstTextBox.RichTextBox.Text).Key; //first, discover key only since we operate on .NET dictionaries, which are very flexible but may not provide an indexing method required here
                IComboBoxItem firstElement2;
                if (showAll)
                {
                    firstElement2 = GetPrevious(FirstElement);// if we can get another element...
                }
                else
                {
                    firstElement2 = GetPreviousFromFoundEntries(FirstElement);// if we can get another element...
                }
                if (firstElement2 == null)
                {
                    return;
                }
                var firstElement2TextBox1 = Entries[firstElement2];
                if (firstElement2TextBox1 == null || firstElement2TextBox1.IsDisposed)
                {
                    firstElement2TextBox1 = CreatePictureRichTextBox(firstElement2);
                    Entries[firstElement2] = firstElement2TextBox1;
                }
                // match
                firstElement2TextBox1.ResetMatch();
                // Finding an empty string resets the match marking, since no search pattern
                // applies here.
                firstElement2TextBox1.RichTextBox.Find("");
                firstElement2TextBox1.SetMatch();
                firstElement2TextBox1.Visible = true;

                if (SelectionEntries.Contains(firstElement2))
                {
                    firstElement2TextBox1.SetHighLight();
                }
                // ... und nach vorn anhängen, dabei die übrigen in ihrer Reihfolge nicht verändern!
                var notOrig = new System.Windows.Forms.Control[flowLayoutPanel1.Controls.Count];
                flowLayoutPanel1.Controls.CopyTo(notOrig, 0); // copy orginal sequence
                flowLayoutPanel1.Controls.Clear(); // and clear original picture container
                                                   
                firstElement2TextBox1.Width = Width; // ensure the appropriate width
                
                flowLayoutPanel1.Controls.Add(firstElement2TextBox1); // add the new element
                // add the old control elements
                flowLayoutPanel1.Controls.AddRange(notOrig);

                //adapt height of the treatment element (flowlayoutpanel1)
                flowLayoutPanel1.Height += PictureRichTextBox.m_Height;

            }
        }
        /// <summary>
        /// berechnet den neuen Inhalt der Box so, dass das Elemente geeignet angezeigt wird (im in der Vergangenheit vorher ausgeführten 
        /// Suchkontext)
        /// </summary>
        /// <param name="iIndex"></param>
        /// <returns></returns>
        private void ScrollToElement(int iIndex)
        {
            SuspendLayout();
            int iStartPosition = iIndex;
            int iVariableHeight = m_iPotentialHeight; // 9 Elemente => 280 Pixel
            int iFirstIndex = (iStartPosition*PictureRichTextBox.m_Height)/PictureRichTextBox.m_Height;
            int iLastIndex = (iStartPosition*PictureRichTextBox.m_Height + iVariableHeight)/PictureRichTextBox.m_Height;
            Dictionary<IComboBoxItem, PictureRichTextBox> toAdd = new Dictionary<IComboBoxItem, PictureRichTextBox>();
            int iAdded = 0;
            // Case 1: the whole window lies inside Entries, so rows iFirstIndex..iLastIndex are
            // taken directly.
            if (iLastIndex < Entries.Count && iLastIndex - iFirstIndex + 1 < Entries.Count)
            {
                for (int i = iFirstIndex; i <= iLastIndex && i < Entries.Count; i++)
                {
                    var item = Entries.ElementAt(i);
                    toAdd.Add(item.Key, item.Value);
                }
            }
            else if (iLastIndex - iFirstIndex + 1 < Entries.Count)
            {
                int newTotalElements = iLastIndex - iFirstIndex + 1;
                int delta = iLastIndex + newTotalElements - Entries.Count;
                iAdded = Math.Max(newTotalElements - delta, 0);

                for (int i = 0; i < newTotalElements; i++)
                {
                    if (iFirstIndex - iAdded + i >= Entries.Count)
                    {
                        break;
                    }
                    var item = Entries.ElementAt(iFirstIndex - iAdded + i);

                    toAdd.Add(item.Key, item.Value);
                }
            }
            else
            {
                for (int i = 0; i < Entries.Count; i++)
                {
                    var item = Entries.ElementAt(i);
                    toAdd.Add(item.Key, item.Value);
                }
            }

            // Höhe der Flowboard ggf. anpassen, schließen..
            flowLayoutPanel1.Height = PictureRichTextBox.m_Height*Entries.Count;
            // nur falls aktuell was da ist......
            CleanUpComboBoxEntries();

            AddControlsToPanel(toAdd);
            // This fills from the full Entries list (showAll true), unlike the search path which
            // uses FoundEntries.
            FillEmptySpaceWithElements(true);
            Shrink();
            // Page schließen
            ResumeLayout();
        }

        /// <summary>
        /// Springt zu einem Element und selektiert es; Scrollbar wird gelichzeitig berücksichtigt
        /// </summary>
        /// <param name="e"></param>
       public void ScrollToSelectedElement(IComboBoxItem e)
        {
            var index1 = GetIndex(e, Entries);
            ScrollToElement(index1);
            SetSelectedElement(e);
            // The scrollbar uses Entries positions here, so it only agrees with the rows when no
            // search filter is active.
            UpdateScrollbar(Entries.Count, GetIndex(e, Entries));
        }

        private int GetIndex(IComboBoxItem needle, Dictionary<IComboBoxItem, PictureRichTextBox> haystack)
        {
            // Returns -1 when the item is not in the dictionary.
            return haystack.Keys.ToList().IndexOf(needle);
        }

        /// <summary>
        /// durchsucht alle Einträge nach dem übergebenen Muster und rendert diese fertig;
        /// ruft anschliessend UpdateScrollbar auf; jedoch nicht SelectFirstElement
        /// </summary>
        /// <param name="pattern">Das zu suchende Pattern</param>
        public void SearchEntries(string pattern, List<IComboBoxItem> toHide)
        {
            if (!Visible)
            {
                return;
            }
            int iIndex = 0;

            if (toHide == null)
            {
                toHide = new List<IComboBoxItem>();
            }

            // do not erase this "hack"; it is necessary! ;-), and it works! ;-D
            if (toHide.Count > 0 && toHide.Last().Name.Equals(pattern))
            {
                toHide.Remove(toHide.Last());
            }
            
            flowLayoutPanel1.SuspendLayout();

            
            Dictionary<IComboBoxItem, PictureRichTextBox> tbsToAdd = SearchAndSort(pattern, toHide, ref iIndex);
            // The placeholder label is only visible while the combo box text is empty.
            defaultLabel.Visible = ComboBox.ComboBoxText.Equals("");

            //remove undisposed controls if any
            CleanUpComboBoxEntries();
            // and add new Controls
            AddControlsToPanel(tbsToAdd, pattern);

            //and make sure the whole visible list is rendered (eventually omitting new form dimensions after adding)
            FillEmptySpaceWithElements(false);
            Shrink();

            // The scrollbar is rebuilt from the number of matches, not from Entries.Count, and
            // reset to the top.
            UpdateScrollbar(iIndex, 0);

            flowLayoutPanel1.ResumeLayout();
        }

        private void UpdateScrollbar(int iAnzahlEinträge, int iPosition)
        {
            vScrollBar1.Minimum = 0;

            // One more row than fits fully, matching the inclusive bound used in SearchAndSort;
            // e.g. 270 / 30 + 1 = 10 rows.
            int iShown = m_iPotentialHeight/PictureRichTextBox.m_Height + 1;
            vScrollBar1.Maximum = iAnzahlEinträge - iShown;

            // When all entries fit, the scrollbar is hidden and pinned to 0 so mouse wheel and
            // keys cannot move the window.
            if (iAnzahlEinträge <= iShown)
            {
                vScrollBar1.Maximum = 0; // indicates, that no jump would be possible = 0
                vScrollBar1.Value = 0;
                vScrollBar1.Visible = false;
            }
            else
            {                
                vScrollBar1.Visible = true;
                // iPosition is clamped into 0..Maximum before being assigned, because
                // VScrollBar.Value throws outside its range.
                if (iPosition > vScrollBar1.Maximum)
                {
                    vScrollBar1.Value = vScrollBar1.Maximum;
                }
                else if (iPosition < 0)
                {
                    vScrollBar1.Value = 0;
                }
                else
                {
                    vScrollBar1.Value = iPosition;
                }
            }    
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="entries">die Einträge, die hinzugefügt werdne sollen (bzw. ihre existierenden GUI-Objekte)</param>
        /// <param name="pattern">der Suchstring, je nachdem muss das Objekt vorm Anzeigen noch entsprechend geuartibeitet werden</param>
        private void AddControlsToPanel(Dictionary<IComboBoxItem, PictureRichTextBox> entries, string pattern = null)
        {
            foreach (var tbpair in entries)
            {
                var tb = tbpair.Value;
                // Every row passes through RecreateDisposed, so disposed rows are replaced,
                // highlighted with the pattern and made visible before they are added.
                tb = RecreateDisposed(tb, pattern);

                flowLayoutPanel1.Controls.Add(tb);
                
            }
        }

        /// <summary>
        /// nur intern: überprüft isdisposed und erledigt evtl. rekonstruktion
        /// </summary>
        /// <param name="p"></param>
        /// <param name="pattern"></param>
        /// <param name="bSetToVisible"></param>
        private PictureRichTextBox RecreateDisposed(PictureRichTextBox p, string pattern = null, bool bSetToVisible = true)
        {
            if (p.IsDisposed)
            {
                p = CreatePictureRichTextBox(p.m_element);
                // The rebuilt row replaces the disposed one in Entries, so later lookups find a
                // live control.
                Entries[p.m_element] = p; // give newly created box back to dict
            }
            p.ResetMatch();
            if (pattern != null)
            {
                p.RichTextBox.Find(pattern);
            }
            p.SetMatch();
            p.Visible = bSetToVisible;

            // Selected items keep their selection highlight after being rebuilt or re-rendered.
            if (SelectionEntries.Contains(p.m_element))
            {
                p.SetHighLight();
            }
            p.Width = Width;

            return p;
        }

        /// <summary>
        /// liefert den nachfolgende TextBox (oder Object) in der Sortierung der Dictionary
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private IComboBoxItem GetNext(IComboBoxItem element)
        {
            bool found = false;
            for (int i = 0; i < Entries.Count; i++)
            {
                var item = Entries.ElementAt(i);
                if (found == true)
                {
                    return item.Key;
                }
                if (item.Key == element)
                {
                    found = true;
                }
            }
            return null;
        }

        /// <summary>
        /// liefert einen vorangehenden element im FoundEntries (dass ja auch den Suchstring berücksichtigt)
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private IComboBoxItem GetPreviousFromFoundEntries(IComboBoxItem element)
        {
            bool bFound = false;
            for (int i = FoundEntries.Count - 1; i >= 0; i--)
            {
                
                var item = GetIElement(FoundEntries.ElementAt(i));
                if (bFound)
                {
                    return item;
                }
                if (item == element)
                {
                    bFound = true;
                }            
            }
            return null;
        }

        /// <summary>
        /// liefert den vorangehenden element im Dictionary (aller wählbaren Objekte!)
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private IComboBoxItem GetPrevious(IComboBoxItem element)
        {
            bool found = false;
            for (int i = Entries.Count - 1; i >= 0; i--)
            {
                var item = Entries.ElementAt(i);
                if (found)
                {
                    return item.Key;
                }
                if (item.Key == element)
                {
                    found = true;
                }
            }
            return null;
        }

        /// <summary>
        /// liefert die Anzahl der Schritte, um die der Slider bei einem click weiter geschoben werden soll
        /// - dies funktioniert über die Anzahl der RichTextboxen in der flowlayoutpanel1!
        /// </summary>
        /// <returns></returns>
        private int GetLargeScrollStep()
        {
            return flowLayoutPanel1.Controls.Count;
        }

        /// <summary>
        /// erlaubt das Scrollen von Step UntisUI-Einträgen in der Liste in beide Richtungen
        /// </summary>
        /// <param name="Step">muss postitv oder negativ sein (zum Scrollen in die entsprechende Richtung)</param>
        public void DoScroll(int Step)
        {
            // Layout is suspended so that many single-row moves produce one relayout instead of
            // one per step.
            flowLayoutPanel1.SuspendLayout();
            // nach unten scrollen
            if (Step > 0)
            {
                for (int i = 0; i < Step; i++)
                {
                    ScrollDownOneStep();
                    // The scrollbar value is only advanced while below Maximum; the rendered rows
                    // can still move even when the value is already clamped.
                    if (vScrollBar1.Value + 1 <= vScrollBar1.Maximum)
                    {
                        vScrollBar1.Value += 1;
                    }
                }

            }
            else if (Step < 0)
            {
                Step = -1*Step;
                for (int i = 0; i < Step; i++)
                {
                    ScrollUpOneStep();
                    if (vScrollBar1.Value - 1 >= 0)
                    {
                        vScrollBar1.Value -= 1;
                    }
                }
            }
            flowLayoutPanel1.ResumeLayout();
        }

        /// <summary>
        /// rendert den Scroll-Inhalt einen Schritt nach unten
        /// </summary>
        private void ScrollDownOneStep()
        {
            int iCount1 = flowLayoutPanel1.Controls.Count;
            if (iCount1 == 0)
            {
                return;
            }

            var FirstTextBox = flowLayoutPanel1.Controls[0] as PictureRichTextBox; // restore outer (user visible)
            var LastTextBox = flowLayoutPanel1.Controls[iCount1 - 1] as PictureRichTextBox;

            var lastTextBoxToDispose = LastTextBox;
            if (lastTextBoxToDispose == null)
            {
                return;
            }
            var element = lastTextBoxToDispose.m_element;
            //Liste mit den wirklich vorgefundenen Ergebnisboxen durchzaehlen!
            int iFindElement = FoundEntries.FindIndex(tb => tb.m_element == element);
            // The last rendered row is already the last match, so nothing is appended and the
            // window does not move.
            if (iFindElement + 1 >= FoundEntries.Count) // if we can get another element...
            {
                return;
            }
            var newElement = FoundEntries[iFindElement + 1];

            if (newElement.IsDisposed)
            {
                FoundEntries[iFindElement + 1] = RecreateDisposed(newElement, m_LastSearchString);
            }

            var newItem = newElement.m_element;
            // Removing the first row and appending one at the end keeps the number of rendered
            // rows constant.
            flowLayoutPanel1.Controls.Remove(FirstTextBox); // remove textbox from display

            // The removed row is only disposed when the scrollbar sends EndScroll, so a row
            // scrolled out and back in during one drag can still be reused.
            RichTextBoxToDispose.Add(FirstTextBox); // don't forget to dispose!
            // jetzt das nächste Element ans Ende hängen
            // dadurch kann API die einzelnen Boxen scrollen ...(die Geister die ich rief....)

            PictureRichTextBox newTextBox = FoundEntries[iFindElement + 1];
            if (newTextBox == null || newTextBox.IsDisposed)
            {
                newTextBox = CreatePictureRichTextBox(newItem);
                Entries[newItem] = newTextBox; // give back newly created textbox to dict
            }
            // now check if the newly created textbox was disposed by the stupid scroll thread in a former run
            if (RichTextBoxToDispose.FindIndex(tb => tb.m_element == newTextBox.m_element) >= 0)
            {
                RichTextBoxToDispose.Remove(newTextBox); // if so restore from blacklist!!
            }

            newTextBox.ResetMatch();
            // The match highlighting is redone with the last search string so the new row looks
            // like the rows rendered by SearchEntries.
            newTextBox.RichTextBox.Find(m_LastSearchString); // tatsächlich neue Inhalte mit alter Auswahl rendern!
            newTextBox.SetMatch();
            newTextBox.Visible = true;

            if (SelectionEntries.Contains(newItem))
            {
                newTextBox.SetHighLight();
            }
            newTextBox.Width = Width;
            flowLayoutPanel1.Controls.Add(newTextBox);
        }

        /// <summary>
        /// rendert den Scroll-Inhalt einen Schritt nach oben
        /// </summary>
        private void ScrollUpOneStep()
        {
            int iTotalControls = flowLayoutPanel1.Controls.Count;
            if (iTotalControls == 0)
            {
                return;
            }

            var firstTextBox = flowLayoutPanel1.Controls[0] as PictureRichTextBox;
            var lastTextBox = flowLayoutPanel1.Controls[iTotalControls - 1] as PictureRichTextBox;

            PictureRichTextBox lastTextBoxToDispose = firstTextBox;
            if (lastTextBoxToDispose == null)
            {
                return;
            }
            var element = GetIElement(lastTextBoxToDispose);
            //Suchpattern Liste mit den wirklich vorgefundenen Ergebnisboxen durchzaehlen!
            int iFindElement = FoundEntries.FindIndex(tb => tb.m_element == lastTextBoxToDispose.m_element);
            // The first rendered row is already the first match, so the window cannot move further
            // up.
            if (iFindElement - 1 < 0) // if we can get another element... 
            {
                return;
            }

            if (FoundEntries[iFindElement - 1].IsDisposed)
            {
                FoundEntries[iFindElement - 1] = RecreateDisposed(FoundEntries[iFindElement - 1], m_LastSearchString);
            }

            var newElement = GetIElement(FoundEntries[iFindElement - 1]);
            // remove last textbox from control
            flowLayoutPanel1.Controls.Remove(lastTextBox); 
            
            // Same deferred disposal as in ScrollDownOneStep; cleared in vScrollBar1_Scroll on
            // EndScroll.
            RichTextBoxToDispose.Add(lastTextBox); // don't forget to dispose

            // generate a new textbox to scroll for real
            PictureRichTextBox newTextBox = FoundEntries[iFindElement - 1];
            // add into display (at top)
            if (newTextBox == null || newTextBox.IsDisposed)
            {
                newTextBox = CreatePictureRichTextBox(newElement);
                Entries[newElement] = newTextBox; // give back newly created textbox to dict
            }
            // now check if the newly created textbox was disposed by the stupid scroll thread in a former run
            if (RichTextBoxToDispose.FindIndex(tb => tb.m_element == newTextBox.m_element) >= 0)
            {
                RichTextBoxToDispose.Remove(newTextBox); // if so restore from blacklist!!
            }

            newTextBox.ResetMatch();
            newTextBox.RichTextBox.Find(m_LastSearchString);
            newTextBox.SetMatch();
            newTextBox.Visible = true;
            
            if (SelectionEntries.Contains(newElement))
            {
                newTextBox.SetHighLight();
            }

            newTextBox.Width = Width;
            
            flowLayoutPanel1.Controls.Add(newTextBox);
            // Controls.Add appends at the end, so the new row is moved to index 0 to appear on
            // top.
            flowLayoutPanel1.Controls.SetChildIndex(newTextBox, 0);
        }
        /// <summary>
        /// liefert die in der aktuellen Combobox-Eingabezeile gerade aktuell ausgewaehlten und bezeichneten Elements (Objekte bzw. Auswahlmoeglickeiten)
        /// bei bedarf auch nur die des uebegebenen types
        /// </summary>
        /// <returns></returns>
        public List<IComboBoxItem> GetChosenElements(Type requestedType)
        {
            
            string s = ComboBox.InternalText;
            if (s == null || s == "")
            {
                return new List<IComboBoxItem>();
            }
            List<IComboBoxItem> lse = new List<IComboBoxItem>();
            var stringParts = s.Split(',');
            var trimmedParts = new string[stringParts.Length];
            for (int i = 0; i < stringParts.Length; i++)
            {
                // Each comma-separated part is trimmed and passed through GetSearchString before
                // matching by Name.
                trimmedParts[i] = ComboBox.GetSearchString(stringParts[i].Trim(' '));
                var element = Entries.Keys.Where(e => e.Name.Equals(trimmedParts[i])).FirstOrDefault();

                if (element == null)
                {
                    // An exact Name match wins; a case-insensitive match is only the fallback.
                    element = Entries.Keys.Where(e => e.Name.ToLower().Equals(trimmedParts[i].ToLower())).FirstOrDefault();
                }
                if (element != null)
                {
                    if (requestedType != null)
                    {
                        // With a requested type, only items whose origin has exactly that type are
                        // kept; subclasses do not count.
                        var type = element.GetOrigin().GetType();
                        if (type != (requestedType))
                        {
                            continue;
                        }
                    }

                    if (OnlyOneElementPerType)
                    {
                        // With OnlyOneElementPerType, only the first chosen item of each item type
                        // is kept.
                        var existing = lse.Where(x => x.GetType().Equals(element.GetType())).FirstOrDefault();
                        if(existing == null)
                            lse.Add(element);
                    } else {
                        lse.Add(element);
                    }
                    bool found = VisibleTypes.Count == 0;
                    foreach (Type storedType in VisibleTypes)
                    {
                        Type type1 = element.GetOrigin().GetType().GetInterfaces().Where(x => x.Equals(storedType)).FirstOrDefault();
                        // Without a requested type every element passes as long as VisibleTypes is
                        // not empty; an empty VisibleTypes keeps every element.
                        if (type1 != null || requestedType == null)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        lse.Remove(element);
                    }

                }
            }
            // Duplicates from repeated names in the text are removed, keeping first occurrence
            // order.
            lse = lse.Distinct().ToList();
            return lse;
        }

        /// <summary>
        /// wählt das erste Element der Ergebnisliste aus, sofern mindestens 1 vorhanden ist;
        /// ist die Liste leer, wird nichts getan.
        /// </summary>
        public void SelectFirstElement()
        {
            var p = flowLayoutPanel1.Controls.Cast<PictureRichTextBox>().Where(pb => pb.Visible).FirstOrDefault();
            if (p != null)
            {
                SetSelectedTextBox(p);
            }
        }

        private void JalleRiaForm_MouseClick(object sender, MouseEventArgs e)
        {
            if (ItemClicked != null && currentMouseHoverItem != null)
            {
                var arg = new ItemClickedEventArgs();
                arg.Text = currentMouseHoverItem.RichTextBox.Text;
                // The clicked item is resolved by the hovered row's text, not by the object passed
                // in sender.
                var element = Entries.FirstOrDefault(x => x.Value.RichTextBox.Text.Equals(currentMouseHoverItem.RichTextBox.Text)).Key;
                arg.Element = element;
                arg.PictureRichTextBox = currentMouseHoverItem;
                ItemClicked(this, arg);
            }
        }

        private void JalleRiaForm_DoubleClick(object sender, EventArgs e)
        {
            if (ItemDoubleClicked != null && currentHighlighted != null)
            {
                var arg = new ItemDoubleClickedEventArgs();
                arg.Text = currentHighlighted.RichTextBox.Text;
                // Double click reports the highlighted row, which can differ from the row under
                // the mouse.
                var element = Entries.FirstOrDefault(x => x.Value.Equals(currentHighlighted)).Key;
                arg.Element = element;
                arg.PictureRichTextBox = currentHighlighted;
                ItemDoubleClicked(this, arg);
            }
        }

        /// <summary>
        /// erweitert Selektion (nur wenn nicht schon vorhanden); Highlightet Element
        /// </summary>
        /// <param name="element"></param>
        /// <param name="pictureRichTextBox"></param>
        public void AddSelectionItem(IComboBoxItem element, PictureRichTextBox pictureRichTextBox)
        {
            if (!SelectionEntries.Contains(element))
            {
                if (element != null)
                {
                    SelectionEntries.Add(element);
                }
                // The highlight is only applied to a row currently in the panel; other rows get it
                // from RecreateDisposed when rendered.
                if (flowLayoutPanel1.Controls.Contains(pictureRichTextBox))
                {
                    pictureRichTextBox.SetHighLight();
                }
            }
        }

        /// <summary>
        /// fügt Element Selektion hinzu oder entfernt es (= toggle)
        /// </summary>
        /// <param name="element"></param>
        /// <param name="pictureRichTextBox"></param>
        public void AddOrRemoveSelectionItem(IComboBoxItem element, PictureRichTextBox pictureRichTextBox)
        {
            // Only the selection list is toggled; the row's highlight is left unchanged.
            if (!SelectionEntries.Contains(element))
            {
                SelectionEntries.Add(element);
            }
            else
            {
                SelectionEntries.Remove(element);
            }
        }

        /// <summary>
        /// liefert Zurück, ob der Eintrag mit strElement existiert (NUR Anzeige der Box "Rest der Eingabe"), dann das Objekt
        /// wird NUR zur Kenntnis genommen, falls sie *genau* so aussehen === es werden nicht sämtliche Inhalt durchwalzt - SmartCombobox 
        /// für Elemente kommt ohne textsuche aus!
        /// </summary>
        /// <param name="strElement">der zu prüfende Inhalt</param>
        /// <returns>null, falls der Wert nicht gefunden, ansonsten den validierten Wert</returns>
        public IComboBoxItem FindElement(string strElement)
        {
            foreach (var p in Entries)
            {
                if ((p.Key.Name + "\t" + p.Key.LongName).Equals(strElement))
                {
                    return p.Key;
                }
            }
            return null;
        }

        public void AddMultiSelectionItem(IComboBoxItem element)
        {
            if (element == null)
            {
                return;
            }
            // Throws KeyNotFoundException for an item not present in Entries.
            var tb = Entries[element];
            if (tb != null)
            {
                AddSelectionItem(element, tb);
            }

        }

        public void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // EndScroll ends a scroll gesture: all rows queued by the one-step scroll methods are
            // disposed now, except the highlighted one and rows shown again in the panel, and the
            // list is emptied as its field comment requires.
            if (e.Type == ScrollEventType.EndScroll)
            {
                foreach (PictureRichTextBox rtb in RichTextBoxToDispose)
                {
                    if (rtb != currentHighlighted && !flowLayoutPanel1.Controls.Contains(rtb))
                    {
                        rtb.Dispose();
                    }
                }
                RichTextBoxToDispose.Clear();
            }
            else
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
                    // A large step scrolls by as many rows as are currently rendered, i.e. one
                    // page.
                    int newLargeScrollStep = -GetLargeScrollStep();
                    DoScroll(newLargeScrollStep);
                    e.NewValue += newLargeScrollStep;
                }
                else if (e.Type == ScrollEventType.LargeIncrement)
                {
                    int newLargeScrollStep = GetLargeScrollStep();
                    DoScroll(newLargeScrollStep);
                    e.NewValue += newLargeScrollStep;
                }
                else if (e.Type == ScrollEventType.ThumbTrack ||
                    e.Type == ScrollEventType.ThumbPosition)
                {
                    // Thumb dragging scrolls by the difference between the new and old value; a
                    // negative difference scrolls up.
                    DoScroll(e.NewValue - e.OldValue);
                }
            }
            // NewValue is clamped into the scrollbar range so the control never receives a value
            // outside Minimum..Maximum.
            if (e.NewValue > vScrollBar1.Maximum)
            {
                e.NewValue = vScrollBar1.Maximum;
            }
            else if (e.NewValue < vScrollBar1.Minimum)
            {
                e.NewValue = vScrollBar1.Minimum;
            }
        }

        /// <summary>
        /// räumt die angezeigten Einträge auf, sobald das Formular ausgeblendet wird
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JalleRiaForm_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Visible == false)
            {
                // make sure to always leave it clean when hidden!!
                CleanUpComboBoxEntries();
            }
        }

        private void CleanUpComboBoxEntries()
        {
            int iTotalControls = flowLayoutPanel1.Controls.Count;
            // Rows are walked backwards so that indexes stay valid while controls are disposed.
            for (int i = iTotalControls - 1; i >= 0; i--)
            {
                var tb = flowLayoutPanel1.Controls[i];
                var text = ((PictureRichTextBox) tb).RichTextBox.Text;
                if (text != "")
                {
                   var element =
                        Entries.Where(pair => pair.Value.RichTextBox.Text.Equals(text)).Select(pair => pair.Key).
                            FirstOrDefault();
                    
                    // Each rendered row is replaced in Entries by a fresh hidden row before the
                    // old one is disposed, so Entries never keeps a disposed control from here.
                    var tb1 = CreatePictureRichTextBox(element);
                    Entries[element] = tb1;
                    // The highlight and last-click references are moved to the new row when their
                    // text matches.
                    RestoreNecessary(tb1);
                }
                ((PictureRichTextBox) tb).Dispose(); // make sure that every dispose is managed;
                // don't be lazy and simply hose them... (memory out-of-heap failures!)
            }
            // Disposing a control already removes it from its parent; Clear drops any remaining
            // entries.
            flowLayoutPanel1.Controls.Clear(); 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Images are disposed even when called from the finalizer path, since Dispose is run
            // regardless of disposing.
            DisposeImages();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ToolTip = new C1.Win.C1SuperTooltip.C1SuperTooltip(this.components);
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.vScrollBar1);
            this.panel2.Controls.Add(this.flowLayoutPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(264, 270);
            this.panel2.TabIndex = 7;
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
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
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
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(266, 272);
            this.panel1.TabIndex = 5;
            // 
            // ToolTip
            // 
            this.ToolTip.Font = new System.Drawing.Font("Tahoma", 8F);
            // 
            // JalleRiaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(266, 272);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(16, 60);
            this.Name = "JalleRiaForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "JalleRiaForm";
            this.VisibleChanged += new System.EventHandler(this.JalleRiaForm_VisibleChanged);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.JalleRiaForm_MouseClick);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        public System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.VScrollBar vScrollBar1;
        private C1.Win.C1SuperTooltip.C1SuperTooltip ToolTip;
    }
}
