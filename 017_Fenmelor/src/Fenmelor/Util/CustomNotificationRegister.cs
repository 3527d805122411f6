/*
 * Connects native objects, held by raw pointer, to managed notifications from NotificationCenter.
 * Each binder class pairs a callback delegate with a target pointer and subscribes it to a stream:
 * either custom notifications chosen by name, or entity notifications chosen by Type. Registration
 * wraps the pair in a nested observer, subscribes its OnNext, optionally moves delivery onto a
 * WinForms control's thread, and keeps the observer in the binder's static list. When a
 * notification arrives, OnNext stores it and its sender in the binder's static fields and then
 * runs the callback, so the callback can read them back through the GetCurrent accessors.
 * Callbacks to a pointer stop only when UnregisterAllCallbacks disposes the observers registered
 * for it.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows.Forms;
using Fenmelor.MFC.Ribbon.DynamicMenuEntries;
using Fenmelor.MFC.Ribbon.IndicatorPlugins;
using Fenmelor.MFC.Ribbon.PanelInfoCaptions;
using Fenmelor.Notification;

namespace Fenmelor.Util {
	partial class ActiveTermNotificationBinder {
		/// <summary>
		/// Shorthand overload that passes bNotifyMyself 0 and no control, so the callback runs on
		/// whichever thread the stream delivers on.
		/// </summary>
		public unsafe static void RegisterCallback(string customNotificationName, CActiveTerm* pTarget, CallbackDelegates.ActiveTermCallback pCallbackFct)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, 0, null);
		}

		/// <summary>
		/// Same as the full overload but with no control to marshal onto.
		/// </summary>
		public unsafe static void RegisterCallback(string customNotificationName, CActiveTerm* pTarget, CallbackDelegates.ActiveTermCallback pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		/// <summary>
		/// The observer is built first so the subscription can be stored on it; Dispose later
		/// releases exactly that subscription.
		/// </summary>
		public unsafe static void RegisterCallback(string customNotificationName, CActiveTerm* pTarget, CallbackDelegates.ActiveTermCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			CustomNotificationObserver observer = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			// WithName narrows the shared custom stream, so only notifications matching
			// customNotificationName reach this observer.
			IObservable<CustomNotification> notifications = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);
			if (observeOnControl != null)
			{
				// ObserveOn with a Control reposts each OnNext to that control's UI thread, so the
				// callback may touch the control. Without it the callback runs wherever the
				// notification is raised.
				notifications = notifications.ObserveOn(observeOnControl);
			}
			// Only OnNext is handed to Subscribe, so the observer's OnError and OnCompleted are
			// not attached to this subscription.
			observer.m_subscription = notifications.Subscribe(new Action<CustomNotification>(observer.OnNext));
			// The list keeps the observer so UnregisterAllCallbacks can find it by target pointer.
			// Registering the same pointer twice adds a second, independent observer with its own
			// subscription.
			s_notificationObservers.Add(observer);
		}

		/// <summary>
		/// Entity counterpart of the name-based overloads, with bNotifyMyself 0 and no control.
		/// </summary>
		public unsafe static void RegisterCallback(Type entityType, CActiveTerm* pTarget, CallbackDelegates.ActiveTermCallback pCallbackFct)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, 0, null);
		}

		public unsafe static void RegisterCallback(Type entityType, CActiveTerm* pTarget, CallbackDelegates.ActiveTermCallback pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		/// <summary>
		/// Entity notifications are filtered by entityType through WithType instead of by name.
		/// Both kinds of observer go into the same static list.
		/// </summary>
		public unsafe static void RegisterCallback(Type entityType, CActiveTerm* pTarget, CallbackDelegates.ActiveTermCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			EntityNotificationObserver observer = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			IObservable<EntityNotification> notifications = NotificationCenter.Instance.EntityNotifications.WithType(entityType);
			if (observeOnControl != null)
			{
				notifications = notifications.ObserveOn(observeOnControl);
			}
			observer.m_subscription = notifications.Subscribe(new Action<EntityNotification>(observer.OnNext));
			s_notificationObservers.Add(observer);
		}

		/// <summary>
		/// Walks the list backwards so RemoveAt never shifts an entry that is still to be visited.
		/// For example, with [A→p, B→q, C→p] and target p, index 2 removes C, index 1 keeps B, and
		/// index 0 removes A, leaving [B].
		/// </summary>
		public unsafe static void UnregisterAllCallbacks(CActiveTerm* pTarget)
		{
			for (int index = s_notificationObservers.Count - 1; index >= 0; index--)
			{
				NotificationObserver observer = s_notificationObservers[index];
				// Targets are matched by pointer address alone, so custom and entity observers
				// registered for this pointer are both removed.
				if (observer.m_pTarget == pTarget)
				{
					s_notificationObservers.RemoveAt(index);
					if (observer != null)
					{
						// Disposing ends the subscription, so the stream no longer delivers to
						// this observer's callback.
						observer.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Returns the notification most recently passed to an EntityNotificationObserver of this
		/// binder. It is meant to be read inside a callback, and the field is not cleared
		/// afterwards.
		/// </summary>
		public static EntityNotification GetCurrentEntityNotification()
		{
			return s_currentEntityNotification;
		}

		/// <summary>
		/// Returns the native pointer of the last sender when that sender is a
		/// NativeObjectWrapper2. A null sender, or a sender of any other type, yields null.
		/// </summary>
		public unsafe static void* GetCurrentNativeSender()
		{
			NativeObjectWrapper2 wrapper = s_currentSender as NativeObjectWrapper2;
			if (wrapper != null)
			{
				return wrapper.NativeObject;
			}
			return null;
		}

		public ActiveTermNotificationBinder()
		{
		}

		/// <summary>
		/// Every live registration of this binder across all targets, kept so registrations can be
		/// found and disposed by target pointer.
		/// </summary>
		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
		public static EntityNotification s_currentEntityNotification = null;
		public static CustomNotification s_currentCustomNotification = null;
		/// <summary>
		/// Sender of the last delivered notification of either kind; both OnNext methods write it
		/// before CallBack reads it.
		/// </summary>
		public static object s_currentSender = null;

		public partial class NotificationObserver : IDisposable
		{
			/// <summary>
			/// Base observer holding the callback, target pointer and flag; the subclasses only add
			/// an OnNext for their kind of notification.
			/// </summary>
			public unsafe NotificationObserver(CallbackDelegates.ActiveTermCallback pCallbackFct, CActiveTerm* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// The callback fires only when CallbackDelegates.Reaches accepts the current sender,
			/// the target and bNotifyMyself. The sender must already be in s_currentSender, which
			/// is why each OnNext stores it before calling this.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			/// <summary>
			/// Assigned by RegisterCallback after Subscribe returns. It stays null until then, and
			/// DisposeSubscription checks for that.
			/// </summary>
			public IDisposable m_subscription;
			public CallbackDelegates.ActiveTermCallback m_pCallbackFct;
			public unsafe CActiveTerm* m_pTarget;
			/// <summary>
			/// Passed unchanged to CallbackDelegates.Reaches; the shorthand overloads pass 0.
			/// </summary>
			public int m_bNotifyMyself;

			private void DisposeSubscription() {
				if (m_subscription != null) {
					m_subscription.Dispose();
				}
			}

			/// <summary>
			/// Not attached by the Action-based Subscribe calls in RegisterCallback, so those
			/// subscriptions never call it.
			/// </summary>
			public virtual void OnError(Exception error)
			{

			}

			public virtual void OnCompleted()
			{

			}

			/// <summary>
			/// Only the disposing path releases the subscription; with false nothing happens.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
				if (disposing)
				{
					DisposeSubscription();
				}
			}

			/// <summary>
			/// UnregisterAllCallbacks calls this after removing the observer from the list.
			/// </summary>
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
		public partial class CustomNotificationObserver : NotificationObserver, System.IObserver<CustomNotification>
		{
			public unsafe CustomNotificationObserver(CallbackDelegates.ActiveTermCallback pCallbackFct, CActiveTerm* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }


			/// <summary>
			/// Stores the notification and its sender before CallBack, so the callback can read
			/// them through this binder's accessors while it runs.
			/// </summary>
			public virtual void OnNext(CustomNotification notification)
			{
				ActiveTermNotificationBinder.s_currentCustomNotification = notification;
				ActiveTermNotificationBinder.s_currentSender = notification.Sender;
				CallBack();
			}
		}
		public partial class EntityNotificationObserver : NotificationObserver, System.IObserver<EntityNotification>
		{
			public unsafe EntityNotificationObserver(CallbackDelegates.ActiveTermCallback pCallbackFct, CActiveTerm* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }


			/// <summary>
			/// Follows the same order as the custom observer, but fills
			/// s_currentEntityNotification, which GetCurrentEntityNotification returns.
			/// </summary>
			public virtual void OnNext(EntityNotification notification)
			{
				ActiveTermNotificationBinder.s_currentEntityNotification = notification;
				ActiveTermNotificationBinder.s_currentSender = notification.Sender;
				CallBack();
			}
		}
	}

	partial class ActiveCompareDataNotificationBinder
	{
		/// <summary>
		/// Same scheme as ActiveTermNotificationBinder, for CActiveCompareData targets, but only
		/// custom notifications chosen by name can be registered; there is no Type-based overload.
		/// </summary>
		public unsafe static void RegisterCallback(string customNotificationName, CActiveCompareData* pTarget, CallbackDelegates.ActiveCompareDataCallback pCallbackFct)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, 0, null);
		}

		public unsafe static void RegisterCallback(string customNotificationName, CActiveCompareData* pTarget, CallbackDelegates.ActiveCompareDataCallback pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		/// <summary>
		/// Builds, filters, optionally marshals and stores the observer in the same order as the
		/// term binder.
		/// </summary>
		public unsafe static void RegisterCallback(string customNotificationName, CActiveCompareData* pTarget, CallbackDelegates.ActiveCompareDataCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			CustomNotificationObserver observer = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			IObservable<CustomNotification> notifications = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);
			if (observeOnControl != null)
			{
				notifications = notifications.ObserveOn(observeOnControl);
			}
			observer.m_subscription = notifications.Subscribe(new Action<CustomNotification>(observer.OnNext));
			s_notificationObservers.Add(observer);
		}

		/// <summary>
		/// Same backward removal by pointer address, over this binder's own list.
		/// </summary>
		public unsafe static void UnregisterAllCallbacks(CActiveCompareData* pTarget)
		{
			for (int index = s_notificationObservers.Count - 1; index >= 0; index--)
			{
				NotificationObserver observer = s_notificationObservers[index];
				if (observer.m_pTarget == pTarget)
				{
					s_notificationObservers.RemoveAt(index);
					if (observer != null)
					{
						observer.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Reads this binder's own s_currentSender, which is separate from the fields of the other
		/// binders.
		/// </summary>
		public unsafe static void* GetCurrentNativeSender()
		{
			NativeObjectWrapper2 wrapper = s_currentSender as NativeObjectWrapper2;
			if (wrapper != null)
			{
				return wrapper.NativeObject;
			}
			return null;
		}

		public ActiveCompareDataNotificationBinder()
		{
		}

		/// <summary>
		/// Each binder keeps its own static list and current-notification fields, so a notification
		/// handled by one binder leaves the other binders' accessors unchanged.
		/// </summary>
		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
		public static EntityNotification s_currentEntityNotification = null;
		public static CustomNotification s_currentCustomNotification = null;
		public static object s_currentSender = null;

		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.ActiveCompareDataCallback pCallbackFct, CActiveCompareData* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// Unqualified s_currentSender here is the field of the enclosing
			/// ActiveCompareDataNotificationBinder.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public IDisposable m_subscription;
			public CallbackDelegates.ActiveCompareDataCallback m_pCallbackFct;
			public unsafe CActiveCompareData* m_pTarget;
			public int m_bNotifyMyself;

			private void DisposeSubscription()
			{
				if (m_subscription != null)
				{
					m_subscription.Dispose();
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
		public partial class CustomNotificationObserver : NotificationObserver, System.IObserver<CustomNotification>
		{
			public unsafe CustomNotificationObserver(CallbackDelegates.ActiveCompareDataCallback pCallbackFct, CActiveCompareData* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }


			/// <summary>
			/// Records the notification and sender in this binder's fields, then defers to
			/// CallBack.
			/// </summary>
			public virtual void OnNext(CustomNotification notification)
			{
				ActiveCompareDataNotificationBinder.s_currentCustomNotification = notification;
				ActiveCompareDataNotificationBinder.s_currentSender = notification.Sender;
				CallBack();
			}
		}
	}

	partial class ActiveDepartmentNotificationBinder
	{
		/// <summary>
		/// Custom-notification-only binder for CActiveDepartment targets; unlike the two binders
		/// above, it exposes GetCurrentCustomNotification.
		/// </summary>
		public unsafe static void RegisterCallback(string customNotificationName, CActiveDepartment* pTarget, CallbackDelegates.ActiveDepartmentCallback pCallbackFct)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, 0, null);
		}

		public unsafe static void RegisterCallback(string customNotificationName, CActiveDepartment* pTarget, CallbackDelegates.ActiveDepartmentCallback pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		public unsafe static void RegisterCallback(string customNotificationName, CActiveDepartment* pTarget, CallbackDelegates.ActiveDepartmentCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			CustomNotificationObserver observer = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			IObservable<CustomNotification> notifications = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);
			if (observeOnControl != null)
			{
				notifications = notifications.ObserveOn(observeOnControl);
			}
			observer.m_subscription = notifications.Subscribe(new Action<CustomNotification>(observer.OnNext));
			s_notificationObservers.Add(observer);
		}

		/// <summary>
		/// Removes and disposes every observer whose target equals pTarget; an empty list skips the
		/// loop.
		/// </summary>
		public unsafe static void UnregisterAllCallbacks(CActiveDepartment* pTarget)
		{
			for (int index = s_notificationObservers.Count - 1; index >= 0; index--)
			{
				NotificationObserver observer = s_notificationObservers[index];
				if (observer.m_pTarget == pTarget)
				{
					s_notificationObservers.RemoveAt(index);
					if (observer != null)
					{
						observer.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Returns the last custom notification delivered to this binder's observers, meant to be
		/// read by a callback while it runs.
		/// </summary>
		public static CustomNotification GetCurrentCustomNotification()
		{
			return s_currentCustomNotification;
		}

		public unsafe static void* GetCurrentNativeSender()
		{
			NativeObjectWrapper2 wrapper = s_currentSender as NativeObjectWrapper2;
			if (wrapper != null)
			{
				return wrapper.NativeObject;
			}
			return null;
		}

		public ActiveDepartmentNotificationBinder()
		{
		}

		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
		public static EntityNotification s_currentEntityNotification = null;
		public static CustomNotification s_currentCustomNotification = null;
		public static object s_currentSender = null;

		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.ActiveDepartmentCallback pCallbackFct, CActiveDepartment* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// The callback receives the stored target pointer, not the sender, which callbacks
			/// obtain through GetCurrentNativeSender.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public IDisposable m_subscription;
			public CallbackDelegates.ActiveDepartmentCallback m_pCallbackFct;
			public unsafe CActiveDepartment* m_pTarget;
			public int m_bNotifyMyself;

			private void DisposeSubscription()
			{
				if (m_subscription != null)
				{
					m_subscription.Dispose();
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
		public partial class CustomNotificationObserver : NotificationObserver, System.IObserver<CustomNotification>
		{
			public unsafe CustomNotificationObserver(CallbackDelegates.ActiveDepartmentCallback pCallbackFct, CActiveDepartment* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }


			/// <summary>
			/// Sets both fields before CallBack, because Reaches reads s_currentSender.
			/// </summary>
			public virtual void OnNext(CustomNotification notification)
			{
				ActiveDepartmentNotificationBinder.s_currentCustomNotification = notification;
				ActiveDepartmentNotificationBinder.s_currentSender = notification.Sender;
				CallBack();
			}
		}
	}

	partial class IndicatorDepartmentNotificationBinder
	{
		/// <summary>
		/// Custom-notification-only binder for CDepartment pointers with
		/// IndicatorDepartmentCallback delegates. Apart from registering, it exposes only
		/// GetCurrentNativeSender for reading the sender.
		/// </summary>
		public unsafe static void RegisterCallback(string customNotificationName, CDepartment* pTarget, CallbackDelegates.IndicatorDepartmentCallback pCallbackFct)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, 0, null);
		}

		public unsafe static void RegisterCallback(string customNotificationName, CDepartment* pTarget, CallbackDelegates.IndicatorDepartmentCallback pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		/// <summary>
		/// A non-null control routes delivery through that control's UI thread; null leaves
		/// delivery on the publishing thread.
		/// </summary>
		public unsafe static void RegisterCallback(string customNotificationName, CDepartment* pTarget, CallbackDelegates.IndicatorDepartmentCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			CustomNotificationObserver observer = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			IObservable<CustomNotification> notifications = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);
			if (observeOnControl != null)
			{
				notifications = notifications.ObserveOn(observeOnControl);
			}
			observer.m_subscription = notifications.Subscribe(new Action<CustomNotification>(observer.OnNext));
			s_notificationObservers.Add(observer);
		}

		/// <summary>
		/// Counting down keeps RemoveAt from skipping the entry after one that is removed.
		/// </summary>
		public unsafe static void UnregisterAllCallbacks(CDepartment* pTarget)
		{
			for (int index = s_notificationObservers.Count - 1; index >= 0; index--)
			{
				NotificationObserver observer = s_notificationObservers[index];
				if (observer.m_pTarget == pTarget)
				{
					s_notificationObservers.RemoveAt(index);
					if (observer != null)
					{
						observer.Dispose();
					}
				}
			}
		}

		public unsafe static void* GetCurrentNativeSender()
		{
			NativeObjectWrapper2 wrapper = s_currentSender as NativeObjectWrapper2;
			if (wrapper != null)
			{
				return wrapper.NativeObject;
			}
			return null;
		}

		public IndicatorDepartmentNotificationBinder()
		{
		}

		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
		public static EntityNotification s_currentEntityNotification = null;
		public static CustomNotification s_currentCustomNotification = null;
		public static object s_currentSender = null;

		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.IndicatorDepartmentCallback pCallbackFct, CDepartment* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// Skips the callback when Reaches rejects the current sender for this target and flag.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public IDisposable m_subscription;
			public CallbackDelegates.IndicatorDepartmentCallback m_pCallbackFct;
			public unsafe CDepartment* m_pTarget;
			public int m_bNotifyMyself;

			private void DisposeSubscription()
			{
				if (m_subscription != null)
				{
					m_subscription.Dispose();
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
		public partial class CustomNotificationObserver : NotificationObserver, System.IObserver<CustomNotification>
		{
			public unsafe CustomNotificationObserver(CallbackDelegates.IndicatorDepartmentCallback pCallbackFct, CDepartment* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }


			/// <summary>
			/// Stores the notification and sender in this binder's fields ahead of CallBack.
			/// </summary>
			public virtual void OnNext(CustomNotification notification)
			{
				IndicatorDepartmentNotificationBinder.s_currentCustomNotification = notification;
				IndicatorDepartmentNotificationBinder.s_currentSender = notification.Sender;
				CallBack();
			}
		}
	}

	partial class ClassLevelMenuNotificationBinder
	{
		/// <summary>
		/// Entity-only binder for CClassLevelMenu targets: registration is by entity Type, and the
		/// nested classes contain no custom observer.
		/// </summary>
		public unsafe static void RegisterCallback(Type entityType, CClassLevelMenu* pTarget, CallbackDelegates.ClassLevelMenuCallback pCallbackFct)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, 0, null);
		}

		public unsafe static void RegisterCallback(Type entityType, CClassLevelMenu* pTarget, CallbackDelegates.ClassLevelMenuCallback pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		/// <summary>
		/// WithType selects the entity notifications for entityType; the resulting subscription is
		/// stored on the observer so it can be disposed later.
		/// </summary>
		public unsafe static void RegisterCallback(Type entityType, CClassLevelMenu* pTarget, CallbackDelegates.ClassLevelMenuCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			EntityNotificationObserver observer = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			IObservable<EntityNotification> notifications = NotificationCenter.Instance.EntityNotifications.WithType(entityType);
			if (observeOnControl != null)
			{
				notifications = notifications.ObserveOn(observeOnControl);
			}
			observer.m_subscription = notifications.Subscribe(new Action<EntityNotification>(observer.OnNext));
			s_notificationObservers.Add(observer);
		}

		/// <summary>
		/// Removes every observer for this menu pointer, whatever entity type it was registered
		/// for.
		/// </summary>
		public unsafe static void UnregisterAllCallbacks(CClassLevelMenu* pTarget)
		{
			for (int index = s_notificationObservers.Count - 1; index >= 0; index--)
			{
				NotificationObserver observer = s_notificationObservers[index];
				if (observer.m_pTarget == pTarget)
				{
					s_notificationObservers.RemoveAt(index);
					if (observer != null)
					{
						observer.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Gives a callback access to the entity notification that triggered it; the value stays
		/// until the next delivery.
		/// </summary>
		public static EntityNotification GetCurrentEntityNotification()
		{
			return s_currentEntityNotification;
		}

		public unsafe static void* GetCurrentNativeSender()
		{
			NativeObjectWrapper2 wrapper = s_currentSender as NativeObjectWrapper2;
			if (wrapper != null)
			{
				return wrapper.NativeObject;
			}
			return null;
		}

		public ClassLevelMenuNotificationBinder()
		{
		}

		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
		public static EntityNotification s_currentEntityNotification = null;
		public static CustomNotification s_currentCustomNotification = null;
		public static object s_currentSender = null;

		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.ClassLevelMenuCallback pCallbackFct, CClassLevelMenu* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public IDisposable m_subscription;
			public CallbackDelegates.ClassLevelMenuCallback m_pCallbackFct;
			public unsafe CClassLevelMenu* m_pTarget;
			public int m_bNotifyMyself;

			private void DisposeSubscription()
			{
				if (m_subscription != null)
				{
					m_subscription.Dispose();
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
		public partial class EntityNotificationObserver : NotificationObserver, System.IObserver<EntityNotification>
		{
			public unsafe EntityNotificationObserver(CallbackDelegates.ClassLevelMenuCallback pCallbackFct, CClassLevelMenu* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }


			/// <summary>
			/// Sets the entity notification and sender, then runs CallBack, which checks Reaches
			/// before invoking the callback.
			/// </summary>
			public virtual void OnNext(EntityNotification notification)
			{
				ClassLevelMenuNotificationBinder.s_currentEntityNotification = notification;
				ClassLevelMenuNotificationBinder.s_currentSender = notification.Sender;
				CallBack();
			}
		}
	}

	partial class IndicatorTermNotificationBinder
	{
		/// <summary>
		/// Entity-only binder for CTerm targets with IndicatorTermCallback delegates; the only
		/// accessor it exposes is GetCurrentNativeSender.
		/// </summary>
		public unsafe static void RegisterCallback(Type entityType, CTerm* pTarget, CallbackDelegates.IndicatorTermCallback pCallbackFct)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, 0, null);
		}

		public unsafe static void RegisterCallback(Type entityType, CTerm* pTarget, CallbackDelegates.IndicatorTermCallback pCallbackFct, int bNotifyMyself)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
		}

		/// <summary>
		/// Same order as the other entity registrations: create the observer, filter by type,
		/// optionally marshal, subscribe, then add it to the list.
		/// </summary>
		public unsafe static void RegisterCallback(Type entityType, CTerm* pTarget, CallbackDelegates.IndicatorTermCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
		{
			EntityNotificationObserver observer = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			IObservable<EntityNotification> notifications = NotificationCenter.Instance.EntityNotifications.WithType(entityType);
			if (observeOnControl != null)
			{
				notifications = notifications.ObserveOn(observeOnControl);
			}
			observer.m_subscription = notifications.Subscribe(new Action<EntityNotification>(observer.OnNext));
			s_notificationObservers.Add(observer);
		}

		/// <summary>
		/// Matches by CTerm pointer address and disposes each match after taking it out of the
		/// list.
		/// </summary>
		public unsafe static void UnregisterAllCallbacks(CTerm* pTarget)
		{
			for (int index = s_notificationObservers.Count - 1; index >= 0; index--)
			{
				NotificationObserver observer = s_notificationObservers[index];
				if (observer.m_pTarget == pTarget)
				{
					s_notificationObservers.RemoveAt(index);
					if (observer != null)
					{
						observer.Dispose();
					}
				}
			}
		}

		public unsafe static void* GetCurrentNativeSender()
		{
			// Yields null unless the last sender of this binder is a NativeObjectWrapper2.
			NativeObjectWrapper2 wrapper = s_currentSender as NativeObjectWrapper2;
			if (wrapper != null)
			{
				return wrapper.NativeObject;
			}
			return null;
		}

		public IndicatorTermNotificationBinder()
		{
		}

		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
		public static EntityNotification s_currentEntityNotification = null;
		public static CustomNotification s_currentCustomNotification = null;
		public static object s_currentSender = null;

		public partial class NotificationObserver : IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.IndicatorTermCallback pCallbackFct, CTerm* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// The target pointer passed to the callback is the one given at registration.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public IDisposable m_subscription;
			public CallbackDelegates.IndicatorTermCallback m_pCallbackFct;
			public unsafe CTerm* m_pTarget;
			public int m_bNotifyMyself;

			private void DisposeSubscription()
			{
				if (m_subscription != null)
				{
					m_subscription.Dispose();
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
		public partial class EntityNotificationObserver : NotificationObserver, System.IObserver<EntityNotification>
		{
			public unsafe EntityNotificationObserver(CallbackDelegates.IndicatorTermCallback pCallbackFct, CTerm* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }


			public virtual void OnNext(EntityNotification notification)
			{
				// Fills this binder's entity and sender fields before CallBack, so the callback
				// sees the notification that triggered it.
				IndicatorTermNotificationBinder.s_currentEntityNotification = notification;
				IndicatorTermNotificationBinder.s_currentSender = notification.Sender;
				CallBack();
			}
		}
	}
}
