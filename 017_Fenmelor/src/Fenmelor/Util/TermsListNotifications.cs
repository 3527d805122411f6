/*
 * Links entity notifications from NotificationCenter, selected by entity Type, to native callbacks
 * on CTermsList objects. RegisterCallback builds an EntityNotificationObserver with the target
 * pointer, callback and bNotifyMyself flag. It subscribes that observer's OnNext to the stream
 * WithType returns and adds the observer to the static s_notificationObservers list. OnNext
 * records the notification in s_currentEntityNotification and its sender in s_currentSender, then
 * CallBack asks CallbackDelegates.Reaches whether the callback runs. The callback can read those
 * values through GetCurrentEntityNotification and GetCurrentNativeSender. UnregisterAllCallbacks
 * removes and disposes all observers for a pointer.
 */
using Fenmelor.MFC.Ribbon;
using Fenmelor.MFC.Ribbon.DynamicMenuEntries;
using Fenmelor.Notification;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows.Forms;

namespace Fenmelor.Util
{
    internal partial class TermsListNotifications
    {
        public partial class NotificationObserver : IDisposable
        {
            /// <summary>
            /// Saves the arguments; the subscription is attached afterwards by RegisterCallback.
            /// </summary>
            public unsafe NotificationObserver(CallbackDelegates.TermsListCallback pCallbackFct, CTermsList* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
            /// <summary>
            /// Reads the sender OnNext just stored; m_pCallbackFct gets m_pTarget only when
            /// CallbackDelegates.Reaches returns true.
            /// </summary>
            protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

            /// <summary>
            /// Target handed to the callback and the address UnregisterAllCallbacks matches on.
            /// </summary>
            public unsafe CTermsList* m_pTarget;

            public CallbackDelegates.TermsListCallback m_pCallbackFct;

            /// <summary>
            /// Passed as is to Reaches; 0 from the three-argument overload.
            /// </summary>
            public int m_bNotifyMyself;

            /// <summary>
            /// Disposing it detaches this observer from the entity stream.
            /// </summary>
            public IDisposable m_subscription;

            /// <summary>
            /// Handles a missing subscription without throwing.
            /// </summary>
            private void DisposeSubscription()
            {
                IDisposable subscription = m_subscription;
                if (subscription != null)
                {
                    subscription.Dispose();
                }
            }

            /// <summary>
            /// Only OnNext is subscribed in RegisterCallback, so this and OnCompleted are not
            /// attached by that call.
            /// </summary>
            public virtual void OnError(Exception error)
            {
            }

            public virtual void OnCompleted()
            {
            }

            /// <summary>
            /// Does nothing unless A_0 is true, the value Dispose() passes.
            /// </summary>
            protected virtual void Dispose(bool A_0)
            {
                if (A_0)
                {
                    this.DisposeSubscription();
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        public partial class EntityNotificationObserver : TermsListNotifications.NotificationObserver, IObserver<EntityNotification>
        {
            /// <summary>
            /// Implements IObserver&lt;EntityNotification&gt;; its state is held by the base class.
            /// </summary>
            public unsafe EntityNotificationObserver(CallbackDelegates.TermsListCallback pCallbackFct, CTermsList* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

            /// <summary>
            /// Stores the notification and sender before CallBack so the getters and Reaches refer
            /// to this notification.
            /// </summary>
            public virtual void OnNext(EntityNotification notification)
            {
                TermsListNotifications.s_currentEntityNotification = notification;
                TermsListNotifications.s_currentSender = notification.Sender;
                base.CallBack();
            }
        }

        /// <summary>
        /// Shared across CTermsList targets; registering the same target and Type twice adds two
        /// entries and two callbacks per notification.
        /// </summary>
        public static List<TermsListNotifications.NotificationObserver> s_notificationObservers = new List<TermsListNotifications.NotificationObserver>();

        public static EntityNotification s_currentEntityNotification = null;

        public static CustomNotification s_currentCustomNotification = null;

        /// <summary>
        /// Last sender seen; left in place after the callback until the next notification replaces
        /// it.
        /// </summary>
        public static object s_currentSender = null;

        /// <summary>
        /// bNotifyMyself 0 and no control; callbacks run on the thread that emits the notification.
        /// </summary>
        public static unsafe void RegisterCallback(Type entityType, CTermsList* pTarget, CallbackDelegates.TermsListCallback pCallbackFct)
        {
            CallbackDelegates.TermsListCallback pCallbackFct2 = pCallbackFct;
            TermsListNotifications.RegisterCallback(entityType, pTarget, pCallbackFct2, 0, null);
        }

        public static unsafe void RegisterCallback(Type entityType, CTermsList* pTarget, CallbackDelegates.TermsListCallback pCallbackFct, int bNotifyMyself)
        {
            TermsListNotifications.RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
        }

        public static unsafe void RegisterCallback(Type entityType, CTermsList* pTarget, CallbackDelegates.TermsListCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
        {
            TermsListNotifications.EntityNotificationObserver entityNotificationObserver = new TermsListNotifications.EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
            IObservable<EntityNotification> observable = NotificationCenter.Instance.EntityNotifications.WithType(entityType);
            // With a control, ObserveOn marshals OnNext and the callback onto that control's UI
            // thread.
            if (observeOnControl != null)
            {
                observable = observable.ObserveOn(observeOnControl);
            }
            // Stored before the list add, so UnregisterAllCallbacks always finds a handle on each
            // entry.
            entityNotificationObserver.m_subscription = observable.Subscribe(entityNotificationObserver.OnNext);
            TermsListNotifications.s_notificationObservers.Add(entityNotificationObserver);
        }

        /// <summary>
        /// Descending index so RemoveAt(i) leaves unchecked positions unchanged. Example: [E1 for
        /// x, E2 for y, E3 for x] with pTarget x: E3 and E1 are removed, E2 remains.
        /// </summary>
        public static unsafe void UnregisterAllCallbacks(CTermsList* pTarget)
        {
            for (int i = TermsListNotifications.s_notificationObservers.Count - 1; i >= 0; i--)
            {
                TermsListNotifications.NotificationObserver notificationObserver = TermsListNotifications.s_notificationObservers[i];
                // Pointer address is the only criterion.
                if ((IntPtr)notificationObserver.m_pTarget == (IntPtr)((void*)pTarget))
                {
                    TermsListNotifications.s_notificationObservers.RemoveAt(i);
                    if (notificationObserver != null)
                    {
                        notificationObserver.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Most recent entity notification, or null before any has arrived.
        /// </summary>
        public static EntityNotification GetCurrentEntityNotification()
        {
            return TermsListNotifications.s_currentEntityNotification;
        }

        /// <summary>
        /// Returns the wrapped native pointer when the sender is a NativeObjectWrapper2, otherwise
        /// null.
        /// </summary>
        public static unsafe void* GetCurrentNativeSender()
        {
            if (TermsListNotifications.s_currentSender != null)
            {
                NativeObjectWrapper2 nativeObjectWrapper = TermsListNotifications.s_currentSender as NativeObjectWrapper2;
                if (nativeObjectWrapper != null)
                {
                    return nativeObjectWrapper.NativeObject;
                }
            }
            return null;
        }
    }
}
