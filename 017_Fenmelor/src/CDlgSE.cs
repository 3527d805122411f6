/*
 * Routes the finished-edit events of four combo boxes to a native CDlgSE dialog. Each proxy class
 * stores a raw CDlgSE pointer given at construction. When its handler fires, it calls its own
 * Module1 routine with only that pointer and drops the sender and event arguments. None of these
 * proxies can be detached or checks the pointer, so the native dialog has to outlive every
 * subscription.
 */
using Fenmelor.Forms;
using Fenmelor.Forms.Controls;
using Fenmelor.Forms.Controls.ComboBox;
using Fenmelor.Forms.UntisGrid;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Only the size, 4520 bytes, is declared, so the struct is used only through CDlgSE pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4520)]
[UnsafeValueType]
[NativeCppClass]
internal unsafe struct CDlgSE
{
    /// <summary>
    /// The four proxy classes have the same shape and differ only in handler name and in the
    /// Module1 routine they call.
    /// </summary>
    public class coolecombobox_finishededit_event_proxy_0
    {
        /// <summary>
        /// Stored unchanged and never null-checked or cleared by this class.
        /// </summary>
        private unsafe CDlgSE* m_pTarget;

        public unsafe coolecombobox_finishededit_event_proxy_0(CDlgSE* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        /// <summary>
        /// sender and e are ignored, so the native side cannot tell which event instance triggered
        /// the call.
        /// </summary>
        public unsafe void OnCooleComboBoxFinishedEditFach(object sender, CooleComboBoxFinishedEditEventArgs e)
        {
            Module1.amai(m_pTarget);
        }
    }

    public class coolecombobox_finishededit_event_proxy_1
    {
        private unsafe CDlgSE* m_pTarget;

        public unsafe coolecombobox_finishededit_event_proxy_1(CDlgSE* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        public unsafe void OnCooleComboBoxFinishedEditLehrer(object sender, CooleComboBoxFinishedEditEventArgs e)
        {
            Module1.amah(m_pTarget);
        }
    }

    public class coolecombobox_finishededit_event_proxy_2
    {
        private unsafe CDlgSE* m_pTarget;

        public unsafe coolecombobox_finishededit_event_proxy_2(CDlgSE* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        public unsafe void OnCooleComboBoxFinishedEditSchuelerGru(object sender, CooleComboBoxFinishedEditEventArgs e)
        {
            Module1.amaj(m_pTarget);
        }
    }

    public class coolecombobox_finishededit_event_proxy_3
    {
        private unsafe CDlgSE* m_pTarget;

        public unsafe coolecombobox_finishededit_event_proxy_3(CDlgSE* pTarget)
        {
            this.m_pTarget = pTarget;
        }

        public unsafe void OnCooleComboBoxFinishedEditRaum(object sender, CooleComboBoxFinishedEditEventArgs e)
        {
            Module1.amak(m_pTarget);
        }
    }
}
