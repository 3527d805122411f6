/*
 * Lets managed combo-box events reach a native dialog laid out as a fixed 4208-byte struct. Each
 * of the four nested handler classes stores a raw pointer to that struct. When its event fires,
 * the handler ignores the sender and event arguments and calls a matching Module1 function with
 * the stored pointer. The _0 pair routes finished-edit and arrow-key events to the Abteilung
 * functions, and the _1 pair routes them to the Unt functions.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fenmelor.Forms.Controls.ComboBox;

[StructLayout(LayoutKind.Sequential, Size = 4208)]
[UnsafeValueType]
[NativeCppClass]
internal struct CLeVorschlagDlg
{
	public class coolecombobox_finishededit_event_proxy_0
	{
		/// <summary>
		/// The pointer is kept exactly as passed and is never checked, so the struct it points to
		/// has to stay at that address for as long as the handler can be invoked.
		/// </summary>
		private unsafe CLeVorschlagDlg* m_pTarget;

		public unsafe coolecombobox_finishededit_event_proxy_0(CLeVorschlagDlg* pTarget)
		{
			m_pTarget = pTarget;
		}

		public unsafe void OnCooleComboBoxFinishEditAbteilung(object sender, CooleComboBoxFinishedEditEventArgs e)
		{
			Module1.CLeVorschlagDlg_OnFinishEditAbteilung(m_pTarget);
		}
	}

	public class coolecombobox_keydown_arrowkey_event_proxy_0
	{
		private unsafe CLeVorschlagDlg* m_pTarget;

		public unsafe coolecombobox_keydown_arrowkey_event_proxy_0(CLeVorschlagDlg* pTarget)
		{
			m_pTarget = pTarget;
		}

		public unsafe void OnKeyDownArrowKeyAbteilung(object sender, KeyEventArgs e)
		{
			Module1.CLeVorschlagDlg_OnKeyDownArrowKeyAbteilung(m_pTarget);
		}
	}

	public class coolecombobox_finishededit_event_proxy_1
	{
		private unsafe CLeVorschlagDlg* m_pTarget;

		public unsafe coolecombobox_finishededit_event_proxy_1(CLeVorschlagDlg* pTarget)
		{
			m_pTarget = pTarget;
		}

		public unsafe void OnCooleComboBoxFinishEditUnt(object sender, CooleComboBoxFinishedEditEventArgs e)
		{
			Module1.CLeVorschlagDlg_OnFinishEditUnt(m_pTarget);
		}
	}

	public class coolecombobox_keydown_arrowkey_event_proxy_1
	{
		private unsafe CLeVorschlagDlg* m_pTarget;

		public unsafe coolecombobox_keydown_arrowkey_event_proxy_1(CLeVorschlagDlg* pTarget)
		{
			m_pTarget = pTarget;
		}

		public unsafe void OnKeyDownArrowKeyUnt(object sender, KeyEventArgs e)
		{
			Module1.CLeVorschlagDlg_OnKeyDownArrowKeyUnt(m_pTarget);
		}
	}
}
