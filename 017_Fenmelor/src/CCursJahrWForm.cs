/*
 * Four small event proxies let managed combo-box events reach a CCursJahrWForm that is held only
 * as a raw pointer. Each proxy stores the pointer given to its constructor. When its handler
 * fires, it passes just that pointer to its own Module1 routine and drops the sender and event
 * arguments. The _0 proxies carry the Klasse handlers and the _1 proxies the KlasseVorjahr
 * handlers. The form must stay alive at the same address for as long as any proxy handler stays
 * attached.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fenmelor.Forms.Controls.ComboBox;
#pragma warning disable 169

[StructLayout(LayoutKind.Sequential, Size = 1504)]
[NativeCppClass]
[UnsafeValueType]
internal struct CCursJahrWForm
{
    public class coolecombobox_finishededit_event_proxy_0
    {
        public unsafe coolecombobox_finishededit_event_proxy_0(CCursJahrWForm* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        public unsafe void OnCooleComboBoxFinishEditKlasse(Object sender, CooleComboBoxFinishedEditEventArgs e)
        {
            Module1.apde(this.m_pTarget);
        }

        unsafe CCursJahrWForm* m_pTarget;
    }
    public class coolecombobox_keydown_arrowkey_event_proxy_0
    {
        public unsafe coolecombobox_keydown_arrowkey_event_proxy_0(CCursJahrWForm* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        public unsafe void OnKeyDownArrowKeyKlasse(Object sender, KeyEventArgs e)
        {
            Module1.apdg(this.m_pTarget);
        }

        unsafe CCursJahrWForm* m_pTarget;
    }
    public class coolecombobox_finishededit_event_proxy_1
    {
        public unsafe coolecombobox_finishededit_event_proxy_1(CCursJahrWForm* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        /// <summary>
        /// The Vorjahr proxy calls apdf for finished edits while the Klasse proxy calls apde, so
        /// the two handlers never share a routine.
        /// </summary>
        public unsafe void OnCooleComboBoxFinishEditKlasseVorjahr(Object sender, CooleComboBoxFinishedEditEventArgs e)
        {
            Module1.apdf(this.m_pTarget);
        }

        unsafe CCursJahrWForm* m_pTarget;
    }
    public class coolecombobox_keydown_arrowkey_event_proxy_1
    {
        public unsafe coolecombobox_keydown_arrowkey_event_proxy_1(CCursJahrWForm* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        public unsafe void OnKeyDownArrowKeyKlasseVorjahr(Object sender, KeyEventArgs e)
        {
            Module1.apdh(this.m_pTarget);
        }

        unsafe CCursJahrWForm* m_pTarget;
    }
}
