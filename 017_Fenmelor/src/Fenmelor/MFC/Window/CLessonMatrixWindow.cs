/*
 * Window that forbids run mode 'V' and sets multi-user action 231. After it is shown, it passes
 * its child frame to Module1.ShowLessonMatrixView without using the parameters.
 */
using System.Collections.Generic;

namespace Fenmelor.MFC.Window
{
	public class CLessonMatrixWindow : CFensterWindow
	{
		public CLessonMatrixWindow()
		{
			bool flag = false;
			try
			{
				base.SetForbiddenRunModes(new char[]
				{
					'V'
				});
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

		/// <summary>
		/// Its frame shows the lesson matrix.
		/// </summary>
		protected override unsafe void OnAfterShow(IDictionary<string, string> parameters)
		{
			Module1.ShowLessonMatrixView(GetChildFrame());
		}
	}
}
