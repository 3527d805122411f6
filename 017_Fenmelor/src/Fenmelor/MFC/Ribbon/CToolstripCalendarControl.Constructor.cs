using System.Windows.Forms;
using Fenmelor.Util;

namespace Fenmelor.MFC.Ribbon
{
	internal partial class CToolstripCalendarControl
	{
		/// <summary>
		/// A month calendar for the ribbon; each change of its date is passed to the calendar button.
		/// </summary>
		public unsafe CToolstripCalendarControl(CCalendarButton* pTarget, CallbackDelegates.DateChangedCallback dateChangedCallback) : base(new MonthCalendar())
		{
			m_calendarControl = (MonthCalendar)Control;
			m_pTarget = pTarget;
			m_dateChangedCallback = dateChangedCallback;
			m_calendarControl.DateChanged += OnDateChanged;
		}

		private unsafe void OnDateChanged(object sender, DateRangeEventArgs e)
		{
			m_dateChangedCallback(m_pTarget);
		}
	}
}
