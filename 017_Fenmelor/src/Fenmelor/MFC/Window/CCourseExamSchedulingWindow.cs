/*
 * Window whose constructor only sets multi-user action 251 and disposes itself if that step
 * throws.
 */
namespace Fenmelor.MFC.Window
{
	public class CCourseExamSchedulingWindow : CFensterWindow
	{
		public CCourseExamSchedulingWindow()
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
