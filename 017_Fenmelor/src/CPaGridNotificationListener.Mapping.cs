/// <summary>
/// Gives a native C++ object an opaque 16-byte managed layout and nests a wrapper that holds a raw
/// pointer to one instance. The wrapper exposes that pointer through INativeWrapper until detach
/// clears it.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
unsafe struct CPaGridNotificationListener
{
    public class delegate_proxy_type : Fenmelor.DataModel.INativeWrapper
    {
        CPaGridNotificationListener* m_p_native_target;
        
        public unsafe delegate_proxy_type(CPaGridNotificationListener* pNativeTarget)
        {
            m_p_native_target = pNativeTarget;
        }

        /// <summary>
        /// Clearing the pointer makes GetNativeAddress return IntPtr.Zero and IsValid return false
        /// from then on.
        /// </summary>
        public unsafe void detach()
        {
            m_p_native_target = null;
        }

        public virtual unsafe System.IntPtr GetNativeAddress()
        {
            return (System.IntPtr)m_p_native_target;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe System.Boolean IsValid()
        {
            return (m_p_native_target == null ? 0 : 1) != 0;
        }
    }
}
