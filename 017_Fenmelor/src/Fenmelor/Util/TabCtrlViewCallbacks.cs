/*
 * Connects native CTabCtrlView objects to entity notifications published by NotificationCenter.
 * Each RegisterCallback call creates an EntityNotificationObserver for one target, subscribes it
 * to notifications of a given entity type, optionally on a control's thread, and adds it to a
 * shared static list. UnregisterAllCallbacks looks up a target's observers there, then disposes
 * and removes them. An incoming notification is written to static fields, then the callback runs
 * if CallbackDelegates.Reaches allows it. While it runs, the callback can fetch the native sender
 * through GetCurrentNativeSender.
 */
using Fenmelor.Notification;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Forms;

// -------------------------------------------------------------------------------------------------------------------
namespace Fenmelor.Util
{
    partial class TabCtrlViewCallbacks
    {
        /// <summary>
        /// Static registry of live observers; an entry leaves it only through
        /// UnregisterAllCallbacks.
        /// </summary>
        public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

        /// <summary>
        /// Holds the most recently delivered notification across all targets; it is never cleared
        /// after the callback.
        /// </summary>
        public static EntityNotification s_currentEntityNotification = null;
        public static CustomNotification s_currentCustomNotification = null;

        /// <summary>
        /// Sender of the latest notification, consulted by Reaches and GetCurrentNativeSender.
        /// </summary>
        public static object s_currentSender = null;

        // -------------------------------------------------------------------------------------------------------------------
        unsafe public static void RegisterCallback(Type entityType, CTabCtrlView* pTarget, CallbackDelegates.ITabCtrlViewCallback pCallbackFct)
        {
            CallbackDelegates.ITabCtrlViewCallback pCallBackLocal = pCallbackFct;
            // Forwards with bNotifyMyself 0 and no marshalling control.
            RegisterCallback(entityType, pTarget, pCallBackLocal, 0, null);
        }

        // -------------------------------------------------------------------------------------------------------------------
        unsafe public static void RegisterCallback(Type entityType, CTabCtrlView* pTarget, CallbackDelegates.ITabCtrlViewCallback pCallbackFct, Int32 bNotifyMyself)
        {
            RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null); //dummy, because we do not have a c# object in this case
        }

        // -------------------------------------------------------------------------------------------------------------------
        //if observeOnControl is specified, the callback is invoked on the thread of that control
        unsafe public static void RegisterCallback(Type entityType, CTabCtrlView* pTarget, CallbackDelegates.ITabCtrlViewCallback pCallbackFct, Int32 bNotifyMyself, Control observeOnControl)
        {
            // One observer per call, so repeated registration for the same target and type yields
            // duplicate callbacks.
            EntityNotificationObserver entityNotificationObserver = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);

            // The stream is narrowed by WithType(entityType) before any ObserveOn, and ObserveOn
            // with a control posts each notification to that control's thread.
            IObservable<EntityNotification> observable = NotificationCenter.Instance.EntityNotifications.WithType(entityType);

            if (observeOnControl != null)
            {
                observable = observable.ObserveOn(observeOnControl);
            }

            // The subscription holds this lambda and through it the observer, which stays
            // reachable until its subscription is disposed.
            entityNotificationObserver.m_subscription = observable.Subscribe((_) => entityNotificationObserver.OnNext(_));
            s_notificationObservers.Add(entityNotificationObserver);
        }

        // -------------------------------------------------------------------------------------------------------------------
        unsafe public static void UnregisterAllCallbacks(CTabCtrlView* pTarget)
        {
            // Reverse index order keeps RemoveAt from skipping entries; every observer whose
            // target pointer equals pTarget is removed and disposed.
            for (int ix = s_notificationObservers.Count - 1; ix >= 0; --ix)
            {
                NotificationObserver notifyObserver = s_notificationObservers[ix];
                if (pTarget == notifyObserver.m_pTarget)
                {
                    s_notificationObservers.RemoveAt(ix);
                    // Disposing ends the subscription, so the native target receives no callbacks
                    // after unregistering.
                    notifyObserver.Dispose();
                }
            }
        }

        // -------------------------------------------------------------------------------------------------------------------
        unsafe public static void* GetCurrentNativeSender()
        {
            
            // Yields null both before any notification and when the sender is some other type than
            // NativeObjectWrapper2.
            if (s_currentSender != null)
            {
                NativeObjectWrapper2 sender = s_currentSender as NativeObjectWrapper2;
                // cast fails, if sender is not a NativeObjectWrapper2
                if (sender != null )
                {
                    return sender.NativeObject;
                }                
            }
            return null;
        }

        // -------------------------------------------------------------------------------------------------------------------
        public partial class NotificationObserver : IDisposable
        {
            public unsafe NotificationObserver(CallbackDelegates.ITabCtrlViewCallback pCallbackFct, CTabCtrlView* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
            /// <summary>
            /// Calls the callback with the target pointer only if Reaches returns true for the
            /// current sender, this target and bNotifyMyself.
            /// </summary>
            protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

            public CallbackDelegates.ITabCtrlViewCallback m_pCallbackFct;
            unsafe public CTabCtrlView* m_pTarget;
            public Int32 m_bNotifyMyself;
            public IDisposable m_subscription;

            /// <summary>
            /// Disposing a null subscription is skipped, so an observer disposed before subscribing
            /// does not throw.
            /// </summary>
            unsafe private void DisposeInnner()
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
            /// The subscription is released only when disposing is true, as passed by Dispose.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                    DisposeInnner();
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
        {
            public unsafe EntityNotificationObserver(CallbackDelegates.ITabCtrlViewCallback pCallbackFct, CTabCtrlView* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

            /// <summary>
            /// The static fields are updated first so the callback and Reaches act on this
            /// notification's sender.
            /// </summary>
            public virtual void OnNext(EntityNotification notification)
            {
                s_currentEntityNotification = notification;
                s_currentSender = notification.Sender;

                CallBack();
            }
        }
    };
}
