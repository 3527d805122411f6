/*
 * Connects native CKoppeln targets to entity notifications of a chosen type. Each RegisterCallback
 * call creates an observer for a target and callback, subscribes it to NotificationCenter's stream
 * filtered by type, and adds it to a static list. UnregisterAllCallbacks takes out and disposes
 * all observers for a target. OnNext stores the notification and its sender in statics shared by
 * this registry before invoking the callback, so the callback can fetch them through the getter
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fenmelor.Notification;

namespace Fenmelor.Util
{
	internal partial class KoppelnCallbackRegistry
	{
		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.KoppelnNotificationCallback pCallbackFct, CKoppeln* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// The callback is invoked only if CallbackDelegates.Reaches accepts the current
			/// sender, this target and m_bNotifyMyself.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public CallbackDelegates.KoppelnNotificationCallback m_pCallbackFct;

			public unsafe CKoppeln* m_pTarget;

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
			/// Only the subscription is disposed; removing the observer from
			/// s_notificationObservers is left to UnregisterAllCallbacks.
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

		public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
		{
			public unsafe EntityNotificationObserver(CallbackDelegates.KoppelnNotificationCallback pCallbackFct, CKoppeln* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			public virtual void OnNext(EntityNotification notification)
			{
				// The notification and sender are recorded first so the callback can read them;
				// the next notification overwrites both.
				KoppelnCallbackRegistry.s_currentEntityNotification = notification;
				KoppelnCallbackRegistry.s_currentSender = notification.Sender;
				CallBack();
			}
		}

		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

		public static EntityNotification s_currentEntityNotification = null;

		public static Fenmelor.Notification.CustomNotification s_currentCustomNotification = null;

		public static object s_currentSender = null;

		public static unsafe void RegisterCallback(Type entityType, CKoppeln* pTarget, CallbackDelegates.KoppelnNotificationCallback pCallbackFct)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, 0);
		}

		public static unsafe void RegisterCallback(Type entityType, CKoppeln* pTarget, CallbackDelegates.KoppelnNotificationCallback pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		/// <summary>
		/// When a control is given, ObserveOn runs OnNext on that control's UI thread. Only OnNext
		/// is subscribed, so errors and completion from the stream never reach the observer's
		/// OnError or OnCompleted. Registering one target twice keeps two observers that both fire.
		/// </summary>
		public static unsafe void RegisterCallback(Type entityType, CKoppeln* pTarget, CallbackDelegates.KoppelnNotificationCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			EntityNotificationObserver entityNotificationObserver = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			IObservable<EntityNotification> first = NotificationCenter.Instance.EntityNotifications.WithType(entityType);
			if (observeOnControl != null)
			{
				first = first.ObserveOn(observeOnControl);
			}
			entityNotificationObserver.m_subscription = first.Subscribe(entityNotificationObserver.OnNext);
			s_notificationObservers.Add(entityNotificationObserver);
		}

		public static unsafe void UnregisterAllCallbacks(CKoppeln* pTarget)
		{
			// Removal runs from the last index down to 0, so RemoveAt never moves an entry that is
			// still to be checked. Example: [A(p), B(q), C(p)] with target p becomes [B].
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
		/// Null until the first notification arrives; after that it holds the latest one received
		/// by any observer in this registry.
		/// </summary>
		public static EntityNotification GetCurrentEntityNotification()
		{
			return s_currentEntityNotification;
		}

		/// <summary>
		/// Only a NativeObjectWrapper2 sender produces a native pointer; a null sender or any other
		/// type gives null.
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
