/*
 * Connects native CKSWForm objects to the managed NotificationCenter. Each registration wraps a
 * target pointer and its callback in an observer, which subscribes to the entity notification
 * stream narrowed by WithType. On each notification the observer writes the notification and its
 * sender into static fields, then calls the callback, which can read them back through the
 * getters. Observers stay in a static list until UnregisterAllCallbacks disposes those for a given
 * target.
 */
namespace Fenmelor.Util
{
	using System;
	using System.Collections.Generic;
	
	using System.Reactive.Linq;
	
	using System.Windows.Forms;
	
	using Fenmelor.Notification;

internal partial class FormEntityCallbacks
{
    #region Registration and unregistration
    public static unsafe void RegisterCallback(Type entityType, global::CKSWForm* pTarget, CallbackDelegates.FormCallback pCallbackFct)
    {
        var callbackDelegate = pCallbackFct as CallbackDelegates.FormCallback;
        RegisterCallback(entityType, pTarget, callbackDelegate, 0, null);
    }
    
    public static unsafe void RegisterCallback(Type entityType, global::CKSWForm* pTarget, CallbackDelegates.FormCallback pCallbackFct, int bNotifyMyself)
    {
        RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
    }

    /// <summary>
    /// Each call adds a new observer, so registering the same target and callback twice runs the
    /// callback twice per notification. When observeOnControl is given, ObserveOn posts each
    /// notification to that control's UI thread.
    /// </summary>
    public static unsafe void RegisterCallback(Type entityType, global::CKSWForm* pTarget, CallbackDelegates.FormCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
    {
        var observer = new EntityNotificationObserver(pCallbackFct,pTarget, bNotifyMyself);
        IObservable<EntityNotification> observable = NotificationCenter.Instance.EntityNotifications;
        observable = observable.WithType(entityType);

        if (observeOnControl != null)
            observable = observable.ObserveOn(observeOnControl);
            
        observer.m_subscription = observable.Subscribe(observer.OnNext);
        s_notificationObservers.Add(observer);
    }
    
    public static unsafe void UnregisterAllCallbacks(global::CKSWForm* pTarget)
    {
        // Walks backwards so RemoveAt never shifts an unvisited entry. For [A(t1), B(t2), C(t1)]
        // and t1: index 2 removes C, index 1 keeps B, index 0 removes A, leaving [B].
        for (int i = s_notificationObservers.Count - 1; i >= 0; i--)
        {
            NotificationObserver observer = s_notificationObservers[i];
            if (observer.m_pTarget == pTarget)
            {
                s_notificationObservers.RemoveAt(i);
                ((IDisposable)observer).Dispose();
            }
        }
    }
    #endregion
    
    public static EntityNotification GetCurrentEntityNotification()
    {
        return s_currentEntityNotification;
    }


    /// <summary>
    /// Yields null before any notification has arrived, or when the last sender is not a
    /// NativeObjectWrapper2.
    /// </summary>
    public static unsafe void* GetCurrentNativeSender()
    {
        if (s_currentSender != null)
        {
            NativeObjectWrapper2 native = s_currentSender as NativeObjectWrapper2;
            if (native != null)
                return native.NativeObject;
        }
        return null;
    }
    
    public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
    
    public class NotificationObserver : IDisposable
    {
        public unsafe NotificationObserver(CallbackDelegates.FormCallback pCallbackFct, CKSWForm* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
        /// <summary>
        /// Reads s_currentSender, so it relies on OnNext having stored the sender first. The
        /// callback runs only when CallbackDelegates.Reaches approves it for this target and flag.
        /// </summary>
        protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

        public CallbackDelegates.FormCallback m_pCallbackFct = null;
        public unsafe global::CKSWForm* m_pTarget = null;
        public int m_bNotifyMyself = 0;
        public IDisposable m_subscription = null;
        
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.OnDispose();
            }
        }
        
        private void OnDispose()
        {
            IDisposable subscription = this.m_subscription;
            if (subscription != null)
            {
                subscription.Dispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        public virtual void OnError(Exception error)
        {
        }
      
        public virtual void OnCompleted()
        {
        }
    }
    
    public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
    {
        public unsafe EntityNotificationObserver(CallbackDelegates.FormCallback pCallbackFct, CKSWForm* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

        public virtual void OnNext(EntityNotification notification)
        {
            // These statics are shared by all observers of this class and keep the latest
            // notification after the callback returns.
            s_currentEntityNotification = notification;
            s_currentSender = notification.Sender;
            this.CallBack();
        }
    }

    public static EntityNotification s_currentEntityNotification = null;
    public static CustomNotification s_currentCustomNotification = null;
    public static object s_currentSender = null;
}
}
