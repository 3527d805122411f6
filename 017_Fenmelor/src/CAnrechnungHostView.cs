/*
 * Lets managed event handlers reach a native CAnrechnungHostView. delegate_proxy_type keeps a raw
 * pointer to the native object and forwards link-click and button-click events to Module1
 * routines, passing that pointer along with the sender and event arguments. After detach clears
 * the pointer, any further event throws instead of calling through it.
 */
using Fenmelor.Forms;
using Fenmelor.Forms.Controls;
using Fenmelor.Forms.UntisGrid;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Threading.Timer;

/// <summary>
/// Only the size, 1648 bytes, is declared here, and managed code reaches instances only through
/// pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1648)]
[NativeCppClass]
[UnsafeValueType]
internal unsafe struct CAnrechnungHostView
{
    public class delegate_proxy_type
    {
        /// <summary>
        /// Set once by the constructor and set to null by detach. Each handler checks it before
        /// forwarding.
        /// </summary>
        private unsafe CAnrechnungHostView* m_p_native_target;

        public unsafe delegate_proxy_type(CAnrechnungHostView* pNativeTarget)
        {
            this.m_p_native_target = pNativeTarget;
        }

        /// <summary>
        /// Call this before the native object goes away, so that later events throw rather than use
        /// a freed pointer.
        /// </summary>
        public unsafe void detach()
        {
            this.m_p_native_target = null;
        }

        public unsafe void OnLinkClicked(object arg0, ReductionFormLinkClickedEventArgs arg1)
        {
            // Read into a local once, so the null check and the forwarded call use the same value.
            CAnrechnungHostView* a = this.m_p_native_target;
            if (a == null)
            {
                throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
            }
            Module1.wnj(a, arg0, arg1);
        }

        public unsafe void OnAZeitenHHButtonClicked(object arg0, EventArgs arg1)
        {
            CAnrechnungHostView* a = this.m_p_native_target;
            if (a == null)
            {
                throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
            }
            Module1.wnk(a, arg0, arg1);
        }
    }
}
