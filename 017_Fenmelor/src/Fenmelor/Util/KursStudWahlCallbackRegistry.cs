/*
 * Links native CChildFrameKursStudWahl objects to the NotificationCenter. RegisterCallback wraps a
 * callback, target and bNotifyMyself flag in an observer, subscribes it to custom notifications
 * with a given name or to entity notifications of a given type, and keeps it in a static list. An
 * arriving notification and its sender are written to static fields before the observer asks
 * CallbackDelegates.Reaches whether to call back, so the callback can read them through the
 * GetCurrent methods. UnregisterAllCallbacks removes and disposes every observer of a target;
 * without it that pointer keeps being called.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Forms;
using Fenmelor.Model.Administration;
using Fenmelor.Notification;
using Fenmelor.Util;

namespace Fenmelor.Util
{
	internal partial class KursStudWahlCallbackRegistry
	{
		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.KursWahlCallbackDelegate pCallbackFct, CChildFrameKursStudWahl* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// Uses the s_currentSender value OnNext wrote just before, so the sender the callback
			/// is filtered by is the one of the notification being delivered.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public CallbackDelegates.KursWahlCallbackDelegate m_pCallbackFct;

			public unsafe CChildFrameKursStudWahl* m_pTarget;

			public int m_bNotifyMyself;

			/// <summary>
			/// Null until RegisterCallback sets it after construction; DisposeSubscription
			/// tolerates that.
			/// </summary>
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
			/// Only the subscription is released; the target pointer stays as it is and is never
			/// freed here.
			/// </summary>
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
			public unsafe CustomNotificationObserver(CallbackDelegates.KursWahlCallbackDelegate pCallbackFct, CChildFrameKursStudWahl* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			public virtual void OnNext(CustomNotification notification)
			{
				// Writing both statics first lets Reaches and the callback see this notification.
				// They are not reset afterwards, so they hold the last values until another
				// notification arrives.
				s_currentCustomNotification = notification;
				s_currentSender = notification.Sender;
				CallBack();
			}
		}

		public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
		{
			public unsafe EntityNotificationObserver(CallbackDelegates.KursWahlCallbackDelegate pCallbackFct, CChildFrameKursStudWahl* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			public virtual void OnNext(EntityNotification notification)
			{
				s_currentEntityNotification = notification;
				s_currentSender = notification.Sender;
				CallBack();
			}
		}

		/// <summary>
		/// Keeps every observer reachable, and subscribed, until UnregisterAllCallbacks is called
		/// with its target.
		/// </summary>
		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

		public static EntityNotification s_currentEntityNotification;

		public static CustomNotification s_currentCustomNotification;

		public static object s_currentSender;

		public unsafe static void RegisterCallback(string customNotificationName, CChildFrameKursStudWahl* pTarget, CallbackDelegates.KursWahlCallbackDelegate pCallbackFct)
		{
			CallbackDelegates.KursWahlCallbackDelegate callbackFct = pCallbackFct;
			// Registers with bNotifyMyself 0 and without a control, so no thread marshalling takes
			// place.
			RegisterCallback(customNotificationName, pTarget, callbackFct, 0, null);
		}

		public unsafe static void RegisterCallback(string customNotificationName, CChildFrameKursStudWahl* pTarget, CallbackDelegates.KursWahlCallbackDelegate pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		public unsafe static void RegisterCallback(string customNotificationName, CChildFrameKursStudWahl* pTarget, CallbackDelegates.KursWahlCallbackDelegate pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			CustomNotificationObserver customNotificationObserver = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			IObservable<CustomNotification> observable = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);
			if (observeOnControl != null)
			{
				// With a control, each notification is delivered on that control's UI thread, and
				// the statics are written there as well.
				observable = observable.ObserveOn(observeOnControl);
			}
			// The observer is stored in the list, which is where UnregisterAllCallbacks later
			// finds it by target pointer.
			customNotificationObserver.m_subscription = ObservableExtensions.Subscribe(observable, new Action<CustomNotification>(customNotificationObserver.OnNext));
			s_notificationObservers.Add(customNotificationObserver);
		}

		public unsafe static void RegisterCallback(Type entityType, CChildFrameKursStudWahl* pTarget, CallbackDelegates.KursWahlCallbackDelegate pCallbackFct)
		{
			CallbackDelegates.KursWahlCallbackDelegate callbackFct = pCallbackFct;
			RegisterCallback(entityType, pTarget, callbackFct, 0, null);
		}

		public unsafe static void RegisterCallback(Type entityType, CChildFrameKursStudWahl* pTarget, CallbackDelegates.KursWahlCallbackDelegate pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		public unsafe static void RegisterCallback(Type entityType, CChildFrameKursStudWahl* pTarget, CallbackDelegates.KursWahlCallbackDelegate pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			EntityNotificationObserver entityNotificationObserver = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			// Same steps as the named overload, but on the entity notification stream selected by
			// entityType.
			IObservable<EntityNotification> observable = NotificationCenter.Instance.EntityNotifications.WithType(entityType);
			if (observeOnControl != null)
			{
				observable = observable.ObserveOn(observeOnControl);
			}
			entityNotificationObserver.m_subscription = ObservableExtensions.Subscribe(observable, new Action<EntityNotification>(entityNotificationObserver.OnNext));
			s_notificationObservers.Add(entityNotificationObserver);
		}

		public unsafe static void UnregisterAllCallbacks(CChildFrameKursStudWahl* pTarget)
		{
			// Iterates from the end so that removing index num leaves the lower indices still to
			// be checked unchanged. Every matching observer is removed, not just the first.
			for (int num = s_notificationObservers.Count - 1; num >= 0; num--)
			{
				NotificationObserver notificationObserver = s_notificationObservers[num];
				if (notificationObserver.m_pTarget == pTarget)
				{
					s_notificationObservers.RemoveAt(num);
					if (notificationObserver != null)
					{
						notificationObserver.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Returns the notification being delivered while a callback runs; otherwise the last one
		/// seen, or null before any.
		/// </summary>
		public static EntityNotification GetCurrentEntityNotification()
		{
			return s_currentEntityNotification;
		}

		/// <summary>
		/// Same rule for custom notifications, which are tracked apart from entity notifications.
		/// </summary>
		public static CustomNotification GetCurrentCustomNotification()
		{
			return s_currentCustomNotification;
		}

		/// <summary>
		/// Yields the wrapped native object only for a NativeObjectWrapper2 sender, and null in
		/// every other case.
		/// </summary>
		public unsafe static void* GetCurrentNativeSender()
		{
			if (s_currentSender != null)
			{
				NativeObjectWrapper2 wrapper = s_currentSender as NativeObjectWrapper2;
				if (wrapper != null)
				{
					return wrapper.NativeObject;
				}
			}
			return null;
		}
	}
}
