/*
 * Routes entity notifications from NotificationCenter to callbacks of native CLeVorschlagDlg
 * objects. RegisterCallback subscribes an EntityNotificationObserver to the stream for one entity
 * type, optionally delivered on a control's thread, and keeps it in a static list.
 * UnregisterAllCallbacks disposes and removes every observer for one target. On arrival, the
 * observer writes the notification and its sender into static fields before invoking the callback,
 * so the callback can read them through GetCurrentEntityNotification and GetCurrentNativeSender.
 * CallbackDelegates.Reaches decides from sender, target and bNotifyMyself whether the callback
 * runs.
 */
using Fenmelor.Notification;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows.Forms;

// -------------------------------------------------------------------------------------------------------------------
namespace Fenmelor.Util
{
    partial class LeVorschlagDlgCallbacks
    {
        /// <summary>
        /// Every observer added by RegisterCallback stays here until UnregisterAllCallbacks removes
        /// and disposes it.
        /// </summary>
        public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

        /// <summary>
        /// Overwritten by each incoming notification and never reset, so it holds the most recent
        /// one, which after the callback returns may belong to another target.
        /// </summary>
        public static EntityNotification s_currentEntityNotification = null;
        public static CustomNotification s_currentCustomNotification = null;

        /// <summary>
        /// Sender of the last handled notification, read both by Reaches and by
        /// GetCurrentNativeSender.
        /// </summary>
        public static object s_currentSender = null;

        // -------------------------------------------------------------------------------------------------------------------
        unsafe public static void RegisterCallback(Type entityType, CLeVorschlagDlg* pTarget, CallbackDelegates.ILeVorschlagDlgCallback pCallbackFct)
        {
            // Registers with bNotifyMyself 0 and no control, so callbacks run on whatever thread
            // publishes the notification.
            RegisterCallback(entityType, pTarget, pCallbackFct, 0, null);
        }

        // -------------------------------------------------------------------------------------------------------------------
        unsafe public static void RegisterCallback(Type entityType, CLeVorschlagDlg* pTarget, CallbackDelegates.ILeVorschlagDlgCallback pCallbackFct, Int32 bNotifyMyself)
        {
            // Same as the full overload with no control to marshal onto.
            RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
        }

        // -------------------------------------------------------------------------------------------------------------------
        //if observeOnControl is specified, the callback is invoked on the thread of that control
        unsafe public static void RegisterCallback(Type entityType, CLeVorschlagDlg* pTarget, CallbackDelegates.ILeVorschlagDlgCallback pCallbackFct, Int32 bNotifyMyself, Control observeOnControl)
        {
            EntityNotificationObserver observer = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);

            // Only the observable returned by WithType(entityType) is subscribed; when a control
            // is given, ObserveOn wraps it so OnNext is delivered through that control's thread.
            IObservable<EntityNotification> notifications = NotificationCenter.Instance.EntityNotifications.WithType(entityType);
            if (observeOnControl != null)
            {
                notifications = notifications.ObserveOn(observeOnControl);
            }

            // The subscription is kept on the observer so disposing the observer ends it;
            // registering the same target twice creates two independent subscriptions and two
            // callbacks per notification.
            observer.m_subscription = notifications.Subscribe(observer.OnNext);
            s_notificationObservers.Add(observer);
        }

        // -------------------------------------------------------------------------------------------------------------------
        unsafe public static void UnregisterAllCallbacks(CLeVorschlagDlg* pTarget)
        {
            // Walks backwards so RemoveAt does not shift indices still to be visited; a target
            // with no observers leaves the list unchanged.
            for (int ix = s_notificationObservers.Count - 1; ix >= 0; --ix)
            {
                NotificationObserver observer = s_notificationObservers[ix];
                if (observer.m_pTarget != pTarget)
                    continue;

                s_notificationObservers.RemoveAt(ix);
                // Disposing ends the Rx subscription, so no further callbacks reach the target
                // pointer once it is unregistered.
                observer?.Dispose();
            }
        }

        // -------------------------------------------------------------------------------------------------------------------
        public static EntityNotification GetCurrentEntityNotification()
        {
            return s_currentEntityNotification;
        }

        // -------------------------------------------------------------------------------------------------------------------
        unsafe public static void* GetCurrentNativeSender()
        {
            // Returns null when no notification has arrived yet or the last sender is not a
            // NativeObjectWrapper2.
            NativeObjectWrapper2 sender = s_currentSender as NativeObjectWrapper2;
            if (sender == null)
                return null;

            return sender.NativeObject;
        }

        // -------------------------------------------------------------------------------------------------------------------
        public partial class NotificationObserver : IDisposable
        {
            public unsafe NotificationObserver(CallbackDelegates.ILeVorschlagDlgCallback pCallbackFct, CLeVorschlagDlg* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
            /// <summary>
            /// Invokes the callback with the stored target pointer, not the sender, and only when
            /// Reaches returns true for the current sender, target and bNotifyMyself.
            /// </summary>
            protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

            public CallbackDelegates.ILeVorschlagDlgCallback m_pCallbackFct;
            unsafe public CLeVorschlagDlg* m_pTarget;
            public Int32 m_bNotifyMyself;
            public IDisposable m_subscription;

            private void DisposeSubscription()
            {
                m_subscription?.Dispose();
            }

            public virtual void OnError(Exception error)
            {
            }

            public virtual void OnCompleted()
            {
            }

            /// <summary>
            /// Only a call with disposing true releases the subscription; Dispose passes true and
            /// then suppresses finalization.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                    DisposeSubscription();
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
        {
            public unsafe EntityNotificationObserver(CallbackDelegates.ILeVorschlagDlgCallback pCallbackFct, CLeVorschlagDlg* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

            /// <summary>
            /// Both static fields are set before CallBack, so Reaches and the callback see this
            /// notification's sender while the callback runs.
            /// </summary>
            public virtual void OnNext(EntityNotification notification)
            {
                s_currentEntityNotification = notification;
                s_currentSender = notification.Sender;

                CallBack();
            }
        }
    }
}
