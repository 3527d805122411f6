/*
 * Wraps a multi-column dictionary for C1FlexGrid editing and keeps a native string-to-element map
 * beside it, so entries added with a CElement can later be looked up by that element's header
 * text. An owner-drawn combo box fills itself from such a wrapper, groups items by each element's
 * cLegart byte, and draws a header row whenever that byte changes. BackgroundWorkerProxy runs
 * background work, passes completion back to the thread that created it, and queues one more run
 * if Run is called while a job is still busy. The precalculator classes hold native pointers, and
 * RowPrecalculator releases its native resources on either disposal path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Markup;
using C1.Win.C1FlexGrid;
using Fenmelor;
using Fenmelor.Ling;
using Fenmelor.Util;
using System.Windows.Forms.DataVisualization.Charting;

    public partial class UntisMultiColumnDictionary : System.Collections.IDictionary, C1.Win.C1FlexGrid.IC1MultiColumnDictionary, IDisposable
	{
        private MultiColumnDictionary	 m_Dictionary;
        unsafe public CMapStringToPtr*	 m_pMapElements;

		/// <summary>
		/// Composite keys are plain strings with parts joined by commas, so callers must pass a
		/// string; "A,B" yields {"A","B"}.
		/// </summary>
		private string[] SplitKey(object key)
		{
			string strKey = (string)key;
			return strKey.Split(',');
		}

		public UntisMultiColumnDictionary(string items, int displayColumn, bool autoKeys) : base()
		{
			m_Dictionary= new MultiColumnDictionary(items, displayColumn, autoKeys);
            unsafe
            {
                m_pMapElements = CMapStringToPtr.Create(10);
            }
		}

		#region C1.Win.C1FlexGrid.IC1MultiColumnDictionary Members

		/// <summary>
		/// Equality compares only the entry count and key membership, not the values: {a:1,b:2}
		/// equals {a:9,b:8}. Both sides must be UntisMultiColumnDictionary for the casts to
		/// succeed.
		/// </summary>
		public override bool Equals(object obj)
		{
			UntisMultiColumnDictionary objDict = (UntisMultiColumnDictionary)obj;
			MultiColumnDictionary newDict = (MultiColumnDictionary)objDict.m_Dictionary;
			if (this.m_Dictionary.Count != newDict.Count)
			{
				return false;
			}

			foreach (string key in this.m_Dictionary.Keys)
			{
				if (!objDict.m_Dictionary.Contains(key))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A composite key counts as contained only if every comma-separated part is a key of its
		/// own: "A,B" is true only when both A and B exist. A null key is passed straight to the
		/// inner dictionary without splitting.
		/// </summary>
		public virtual bool Contains(object key)
		{
			if (key == null)
				return m_Dictionary.Contains(key);
			
			string[] keys = SplitKey(key);
			for(int i = 0; i < keys.Length; i++)
			{
				if (!m_Dictionary.Contains(keys[i]))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Copies each entry together with its element pointer, so the source's native map entries
		/// are rebuilt here and not just its values.
		/// </summary>
		public void Add(UntisMultiColumnDictionary dict)
		{
            unsafe
            {
                foreach (object key in dict.Keys)
                {
                    CElement* pElement = dict.GetElementForKey(key);
                    Add(key, dict[key], pElement);
                }
            }
		}
		
		/// <summary>
		/// The inner Add runs first, so the map is only updated after the dictionary accepted the
		/// key. The map is keyed by the element's header text, not by the dictionary key, and a
		/// null element adds only the dictionary entry.
		/// </summary>
		public unsafe void Add(object key, object value, CElement* pEl)
		{
            m_Dictionary.Add(key, value);
			if (pEl != null)
			{
				char* pcha = pEl->Header.text.TmpGetBuffer();
                CMapStringToPtr.SetAt(m_pMapElements, pcha, pEl);
            }
		}

		/// <summary>
		/// Adds no native map entry, so elements cannot later be found by header text for keys
		/// added this way.
		/// </summary>
		public virtual void Add(object key, object value)
		{
            m_Dictionary.Add(key, value);
		}
		
		/// <summary>
		/// Only the inner dictionary is cleared; m_pMapElements keeps its entries.
		/// </summary>
		public virtual void Clear()
		{
            m_Dictionary.Clear();
		}

		public virtual void CopyTo(Array ar, int index)
		{
            m_Dictionary.CopyTo(ar, index);
		}

		public virtual IDictionaryEnumerator GetEnumerator()
		{
            return m_Dictionary.GetEnumerator();
		}

		public virtual IEnumerator IEnumerable_GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <summary>
		/// The explicit interface member routes through the virtual method, so a subclass override
		/// of IEnumerable_GetEnumerator also applies to foreach.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.IEnumerable_GetEnumerator();
		}

		public virtual void Remove(object key)
		{
            m_Dictionary.Remove(key);
		}

		/// <summary>
		/// Each comma-separated part is looked up separately, and the raw part is kept when its
		/// display value is empty; with A shown as "Alpha" and X having none, "A,X" becomes
		/// "Alpha,X". A null key gives an empty string.
		/// </summary>
		public virtual string GetDisplayValue(object key)
		{
            IC1MultiColumnDictionary dictionary = (IC1MultiColumnDictionary)m_Dictionary;

			if (key == null)
				return "";

			string[] keys = SplitKey(key);
			string[] values = new string[keys.GetLength(0)];
			for(int i = 0; i < keys.Length; i++)
			{
				string item = keys[i];
				values[i] = dictionary.GetDisplayValue(item);
				if (values[i] == "")
					values[i] = item;
			}
			return String.Join(",", values);
		}

		public virtual int Count { get { return m_Dictionary.Count; } }
		public virtual bool IsSynchronized { get { return m_Dictionary.IsSynchronized; } }
		public virtual object SyncRoot { get { return m_Dictionary.SyncRoot; } }

		public virtual bool IsFixedSize { get { return m_Dictionary.IsFixedSize; } }
		public virtual bool IsReadOnly { get { return m_Dictionary.IsReadOnly; } }

		public virtual object this[object key]
		{
			get
			{
                return m_Dictionary[key];
			}
			set
			{
                m_Dictionary[key] = value;
			}
		}

		public virtual ICollection Keys { get { return m_Dictionary.Keys; } }
		public virtual ICollection Values { get { return m_Dictionary.Values; } }

		#endregion

		public MultiColumnDictionary Dictionary { get { return m_Dictionary; } }

		#region IDisposable Members

		/// <summary>
		/// With disposing true only DisposeManagedResources is called; the finalizer path calls
		/// ReleaseNativeResources directly.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
            if (disposing)
            {
                DisposeManagedResources();
            }
            else
            {
                ReleaseNativeResources();
            }
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion	
	}

	public class UntisGridElementComboBox : ComboBox
	{
        private UntisMultiColumnDictionary m_Dictionary;
        /// <summary>
        /// Parallel to Items: entry i holds the second tab-separated field of item i's value, or ""
        /// if there is none.
        /// </summary>
        private string[] m_arLangName;
        /// <summary>
        /// Item indexes whose element begins a new cLegart group; these rows are drawn with a
        /// header above them.
        /// </summary>
        private List<int> m_arSeparatorIndex;
        /// <summary>
        /// X offset of the second column, i.e. the widest key plus 5; zero means it is not yet
        /// computed.
        /// </summary>
        private float m_DeltaX;
        private float m_MaxWidth;
        /// <summary>
        /// Sum of all measured item heights plus 3, restarted by Fill.
        /// </summary>
        private int m_RealHeight;
        /// <summary>
        /// Height of the header text from the last DrawSeparator call, used by OnDrawItem to push
        /// the item text below the header.
        /// </summary>
        private int m_SeparatorOffset;
        private unsafe WindowHandle* m_hWndDropDown;

        /// <summary>
        /// Needs a Graphics object, so it runs from a draw event rather than from Fill. With keys
        /// 20 and 34 pixels wide, m_DeltaX becomes 39; m_MaxWidth tracks the widest key plus value.
        /// </summary>
        private void CalculateDeltaX(DrawItemEventArgs e)
        {
            m_DeltaX = 0;
            m_MaxWidth = 0;

            foreach (string subkey in m_Dictionary.Keys)
            {
                SizeF sizeSubKey = e.Graphics.MeasureString(subkey, e.Font);
                string text = (string)m_Dictionary[subkey];
                SizeF sizeText = e.Graphics.MeasureString(text, e.Font);
                if (sizeSubKey.Width > m_DeltaX)
                {
                    m_DeltaX = sizeSubKey.Width;
                }
                if (sizeSubKey.Width + sizeText.Width > m_MaxWidth)
                {
                    m_MaxWidth = sizeSubKey.Width + sizeText.Width;
                }
            }
            m_DeltaX += 5;
        }

        public UntisGridElementComboBox(int MinWidth)
            : base()
        {
            unsafe
            {
                try
                {
                    // OwnerDrawVariable makes the control call OnMeasureItem for each item, which
                    // lets separator rows be taller than the others.
                    DrawMode = DrawMode.OwnerDrawVariable;
                    DropDownWidth = MinWidth;
                    m_arSeparatorIndex = new List<int>();
                    m_DeltaX = 0;
                    m_SeparatorOffset = 0;
                    m_hWndDropDown = null;
                }
                catch(Exception exception)
                {
                    base.Dispose(true);
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Resets all per-fill state; zeroing m_DeltaX forces the column width to be measured again
        /// on the next draw.
        /// </summary>
        public void Fill(UntisMultiColumnDictionary md)
        {
            unsafe
            {
                char[] sep = new char[] { '\t' };
                int index = 0;

                m_arSeparatorIndex.Clear();

                m_DeltaX = 0;
                m_RealHeight = 0;

                m_Dictionary = md;
                m_arLangName = new string[md.Keys.Count];

                Items.Clear();

                // Previous group value; a separator is recorded whenever cLegart differs from it,
                // except at index 0. With cLegart values 1,1,2 the separator goes at index 2. Null
                // elements leave the previous value unchanged.
                sbyte s = 32;
                foreach (object key in m_Dictionary.Keys)
                {
                    string[] subitems;
                    CElement* pElement;

                    subitems = ((string)m_Dictionary[key]).Split(sep);
                    pElement = m_Dictionary.GetElementForKey(key);

                    if (pElement != null)
                    {
                        if (pElement->Header.cLegart != s && index > 0)
                        {
                            m_arSeparatorIndex.Add(index);
                        }
                        s = pElement->Header.cLegart;
                    }
                    Items.Add(key);
                    if (subitems.GetLength(0) > 1)
                    {
                        m_arLangName[index] = subitems[1];
                    }
                    else
                    {
                        m_arLangName[index] = "";
                    }
                    index++;
                }
                m_RealHeight += 3;
            }
        }

        /// <summary>
        /// Only Tab and Return end the edit; every other key leaves the editor open.
        /// </summary>
        public virtual bool C1EditorKeyDownFinishEdit(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Return)
                return false;
            return true;
        }

        public virtual object C1EditorGetValue()
        {
            // Vertical tabs in the text are returned as '|' characters.
            return this.Text.Replace('\v', '|');
        }

        /// <summary>
        /// A separator row is twice the normal height, leaving room for the header text above the
        /// item.
        /// </summary>
        protected int GetSeparatorHeight(int ElementHeight)
        {
            return ElementHeight * 2;
        }

        /// <summary>
        /// The header text comes from pLingNet.TXT using the element's iTxt; its height is stored
        /// in m_SeparatorOffset before the caller moves the item bounds down. A black line is drawn
        /// along the top edge of the row.
        /// </summary>
        unsafe protected void DrawSeparator(DrawItemEventArgs e, CElement* pEl)
        {
            int iTxt = pEl->pDaten->iTxt;
            string text = pLingNet.TXT(iTxt, 1, 0);

            m_SeparatorOffset = (int)e.Graphics.MeasureString(text, e.Font).Height;

            Font boldFont = new Font(e.Font, FontStyle.Bold | FontStyle.Italic);
            RectangleF rec = e.Bounds;
            Color clBack = e.ForeColor;
            e.Graphics.DrawString(text, boldFont, new SolidBrush((Color)clBack), rec);

            Rectangle rc = e.Bounds;
            Color color = Color.Black;

            Point p1 = new Point(rc.X, rc.Y);
            Point p2 = new Point(rc.Width + rc.X, rc.Y);

            e.Graphics.DrawLine(new Pen(color), p1, p2);
        }

        /// <summary>
        /// The element is found through the item's key string at the drawn index.
        /// </summary>
        unsafe protected CElement* GetElementToDraw(DrawItemEventArgs e)
        {
            string key = (string)Items[e.Index];
            
            return m_Dictionary.GetElementForKey(key);
        }

		/// <summary>
		/// Returning true for every key makes the control receive Tab, Return and arrow keys itself
		/// instead of leaving them to dialog navigation.
		/// </summary>
		protected override bool IsInputKey(Keys keyData) 
		{
			return true;
		}

        protected int ShouldDrawSeparator(int Index)
        {
            if (m_arSeparatorIndex.IndexOf(Index) >= 0)
            {
                return 1;
            }
            return 0;
        }

        protected override unsafe void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();

            // Column width is computed lazily on the first draw after Fill, because measuring
            // needs the Graphics from the event.
            if (m_DeltaX <= 0)
            {
                CalculateDeltaX(e);
            }

            Rectangle bounds = e.Bounds;
            string id = (string)Items[e.Index];
            string guiname = m_arLangName[e.Index];
            CElement* pElement = GetElementToDraw(e);

            // For separator rows the header is drawn first and the remaining bounds are shrunk by
            // its height, so the item text sits below it.
            if (ShouldDrawSeparator(e.Index) > 0)
            {
                DrawSeparator(e, pElement);
                bounds.Y = bounds.Y + m_SeparatorOffset;
                bounds.Height = bounds.Height - m_SeparatorOffset;
            }

            int bSelected = 0;
            if ((e.State & DrawItemState.Selected) != 0)
            {
                bSelected = 1;
            }

            if (pElement != null)
            {
                // A nonzero Header.color fills the row background, but only for unselected rows,
                // so the selection highlight stays visible.
                uint col;
                col = (uint)pElement->Header.color;
                if (col != 0 && bSelected == 0)
                {
                    e.Graphics.FillRectangle(new System.Drawing.SolidBrush(NetUtils.ConvertColor(col)), bounds);
                }
            }

            Color clText = e.ForeColor;
            if (pElement != null)
            {
                uint col;
                // A nonzero Header.backcolor sets the text color of unselected rows; zero keeps
                // the default fore color.
                col = (uint)pElement->Header.backcolor;
                if (col != 0 && bSelected == 0)
                {
                    clText = NetUtils.ConvertColor(col);
                }
            }

            Font boldFont = new Font(e.Font, FontStyle.Bold);
            Font italicFont = new Font(e.Font, FontStyle.Italic);
            
            e.Graphics.DrawString(id,
                boldFont, new SolidBrush(clText), bounds);

            // The second column starts m_DeltaX to the right, and the vertical line drawn below
            // marks the boundary between the two columns.
            bounds.X = e.Bounds.X + (int)m_DeltaX;

            e.Graphics.DrawString(guiname,
                italicFont, new SolidBrush(clText), bounds);

            Point p1 = new Point(bounds.X, bounds.Y + bounds.Height);
            Point p2 = new Point(bounds.X, bounds.Y);
            Color color = Color.Black;

            e.Graphics.DrawLine(new Pen(color), p2, p1);


        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            //Early out: don't beep for a tab or return
            //otherwise, just call the default event handler
            if (e.KeyChar != '\t' && e.KeyChar != '\r')
                base.OnKeyPress(e);
            else
                e.Handled = true;
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // This must match ShouldDrawSeparator in OnDrawItem, or the header text would overlap
            // the item.
            if (ShouldDrawSeparator(e.Index) > 0)
            {
                e.ItemHeight = GetSeparatorHeight(e.ItemHeight);
            }
            else
            {
                base.OnMeasureItem(e);
            }
            m_RealHeight += e.ItemHeight;
        }
	}

	partial class RowPrecalculator : IDisposable
	{
        unsafe CUntisGridHeader* m_pHeader;

        /// <summary>
        /// Releases native resources on the managed path too, so both Dispose branches free them.
        /// </summary>
        private void DisposeManagedResources()
        {
            ReleaseNativeResources();
        }

		#region IDisposable Members

		protected virtual void Dispose(bool disposing)
		{

            if (disposing)
            {
                DisposeManagedResources();
            }
            else
            {
                ReleaseNativeResources();
            }

		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		#endregion
	}
	class ColumnPrecalculator
	{
        private unsafe NativeModel* m_pArRows;

		/// <summary>
		/// Stores the given pointer as is; no copy of the rows is made.
		/// </summary>
		public unsafe ColumnPrecalculator(NativeModel* pArRows)
		{
            m_pArRows = pArRows;
		}
	}

	partial class BackgroundWorkerProxy
	{
        private unsafe CUntisGridC1Flex* m_pUntisGrid;
        private unsafe CMaske* m_pMaske;
        private int m_bIsValid;
        private int m_nThreadId;
        private delegate void TerminateWorkCallback(RunWorkerCompletedEventArgs e);
        private BackgroundWorker m_pBackgroundWorker;
        private bool m_bRunPending;

        /// <summary>
        /// Records the creating thread's id so that completion can be passed back to it, and reads
        /// the mask pointer from the grid at construction time.
        /// </summary>
        public unsafe BackgroundWorkerProxy(CUntisGridC1Flex* pUntisGrid)
        {
            m_pUntisGrid = pUntisGrid;
            m_pMaske = pUntisGrid->pMaske;
            m_bIsValid = 1;
            m_nThreadId = Thread.CurrentThread.ManagedThreadId;

            m_pBackgroundWorker = new BackgroundWorker();
            m_pBackgroundWorker.WorkerSupportsCancellation = true;
            m_pBackgroundWorker.DoWork += new DoWorkEventHandler(OnDoBackgroundWork);
            m_pBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkCompleted);
        }
        /// <summary>
        /// Also drops a queued rerun, so an already running job finishing later does not start a
        /// new one.
        /// </summary>
        public void Invalidate()
        {
            m_bIsValid = 0;
            m_bRunPending = false;
        }

        public int IsOriginalThread()
        {
            if (Thread.CurrentThread.ManagedThreadId == m_nThreadId)
                return 1;
            return 0;
        }

        /// <summary>
        /// When completion arrives on another thread, TerminateWork is run synchronously on the
        /// grid cell control's thread through Invoke. Any queued rerun starts only after that.
        /// </summary>
        public unsafe void OnBackgroundWorkCompleted(object o, RunWorkerCompletedEventArgs e)
        {
            if (Thread.CurrentThread.ManagedThreadId != m_nThreadId)
            {
                object[] ar = new object[1];
                ar[0] = e;
                ((Control)m_pUntisGrid->pc1FlexGridCell).Invoke(
                    new TerminateWorkCallback(TerminateWork), ar);
            }
            else
            {
                TerminateWork(e);
            }
            if (m_bRunPending)
            {
                m_bRunPending = false;
                Run();
            }
        }
        /// <summary>
        /// A busy worker cannot start again, so the current job is cancelled and the flag makes
        /// OnBackgroundWorkCompleted start the new run.
        /// </summary>
        public void Run()
        {
            m_bIsValid = 1;
            if (m_pBackgroundWorker.IsBusy)
            {
                // The running job is cancelled and the new run starts once it has completed.
                m_pBackgroundWorker.CancelAsync();
                m_bRunPending = true;
                return;
            }
            m_pBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Clearing the pending flag first makes sure the cancelled job is not restarted when it
        /// completes.
        /// </summary>
        public void Cancel()
        {
            m_bRunPending = false;
            m_pBackgroundWorker.CancelAsync();
        }

        public int IsRunning()
        {
            return m_pBackgroundWorker.IsBusy ? 1 : 0;
        }
	}
