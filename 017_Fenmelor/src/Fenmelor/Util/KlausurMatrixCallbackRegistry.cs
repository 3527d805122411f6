/*
 * Connects native CKlausurMatrixView objects to the NotificationCenter streams. Each
 * RegisterCallback wraps a callback, its target and the bNotifyMyself flag in an observer,
 * subscribes it to custom notifications picked by name or to entity notifications picked by type,
 * and adds it to a static list. On each notification the observer first writes the notification
 * and its sender into static fields, which the GetCurrent methods return while the callback runs.
 * It then lets CallbackDelegates.Reaches decide whether the callback fires. UnregisterAllCallbacks
 * disposes a target's subscriptions; until then they keep calling back with that pointer.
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
	internal partial class KlausurMatrixCallbackRegistry
	{
		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.KlausurCallbackDelegate pCallbackFct, CKlausurMatrixView* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// Relies on OnNext having stored the sender in s_currentSender just before. The
			/// callback gets m_pTarget only if Reaches accepts that sender for this target and
			/// flag.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public CallbackDelegates.KlausurCallbackDelegate m_pCallbackFct;

			public unsafe CKlausurMatrixView* m_pTarget;

			public int m_bNotifyMyself;

			/// <summary>
			/// RegisterCallback assigns this right after construction, so it is null before that.
			/// DisposeSubscription allows for the null.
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
			/// Releases only the managed subscription; the native target pointer is neither freed
			/// nor cleared.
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
			public unsafe CustomNotificationObserver(CallbackDelegates.KlausurCallbackDelegate pCallbackFct, CKlausurMatrixView* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			public virtual void OnNext(CustomNotification notification)
			{
				// Both statics are set before CallBack so that Reaches and the callback see this
				// notification. They keep their values after the call, and the sender is replaced
				// by the next notification of either kind.
				s_currentCustomNotification = notification;
				s_currentSender = notification.Sender;
				CallBack();
			}
		}

		public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
		{
			public unsafe EntityNotificationObserver(CallbackDelegates.KlausurCallbackDelegate pCallbackFct, CKlausurMatrixView* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			public virtual void OnNext(EntityNotification notification)
			{
				s_currentEntityNotification = notification;
				s_currentSender = notification.Sender;
				CallBack();
			}
		}

		/// <summary>
		/// Each registered observer stays here, with its subscription live, until
		/// UnregisterAllCallbacks is called with its target pointer.
		/// </summary>
		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

		public static EntityNotification s_currentEntityNotification;

		public static CustomNotification s_currentCustomNotification;

		public static object s_currentSender;

		public unsafe static void RegisterCallback(string customNotificationName, CKlausurMatrixView* pTarget, CallbackDelegates.KlausurCallbackDelegate pCallbackFct)
		{
			CallbackDelegates.KlausurCallbackDelegate callbackFct = pCallbackFct;
			// Uses bNotifyMyself 0 and no control, so the callback runs on whichever thread raises
			// the notification.
			RegisterCallback(customNotificationName, pTarget, callbackFct, 0, null);
		}

		public unsafe static void RegisterCallback(string customNotificationName, CKlausurMatrixView* pTarget, CallbackDelegates.KlausurCallbackDelegate pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		public unsafe static void RegisterCallback(string customNotificationName, CKlausurMatrixView* pTarget, CallbackDelegates.KlausurCallbackDelegate pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			CustomNotificationObserver customNotificationObserver = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			IObservable<CustomNotification> observable = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);
			if (observeOnControl != null)
			{
				// Marshals delivery onto the control's UI thread, so the statics are written and
				// the callback runs there.
				observable = observable.ObserveOn(observeOnControl);
			}
			customNotificationObserver.m_subscription = ObservableExtensions.Subscribe(observable, new Action<CustomNotification>(customNotificationObserver.OnNext));
			s_notificationObservers.Add(customNotificationObserver);
		}

		public unsafe static void RegisterCallback(Type entityType, CKlausurMatrixView* pTarget, CallbackDelegates.KlausurCallbackDelegate pCallbackFct)
		{
			CallbackDelegates.KlausurCallbackDelegate callbackFct = pCallbackFct;
			RegisterCallback(entityType, pTarget, callbackFct, 0, null);
		}

		public unsafe static void RegisterCallback(Type entityType, CKlausurMatrixView* pTarget, CallbackDelegates.KlausurCallbackDelegate pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		public unsafe static void RegisterCallback(Type entityType, CKlausurMatrixView* pTarget, CallbackDelegates.KlausurCallbackDelegate pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			EntityNotificationObserver entityNotificationObserver = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			// Same steps as the named overload, but on the entity notification stream chosen by
			// entityType.
			IObservable<EntityNotification> observable = NotificationCenter.Instance.EntityNotifications.WithType(entityType);
			if (observeOnControl != null)
			{
				observable = observable.ObserveOn(observeOnControl);
			}
			entityNotificationObserver.m_subscription = ObservableExtensions.Subscribe(observable, new Action<EntityNotification>(entityNotificationObserver.OnNext));
			s_notificationObservers.Add(entityNotificationObserver);
		}

		public unsafe static void UnregisterAllCallbacks(CKlausurMatrixView* pTarget)
		{
			// Walks backwards so that RemoveAt does not shift entries still to be visited. For
			// example, with three entries where indices 0 and 2 match, index 2 is removed first
			// and index 0 is still at 0 afterwards.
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
		/// Inside a callback this is the notification being delivered; elsewhere it is the last one
		/// received, or null before any.
		/// </summary>
		public static EntityNotification GetCurrentEntityNotification()
		{
			return s_currentEntityNotification;
		}

		public static CustomNotification GetCurrentCustomNotification()
		{
			return s_currentCustomNotification;
		}

		/// <summary>
		/// Gives the native object only when the latest sender is a NativeObjectWrapper2. No
		/// sender, or a sender of another type, gives null.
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
