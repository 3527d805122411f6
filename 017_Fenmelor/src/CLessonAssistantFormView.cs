/*
 * A fixed-size sequential struct nests a proxy class that keeps a raw pointer to a struct
 * instance. The proxy forwards lesson assistant help and open-window-group events to static
 * routines in Module1, passing the pointer with the event arguments. The pointer is set at
 * construction and cleared by detach.
 */
using System;
using System.Runtime.InteropServices;
using Fenmelor.Forms.Controls;

[StructLayout(LayoutKind.Sequential, Size = 1664)]
internal struct CLessonAssistantFormView
{
    public class delegate_proxy_type
    {
        private unsafe CLessonAssistantFormView* m_p_native_target;

        public unsafe delegate_proxy_type(CLessonAssistantFormView* pNativeTarget)
        {
            this.m_p_native_target = pNativeTarget;
        }

        /// <summary>
        /// Clearing the pointer makes any later forwarded event throw instead of passing a stale
        /// pointer on.
        /// </summary>
        public unsafe void detach()
        {
            this.m_p_native_target = null;
        }

        public unsafe void OnHelp(object arg0, LessonAssistantController.HelpEventArgs arg1)
        {
            var ptr = this.m_p_native_target;
            // Each handler reads the field once and checks it before forwarding.
            if (ptr == null)
                throw new ArgumentNullException(
                    "Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
            Module1.yym(ptr, arg0, arg1);
        }

        public unsafe void OnWindowGroup(object arg0, LessonAssistantController.OpenWindowGroupEventArgs arg1)
        {
            var ptr = this.m_p_native_target;
            if (ptr == null)
                throw new ArgumentNullException(
                    "Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
            Module1.yyn(ptr, arg0, arg1);
        }
    }
}
