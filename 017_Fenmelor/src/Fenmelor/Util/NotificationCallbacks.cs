/*
 * Bridges named custom notifications to native callbacks on CLessonMatrixView objects.
 * RegisterCallback filters NotificationCenter's custom-notification stream by name and can move
 * delivery onto a control's UI thread. It then subscribes a CustomNotificationObserver, which is
 * kept in a static list. On each notification the observer stores the notification and its sender
 * in static fields. It then calls the callback with its target pointer if
 * CallbackDelegates.Reaches agrees, so the callback can read those fields, or use
 * GetCurrentNativeSender, while it runs. UnregisterAllCallbacks ends every subscription for one
 * target.
 */
using System;
using System.Reactive.Linq;
using System.Collections.Generic;
using Fenmelor.Notification;
using System.Windows.Forms;

namespace Fenmelor.Util
{
	internal partial class NotificationCallbacks
	{
        public partial class NotificationObserver : IDisposable
        {
            public unsafe NotificationObserver(CallbackDelegates.CallbackHandler pCallbackFct, CLessonMatrixView* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
            /// <summary>
            /// The target pointer is the callback's only argument; which notification triggered it
            /// can be found only through the static fields.
            /// </summary>
            protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

            public unsafe CLessonMatrixView* m_pTarget;
            public CallbackDelegates.CallbackHandler m_pCallbackFct;
            public int m_bNotifyMyself;
            public IDisposable m_subscription;

            void DisposeSubscription()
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
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    DisposeSubscription();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
        public partial class CustomNotificationObserver : NotificationObserver, IObserver<CustomNotification>
		{
			public unsafe CustomNotificationObserver(CallbackDelegates.CallbackHandler pCallbackFct, CLessonMatrixView* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			/// <summary>
			/// The static fields are set before the Reaches check and stay set afterwards, so they
			/// hold the latest notification even when this target was not reached.
			/// </summary>
			public virtual void OnNext(CustomNotification notification)
			{  
				s_currentCustomNotification = notification;
				s_currentSender = notification.Sender; 
				this.CallBack();
			}
		}

		public static unsafe void RegisterCallback(string customNotificationName, CLessonMatrixView* pTarget, CallbackDelegates.CallbackHandler pCallbackFct)
		{
            CallbackDelegates.CallbackHandler _pCallbackFct0 = pCallbackFct;
			// bNotifyMyself defaults to 0 and no control is given, so no ObserveOn is applied.
			RegisterCallback(customNotificationName, pTarget, _pCallbackFct0, 0, null);
		}

		public static unsafe void RegisterCallback(string customNotificationName, CLessonMatrixView* pTarget, CallbackDelegates.CallbackHandler pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		public static unsafe void RegisterCallback(string customNotificationName, CLessonMatrixView* pTarget, CallbackDelegates.CallbackHandler pCallbackFct, int bNotifyMyself, Control observeOnControl)
        {
            var observer = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			var observable = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);

			if (observeOnControl != null)
			{
				// ObserveOn with a Control posts each notification to that control's UI thread, so
				// the native callback runs there.
				observable = observable.ObserveOn(observeOnControl);
			}

			// Only OnNext is passed to Subscribe, so the observer's OnError and OnCompleted are
			// not connected to the stream.
			observer.m_subscription = observable.Subscribe(observer.OnNext);
			s_notificationObservers.Add(observer);
		}

		public static unsafe void UnregisterAllCallbacks(CLessonMatrixView* pTarget)
		{
			int n = s_notificationObservers.Count;
			// Walking from the end lets RemoveAt take entries out without skipping the entry that
			// moves into the removed slot.
			for (int i = n - 1; i >= 0; --i)
			{
                var notificationObserver = s_notificationObservers[i];
				if (notificationObserver.m_pTarget == pTarget)
				{
					s_notificationObservers.RemoveAt(i);
					(notificationObserver as IDisposable)?.Dispose();
				}
			}
		}

		public static EntityNotification s_currentEntityNotification = null;
		public static CustomNotification s_currentCustomNotification = null;
		public static object s_currentSender = null;
		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

		public static unsafe void* GetCurrentNativeSender()
        {
            if (s_currentSender != null)
            {
                // Only a NativeObjectWrapper2 sender yields a pointer; any other sender, or none,
                // gives null.
                if (s_currentSender is NativeObjectWrapper2 currentSender)
                {
                    return currentSender.NativeObject;
                }
            }
            return null;
        }
	}
}
