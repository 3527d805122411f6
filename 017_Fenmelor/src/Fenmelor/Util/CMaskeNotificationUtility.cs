/*
 * Routes NotificationCenter notifications to native callbacks through two hubs: one filters by
 * entity type for CMaskeVtr targets, the other by custom notification name for CMaskeVm targets.
 * RegisterCallback wraps the target and callback in an observer and subscribes its OnNext to the
 * filtered stream, optionally on a control's thread. It then keeps the observer in a static list.
 * On each notification, OnNext first records the notification and its sender in the hub's statics,
 * then calls back if CallbackDelegates.Reaches allows it, so the callback can read them through
 * the Get methods. UnregisterAllCallbacks disposes and drops the observers for a target.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reactive.Linq;

using Fenmelor.Notification;

namespace Fenmelor.Util
{   partial class EntityCallbackHub
    {
        // currently only EntityNotifications are implemented
        public class NotificationObserver : IDisposable
        {
            /// <summary>
            /// m_subscription stays null until RegisterCallback assigns it, and Dispose then skips
            /// it.
            /// </summary>
            public unsafe NotificationObserver(CallbackDelegates.EntityCallback pCallbackFct, CMaskeVtr* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
            /// <summary>
            /// Reads the hub's static s_currentSender, so it relies on OnNext having stored the
            /// sender just before; the callback gets only the target pointer and must fetch the
            /// notification itself.
            /// </summary>
            protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

            // Attributes
            public unsafe CMaskeVtr* m_pTarget;
            public CallbackDelegates.EntityCallback m_pCallbackFct;
            public int m_bNotifyMyself;
            /// <summary>
            /// Disposing this handle ends delivery from the NotificationCenter stream.
            /// </summary>
            public IDisposable m_subscription;

            /// <summary>
            /// Only the subscription is released; the native target is left alone.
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
            /// RegisterCallback subscribes only the OnNext delegate, so stream errors and
            /// completion do not reach these handlers.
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
            public unsafe EntityNotificationObserver(CallbackDelegates.EntityCallback pCallbackFct, CMaskeVtr* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

            /// <summary>
            /// The notification and sender are written before CallBack so the callback sees this
            /// notification's values; they stay set after it returns until the next notification
            /// overwrites them.
            /// </summary>
            public virtual void OnNext(EntityNotification notification)
            {
                s_currentEntityNotification = notification;
                s_currentSender = notification.Sender;

                CallBack();
            }
        }

        // Attribute
        public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
        public static EntityNotification s_currentEntityNotification = null;
        public static CustomNotification s_currentCustomNotification = null;
        /// <summary>
        /// Shared by all observers of this hub and last written by whichever OnNext ran most
        /// recently.
        /// </summary>
        public static Object s_currentSender = null;

        // Functions
        public unsafe static void RegisterCallback(System.Type entityType, CMaskeVtr* pTarget, CallbackDelegates.EntityCallback pCallbackFct)
        {
            CallbackDelegates.EntityCallback m_CallbackFct = pCallbackFct;
            // Defaults bNotifyMyself to 0 and delivers on whatever thread raises the notification.
            RegisterCallback(entityType, pTarget, m_CallbackFct, 0, null);
        }
        public unsafe static void RegisterCallback(System.Type entityType, CMaskeVtr* pTarget, CallbackDelegates.EntityCallback pCallbackFct, int bNotifyMyself)
        {
            RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
        }
        /// <summary>
        /// Each call adds a separate observer and subscription, so registering the same target and
        /// type twice makes the callback run twice per notification.
        /// </summary>
        public unsafe static void RegisterCallback(System.Type entityType, CMaskeVtr* pTarget, CallbackDelegates.EntityCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
        {
            EntityNotificationObserver observer = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
            var observable = NotificationCenter.Instance.EntityNotifications.WithType(entityType);

            // With a control, Rx's ObserveOn delivers each notification on that control's UI
            // thread.
            if (observeOnControl != null)
                observable = observable.ObserveOn(observeOnControl);

            observer.m_subscription = observable.Subscribe(observer.OnNext);

            s_notificationObservers.Add(observer);
        }
        public unsafe static void UnregisterAllCallbacks(CMaskeVtr* pTarget)
        {
            // Walks backwards so RemoveAt only shifts entries already visited: with three
            // observers, index 2 is removed before 1 and 0 are checked, and neither moves.
            for (int i = s_notificationObservers.Count - 1; i >= 0; --i)
            {
                NotificationObserver notificationObserver = s_notificationObservers[i];
                // Matches by pointer identity, so registrations of this target for every entity
                // type are removed.
                if (notificationObserver.m_pTarget == pTarget)
                {         // same target
                    s_notificationObservers.RemoveAt(i);
                    if (notificationObserver != null)
                        (notificationObserver as IDisposable).Dispose();
                }
            }
        }
        /// <summary>
        /// Inside a callback this is the notification being delivered; outside, it is the last one
        /// received, or null before any.
        /// </summary>
        public static EntityNotification GetCurrentEntityNotification()
        {
            return s_currentEntityNotification;
        }

        /// <summary>
        /// Yields the native object when the current sender is a NativeObjectWrapper2; with no
        /// sender or another kind of sender it returns null.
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

    partial class CustomCallbackHub
    {
        public class NotificationObserver : IDisposable
        {
            /// <summary>
            /// Same shape as the entity hub's observer, but bound to CMaskeVm targets and custom
            /// callbacks.
            /// </summary>
            public unsafe NotificationObserver(CallbackDelegates.CustomCallback pCallbackFct, CMaskeVm* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
            /// <summary>
            /// Reads CustomCallbackHub's own s_currentSender, which is separate from the entity
            /// hub's field.
            /// </summary>
            protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

            // Attributes
            public unsafe CMaskeVm* m_pTarget;
            public CallbackDelegates.CustomCallback m_pCallbackFct;
            public int m_bNotifyMyself;
            public IDisposable m_subscription;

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

            public virtual void OnError(Exception error)
            {
            }

            public virtual void OnCompleted()
            {
            }

        };
        public partial class CustomNotificationObserver : NotificationObserver, IObserver<CustomNotification>
        {
            public unsafe CustomNotificationObserver(CallbackDelegates.CustomCallback pCallbackFct, CMaskeVm* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

            /// <summary>
            /// Stores the custom notification and its sender before calling back, as the entity
            /// path does.
            /// </summary>
            public virtual void OnNext(CustomNotification notification)
            {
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
        public unsafe static void RegisterCallback(string customNotificationName, CMaskeVm* pTarget, CallbackDelegates.CustomCallback pCallbackFct)
        {
            CallbackDelegates.CustomCallback m_CallbackFct = pCallbackFct;
            RegisterCallback(customNotificationName, pTarget, m_CallbackFct, 0, null);
        }
        public unsafe static void RegisterCallback(string customNotificationName, CMaskeVm* pTarget, CallbackDelegates.CustomCallback pCallbackFct, int bNotifyMyself)
        {
            RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
        }
        public unsafe static void RegisterCallback(string customNotificationName, CMaskeVm* pTarget, CallbackDelegates.CustomCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
        {
            CustomNotificationObserver observer = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
            // Filters the custom stream by the given name instead of by type.
            var observable = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);

            if (observeOnControl != null)
                observable = observable.ObserveOn(observeOnControl);

            observer.m_subscription = observable.Subscribe(observer.OnNext);

            s_notificationObservers.Add(observer);
        }
        /// <summary>
        /// Removes every name registration for this target, walking backwards for the same
        /// index-shift reason.
        /// </summary>
        public unsafe static void UnregisterAllCallbacks(CMaskeVm* pTarget)
        {
            for (int i = s_notificationObservers.Count - 1; i >= 0; --i)
            {
                NotificationObserver notificationObserver = s_notificationObservers[i];

                if (notificationObserver.m_pTarget == pTarget)
                {         // same target
                    s_notificationObservers.RemoveAt(i);
                    if (notificationObserver != null)
                        (notificationObserver as IDisposable).Dispose();
                }
            }
        }


        /// <summary>
        /// Only the sender is exposed here; the notification itself stays in
        /// s_currentCustomNotification.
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
