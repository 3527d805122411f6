namespace Fenmelor.MFC.Window
{
	public class CCoverSchedulingStatistics : CFensterWindow
	{
		public CCoverSchedulingStatistics()
		{
			bool flag = false;
			try
			{
				// Run mode 'U' is forbidden; action 91 applies.
				base.SetForbiddenRunModes(new char[]
				{
					'U'
				});
				this.m_multiUserAction = 91L;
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
