/*
 * Connects native CDlgWochenwerte targets to entity notifications filtered by type.
 * RegisterCallback wraps a target and its callback in an observer, subscribes that observer to
 * NotificationCenter's type-filtered stream, and adds it to a static list. UnregisterAllCallbacks
 * later disposes every observer for a target and removes it from the list. Each notification and
 * its sender are written into registry-wide statics just before the callback runs, and the
 * callback reads them through GetCurrentEntityNotification and GetCurrentNativeSender.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fenmelor.Notification;

namespace Fenmelor.Util
{
	internal partial class WochenwerteCallbackRegistry
	{
		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.WochenwerteNotificationCallback pCallbackFct, CDlgWochenwerte* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// CallbackDelegates.Reaches decides, from the current sender, this target and
			/// m_bNotifyMyself, whether the callback runs for this notification.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public CallbackDelegates.WochenwerteNotificationCallback m_pCallbackFct;

			public unsafe CDlgWochenwerte* m_pTarget;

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
			/// This ends the stream subscription only; the observer's entry in
			/// s_notificationObservers is removed by UnregisterAllCallbacks.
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
			public unsafe EntityNotificationObserver(CallbackDelegates.WochenwerteNotificationCallback pCallbackFct, CDlgWochenwerte* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			public virtual void OnNext(EntityNotification notification)
			{
				// The values are set before CallBack so the callback can query them, and a later
				// notification overwrites them.
				WochenwerteCallbackRegistry.s_currentEntityNotification = notification;
				WochenwerteCallbackRegistry.s_currentSender = notification.Sender;
				CallBack();
			}
		}

		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

		public static EntityNotification s_currentEntityNotification = null;

		public static Fenmelor.Notification.CustomNotification s_currentCustomNotification = null;

		public static object s_currentSender = null;

		public static unsafe void RegisterCallback(Type entityType, CDlgWochenwerte* pTarget, CallbackDelegates.WochenwerteNotificationCallback pCallbackFct)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, 0);
		}

		public static unsafe void RegisterCallback(Type entityType, CDlgWochenwerte* pTarget, CallbackDelegates.WochenwerteNotificationCallback pCallbackFct, int bNotifyMyself)
		{
			// No control is passed, so callbacks run on the raising thread.
			RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		/// <summary>
		/// If observeOnControl is given, ObserveOn hands each OnNext to that control's UI thread.
		/// Subscribe gets only OnNext, so the observer's OnError and OnCompleted are not attached.
		/// Registering the same target again adds another observer, and both fire.
		/// </summary>
		public static unsafe void RegisterCallback(Type entityType, CDlgWochenwerte* pTarget, CallbackDelegates.WochenwerteNotificationCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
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

		public static unsafe void UnregisterAllCallbacks(CDlgWochenwerte* pTarget)
		{
			// Counting down keeps RemoveAt from moving an entry that has not been checked yet.
			// Example: [A(p), B(q), C(p)] with target p loses C and then A, leaving [B].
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
		/// Returns null before any notification arrives; after that it holds the latest
		/// notification received by any observer in this registry.
		/// </summary>
		public static EntityNotification GetCurrentEntityNotification()
		{
			return s_currentEntityNotification;
		}

		/// <summary>
		/// Returns a native pointer only for a NativeObjectWrapper2 sender; a null sender or any
		/// other type yields null.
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
