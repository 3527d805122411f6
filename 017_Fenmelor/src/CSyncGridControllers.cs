/*
 * Three fixed-size native structs each nest a managed proxy that holds a raw pointer back to its
 * struct and forwards one event callback (new pair, new base entity or new import entity) to a
 * static Module1 function together with that pointer. The callback signatures match
 * EventHandler<PairEventArgs> and EventHandler<EntityEventArgs>, so the proxies fit Engine's
 * NewPair, NewBaseEntity and NewImportEntity events. Lifetime order matters: construct with the
 * target pointer, subscribe, then call detach before the native struct is destroyed. After detach,
 * any late callback throws ArgumentNullException instead of passing a dangling pointer to Module1.
 */
using System;
using System.Runtime.InteropServices;
using Fenmelor.Sync;

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct CSyncGridPairsController
{
    public class delegate_proxy_type
    {
        /// <summary>
        /// Not owned by the proxy; it only borrows the native object's address and never frees it.
        /// </summary>
        private unsafe CSyncGridPairsController* m_p_native_target;

        public unsafe delegate_proxy_type(CSyncGridPairsController* pNativeTarget)
        {
            m_p_native_target = pNativeTarget;
        }

        /// <summary>
        /// Only clears the pointer and does not unsubscribe, so a still-subscribed proxy will throw
        /// on its next event.
        /// </summary>
        public unsafe void detach()
        {
            m_p_native_target = null;
        }

        public unsafe void OnNewPair(object arg0, PairEventArgs arg1)
        {
            // Read once into a local so the null check and the forwarded call use the same pointer
            // even if detach runs in between.
            CSyncGridPairsController* pTarget = m_p_native_target;
            if (pTarget == null)
            {
                throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
            }
            Module1.OnNewPair(pTarget, arg0, arg1);
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct CSyncGridBaseController
{
    public class delegate_proxy_type
    {
        private unsafe CSyncGridBaseController* m_p_native_target;

        public unsafe delegate_proxy_type(CSyncGridBaseController* pNativeTarget)
        {
            m_p_native_target = pNativeTarget;
        }

        public unsafe void detach()
        {
            m_p_native_target = null;
        }

        public unsafe void OnNewBaseEntity(object arg0, EntityEventArgs arg1)
        {
            CSyncGridBaseController* pTarget = m_p_native_target;
            if (pTarget == null)
            {
                throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
            }
            Module1.OnNewBaseEntity(pTarget, arg0, arg1);
        }
    }
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct CSyncGridImportController
{
    public class delegate_proxy_type
    {
        private unsafe CSyncGridImportController* m_p_native_target;

        public unsafe delegate_proxy_type(CSyncGridImportController* pNativeTarget)
        {
            m_p_native_target = pNativeTarget;
        }

        public unsafe void detach()
        {
            m_p_native_target = null;
        }

        public unsafe void OnNewImportEntity(object arg0, EntityEventArgs arg1)
        {
            CSyncGridImportController* pTarget = m_p_native_target;
            if (pTarget == null)
            {
                throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
            }
            Module1.OnNewImportEntity(pTarget, arg0, arg1);
        }
    }
}
