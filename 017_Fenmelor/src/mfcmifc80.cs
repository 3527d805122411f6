/*
 * Declares managed mirrors of two native classes, fixing only their byte sizes, 16 and 24. Each
 * nests a delegate_proxy_type that holds a raw pointer to the native object, so managed code can
 * reach it as an INativeWrapper. The CMaskeUntNotificationProcessor proxy also routes lesson and
 * coupling change events to Module1, passing the native pointer with the sender and event
 * arguments unchanged. After detach clears the pointer, IsValid returns false, GetNativeAddress
 * returns IntPtr.Zero and both handlers throw ArgumentNullException.
 */
using Fenmelor.DataModel;
using Fenmelor.Notification;

/// <summary>
/// Size matches the native object, so pointer arithmetic and copies use the native layout even
/// though no fields are declared.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
[global::System.CLSCompliant(false)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
public unsafe struct CAbstractEntityNotificationProcessor {
    
    public class delegate_proxy_type : INativeWrapper {
        /// <summary>
        /// Raw pointer to the native object. The proxy does not manage its lifetime.
        /// </summary>
        private unsafe CAbstractEntityNotificationProcessor* m_p_native_target;

        public unsafe delegate_proxy_type( CAbstractEntityNotificationProcessor* pNativeTarget )
        {
            this.m_p_native_target = pNativeTarget;
        }

        public virtual unsafe System.IntPtr GetNativeAddress( )
        {
            // The pointer is returned as an address, zero once detached.
            return (System.IntPtr)(this.m_p_native_target);
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool IsValid( )
        {
            return this.m_p_native_target != null;
        }

        /// <summary>
        /// Clears the pointer so later calls see an invalid proxy instead of touching freed native
        /// memory.
        /// </summary>
        public unsafe void detach()
        {
            this.m_p_native_target = null;
        }
    }
}

[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
[global::System.CLSCompliant(false)]
[global::System.Runtime.CompilerServices.NativeCppClass()]
public unsafe struct CMaskeUntNotificationProcessor {
    
    public class delegate_proxy_type : INativeWrapper {
        private unsafe CMaskeUntNotificationProcessor* m_p_native_target;

        public unsafe delegate_proxy_type( CMaskeUntNotificationProcessor* pNativeTarget )
        {
            this.m_p_native_target = pNativeTarget;
        }

        public virtual unsafe System.IntPtr GetNativeAddress( )
        {
            return (System.IntPtr)(this.m_p_native_target);
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual unsafe bool IsValid( )
        {
            return this.m_p_native_target != null;
        }

        /// <summary>
        /// Intended as an event handler. The pointer is copied to a local once, so the null check
        /// and the forwarded call use the same value.
        /// </summary>
        public unsafe void OnLessonChanged( object arg0, EntityChangedEventArgs arg1 )
        {
            CMaskeUntNotificationProcessor* _vcclr_this = this.m_p_native_target;

            if (_vcclr_this == (CMaskeUntNotificationProcessor*)null)
            {
                throw new global::System.ArgumentNullException("Delegate call failed: Native sink was not attached or has " +
                            "already detached from the managed proxy (m_p_native_target == NULL). " +
                            "Hint: see if native sink was destructed or not constructed properly");
            }

            // The sender and event arguments are forwarded unchanged, together with the native
            // object they belong to.
            Module1.OnLessonChanged(_vcclr_this, arg0, arg1);
        }

        public unsafe void OnCouplingChanged( object arg0, EntityChangedEventArgs arg1 )
        {
            CMaskeUntNotificationProcessor* _vcclr_this = this.m_p_native_target;

            if (_vcclr_this == (CMaskeUntNotificationProcessor*)null)
            {
                throw new global::System.ArgumentNullException("Delegate call failed: Native sink was not attached or has " +
                            "already detached from the managed proxy (m_p_native_target == NULL). " +
                            "Hint: see if native sink was destructed or not constructed properly");
            }

            // Same guard and forwarding as OnLessonChanged, for coupling changes.
            Module1.OnCouplingChanged(_vcclr_this, arg0, arg1);
        }

        public unsafe void detach()
        {
            this.m_p_native_target = null;
        }
    }
}
