using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Runtime.Remoting.Messaging;

namespace Fenmelor.Forms.UntisGrid
{
	public class C1FlexGridControl : System.Windows.Forms.UserControl
	{
		private bool m_bIsExpanded;
		private bool m_IsSortingAllowed;
		private int m_nCurrentExpandColumnIndex;
		public C1FlexGridEx c1FlexGridClassic1;
		
		public object this[int r, int c]
		{
			get { return c1FlexGridClassic1[r, c]; }
			set { c1FlexGridClassic1[r, c] = value; }
		}

		private System.ComponentModel.IContainer components;

		// selected color
		private Color m_CSelectedRowColor = Color.FromArgb(255,163,199,255); 
		private Color m_CAlternateRowColor = Color.Blue; 
		private Color m_CSelectedCellColor = Color.White; 

		public C1FlexGridControl()
		{
			InitializeComponent();
			// The grid starts with no expand column and in the expanded state, which matches the
			// minus icon.
			m_nCurrentExpandColumnIndex = -1;

			// tooltip
			c1FlexGridClassic1.m_Tooltip = new C1.Win.C1SuperTooltip.C1SuperTooltip();
			c1FlexGridClassic1.m_Tooltip.IsBalloon = true;
			c1FlexGridClassic1.m_Tooltip.UseFading = true;
			c1FlexGridClassic1.m_Tooltip.ShowAlways = true;
			c1FlexGridClassic1.m_Tooltip.AutoPopDelay = 3000;

			// draw percent image
			c1FlexGridClassic1.OwnerDrawCell += new OwnerDrawCellEventHandler(OnOwnerDrawCell);

			m_bIsExpanded = true;
			m_IsSortingAllowed = true;

		}

		/// <summary>
		/// Handled=false leaves the cell to the grid's own drawing. Handled=true means this handler
		/// painted the whole cell.
		/// </summary>
		private void OnOwnerDrawCell(object o, OwnerDrawCellEventArgs e)
		{
			// no special rendering for lock columns or cells holding no special data
			if (e.Col < 0 ||
				e.Row < c1FlexGridClassic1.FixedRows)
			{
				e.Handled = false;
				return;
			}

			// skip default cells (no percent object)
			if (c1FlexGridClassic1[e.Row, e.Col] == null)
			{
				e.Handled = false;
				return;
			}

			if (c1FlexGridClassic1[e.Row, e.Col] is Percentage)
			{
				
				// The background is painted first so the bar lies on top. The grid's text is not
				// drawn, so the value is written below.
				e.DrawCell(DrawCellFlags.Background);
				
				int cellwidth = e.Bounds.Width;

				// get the value to be rendered
				Percentage p = (Percentage)c1FlexGridClassic1[e.Row, e.Col];
				double dVal = p.Value;

				// skip out if value 0
				if (dVal == 0)
				{
					// A zero value shows only the background, with no bar and no text.
					e.Handled = true;
					return;
				}

				// determine  how long is the bar ? 
				// value is in range [0..1]
				double barw = Math.Min(dVal * cellwidth, cellwidth);

				// calculate start and stop of the percent bar
				Rectangle rc = e.Bounds;
				Point p1 = rc.Location;
				Size s = rc.Size;
				// size of marker depends on space
				p1.X += 1;
				p1.Y += 1;
				s.Height -= 2;
				// The bar is clamped to the cell width: in a 100 px cell, 0.4 gives 40 px and 1.5
				// gives 100 px.
				s.Width = (int)barw;

				rc.Location = p1;
				rc.Size = s;

				// render the percent bar
				SolidBrush sb = new SolidBrush(c1FlexGridClassic1.BarColor);
				e.Graphics.FillRectangle(sb, rc);

				// write the percentage value
				// seems there is not other way to access the data display format :-(
				string f = "{0,1:" + ((C1.Win.C1FlexGrid.RowCol)this.c1FlexGridClassic1.ColumnCollection[e.Col]).Format + "}";
				string txt = String.Format(f, dVal);

				// select proper style to make sure the text can be read
				CellStyle cs = c1FlexGridClassic1.GetCellStyle(e.Row, e.Col);
				if (cs == null)
					cs = c1FlexGridClassic1.Styles.Alternate;

				cs.BackColor = m_CAlternateRowColor;

				// The text starts at the bar's right end and uses the bar's colour.
				e.Graphics.DrawString(txt, cs.Font, sb, new PointF((float)(p1.X + barw), p1.Y));
				e.Handled = true;
				return;
			}

			else
				if (c1FlexGridClassic1[e.Row, e.Col] is DoubleStack)
			{
				// draw multiple colored percentage bars
				int cellwidth = e.Bounds.Width;
				Rectangle rc = e.Bounds;
				Point p1 = rc.Location;
				Size s = rc.Size;
				p1.X += 1;
				p1.Y += 1;
				s.Height -= 2;

				e.DrawCell(DrawCellFlags.Background);


				DoubleStack d = (DoubleStack)c1FlexGridClassic1[e.Row, e.Col];

				// Scaled values are fractions of the cell width, drawn end to end. In a 200 px
				// cell, 0.25 and 0.5 give a 50 px bar, then a 100 px bar starting 50 px further
				// right. Each bar is clamped alone, not their total.
				double[] values = d.ScaledValues;
				int index = 0;

				foreach (double v in values)
				{
					double val = (double)v;
					// determine  how long is the bar ? 
					// value is in range [0..1]
					double barw = Math.Min(val * cellwidth, cellwidth);

					// calculate start and stop of the percent bar
					s.Width = (int)barw;
					rc.Location = p1;
					rc.Size = s;


					Color cc = Color.Black;
					// Indices past ColorCount are drawn black.
					if (index < c1FlexGridClassic1.ColorCount)
						cc = c1FlexGridClassic1.ColorPalette[index];

					SolidBrush sb = new SolidBrush(cc);

					e.Graphics.FillRectangle(sb, rc);
					p1.X += (int)barw;

					index++;
				}

				e.Handled = true;
				return;
			}

			// not a percent cell
			e.Handled = false;

		}
		#region Event Handler
		/// <summary>
		/// This runs on every mouse press, not only on the icon. Only a press on the icon clears
		/// the sorting flag.
		/// </summary>
		private void C1FlexGridClassic1_BeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
		{
			IsExpandButtonClicked(sender,e);
		}
		#endregion
		private void Collapse()
		{
			// Row 0 is skipped because it holds the expand icon.
			for (int i = 1; i < c1FlexGridClassic1.Rows; i++)
			{
				if (c1FlexGridClassic1.RowCollection[i].IsNode)
				{
					c1FlexGridClassic1.RowCollection[i].Node.Collapsed = true;
				}	
			}
		}

