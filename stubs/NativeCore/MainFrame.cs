// Stand-in for the program's native MFC main frame (part of the native C++ core, which is not in the
// repository): a plain window that holds the program's windows as child windows.
using System.Linq;
using System.Windows.Forms;
using Fenmelor.Window;

namespace Fenmelor.NativeCore
{
	public class MainFrame : Form
	{
		private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel();

		public MainFrame(string title)
		{
			Text = title;
			IsMdiContainer = true;
			Width = 1024;
			Height = 768;
			var statusStrip = new StatusStrip();
			statusStrip.Items.Add(_status);
			Controls.Add(statusStrip);
			// The window manager lays out the program's windows on the frame's client area (its MDI client).
			var mdiClient = Controls.OfType<MdiClient>().First();
			mdiClient.SizeChanged += (sender, e) => WindowCanvas.MainFrame.Region = mdiClient.ClientRectangle;
		}

		/// <summary>The text of the status bar.</summary>
		public string Status
		{
			get => _status.Text;
			set => _status.Text = value;
		}
	}
}
