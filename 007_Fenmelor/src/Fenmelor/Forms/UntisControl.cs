using System.Windows.Forms;

namespace Fenmelor.Forms
{
	/// <summary>
	/// Base class for all UserControls, like Tree
	/// </summary>
	public class UntisControl : Control
	{
		/// <summary>
		/// The theme background is only the starting color; a later BackColor assignment overrides
		/// it.
		/// </summary>
		public UntisControl()
		{
			this.BackColor = ColorStore.ThemeBkColor;
		}
	}
}
