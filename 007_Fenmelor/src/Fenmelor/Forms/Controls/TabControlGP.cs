/*
 * Paints the tab headers itself in a single background color, then fills the strip to the right of
 * the last tab with that same color after every WM_PAINT. The constructor switches to owner-drawn
 * tabs, so DrawItems runs once for each header. SetBackgroundcolor only stores the color: pages
 * take it when SetPagesBackground is called, and headers take it on their next draw.
 */
using System.Drawing;
using System.Windows.Forms;  

namespace Fenmelor.Forms.Controls
{
	public class TabControlGP : TabControl
	{
		private Color backgroundColor;

		public TabControlGP()
		{
			this.DrawMode = TabDrawMode.OwnerDrawFixed;
			this.DrawItem += new DrawItemEventHandler(DrawItems);
			this.backgroundColor = Color.FromArgb(213, 228, 242);
			// A freshly constructed TabControl has no pages, so pages added later only get the
			// color from a later call to SetPagesBackground.
			this.SetPagesBackground();
			Invalidate();
		}

		public void SetBackgroundcolor(Color col)
		{
			backgroundColor = col;
		}

		public void SetPagesBackground()
		{
			int Counter = this.TabCount;
			for (int i = 0; i < Counter; i++)
			{
				this.TabPages[i].BackColor = backgroundColor;
			}
		}

		private void DrawRectRightOfTabs(Graphics gr)
		{
			if (this.TabPages.Count == 0)
			{
				return;
			}
			Brush br = new SolidBrush(backgroundColor);
			Rectangle lastTab = this.GetTabRect(this.TabPages.Count - 1);
			int height = lastTab.Height + 2;
			Rectangle areaRightOfTabs = new Rectangle();
			int diff = 0;
			// Example with last tab Left 150, Right 200 and control Right 400: when the last tab
			// is not selected the fill starts at x 199 with width 251; when it is selected the
			// fill starts at x 203 with width 247.
			if (this.SelectedIndex != this.TabPages.Count - 1)
			{
				diff = 1;
			}
			else
			{
				diff = -3;
			}
			areaRightOfTabs.Location = new Point(lastTab.Right - diff, 0);
			areaRightOfTabs.Size = new Size(this.Right - lastTab.Left + diff, height);
			
			gr.FillRectangle(br, areaRightOfTabs);
			br.Dispose();
		}

		protected override void WndProc(ref Message m)
		{
			// The base paint runs first, so the strip fill is drawn over whatever it left there.
			base.WndProc (ref m);
			if (m.Msg == 0xF) // WM_PAINT
			{
				var gr = this.CreateGraphics();
				DrawRectRightOfTabs(gr);
				gr.Dispose();
			}
		}

		private void DrawItems(object sender, DrawItemEventArgs e)
		{
			Brush bR = new SolidBrush(backgroundColor);
			Brush bText = new SolidBrush(Color.Black);
			Font f = new Font(e.Font, FontStyle.Regular);
			Rectangle rI = GetTabRect(e.Index);
			Point newLocation = rI.Location;
			Size newSize = rI.Size;
			// The fill is stretched up to y 0 and 2 px further down: a tab rect at Y 2 with height
			// 18 becomes Y 0 with height 22.
			int diff = newLocation.Y;
			newLocation.Y = 0;
			newSize.Height = newSize.Height +diff+2;
			rI.Location = newLocation;
			rI.Size = newSize;
			
			e.Graphics.FillRectangle(bR, rI);
			string strTitle = TabPages[e.Index].Text;
			
			StringFormat formatter = new StringFormat();
			formatter.Alignment = StringAlignment.Center;
			Rectangle drawBox = e.Bounds;
			
			// The title is moved 3 px down within the item bounds and centered horizontally.
			drawBox = new Rectangle(drawBox.X, drawBox.Y + 3, drawBox.Width,  drawBox.Height - 3) ;

			e.Graphics.DrawString(strTitle, f, bText, drawBox, formatter);

			
			bR.Dispose();
			bText.Dispose();
			f.Dispose();
		}
	}
}
