/*
 * Window whose constructor sets multi-user action 251, the same value as the exam scheduling
 * window.
 */
namespace Fenmelor.MFC.Window
{
	public class CCourseExamsWindow : CFensterWindow
	{
		public CCourseExamsWindow()
		{
			bool flag = false;
			try
			{
				this.m_multiUserAction = 251L;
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
	}
}
