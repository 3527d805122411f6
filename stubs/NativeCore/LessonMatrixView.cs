// Stand-in for the native lesson matrix view of the program's native core (not in the repository): the view the
// lesson matrix window (CLessonMatrixWindow) shows in its frame, hosting 007's UntMatrix over the data model's
// object context, classes down and teachers across.
using System.Windows.Forms;
using Fenmelor.Forms.Controls;
using Fenmelor.NativeCore;

internal partial class Module1
{
	/// <summary>The lesson matrix window's frame shows the matrix (made with the frame's first showing).</summary>
	internal static unsafe void ShowLessonMatrixView(CPelratroMDIChildWnd* pFrame)
	{
		if (pFrame->m_pView == 0)
		{
			var matrix = new UntMatrix { Dock = DockStyle.Fill };
			s_frames[(int)pFrame].Controls.Add(matrix);
			pFrame->m_pView = NativeHandles.Alloc(matrix);
			matrix.Einstellungen.ZeilenArt = UntMatrix.EntityType.KLASSE;
			matrix.RefreshMatrix();
		}
	}
}
