using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Fenmelor.Forms.UntisGrid;

namespace Fenmelor.Forms
{
	/// <summary>
	/// A window that shows one grid under a tool strip. It opens inside the program's main frame
	/// (as its MDI child) when that frame is open.
	/// </summary>
	public class SimpleGridForm : Form
	{
		public SimpleGridForm()
		{
			Grid = new UntisSimpleGridC1Flex { Dock = DockStyle.Fill };
			ToolStrip = new ToolStrip { Dock = DockStyle.Top };
			Controls.Add(Grid);
			Controls.Add(ToolStrip);
			MdiParent = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.IsMdiContainer);
		}

		public UntisSimpleGridC1Flex Grid { get; private set; }

		public ToolStrip ToolStrip { get; private set; }

		/// <summary>
		/// Sizes the window to show the whole grid, within the screen's working area.
		/// </summary>
		public void ResizeToGrid()
		{
			var workingArea = Screen.FromControl(this).WorkingArea;
			var size = SizeFromClientSize(new Size(Grid.TrueWidth + SystemInformation.VerticalScrollBarWidth, Grid.TrueHeight + ToolStrip.Height));
			Size = new Size(System.Math.Min(size.Width, workingArea.Width), System.Math.Min(size.Height, workingArea.Height));
		}
	}
}
