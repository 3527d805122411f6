/*
 * Mask window of kind 16738 whose constructor forbids run mode 'U' and sets multi-user action 243.
 */
namespace Fenmelor.MFC.Window
{
	public class CEventsWindow : CMask0Window
	{
		public CEventsWindow() : base(16738)
		{
			bool flag = false;
			try
			{
				base.SetForbiddenRunModes(new char[]
				{
					'U'
				});
				this.m_multiUserAction = 243L;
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
