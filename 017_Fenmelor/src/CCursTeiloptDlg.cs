/*
 * Two event proxies route a combo box's finished-edit and arrow-key events to a CCursTeiloptDlg
 * that is reached only through a raw pointer. They call Module1.apef and apee with that pointer
 * alone. The dialog must outlive every attached handler, because each proxy keeps nothing but the
 * dialog's address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fenmelor.Forms.Controls.ComboBox;
#pragma warning disable 169

[StructLayout(LayoutKind.Sequential, Size = 4120)]
[UnsafeValueType]
[NativeCppClass]
internal struct CCursTeiloptDlg
{
    public class coolecombobox_finishededit_event_proxy_0
    {
        public unsafe coolecombobox_finishededit_event_proxy_0(CCursTeiloptDlg* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        public unsafe void OnCooleComboBoxFinishEditStufe(Object sender, CooleComboBoxFinishedEditEventArgs e)
        {
            Module1.apef(this.m_pTarget);
        }


        unsafe CCursTeiloptDlg* m_pTarget;
    }

    public class coolecombobox_keydown_arrowkey_event_proxy_0
    {
        public unsafe coolecombobox_keydown_arrowkey_event_proxy_0(CCursTeiloptDlg* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        /// <summary>
        /// Key details in e are ignored, so the routine cannot tell which arrow key was pressed.
        /// </summary>
        public unsafe void OnKeyDownArrowKeyStufe(Object sender, KeyEventArgs e)
        {
            Module1.apee(this.m_pTarget);
        }

        unsafe CCursTeiloptDlg* m_pTarget;
    }
}
