/*
 * Connects native CUntVorschlag targets to entity notifications filtered by entity type.
 * RegisterCallback builds an observer holding the target and its callback, subscribes it to the
 * type-filtered stream from NotificationCenter, and stores it in a static list. The observer stays
 * subscribed until UnregisterAllCallbacks disposes it. Each incoming notification is first stored,
 * together with its sender, in registry-wide statics. The callback then runs and can read them
 * back through GetCurrentEntityNotification and GetCurrentNativeSender.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fenmelor.Notification;

namespace Fenmelor.Util
{
	internal partial class EntityCallbackRegistry
	{
		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.UntVorschlagNotificationCallback pCallbackFct, CUntVorschlag* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// Whether the callback fires is decided entirely by CallbackDelegates.Reaches from the
			/// current sender, the target and m_bNotifyMyself.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public CallbackDelegates.UntVorschlagNotificationCallback m_pCallbackFct;

			public unsafe CUntVorschlag* m_pTarget;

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
			/// Releasing the subscription stops further OnNext calls for this observer; it does not
			/// touch the list it is stored in.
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
			public unsafe EntityNotificationObserver(CallbackDelegates.UntVorschlagNotificationCallback pCallbackFct, CUntVorschlag* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			public virtual void OnNext(EntityNotification notification)
			{
				// The statics are set before CallBack so the callback can query them; any later
				// notification replaces both values.
				EntityCallbackRegistry.s_currentEntityNotification = notification;
				EntityCallbackRegistry.s_currentSender = notification.Sender;
				CallBack();
			}
		}

		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

		public static EntityNotification s_currentEntityNotification = null;

		public static Fenmelor.Notification.CustomNotification s_currentCustomNotification = null;

		public static object s_currentSender = null;

		public static unsafe void RegisterCallback(Type entityType, CUntVorschlag* pTarget, CallbackDelegates.UntVorschlagNotificationCallback pCallbackFct)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, 0);
		}

		public static unsafe void RegisterCallback(Type entityType, CUntVorschlag* pTarget, CallbackDelegates.UntVorschlagNotificationCallback pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		/// <summary>
		/// A non-null observeOnControl makes ObserveOn marshal each OnNext onto that control's
		/// thread. Subscribe receives only the OnNext method, so the observer's OnError and
		/// OnCompleted are not wired to the stream. Duplicate registrations for one target produce
		/// separate observers that each fire.
		/// </summary>
		public static unsafe void RegisterCallback(Type entityType, CUntVorschlag* pTarget, CallbackDelegates.UntVorschlagNotificationCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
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

		public static unsafe void UnregisterAllCallbacks(CUntVorschlag* pTarget)
		{
			// Iterating backwards keeps indices valid while matching entries are removed. For
			// [A(p), B(q), C(p)] and target p, C is removed at index 2, B stays, and A is removed
			// at index 0, so [B] remains.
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
		/// Returns null until a first notification arrives; after that it returns the most recent
		/// one, whichever observer received it.
		/// </summary>
		public static EntityNotification GetCurrentEntityNotification()
		{
			return s_currentEntityNotification;
		}

		/// <summary>
		/// A sender that is not a NativeObjectWrapper2, or no sender at all, yields null.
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
