/*
 * Window whose constructor forbids run mode 'V' and sets multi-user action 29, disposing itself on
 * failure.
 */
namespace Fenmelor.MFC.Window
{
	public class CCourseNewYearWindow : CFensterWindow
	{
		public CCourseNewYearWindow()
		{
			bool flag = false;
			try
			{
				base.SetForbiddenRunModes(new char[]
				{
					'V'
				});
				this.m_multiUserAction = 29L;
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
