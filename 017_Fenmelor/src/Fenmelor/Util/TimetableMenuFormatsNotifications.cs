/*
 * Maps named custom notifications from NotificationCenter onto native callbacks for
 * CTimetableMenuFormats objects. RegisterCallback combines the target pointer, callback and
 * bNotifyMyself flag in a CustomNotificationObserver. It subscribes the observer's OnNext to the
 * stream for that name and records it in the static s_notificationObservers list. On each
 * notification OnNext saves the notification and its sender in static fields and calls CallBack,
 * which runs the callback only if CallbackDelegates.Reaches agrees. While the callback runs,
 * GetCurrentCustomNotification and GetCurrentNativeSender return those saved values.
 * UnregisterAllCallbacks is where entries for a pointer are removed and their subscriptions
 * disposed.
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
    internal partial class TimetableMenuFormatsNotifications
    {
        public partial class NotificationObserver : IDisposable
        {
            /// <summary>
            /// Stores the arguments directly; m_subscription is assigned by RegisterCallback once
            /// Subscribe returns.
            /// </summary>
            public unsafe NotificationObserver(CallbackDelegates.TimetableMenuFormatsCallback pCallbackFct, CTimetableMenuFormats* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
            /// <summary>
            /// Uses the s_currentSender value OnNext wrote just before; the callback receives
            /// m_pTarget only if CallbackDelegates.Reaches returns true.
            /// </summary>
            protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

            /// <summary>
            /// Native object given to the callback; UnregisterAllCallbacks compares entries against
            /// this address.
            /// </summary>
            public unsafe CTimetableMenuFormats* m_pTarget;

            public CallbackDelegates.TimetableMenuFormatsCallback m_pCallbackFct;

            /// <summary>
            /// Reaches receives it unchanged; the shortest overload sets 0.
            /// </summary>
            public int m_bNotifyMyself;

            /// <summary>
            /// Handle from Subscribe; disposing it stops further OnNext calls for this observer.
            /// </summary>
            public IDisposable m_subscription;

            /// <summary>
            /// Skips disposal when no subscription was stored.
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
            /// RegisterCallback subscribes only OnNext, so this handler and OnCompleted are not
            /// attached by that call.
            /// </summary>
            public virtual void OnError(Exception error)
            {
            }

            public virtual void OnCompleted()
            {
            }

            /// <summary>
            /// Only a true A_0, passed by Dispose(), ends the subscription.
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

        public partial class CustomNotificationObserver : TimetableMenuFormatsNotifications.NotificationObserver, IObserver<CustomNotification>
        {
            /// <summary>
            /// Implements IObserver&lt;CustomNotification&gt;; target, callback and flag belong to
            /// the base class.
            /// </summary>
            public unsafe CustomNotificationObserver(CallbackDelegates.TimetableMenuFormatsCallback pCallbackFct, CTimetableMenuFormats* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

            /// <summary>
            /// Order matters: the statics are set before CallBack, so Reaches and both getters
            /// reflect this notification instead of the one before it.
            /// </summary>
            public virtual void OnNext(CustomNotification notification)
            {
                TimetableMenuFormatsNotifications.s_currentCustomNotification = notification;
                TimetableMenuFormatsNotifications.s_currentSender = notification.Sender;
                base.CallBack();
            }
        }

        /// <summary>
        /// A single list for all targets; each RegisterCallback adds an entry, even for a repeated
        /// target and name, and each entry fires the callback separately.
        /// </summary>
        public static List<TimetableMenuFormatsNotifications.NotificationObserver> s_notificationObservers = new List<TimetableMenuFormatsNotifications.NotificationObserver>();

        public static EntityNotification s_currentEntityNotification = null;

        public static CustomNotification s_currentCustomNotification = null;

        /// <summary>
        /// Replaced on every notification and not cleared when the callback ends; it keeps the last
        /// sender until the next delivery.
        /// </summary>
        public static object s_currentSender = null;

        /// <summary>
        /// Defaults to bNotifyMyself 0 and no control, so the callback runs on the thread that
        /// raises the notification.
        /// </summary>
        public static unsafe void RegisterCallback(string customNotificationName, CTimetableMenuFormats* pTarget, CallbackDelegates.TimetableMenuFormatsCallback pCallbackFct)
        {
            CallbackDelegates.TimetableMenuFormatsCallback pCallbackFct2 = pCallbackFct;
            TimetableMenuFormatsNotifications.RegisterCallback(customNotificationName, pTarget, pCallbackFct2, 0, null);
        }

        public static unsafe void RegisterCallback(string customNotificationName, CTimetableMenuFormats* pTarget, CallbackDelegates.TimetableMenuFormatsCallback pCallbackFct, int bNotifyMyself)
        {
            TimetableMenuFormatsNotifications.RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
        }

        public static unsafe void RegisterCallback(string customNotificationName, CTimetableMenuFormats* pTarget, CallbackDelegates.TimetableMenuFormatsCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
        {
            TimetableMenuFormatsNotifications.CustomNotificationObserver customNotificationObserver = new TimetableMenuFormatsNotifications.CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
            IObservable<CustomNotification> observable = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);
            // ObserveOn with a control makes OnNext, the static writes and the callback run on
            // that control's UI thread.
            if (observeOnControl != null)
            {
                observable = observable.ObserveOn(observeOnControl);
            }
            // Assigned before the observer is listed, so each removed entry has a subscription to
            // dispose.
            customNotificationObserver.m_subscription = observable.Subscribe(customNotificationObserver.OnNext);
            TimetableMenuFormatsNotifications.s_notificationObservers.Add(customNotificationObserver);
        }

        /// <summary>
        /// Runs from the last index down so removals do not skip entries. Example: [T1 for m, T2
        /// for n, T3 for m] with pTarget m: i=2 removes T3, i=1 keeps T2, i=0 removes T1, leaving
        /// [T2]. No matching entries leaves the list unchanged.
        /// </summary>
        public static unsafe void UnregisterAllCallbacks(CTimetableMenuFormats* pTarget)
        {
            for (int i = TimetableMenuFormatsNotifications.s_notificationObservers.Count - 1; i >= 0; i--)
            {
                TimetableMenuFormatsNotifications.NotificationObserver notificationObserver = TimetableMenuFormatsNotifications.s_notificationObservers[i];
                // Compares addresses only; the callback and the notification name do not affect
                // the match.
                if ((IntPtr)notificationObserver.m_pTarget == (IntPtr)((void*)pTarget))
                {
                    TimetableMenuFormatsNotifications.s_notificationObservers.RemoveAt(i);
                    if (notificationObserver != null)
                    {
                        notificationObserver.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the notification from the latest OnNext; null until one arrives, and it keeps
        /// that value until replaced.
        /// </summary>
        public static CustomNotification GetCurrentCustomNotification()
        {
            return TimetableMenuFormatsNotifications.s_currentCustomNotification;
        }

        /// <summary>
        /// Yields NativeObject from a NativeObjectWrapper2 sender; null when there is no sender yet
        /// or it has another type.
        /// </summary>
        public static unsafe void* GetCurrentNativeSender()
        {
            if (TimetableMenuFormatsNotifications.s_currentSender != null)
            {
                NativeObjectWrapper2 nativeObjectWrapper = TimetableMenuFormatsNotifications.s_currentSender as NativeObjectWrapper2;
                if (nativeObjectWrapper != null)
                {
                    return nativeObjectWrapper.NativeObject;
                }
            }
            return null;
        }
    }
}
