/// <summary>
/// Maps a native C++ object to an opaque 16-byte managed struct whose nested wrapper keeps a raw
/// pointer to one instance and reports it through INativeWrapper.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[System.Runtime.CompilerServices.NativeCppClass]
unsafe struct CSpDisNotificationListener
{
    public class delegate_proxy_type : Fenmelor.DataModel.INativeWrapper
    {
        CSpDisNotificationListener* m_p_native_target;
        
        public unsafe delegate_proxy_type(CSpDisNotificationListener* pNativeTarget)
        {
            m_p_native_target = pNativeTarget;
        }

        /// <summary>
        /// The wrapper cannot be re-pointed, so a detached wrapper stays invalid.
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
            // Validity rests only on the pointer being non-null, so a non-null pointer counts as
            // valid whatever state the native object is in.
            return (m_p_native_target == null ? 0 : 1) != 0;
        }
    }
}
