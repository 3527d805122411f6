[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[System.CLSCompliant(false)]
[System.Runtime.CompilerServices.NativeCppClass]
public struct CWochenwerteNotificationProcessor
{
    public class delegate_proxy_type : Fenmelor.DataModel.INativeWrapper
    {
        unsafe CWochenwerteNotificationProcessor* m_p_native_target;

        public unsafe delegate_proxy_type(CWochenwerteNotificationProcessor* pNativeTarget)
        {
            m_p_native_target = pNativeTarget;
        }
        public unsafe void detach()
        {
            m_p_native_target = null;
        }
        public virtual unsafe System.IntPtr GetNativeAddress() { return ((System.IntPtr)(m_p_native_target)); }
        /// <summary>
        /// The U1 marshaling sends the result to native callers as a one-byte boolean, 1 for a held
        /// pointer and 0 after detach.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe System.Boolean IsValid() { return (m_p_native_target == null ? 0 : 1) != 0; }
    }
}
