/*
 * Bridges combo box events to native code: each nested proxy keeps a CKSWForm pointer, and its
 * handler calls a Module1 routine with only that pointer, dropping the sender and the event
 * arguments.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Fenmelor.Forms.Controls.ComboBox;

	[global::System.Runtime.CompilerServices.UnsafeValueType]
	[global::System.Runtime.CompilerServices.NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1752)]
	internal struct CKSWForm
	{
public class coolecombobox_finishededit_event_proxy_0 {
  private unsafe CKSWForm *m_pTarget;
public unsafe coolecombobox_finishededit_event_proxy_0 (CKSWForm *pTarget)
{
m_pTarget = pTarget;
}
public unsafe void OnCooleComboBoxFinishEditKurs(object sender,CooleComboBoxFinishedEditEventArgs e) {
Module1.aucc (m_pTarget);
}
}
public class coolecombobox_keydown_arrowkey_event_proxy_0 {
  private unsafe CKSWForm *m_pTarget;
public unsafe coolecombobox_keydown_arrowkey_event_proxy_0 (CKSWForm *pTarget)
{
m_pTarget = pTarget;
}
public unsafe void OnKeyDownArrowKeyKurs(object sender,KeyEventArgs e) {
Module1.aucd (m_pTarget);
}
}
	}
