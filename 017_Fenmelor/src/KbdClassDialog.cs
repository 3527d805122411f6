/*
 * Four event proxies connect combo-box events to a KbdClassDialog that managed code holds only as
 * a raw pointer. Each proxy saves the pointer from its constructor. When its handler runs, it
 * hands that pointer alone to its own Module1 routine and ignores the sender and event data. The
 * _0 pair serves the Klasse handlers (apia, apib) and the _1 pair the Stufe handlers (apic, apid).
 * The dialog has to stay at its address for as long as any proxy's handler is attached.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fenmelor.Forms.Controls.ComboBox;
#pragma warning disable 169

[StructLayout(LayoutKind.Sequential, Size = 7016)]
[UnsafeValueType]
[NativeCppClass]
internal struct KbdClassDialog
{
    public class coolecombobox_finishededit_event_proxy_0
    {
        public unsafe coolecombobox_finishededit_event_proxy_0(KbdClassDialog* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        public unsafe void OnCooleComboBoxFinishEditKlasse(Object sender, CooleComboBoxFinishedEditEventArgs e)
        {
            Module1.apia(this.m_pTarget);
        }


        unsafe KbdClassDialog* m_pTarget;
    }
    public class coolecombobox_keydown_arrowkey_event_proxy_0
    {
        public unsafe coolecombobox_keydown_arrowkey_event_proxy_0(KbdClassDialog* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        public unsafe void OnKeyDownArrowKeyKlasse(Object sender, KeyEventArgs e)
        {
            Module1.apib(this.m_pTarget);
        }

        unsafe KbdClassDialog* m_pTarget;
    }
    public class coolecombobox_finishededit_event_proxy_1
    {
        public unsafe coolecombobox_finishededit_event_proxy_1(KbdClassDialog* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        public unsafe void OnCooleComboBoxFinishEditStufe(Object sender, CooleComboBoxFinishedEditEventArgs e)
        {
            Module1.apic(this.m_pTarget);
        }

        unsafe KbdClassDialog* m_pTarget;
    }
    public class coolecombobox_keydown_arrowkey_event_proxy_1
    {
        public unsafe coolecombobox_keydown_arrowkey_event_proxy_1(KbdClassDialog* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        public unsafe void OnKeyDownArrowKeyStufe(Object sender, KeyEventArgs e)
        {
            // Key details in e are dropped, so the routine sees only the dialog pointer.
            Module1.apid(this.m_pTarget);
        }

        unsafe KbdClassDialog* m_pTarget;
    }
}
