/*
 * Hosts a MonthCalendar in a tool strip and holds a date-changed callback and a native
 * calendar-button target.
 */
using System.Windows.Forms;
using Fenmelor.Util;

namespace Fenmelor.MFC.Ribbon
{
	internal partial class CToolstripCalendarControl : ToolStripControlHost
	{
		private MonthCalendar m_calendarControl;

		private CallbackDelegates.DateChangedCallback m_dateChangedCallback;

		private unsafe CCalendarButton* m_pTarget;
	}
}
