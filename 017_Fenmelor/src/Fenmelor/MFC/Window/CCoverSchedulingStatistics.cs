/*
 * Window that forbids run mode 'U' and sets multi-user action 91. After it is shown, it hands its
 * child frame to Module1.ShowStatisticsView.
 */
using System.Collections.Generic;

namespace Fenmelor.MFC.Window
{
	public class CCoverSchedulingStatistics : CFensterWindow
	{
		public CCoverSchedulingStatistics()
		{
			bool flag = false;
			try
			{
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

		/// <summary>
		/// Its frame shows the substitution statistics view.
		/// </summary>
		protected override unsafe void OnAfterShow(IDictionary<string, string> parameters)
		{
			// The parameters are ignored here.
			Module1.ShowStatisticsView(GetChildFrame());
		}
	}
}
