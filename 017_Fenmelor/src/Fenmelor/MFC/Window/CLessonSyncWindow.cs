namespace Fenmelor.MFC.Window
{
	/// <summary>
	/// Sets no multi-user action and no forbidden run modes.
	/// </summary>
	public class CLessonSyncWindow : CFensterWindow
	{
		public CLessonSyncWindow()
		{
		}
	}
}
