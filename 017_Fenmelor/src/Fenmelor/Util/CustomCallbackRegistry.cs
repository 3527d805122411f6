/*
 * Connects native CGPExtStatusBarUMatrix targets to custom notifications selected by name.
 * RegisterCallback pairs a target with its callback in an observer, subscribes that observer to
 * the named stream from NotificationCenter, and keeps it in a static list. UnregisterAllCallbacks
 * later removes and disposes every observer for a given target. For each notification, OnNext
 * writes the notification and its sender into statics shared by the whole registry and then runs
 * the callback, which can read them back.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fenmelor.Notification;

namespace Fenmelor.Util
{
	internal partial class CustomCallbackRegistry
	{
		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.UMatrixStatusBarNotificationCallback pCallbackFct, CGPExtStatusBarUMatrix* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// The native callback runs only when CallbackDelegates.Reaches returns true for the
			/// current sender, this target and m_bNotifyMyself; otherwise this target skips the
			/// notification.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public CallbackDelegates.UMatrixStatusBarNotificationCallback m_pCallbackFct;

			public unsafe CGPExtStatusBarUMatrix* m_pTarget;

			public int m_bNotifyMyself;

			public IDisposable m_subscription;

			private void DisposeSubscription()
			{
				IDisposable subscription = m_subscription;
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
			/// Only the managed subscription is released here; the observer stays in
			/// s_notificationObservers unless UnregisterAllCallbacks removed it first.
			/// </summary>
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					DisposeSubscription();
				}
			}

			public void Dispose()
			{
				Dispose(disposing: true);
				GC.SuppressFinalize(this);
			}
		}

		public partial class CustomNotificationObserver : NotificationObserver, IObserver<Fenmelor.Notification.CustomNotification>
		{
			public unsafe CustomNotificationObserver(CallbackDelegates.UMatrixStatusBarNotificationCallback pCallbackFct, CGPExtStatusBarUMatrix* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			public virtual void OnNext(Fenmelor.Notification.CustomNotification notification)
			{
				// Both statics are written before CallBack so the callback sees this notification
				// and its sender; the next notification overwrites them.
				CustomCallbackRegistry.s_currentCustomNotification = notification;
				CustomCallbackRegistry.s_currentSender = notification.Sender;
				CallBack();
			}
		}

		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

		public static EntityNotification s_currentEntityNotification = null;

		public static Fenmelor.Notification.CustomNotification s_currentCustomNotification = null;

		public static object s_currentSender = null;

		public static unsafe void RegisterCallback(string customNotificationName, CGPExtStatusBarUMatrix* pTarget, CallbackDelegates.UMatrixStatusBarNotificationCallback pCallbackFct)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, 0);
		}

		public static unsafe void RegisterCallback(string customNotificationName, CGPExtStatusBarUMatrix* pTarget, CallbackDelegates.UMatrixStatusBarNotificationCallback pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		/// <summary>
		/// When observeOnControl is set, ObserveOn delivers OnNext through that control's UI
		/// thread. Only OnNext is handed to Subscribe, so this subscription never calls the
		/// observer's OnError or OnCompleted. Registering the same target twice adds a second,
		/// independent observer.
		/// </summary>
		public static unsafe void RegisterCallback(string customNotificationName, CGPExtStatusBarUMatrix* pTarget, CallbackDelegates.UMatrixStatusBarNotificationCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			CustomNotificationObserver customNotificationObserver = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			IObservable<Fenmelor.Notification.CustomNotification> first = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);
			if (observeOnControl != null)
			{
				first = first.ObserveOn(observeOnControl);
			}
			customNotificationObserver.m_subscription = first.Subscribe(customNotificationObserver.OnNext);
			s_notificationObservers.Add(customNotificationObserver);
		}

		public static unsafe void UnregisterAllCallbacks(CGPExtStatusBarUMatrix* pTarget)
		{
			// The loop walks from the end so RemoveAt never shifts an entry that has not been
			// visited yet. Example: with [A(p), B(q), C(p)] and target p, index 2 drops C, index 1
			// keeps B and index 0 drops A, leaving [B].
			int num = s_notificationObservers.Count - 1;
			if (num >= 0)
			{
				do
				{
					NotificationObserver notificationObserver = s_notificationObservers[num];
					if (notificationObserver.m_pTarget == pTarget)
					{
						s_notificationObservers.RemoveAt(num);
						notificationObserver?.Dispose();
					}
					num--;
				}
				while (num >= 0);
			}
		}

		/// <summary>
		/// Yields a native pointer only when the last sender is a NativeObjectWrapper2; a null
		/// sender, or a sender of any other type, gives null.
		/// </summary>
		public static unsafe void* GetCurrentNativeSender()
		{
			if (s_currentSender != null)
			{
				NativeObjectWrapper2 nativeWrapper = s_currentSender as NativeObjectWrapper2;
				if (nativeWrapper != null)
				{
					return nativeWrapper.NativeObject;
				}
			}
			return null;
		}
	}
}
