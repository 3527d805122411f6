/*
 * Window whose constructor only sets multi-user action 249 and disposes itself if that step
 * throws.
 */
namespace Fenmelor.MFC.Window
{
	public class CCourseClustersMatrixWindow : CFensterWindow
	{
		public CCourseClustersMatrixWindow()
		{
			bool flag = false;
			try
			{
				this.m_multiUserAction = 249L;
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
