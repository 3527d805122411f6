/*
 * Connects NotificationCenter's streams to plain function callbacks on two kinds of native target,
 * with one registry class per kind and the same logic in each. RegisterCallback wraps the
 * callback, target pointer and notify-myself flag in an observer. It subscribes that observer to a
 * stream filtered by custom notification name or entity type, optionally moved onto a WinForms
 * control's thread, and keeps it in a static list. Each notification is first stored with its
 * sender in static fields; then CallbackDelegates.Reaches decides whether the callback runs, so
 * callbacks read the notification through the static getters. UnregisterAllCallbacks disposes a
 * target's observers.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;

using Fenmelor.Notification;

namespace Fenmelor.Util {
    internal partial class MatrixViewCallbackRegistry {
        
        public partial class NotificationObserver: 
            IDisposable{
        /// <summary>
        /// The target pointer is stored raw and nothing here keeps the native object alive, so its
        /// subscriptions have to be ended through UnregisterAllCallbacks before the target is
        /// freed.
        /// </summary>
        public unsafe NotificationObserver(CallbackDelegates.xx pCallbackFct, CKursStudMatrixView* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
        /// <summary>
        /// Reads s_currentSender, so it relies on OnNext having set it just before; Reaches
        /// combines that sender with the target and the flag, and only a true result invokes the
        /// callback with the target pointer.
        /// </summary>
        protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

        
            public CallbackDelegates.xx m_pCallbackFct;
            public unsafe CKursStudMatrixView* m_pTarget;
            public int m_bNotifyMyself;

            /// <summary>
            /// Assigned by RegisterCallback after construction, so it is null until then;
            /// DisposeSubscription skips a null value.
            /// </summary>
            public IDisposable m_subscription;

            private void DisposeSubscription() {
                IDisposable disposable = m_subscription;
                if (disposable != null) {
                    disposable.Dispose();
                }
            }

            public virtual void OnError(Exception error) {
            }

            public virtual void OnCompleted() {
            }

            /// <summary>
            /// Only the disposing path does anything, and it only ends the Rx subscription; the
            /// native target is not touched.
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

        public partial class CustomNotificationObserver: 
            NotificationObserver,
            IObserver<CustomNotification>
        {
        	public unsafe CustomNotificationObserver(CallbackDelegates.xx pCallbackFct, CKursStudMatrixView* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }


            #region IObserver<CustomNotification> Members

            /// <summary>
            /// Both statics are written before CallBack so that Reaches and the callback see this
            /// notification; they keep it after the call returns, until the next notification in
            /// this registry overwrites them.
            /// </summary>
            public virtual void OnNext(CustomNotification notification) {
                s_currentCustomNotification = notification;
                s_currentSender = notification.Sender;
                CallBack();
            }

            #endregion
        };

        public partial class EntityNotificationObserver: 
            NotificationObserver,
            IObserver<EntityNotification>
        {
            public unsafe EntityNotificationObserver(CallbackDelegates.xx pCallbackFct, CKursStudMatrixView* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

            #region IObserver<EntityNotification> Members

            /// <summary>
            /// Leaves s_currentCustomNotification unchanged, so during an entity callback the
            /// custom getter may still return an earlier custom notification; the shared
            /// s_currentSender now belongs to this entity notification.
            /// </summary>
            public virtual void OnNext(EntityNotification notification) {
                s_currentEntityNotification = notification;
                s_currentSender = notification.Sender;
                CallBack();
            }

            #endregion
        };

        // register for a CustomNotification by its name
        public static unsafe void RegisterCallback(string customNotificationName, CKursStudMatrixView* pTarget, CallbackDelegates.xx pCallbackFct, int bNotifyMyself, System.Windows.Forms.Control observeOnControl)
        {
            // A new observer is created on every call; registering the same target and callback
            // twice gives two subscriptions and two invocations per matching notification.
            CustomNotificationObserver observer = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);

            // The stream is narrowed with WithName to the given custom notification name before
            // anything else is applied.
            IObservable<CustomNotification> source = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);

	        // With a control, ObserveOn delivers each notification on that control's UI thread;
	        // without one (the shorter overloads pass null), OnNext runs on whatever thread
	        // publishes the notification.
	        if (observeOnControl != null)
	        {
		        source = source.ObserveOn(observeOnControl);
	        }

	        Action<CustomNotification> action = new Action<CustomNotification>(observer.OnNext);
            // The subscription is kept on the observer so that disposing the observer later ends
            // it.
            observer.m_subscription = source.Subscribe(action);
            // The static list keeps the observer reachable and is what UnregisterAllCallbacks
            // searches by target pointer.
            s_notificationObservers.Add(observer);
        }
        public static unsafe void RegisterCallback(string customNotificationName, CKursStudMatrixView* pTarget, CallbackDelegates.xx pCallbackFct, int bNotifyMyself) {
            RegisterCallback(customNotificationName,pTarget,pCallbackFct,bNotifyMyself,null);
        }
        /// <summary>
        /// Shortest form: notify-myself flag 0 and no control, so there is no thread switch.
        /// </summary>
        public static unsafe void RegisterCallback(string customNotificationName, CKursStudMatrixView* pTarget, CallbackDelegates.xx pCallbackFct) {
            RegisterCallback(customNotificationName,pTarget,pCallbackFct,0,null);
        }

        // register for an EntityNotification by its target type
        public static unsafe void RegisterCallback(Type entityType, CKursStudMatrixView* pTarget, CallbackDelegates.xx pCallbackFct, int bNotifyMyself, System.Windows.Forms.Control observeOnControl)
        {
            EntityNotificationObserver observer = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);

            // Entity notifications are narrowed by the given entity type instead of a name; the
            // rest of the registration matches the custom-notification overload.
            IObservable<EntityNotification> source = NotificationCenter.Instance.EntityNotifications.WithType(entityType);

	        if (observeOnControl != null)
	        {
		        source = source.ObserveOn(observeOnControl);
	        }

	        Action<EntityNotification> action = new Action<EntityNotification>(observer.OnNext);
            observer.m_subscription = source.Subscribe(action);
            s_notificationObservers.Add(observer);
        }
        public static unsafe void RegisterCallback(Type entityType, CKursStudMatrixView* pTarget, CallbackDelegates.xx pCallbackFct, int bNotifyMyself) {
            RegisterCallback(entityType,pTarget,pCallbackFct,bNotifyMyself,null);
        }
        public static unsafe void RegisterCallback(Type entityType, CKursStudMatrixView* pTarget, CallbackDelegates.xx pCallbackFct) {
            RegisterCallback(entityType,pTarget,pCallbackFct,0,null);
        }

        public static unsafe void UnregisterAllCallbacks(CKursStudMatrixView* pTarget)
        {
            // Walks from the end so RemoveAt never shifts an entry not yet visited; for [A, B, A]
            // and target A, index 2 and then index 0 are removed, leaving [B].
            for (int i = s_notificationObservers.Count-1; i >= 0; i--)
            {
                NotificationObserver lo = s_notificationObservers[i];
                if (lo.m_pTarget == pTarget)
                {
                    s_notificationObservers.RemoveAt(i);
                    if(lo!=null) {
                        lo.Dispose();
                    }
                }
            }
        }

        public static EntityNotification GetCurrentEntityNotification()
        {
            return s_currentEntityNotification;
        }
        public static CustomNotification GetCurrentCustomNotification()
        {
            return s_currentCustomNotification;
        }
        /// <summary>
        /// Returns the native object only when the latest sender is a NativeObjectWrapper2; a null
        /// sender or any other sender type gives null.
        /// </summary>
        public static unsafe void* GetCurrentNativeSender()
        {
            if (s_currentSender!=null)
            {
                NativeObjectWrapper2 nativeSender = s_currentSender as NativeObjectWrapper2;
                if (nativeSender!=null)
                {
                    return nativeSender.NativeObject;
                }
            }
            return null;
        }

        // stores all the observer-subscription CLRobjects
        public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

        // this is the latest notification incoming via an observer-subscription
        public static EntityNotification s_currentEntityNotification = null;
        /// <summary>
        /// Both current-notification fields are written only by OnNext and never reset, so they are
        /// null until the first notification and afterwards hold the most recent one of that kind.
        /// </summary>
        public static CustomNotification s_currentCustomNotification = null;

        /// <summary>
        /// Shared by both observer kinds: it holds the sender of whichever notification arrived
        /// last, custom or entity.
        /// </summary>
        public static object s_currentSender = null;
    }

    internal partial class ChildFrameCallbackRegistry {
        
        public partial class NotificationObserver: 
            IDisposable{
        /// <summary>
        /// Works like the matrix-view registry, but for CChildFrameKursStud targets with the ys
        /// callback type. This registry has its own static list and current-notification fields, so
        /// the two registries never see each other's observers.
        /// </summary>
        public unsafe NotificationObserver(CallbackDelegates.ys pCallbackFct, CChildFrameKursStud* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
        protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

        
            public CallbackDelegates.ys m_pCallbackFct;
            public unsafe CChildFrameKursStud* m_pTarget;
            public int m_bNotifyMyself;

            public IDisposable m_subscription;

            private void DisposeSubscription() {
                IDisposable disposable = m_subscription;
                if (disposable != null) {
                    disposable.Dispose();
                }
            }

            public virtual void OnError(Exception error) {
            }

            public virtual void OnCompleted() {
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

        public partial class CustomNotificationObserver: 
            NotificationObserver,
            IObserver<CustomNotification>
        {
        	public unsafe CustomNotificationObserver(CallbackDelegates.ys pCallbackFct, CChildFrameKursStud* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }


            #region IObserver<CustomNotification> Members

            /// <summary>
            /// Stores the notification and sender in this registry's statics before CallBack, so
            /// the child-frame callback reads them through this class's getters.
            /// </summary>
            public virtual void OnNext(CustomNotification notification) {
                s_currentCustomNotification = notification;
                s_currentSender = notification.Sender;
                CallBack();
            }

            #endregion
        };

        public partial class EntityNotificationObserver: 
            NotificationObserver,
            IObserver<EntityNotification>
        {
            public unsafe EntityNotificationObserver(CallbackDelegates.ys pCallbackFct, CChildFrameKursStud* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

            #region IObserver<EntityNotification> Members

            /// <summary>
            /// Updates only the entity field and the shared sender; the custom field keeps its
            /// previous value.
            /// </summary>
            public virtual void OnNext(EntityNotification notification) {
                s_currentEntityNotification = notification;
                s_currentSender = notification.Sender;
                CallBack();
            }

            #endregion
        };

        // register for a CustomNotification by its name
        public static unsafe void RegisterCallback(string customNotificationName, CChildFrameKursStud* pTarget, CallbackDelegates.ys pCallbackFct, int bNotifyMyself, System.Windows.Forms.Control observeOnControl)
        {
            // Every registration builds a fresh observer; duplicates are not detected.
            CustomNotificationObserver observer = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);

            IObservable<CustomNotification> source = NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);

	        // ObserveOn moves delivery to the control's thread; passing null keeps the publisher's
	        // thread.
	        if (observeOnControl != null)
	        {
		        source = source.ObserveOn(observeOnControl);
	        }

	        Action<CustomNotification> action = new Action<CustomNotification>(observer.OnNext);
            observer.m_subscription = source.Subscribe(action);
            s_notificationObservers.Add(observer);
        }
        public static unsafe void RegisterCallback(string customNotificationName, CChildFrameKursStud* pTarget, CallbackDelegates.ys pCallbackFct, int bNotifyMyself) {
            RegisterCallback(customNotificationName,pTarget,pCallbackFct,bNotifyMyself,null);
        }
        public static unsafe void RegisterCallback(string customNotificationName, CChildFrameKursStud* pTarget, CallbackDelegates.ys pCallbackFct) {
            RegisterCallback(customNotificationName,pTarget,pCallbackFct,0,null);
        }

        // register for an EntityNotification by its target type
        public static unsafe void RegisterCallback(Type entityType, CChildFrameKursStud* pTarget, CallbackDelegates.ys pCallbackFct, int bNotifyMyself, System.Windows.Forms.Control observeOnControl)
        {
            EntityNotificationObserver observer = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);

            IObservable<EntityNotification> source = NotificationCenter.Instance.EntityNotifications.WithType(entityType);

	        if (observeOnControl != null)
	        {
		        source = source.ObserveOn(observeOnControl);
	        }

	        Action<EntityNotification> action = new Action<EntityNotification>(observer.OnNext);
            observer.m_subscription = source.Subscribe(action);
            s_notificationObservers.Add(observer);
        }
        public static unsafe void RegisterCallback(Type entityType, CChildFrameKursStud* pTarget, CallbackDelegates.ys pCallbackFct, int bNotifyMyself) {
            RegisterCallback(entityType,pTarget,pCallbackFct,bNotifyMyself,null);
        }
        public static unsafe void RegisterCallback(Type entityType, CChildFrameKursStud* pTarget, CallbackDelegates.ys pCallbackFct) {
            RegisterCallback(entityType,pTarget,pCallbackFct,0,null);
        }

        /// <summary>
        /// Removes every observer whose target pointer equals pTarget, in reverse order so indices
        /// still to be checked stay valid, and disposes each to end its subscription; observers of
        /// other targets stay.
        /// </summary>
        public static unsafe void UnregisterAllCallbacks(CChildFrameKursStud* pTarget)
        {
            for (int i = s_notificationObservers.Count-1; i >= 0; i--)
            {
                NotificationObserver lo = s_notificationObservers[i];
                if (lo.m_pTarget == pTarget)
                {
                    s_notificationObservers.RemoveAt(i);
                    if(lo!=null) {
                        lo.Dispose();
                    }
                }
            }
        }

        public static EntityNotification GetCurrentEntityNotification()
        {
            return s_currentEntityNotification;
        }
        public static CustomNotification GetCurrentCustomNotification()
        {
            return s_currentCustomNotification;
        }
        /// <summary>
        /// Yields a native pointer only for a NativeObjectWrapper2 sender, otherwise null.
        /// </summary>
        public static unsafe void* GetCurrentNativeSender()
        {
            if (s_currentSender!=null)
            {
                NativeObjectWrapper2 nativeSender = s_currentSender as NativeObjectWrapper2;
                if (nativeSender!=null)
                {
                    return nativeSender.NativeObject;
                }
            }
            return null;
        }

        // stores all the observer-subscription CLRobjects
        public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();

        // this is the latest notification incoming via an observer-subscription
        public static EntityNotification s_currentEntityNotification = null;
        public static CustomNotification s_currentCustomNotification = null;

        /// <summary>
        /// Overwritten by each OnNext of either observer kind in this registry.
        /// </summary>
        public static object s_currentSender = null;
    }
}
