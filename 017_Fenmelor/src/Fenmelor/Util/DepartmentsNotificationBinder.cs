/*
 * Binds CDepartmentsList native objects to named custom notifications using the same register,
 * observe and unregister scheme as the other binders. RegisterCallback subscribes a
 * CustomNotificationObserver and keeps it in a static list. Its OnNext records the notification
 * and sender before the callback runs, and UnregisterAllCallbacks disposes every observer for a
 * given pointer.
 */
using Fenmelor.MFC.Ribbon.DynamicMenuEntries;
using Fenmelor.Notification;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Fenmelor.Util {
    partial class DepartmentsNotificationBinder {

        /// <summary>
        /// Forwards with bNotifyMyself 0 and no control; the local copy holds the same delegate.
        /// </summary>
        public unsafe static void RegisterCallback(string customNotificationName, CDepartmentsList* pTarget, CallbackDelegates.DepartmentsCallback pCallbackFct)
        {
            CallbackDelegates.DepartmentsCallback pCallbackFct2 = pCallbackFct;
            DepartmentsNotificationBinder.RegisterCallback(customNotificationName, pTarget, pCallbackFct2, 0, null);
        }


        public unsafe static void RegisterCallback(string customNotificationName, CDepartmentsList* pTarget, CallbackDelegates.DepartmentsCallback pCallbackFct, int bNotifyMyself)
        {
            DepartmentsNotificationBinder.RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
        }

        /// <summary>
        /// Creates the observer, filters the custom stream by name, optionally marshals delivery
        /// onto the control's UI thread, subscribes OnNext only, and stores the observer for later
        /// removal by pointer.
        /// </summary>
        public unsafe static void RegisterCallback(string customNotificationName, CDepartmentsList* pTarget, CallbackDelegates.DepartmentsCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
        {
            CustomNotificationObserver customNotificationObserver = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
            System.IObservable<CustomNotification> v = Fenmelor.Notification.NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);
            if (observeOnControl != null) {
                v = v.ObserveOn(observeOnControl);
            }
            customNotificationObserver.m_subscription = v.Subscribe(new Action<CustomNotification>(customNotificationObserver.OnNext));
            DepartmentsNotificationBinder.s_notificationObservers.Add(customNotificationObserver);
        }



        /// <summary>
        /// The do-while behind the i &gt;= 0 guard is a backward loop: an empty list skips the
        /// body, and counting down keeps RemoveAt from shifting entries not yet visited.
        /// </summary>
        public unsafe static void UnregisterAllCallbacks(CDepartmentsList* pTarget)
        {
            int i = DepartmentsNotificationBinder.s_notificationObservers.Count - 1;
            if (i >= 0)
            {
                do
                {
                    NotificationObserver notificationObserver = DepartmentsNotificationBinder.s_notificationObservers[i];
                    if (notificationObserver.m_pTarget == pTarget)
                    {
                        DepartmentsNotificationBinder.s_notificationObservers.RemoveAt(i);
                        if (notificationObserver != null)
                        {
                            notificationObserver.Dispose();
                        }
                    }
                    i--;
                }
                while (i >= 0);
            }
        }

        public static CustomNotification GetCurrentCustomNotification()
        {
            return DepartmentsNotificationBinder.s_currentCustomNotification;
        }

        /// <summary>
        /// A null sender and a sender that is not a NativeObjectWrapper2 both end in the null
        /// result.
        /// </summary>
        public unsafe static void* GetCurrentNativeSender()
        {
            void* result;
            if (DepartmentsNotificationBinder.s_currentSender != null)
            {
                object sender = DepartmentsNotificationBinder.s_currentSender;
                NativeObjectWrapper2 nativeWrapper = sender as NativeObjectWrapper2;
                if (nativeWrapper != null)
                {
                    result = nativeWrapper.NativeObject;
                    return result;
                }
            }
            result = null;
            return result;
        }

        public DepartmentsNotificationBinder()
        {
        }

        public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

        public static EntityNotification s_currentEntityNotification = null;

        public static CustomNotification s_currentCustomNotification = null;

        public static object s_currentSender = null;

        public partial class NotificationObserver : IDisposable
        {
        	public unsafe NotificationObserver(CallbackDelegates.DepartmentsCallback pCallbackFct, CDepartmentsList* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
        	/// <summary>
        	/// Runs the callback with the stored pointer only when Reaches accepts s_currentSender,
        	/// the target and bNotifyMyself.
        	/// </summary>
        	protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }


            public CallbackDelegates.DepartmentsCallback m_pCallbackFct;

            public unsafe CDepartmentsList* m_pTarget;

            public int m_bNotifyMyself;
            public IDisposable m_subscription;

            /// <summary>
            /// Releases the subscription if RegisterCallback set one; only Dispose(true) calls it.
            /// </summary>
            private void __dispose()
            {
                IDisposable subscription = this.m_subscription;
                if (subscription != null)
                {
                    subscription.Dispose();
                }
            }

            public virtual void OnError(Exception error)
            {
            }

            public virtual void OnCompleted()
            {
            }

            /// <summary>
            /// MarshalAs U1 marks the bool as a one-byte value for interop callers; the managed
            /// logic is the same as in the other binders.
            /// </summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    this.__dispose();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        public partial class CustomNotificationObserver : NotificationObserver, System.IObserver<CustomNotification>
        {
        	public unsafe CustomNotificationObserver(CallbackDelegates.DepartmentsCallback pCallbackFct, CDepartmentsList* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }


            /// <summary>
            /// Stores the notification and sender in this binder's static fields before CallBack,
            /// so GetCurrentCustomNotification and GetCurrentNativeSender return them during the
            /// callback.
            /// </summary>
            public virtual void OnNext(CustomNotification notification)
            {
                DepartmentsNotificationBinder.s_currentCustomNotification = notification;
                DepartmentsNotificationBinder.s_currentSender = notification.Sender;
                CallBack();
            }
        }
    }
}
