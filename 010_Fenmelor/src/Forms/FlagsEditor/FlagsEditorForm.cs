using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fenmelor.Forms.FlagsEditor
{
	/// <summary>
	/// The flags editor's window: the flags' group texts and check boxes top down, and a status line
	/// below them. It opens inside the program's main frame (as its MDI child) when that frame is open.
	/// </summary>
	public class FlagsEditorForm : Form
	{
		public FlagsEditorForm()
		{
			FlagsPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
			Status = new Label { Dock = DockStyle.Bottom, AutoSize = false, Height = 2 * Font.Height };
			Controls.Add(FlagsPanel);
			Controls.Add(Status);
			MdiParent = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.IsMdiContainer);
		}

		public FlowLayoutPanel FlagsPanel { get; private set; }

		/// <summary>
		/// Says what a change of a flag asks for (a restart of the program, a reload of the data).
		/// </summary>
		public Label Status { get; private set; }

		public void AddGroup(string text)
		{
			FlagsPanel.Controls.Add(new Label { Text = text, AutoSize = true, Font = new Font(Font, FontStyle.Bold), Margin = new Padding(3, 9, 3, 3) });
		}

		public CheckBox AddFlag(string text, bool value)
		{
			var box = new CheckBox { Text = text, Checked = value, AutoSize = true, Margin = new Padding(15, 0, 3, 0) };
			FlagsPanel.Controls.Add(box);
			return box;
		}

		/// <summary>
		/// Sizes the window to show all flags.
		/// </summary>
		public void ResizeToFlags()
		{
			ClientSize = new Size(FlagsPanel.PreferredSize.Width + SystemInformation.VerticalScrollBarWidth, FlagsPanel.PreferredSize.Height + Status.Height);
		}
	}
}
