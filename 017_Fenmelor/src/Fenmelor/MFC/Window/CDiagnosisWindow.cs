/*
 * Window whose constructor forbids run mode 'V' and sets multi-user action 234, disposing itself
 * on failure.
 */
namespace Fenmelor.MFC.Window
{
	public class CDiagnosisWindow : CFensterWindow
	{
		public CDiagnosisWindow()
		{
			bool flag = false;
			try
			{
				base.SetForbiddenRunModes(new char[]
				{
					'V'
				});
				this.m_multiUserAction = 234L;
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
