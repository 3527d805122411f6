/*
 * Connects CMaskePeriodList targets to both NotificationCenter streams through one hub: entity
 * notifications filtered by type and custom notifications filtered by name. Each RegisterCallback
 * overload builds the matching observer kind and subscribes its OnNext, optionally on a control's
 * thread. It then adds the observer to one shared list. Both observer kinds write the same static
 * sender field before calling back, so the callback can query the current notification and sender.
 * UnregisterAllCallbacks clears registrations of both kinds for a target.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reactive.Linq;

using Fenmelor.Notification;
using Fenmelor.MFC.Maske;

namespace Fenmelor.Util
{   partial class CallbackHub
    {
        public class NotificationObserver : IDisposable
        {
            /// <summary>
            /// m_subscription stays null until a RegisterCallback overload assigns it, and Dispose
            /// then skips it.
            /// </summary>
            public unsafe NotificationObserver(CallbackDelegates.PeriodListCallback pCallbackFct, CMaskePeriodList* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
            /// <summary>
            /// Passes Reaches the sender stored by the most recent OnNext of either kind, since
            /// both kinds share s_currentSender.
            /// </summary>
            protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

            // Attributes
            public unsafe CMaskePeriodList* m_pTarget;
            public CallbackDelegates.PeriodListCallback m_pCallbackFct;
            public int m_bNotifyMyself;
            public IDisposable m_subscription;

            /// <summary>
            /// Releases only the stream subscription; the native list target is not deleted here.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    IDisposable sub = m_subscription;

                    if (sub != null)
                        sub.Dispose();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// RegisterCallback's subscriptions pass only OnNext, so this is not reached through
            /// them.
            /// </summary>
            public virtual void OnError(Exception error)
            {
            }

            public virtual void OnCompleted()
            {
            }

        };
        public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
        {
            public unsafe EntityNotificationObserver(CallbackDelegates.PeriodListCallback pCallbackFct, CMaskePeriodList* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

            public virtual void OnNext(EntityNotification notification)
            {
                // Updates only the entity slot and leaves s_currentCustomNotification as it was,
                // so a callback should read the slot that matches what it registered for.
                s_currentEntityNotification = notification;
                s_currentSender = notification.Sender;

                CallBack();
            }
        }
        public partial class CustomNotificationObserver : NotificationObserver, IObserver<CustomNotification>
        {
            public unsafe CustomNotificationObserver(CallbackDelegates.PeriodListCallback pCallbackFct, CMaskePeriodList* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

            public virtual void OnNext(CustomNotification notification)
            {
                // Stores first, then calls back, so GetCurrentCustomNotification returns this
                // notification during the callback.
                s_currentCustomNotification = notification;
                s_currentSender = notification.Sender;

                CallBack();
            }
        }

        // Attribute
        public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
        public static EntityNotification s_currentEntityNotification = null;
        public static CustomNotification s_currentCustomNotification = null;
        public static Object s_currentSender = null;

        // Functions
        public unsafe static void RegisterCallback(string customNotificationName, CMaskePeriodList* pTarget, CallbackDelegates.PeriodListCallback pCallbackFct)
        {
            CallbackDelegates.PeriodListCallback m_CallbackFct = pCallbackFct;
            // Defaults to bNotifyMyself 0 and no thread marshalling.
            RegisterCallback(customNotificationName, pTarget, m_CallbackFct, 0, null);
        }
        public unsafe static void RegisterCallback(string customNotificationName, CMaskePeriodList* pTarget, CallbackDelegates.PeriodListCallback pCallbackFct, int bNotifyMyself)
        {
            RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
        }
        /// <summary>
        /// The first parameter is a notification name; the overloads taking System.Type select the
        /// entity stream instead.
        /// </summary>
        public unsafe static void RegisterCallback(string customNotificationName, CMaskePeriodList* pTarget, CallbackDelegates.PeriodListCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
        {
            CustomNotificationObserver observer = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
            var observable = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);

            if (observeOnControl != null)
                observable = observable.ObserveOn(observeOnControl);

            observer.m_subscription = observable.Subscribe(observer.OnNext);

            s_notificationObservers.Add(observer);
        }

        public unsafe static void RegisterCallback(System.Type entityType, CMaskePeriodList* pTarget, CallbackDelegates.PeriodListCallback pCallbackFct)
        {
            CallbackDelegates.PeriodListCallback m_CallbackFct = pCallbackFct;
            RegisterCallback(entityType, pTarget, m_CallbackFct, 0, null);
        }
        public unsafe static void RegisterCallback(System.Type entityType, CMaskePeriodList* pTarget, CallbackDelegates.PeriodListCallback pCallbackFct, int bNotifyMyself)
        {
            RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
        }
        public unsafe static void RegisterCallback(System.Type entityType, CMaskePeriodList* pTarget, CallbackDelegates.PeriodListCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
        {
            EntityNotificationObserver observer = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
            var observable = NotificationCenter.Instance.EntityNotifications.WithType(entityType);

            if (observeOnControl != null)
                observable = observable.ObserveOn(observeOnControl);

            observer.m_subscription = observable.Subscribe(observer.OnNext);

            s_notificationObservers.Add(observer);
        }
        public unsafe static void UnregisterAllCallbacks(CMaskePeriodList* pTarget)
        {
            // Iterates from the end so a removal does not skip the entry that slides into the
            // freed index.
            for (int i = s_notificationObservers.Count - 1; i >= 0; --i)
            {
                NotificationObserver notificationObserver = s_notificationObservers[i];
                // Compares target pointers only, so every registration of this list, by name or by
                // type, is removed and its subscription disposed.
                if (notificationObserver.m_pTarget == pTarget)
                {         // same target
                    s_notificationObservers.RemoveAt(i);
                    if (notificationObserver != null)
                        (notificationObserver as IDisposable).Dispose();
                }
            }
        }
        public static EntityNotification GetCurrentEntityNotification()
        {
            return s_currentEntityNotification;
        }
        /// <summary>
        /// The last custom notification received by any observer here, or null if none has arrived.
        /// </summary>
        public static CustomNotification GetCurrentCustomNotification()
        {
            return s_currentCustomNotification;
        }

        /// <summary>
        /// Null unless the recorded sender is a NativeObjectWrapper2.
        /// </summary>
        public static unsafe void* GetCurrentNativeSender()
        {
            if (s_currentSender != null)
            {
                NativeObjectWrapper2 wrp = s_currentSender as NativeObjectWrapper2;
                if (wrp != null)
                    return wrp.NativeObject;
            }
            return null;
        }
    }
}
