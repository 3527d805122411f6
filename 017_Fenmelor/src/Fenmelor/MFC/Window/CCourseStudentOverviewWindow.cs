/*
 * Window with multi-user action 249. Its CreateFenster returns the existing Module1.pKursSuler
 * pointer instead of building a new native object.
 */
namespace Fenmelor.MFC.Window
{
	public class CCourseStudentOverviewWindow : CFensterWindow
	{
		public CCourseStudentOverviewWindow()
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
		
		protected override unsafe global::CFenster* CreateFenster()
		{
			return (global::CFenster*) Module1.pKursSuler;
		}
	}
}
