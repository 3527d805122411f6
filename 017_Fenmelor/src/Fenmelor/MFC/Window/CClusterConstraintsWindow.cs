/*
 * Window whose constructor only sets multi-user action 218 and disposes itself if that step
 * throws.
 */
namespace Fenmelor.MFC.Window
{
	public class CClusterConstraintsWindow : CFensterWindow
	{
		public CClusterConstraintsWindow()
		{
			bool flag = false;
			try
			{
				this.m_multiUserAction = 218L;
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