		private void Expand()
		{
			for (int i = 1; i < c1FlexGridClassic1.Rows; i++)
			{
				if(c1FlexGridClassic1.RowCollection[i].IsNode)
				{
					c1FlexGridClassic1.RowCollection[i].Node.Expanded = true;
				}
			}
		}

		/// <summary>
		/// Returns true only when the press lies inside the icon in row 0 of the expand column.
		/// That click toggles every node and swaps the icon. The image bounds are offset by the
		/// cell's top-left corner, e.g. a 16 px image in a cell starting at x=95 spans x 95..111.
		/// </summary>
		private bool IsExpandButtonClicked(object sender, C1.Win.C1FlexGrid.BeforeMouseDownEventArgs e)
		{
			m_IsSortingAllowed = true;
			// -1 means no expand column is set, or setting it failed.
			if (m_nCurrentExpandColumnIndex < 0)
				return false;
			if (c1FlexGridClassic1.GetCellImage(0,m_nCurrentExpandColumnIndex)==null)
				return false;

			GraphicsUnit gu = GraphicsUnit.Pixel;

			int bottom = (int)c1FlexGridClassic1.GetCellImage(0,m_nCurrentExpandColumnIndex).GetBounds(ref gu).Bottom+c1FlexGridClassic1.GetCellRect(0,m_nCurrentExpandColumnIndex).Top;
			int top = (int)c1FlexGridClassic1.GetCellImage(0,m_nCurrentExpandColumnIndex).GetBounds(ref gu).Top+c1FlexGridClassic1.GetCellRect(0,m_nCurrentExpandColumnIndex).Top;
			int left = (int)c1FlexGridClassic1.GetCellImage(0,m_nCurrentExpandColumnIndex).GetBounds(ref gu).Left+c1FlexGridClassic1.GetCellRect(0,m_nCurrentExpandColumnIndex).Left;
			int right =	(int)c1FlexGridClassic1.GetCellImage(0,m_nCurrentExpandColumnIndex).GetBounds(ref gu).Right+c1FlexGridClassic1.GetCellRect(0,m_nCurrentExpandColumnIndex).Left;
			
			if ((e.X >= left) && (e.X <= right) && 
				(e.Y >= top) && (e.Y <= bottom))
			{
				if (m_bIsExpanded==true)
				{
					// Collapse all
					m_bIsExpanded = false;
					Collapse();
					// set image to + 
					try
					{
						// The nodes have already changed, even if the icon cannot be set.
						c1FlexGridClassic1.SetCellImage(0, m_nCurrentExpandColumnIndex, ValbeRaResource.plus);
					}
					catch (Exception ex)
					{}
				}
				else
				{
					// Expand all
					m_bIsExpanded=true;
					Expand();
					// set image to - 
					try
					{
						c1FlexGridClassic1.SetCellImage(0, m_nCurrentExpandColumnIndex, ValbeRaResource.minus);
					}
					catch (Exception ex)
					{}
				}
				m_IsSortingAllowed = false;
				return true;
			}

			return false;
		}

