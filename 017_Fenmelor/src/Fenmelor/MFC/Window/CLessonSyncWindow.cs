using System.Collections.Generic;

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

		/// <summary>
		/// Its frame shows the lesson synchronisation.
		/// </summary>
		protected override unsafe void OnAfterShow(IDictionary<string, string> parameters)
		{
			Module1.ShowLessonSyncView(GetChildFrame());
		}
	}
}
