/*
 * Bridges four combo box events of a CKlausurMatrixView to native code through nested proxies, two
 * per combo box. The _0 pair forwards finished-edit and arrow-key events through Module1.atqg and
 * atqh, and the _1 pair through atqi and atqj. Each proxy keeps the pointer it was built with and
 * passes only that pointer, dropping the sender and the event arguments.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Fenmelor.Forms.Controls.ComboBox;

	[global::System.Runtime.CompilerServices.UnsafeValueType]
	[global::System.Runtime.CompilerServices.NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 2232)]
	internal struct CKlausurMatrixView
	{
public class coolecombobox_finishededit_event_proxy_0 {
  private unsafe CKlausurMatrixView *m_pTarget;
public unsafe coolecombobox_finishededit_event_proxy_0 (CKlausurMatrixView *pTarget)
{
m_pTarget = pTarget;
}
public unsafe void OnCooleComboBoxFinishEditKlasse(object sender,CooleComboBoxFinishedEditEventArgs e) {
Module1.atqg (m_pTarget);
}
}
public class coolecombobox_keydown_arrowkey_event_proxy_0 {
  private unsafe CKlausurMatrixView *m_pTarget;
public unsafe coolecombobox_keydown_arrowkey_event_proxy_0 (CKlausurMatrixView *pTarget)
{
m_pTarget = pTarget;
}
public unsafe void OnKeyDownArrowKeyKlasse(object sender,KeyEventArgs e) {
Module1.atqh (m_pTarget);
}
}
public class coolecombobox_finishededit_event_proxy_1 {
  private unsafe CKlausurMatrixView *m_pTarget;
public unsafe coolecombobox_finishededit_event_proxy_1 (CKlausurMatrixView *pTarget)
{
m_pTarget = pTarget;
}
public unsafe void OnCooleComboBoxFinishEditStufe(object sender,CooleComboBoxFinishedEditEventArgs e) {
Module1.atqi (m_pTarget);
}
}
public class coolecombobox_keydown_arrowkey_event_proxy_1 {
  private unsafe CKlausurMatrixView *m_pTarget;
public unsafe coolecombobox_keydown_arrowkey_event_proxy_1 (CKlausurMatrixView *pTarget)
{
m_pTarget = pTarget;
}
public unsafe void OnKeyDownArrowKeyStufe(object sender,KeyEventArgs e) {
Module1.atqj (m_pTarget);
}
}
	}
