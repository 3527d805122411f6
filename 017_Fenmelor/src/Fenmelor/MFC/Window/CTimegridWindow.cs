/*
 * Window whose constructor only sets multi-user action 239, disposing itself on failure.
 */
namespace Fenmelor.MFC.Window
{
	public class CTimegridWindow : CFensterWindow
	{
		public CTimegridWindow()
		{
			bool flag = false;
			try
			{
				this.m_multiUserAction = 239L;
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
