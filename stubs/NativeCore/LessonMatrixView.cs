// Stand-in for the native lesson matrix view of the program's native core (not in the repository): the view the
// lesson matrix window (CLessonMatrixWindow) shows in its frame, hosting 007's UntMatrix over the data model's
// object context, classes down and teachers across.
using Fenmelor.Forms.Controls;

internal partial class Module1
{
	/// <summary>The lesson matrix window's frame shows the matrix (made with the frame's first showing).</summary>
	internal static unsafe void ShowLessonMatrixView(CPelratroMDIChildWnd* pFrame)
	{
		if (pFrame->m_pView == 0)
		{
			var matrix = new UntMatrix();
			HostInFrame(pFrame, matrix);
			matrix.Einstellungen.ZeilenArt = UntMatrix.EntityType.KLASSE;
			matrix.RefreshMatrix();
		}
	}
}
