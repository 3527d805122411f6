using System.Collections.Generic;

namespace Fenmelor.MFC.Window
{
	public class CLessonAssistantWindow : CFensterWindow
	{
		/// <summary>
		/// Its frame shows the lesson assistant.
		/// </summary>
		protected override unsafe void OnAfterShow(IDictionary<string, string> parameters)
		{
			Module1.ShowLessonAssistantView(GetChildFrame());
		}
	}
}
