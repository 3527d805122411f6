namespace Fenmelor.MFC.Window
{
	/// <summary>
	/// A window over one of the program's native dialogs.
	/// </summary>
	public class CPelratroDialogWindow : CFensterWindow
	{
	}
}
