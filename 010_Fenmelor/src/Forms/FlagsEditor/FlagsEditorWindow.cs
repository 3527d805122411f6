using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fenmelor.FrameworkExtensions;
using Fenmelor.Lingua;
using Fenmelor.Model.Administration.Flags;
using Fenmelor.Window;

namespace Fenmelor.Forms.FlagsEditor
{
	/// <summary>
	/// The flags editor: the feature flags under their group texts, with their description texts and
	/// a check box each. Changing one asks the flag's prompts for that change (no keeps the flag as it
	/// was), sets the flag in the settings, runs the flag's tasks for that change under a progress
	/// dialog, and says whether the change asks for a restart or a reload of the data.
	/// </summary>
	public class FlagsEditorWindow : IWindow
	{
		public const string RestartRequiredText = "The change takes effect when the program is started again.";
		public const string DataSourceReloadRequiredText = "The change takes effect when the data are opened again.";

		private FlagsEditorForm Form { get; set; }

		public FlagsEditorWindow(string name)
		{
			Name = name;
		}

		/// <summary>
		/// The flags listed: the feature flags with a description.
		/// </summary>
		public static IEnumerable<PropertyInfo> Flags => typeof(FeatureFlags).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(flag => flag.GetCustomAttribute<FlagDescriptionAttribute>() != null);

		/// <summary>
		/// The text a flag's text label ("ID_72822_1": text 72822, sub-number 1; "ID_72805": sub-number 1) names.
		/// </summary>
		public static string LabelText(string label)
		{
			var parts = label.Split('_');
			return LingNet.Instance.Txt(int.Parse(parts[1]), parts.Length > 2 ? int.Parse(parts[2]) : 1);
		}

		#region  IWindow implementation

		public bool Focus => Form != null && Form.Focused;

		public string Name { get; set; }

		public Point Location
		{
			get => Form?.Location ?? default(Point);
			set { if (Form != null) Form.Location = value; }
		}

		public Rectangle Bounds
		{
			get => Form?.Bounds ?? default(Rectangle);
			set { if (Form != null) Form.Bounds = value; }
		}

		public Size Size
		{
			get => Form?.Size ?? default(Size);
			set { if (Form != null) Form.Size = value; }
		}

		public event EventHandler BoundsChanged;

		public void Close() => Form?.Close();

		public void Dispose() { }

		public void ResizeToOptimal() => Form?.ResizeToFlags();

		public void SetFocus() => Form?.Focus();

		public void Show() => Show(new Dictionary<string, string>());

		public void Show(IDictionary<string, string> parameters)
		{
			Form = new FlagsEditorForm { Text = Name };
			foreach (var group in Flags.GroupBy(flag => flag.GetCustomAttribute<FlagDescriptionAttribute>().GroupTextLabel))
			{
				Form.AddGroup(LabelText(group.Key));
				foreach (var flag in group)
				{
					var box = Form.AddFlag(LabelText(flag.GetCustomAttribute<FlagDescriptionAttribute>().DescriptionTextLabel), (bool)flag.GetValue(null));
					box.Tag = flag;
					box.CheckedChanged += FlagBox_CheckedChanged;
				}
			}
			Form.SizeChanged += Form_BoundsChanged;
			Form.LocationChanged += Form_BoundsChanged;
			Form.FormClosed += (sender, e) => Form = null;
			Form.Show();
			ResizeToOptimal();
		}

		#endregion

		private void Form_BoundsChanged(object sender, EventArgs e)
		{
			BoundsChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Changes the box's flag to the box's state, unless the flag holds it already (as when a
		/// refused prompt sets the box back). The box is disabled while the flag's tasks run.
		/// </summary>
		private async void FlagBox_CheckedChanged(object sender, EventArgs e)
		{
			var box = (CheckBox)sender;
			var flag = (PropertyInfo)box.Tag;
			bool value = box.Checked;
			if ((bool)flag.GetValue(null) == value)
			{
				return;
			}
			if (!UserPrompt.ForFlagChange(flag, value).All(prompt => MessageBox.Show(LingNet.Instance.Txt(prompt.Text), box.Text, MessageBoxButtons.YesNo) == DialogResult.Yes))
			{
				box.Checked = !value;
				return;
			}
			flag.SetValue(null, value);
			box.Enabled = false;
			using (var dialog = new ProgressBarDlg { StartPosition = FormStartPosition.CenterScreen })
			{
				dialog.SetCaption(box.Text);
				dialog.Show();
				int steps = 0;
				var progress = new Progress<TaskProgress>(_ => dialog.SetPosition(++steps % 100));
				foreach (var task in AsyncTask.ForFlagChange(flag, value))
				{
					await task.TheTask(progress);
				}
			}
			box.Enabled = true;
			var asks = new[] { flag.IsDefined(typeof(ApplicationRestartRequiredAttribute)) ? RestartRequiredText : null, flag.IsDefined(typeof(DataSourceReloadRequiredAttribute)) ? DataSourceReloadRequiredText : null };
			if (Form != null)
			{
				Form.Status.Text = string.Join(" ", asks.Where(text => text != null));
			}
		}
	}
}
