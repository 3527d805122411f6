/*
 * Mask window of kind 23159 for a given Art. An Art of 70 selects multi-user action 226, and any
 * other Art selects 225.
 */
using Fenmelor.Model.Administration;

namespace Fenmelor.MFC.Window
{
	public class CTimeRequests : CMask0Window
	{
		public CTimeRequests(sbyte Art) : base(23159, Art)
		{
			bool flag = false;
			try
			{
				if (Art == 70)
				{
					this.m_multiUserAction = 226L;
					flag = true;
				}
				else
				{
					this.m_multiUserAction = 225L;
					flag = true;
				}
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
