/*
 * A 160-byte opaque native struct whose nested proxy holds a pointer to one instance until detach
 * sets that pointer to null.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 160)]
unsafe struct CToolBarCooleComboboxBtnCtrl
{
    #region Delegate Proxies

    public class delegate_proxy_type
    {
        unsafe CToolBarCooleComboboxBtnCtrl* m_p_native_target;

        public unsafe delegate_proxy_type(CToolBarCooleComboboxBtnCtrl* pNativeTarget)
        {
            m_p_native_target = pNativeTarget;
        }

        /// <summary>
        /// After this runs, the proxy no longer refers to the native instance.
        /// </summary>
        public unsafe void detach()
        {
            m_p_native_target = null;
        }
    }

    #endregion Delegate Proxies
}
