/*
 * Mask window of kind 22125 whose constructor forbids run mode 'U' and sets multi-user action 241.
 */
namespace Fenmelor.MFC.Window
{
	public class CLessonPoolWindow : CMask0Window
	{
		public CLessonPoolWindow() : base(22125)
		{
			bool flag = false;
			try
			{
				base.SetForbiddenRunModes(new char[]
				{
					'U'
				});
				this.m_multiUserAction = 241L;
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
