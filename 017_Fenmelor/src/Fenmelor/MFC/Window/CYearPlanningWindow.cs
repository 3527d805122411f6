/*
 * Window whose constructor only sets multi-user action 33, disposing itself on failure.
 */
namespace Fenmelor.MFC.Window
{
	public class CYearPlanningWindow : CFensterWindow
	{
		public CYearPlanningWindow()
		{
			bool flag = false;
			try
			{
				this.m_multiUserAction = 33L;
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
