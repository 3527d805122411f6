using System.Windows.Forms;
using Fenmelor.Forms.UntisGrid;

namespace Fenmelor.Forms
{
	/// <summary>
	/// The logic behind a window that shows one grid under a tool strip: the host hands it the grid,
	/// lets it fill the tool strip and passes on the clicks into the grid.
	/// </summary>
	public interface ISimpleGridWindowController
	{
		UntisSimpleGrid Grid { set; }

		void OnClick(CellEventArgs e);

		void BuildToolStrip(ToolStrip toolStrip);
	}
}