		/// <summary>
		/// The icon is cleared from row 0 in every column first, so only one column carries it. If
		/// setting it fails, the index becomes -1 and clicks are ignored.
		/// </summary>
		public void SetExpandButtonColumn(int nIndexOfColumn)
		{
			//first clear first column from possible image use
			for (int i = 0; i < this.c1FlexGridClassic1.ColumnCollection.Count; i++)
			{
				this.c1FlexGridClassic1.SetCellImage(0, i, null);
			}

			try
			{
				c1FlexGridClassic1.SetCellImage(0, nIndexOfColumn, ValbeRaResource.minus);
				m_nCurrentExpandColumnIndex = nIndexOfColumn;
			}
			catch (Exception e)
			{
				m_nCurrentExpandColumnIndex = -1;
			}

		}

		public bool IsSortingAllowed()
		{
			return m_IsSortingAllowed;
		}

		public void SetSelectedRowColor(Color c)
		{
			m_CSelectedRowColor = c;
			CellStyle cs = c1FlexGridClassic1.Styles.Highlight;
			if (cs == null)
				cs = c1FlexGridClassic1.Styles.Highlight;
			cs.BackColor = m_CSelectedRowColor;

		}

		public void SetAlternateRowColor(Color c)
		{
			m_CAlternateRowColor = c;
			CellStyle cs = c1FlexGridClassic1.Styles.Alternate;
			if (cs == null)
				cs = c1FlexGridClassic1.Styles.Alternate;
			cs.BackColor = m_CAlternateRowColor;
		}

		public void SetSelectedCellColor(Color c)
		{
			m_CSelectedCellColor = c;
			CellStyle cs = c1FlexGridClassic1.Styles.Focus;
			if (cs == null)
				cs = c1FlexGridClassic1.Styles.Focus;
			cs.BackColor = m_CSelectedCellColor;
		
		}


	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.c1FlexGridClassic1 = new C1FlexGridEx();
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGridClassic1)).BeginInit();
			this.SuspendLayout();
			// 
			// c1FlexGridClassic1
			// 
			this.c1FlexGridClassic1.ColumnInfo = "10,1,0,0,0,95,Columns:";
			this.c1FlexGridClassic1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1FlexGridClassic1.GridColorFixed = System.Drawing.SystemColors.ControlDark;
			this.c1FlexGridClassic1.Location = new System.Drawing.Point(0, 0);
			this.c1FlexGridClassic1.Name = "c1FlexGridClassic1";
			this.c1FlexGridClassic1.NodeClosedPicture = null;
			this.c1FlexGridClassic1.NodeOpenPicture = null;
			this.c1FlexGridClassic1.OutlineCol = -1;
			this.c1FlexGridClassic1.Size = new System.Drawing.Size(150, 150);
			this.c1FlexGridClassic1.TabIndex = 0;
			this.c1FlexGridClassic1.TreeColor = System.Drawing.Color.DarkGray;
			this.c1FlexGridClassic1.BeforeMouseDown += new C1.Win.C1FlexGrid.BeforeMouseDownEventHandler(this.C1FlexGridClassic1_BeforeMouseDown);
			// 
			// C1FlexGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.c1FlexGridClassic1);
			this.Name = "C1FlexGrid";
			((System.ComponentModel.ISupportInitialize)(this.c1FlexGridClassic1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
