/*
 * Ties native CVtrVorschlagExpandableViewPane objects to entity notifications of the
 * NotificationCenter; unlike the other registries it has no registration by custom notification
 * name. Each RegisterCallback builds an observer from callback, target and bNotifyMyself,
 * subscribes it to the stream for one entity type and keeps it in a static list. Incoming
 * notifications set static fields before CallbackDelegates.Reaches decides whether the callback
 * runs. UnregisterAllCallbacks disposes a pane's observers.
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
	internal partial class VtrVorschlagCallbackRegistry
	{
		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.VtrCallbackDelegate pCallbackFct, CVtrVorschlagExpandableViewPane* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// Checks the sender OnNext just stored; only if Reaches accepts it for this pane and
			/// flag is the callback invoked with m_pTarget.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public CallbackDelegates.VtrCallbackDelegate m_pCallbackFct;

			public unsafe CVtrVorschlagExpandableViewPane* m_pTarget;

			public int m_bNotifyMyself;

			/// <summary>
			/// Set by RegisterCallback after construction and released by Dispose; may be null
			/// before that.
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

		public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
		{
			public unsafe EntityNotificationObserver(CallbackDelegates.VtrCallbackDelegate pCallbackFct, CVtrVorschlagExpandableViewPane* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			public virtual void OnNext(EntityNotification notification)
			{
				// Set first so that Reaches and the callback read this notification; the values
				// remain until the next notification overwrites them.
				s_currentEntityNotification = notification;
				s_currentSender = notification.Sender;
				CallBack();
			}
		}

		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

		public static EntityNotification s_currentEntityNotification;

		public static CustomNotification s_currentCustomNotification;

		public static object s_currentSender;

		public unsafe static void RegisterCallback(Type entityType, CVtrVorschlagExpandableViewPane* pTarget, CallbackDelegates.VtrCallbackDelegate pCallbackFct)
		{
			CallbackDelegates.VtrCallbackDelegate callbackFct = pCallbackFct;
			// Passes bNotifyMyself 0 and no control, so the callback runs on the thread that
			// raises the notification.
			RegisterCallback(entityType, pTarget, callbackFct, 0, null);
		}

		public unsafe static void RegisterCallback(Type entityType, CVtrVorschlagExpandableViewPane* pTarget, CallbackDelegates.VtrCallbackDelegate pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		public unsafe static void RegisterCallback(Type entityType, CVtrVorschlagExpandableViewPane* pTarget, CallbackDelegates.VtrCallbackDelegate pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			EntityNotificationObserver entityNotificationObserver = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			IObservable<EntityNotification> observable = NotificationCenter.Instance.EntityNotifications.WithType(entityType);
			if (observeOnControl != null)
			{
				// Delivery then happens on the control's UI thread.
				observable = observable.ObserveOn(observeOnControl);
			}
			entityNotificationObserver.m_subscription = ObservableExtensions.Subscribe(observable, new Action<EntityNotification>(entityNotificationObserver.OnNext));
			s_notificationObservers.Add(entityNotificationObserver);
		}

		public unsafe static void UnregisterAllCallbacks(CVtrVorschlagExpandableViewPane* pTarget)
		{
			// Counts down so that RemoveAt never skips an entry; all observers of the pane are
			// removed and disposed.
			for (int i = s_notificationObservers.Count - 1; i >= 0; i--)
			{
				NotificationObserver notificationObserver = s_notificationObservers[i];
				if (notificationObserver.m_pTarget == pTarget)
				{
					s_notificationObservers.RemoveAt(i);
					if (notificationObserver != null)
					{
						notificationObserver.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// During a callback this is the current notification; otherwise the last one, or null if
		/// none has arrived.
		/// </summary>
		public static EntityNotification GetCurrentEntityNotification()
		{
			return s_currentEntityNotification;
		}

		/// <summary>
		/// Non-null only when the last sender is a NativeObjectWrapper2.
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
