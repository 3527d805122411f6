/*
 * Window that forbids run mode 'V' and sets multi-user action 239. Its OnAfterShow override is
 * empty.
 */
using System.Collections.Generic;

namespace Fenmelor.MFC.Window
{
	public class CHolidaysWindow : CFensterWindow
	{
		public CHolidaysWindow()
		{
			bool flag = false;
			try
			{
				base.SetForbiddenRunModes(new char[]
				{
					'V'
				});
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
		
		/// <summary>
		/// The override does not call the base method, so no after-show step runs here and the
		/// parameters are ignored.
		/// </summary>
		protected override void OnAfterShow(IDictionary<string, string> parameters)
		{
		}
	}
}
