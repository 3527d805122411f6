/*
 * Window with multi-user action 231. Before it is shown, it writes 2097152 into its native window
 * at offset 452 when the "LessonSequenceType" parameter is "CourseCoupling".
 */
using System.Collections.Generic;

namespace Fenmelor.MFC.Window
{
	public class CLessonSequencesWindow : CFensterWindow
	{
		public CLessonSequencesWindow()
		{
			bool flag = false;
			try
			{
				this.m_multiUserAction = 231L;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					this.Dispose(true);
				}
			}
		}
		
		protected override unsafe void OnBeforeShow(IDictionary<string, string> parameters)
		{
			global::CUFolge* ptr = (global::CUFolge*) this.GetFenster();
			// String == is ordinal and case-sensitive; another value, a missing key or null
			// parameters leave the field unchanged.
			if (parameters != null && parameters.ContainsKey("LessonSequenceType") && parameters["LessonSequenceType"] == "CourseCoupling")
			{
				*(int*)((uint)ptr + 452u) = 2097152;
			}
		}
	}
}
