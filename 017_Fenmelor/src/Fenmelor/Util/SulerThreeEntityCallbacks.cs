/*
 * Forwards entity notifications from NotificationCenter to native CKursSuler3 objects. Each
 * registration builds an observer for a target pointer and callback, then subscribes it to the
 * entity stream after WithType and an optional ObserveOn. The observer is also added to a static
 * list. Incoming notifications and their senders are saved in static fields before the callback
 * runs, so the callback can read them through the getters. UnregisterAllCallbacks disposes every
 * observer tied to a given target.
 */
namespace Fenmelor.Util
{
	using System;
	using System.Collections.Generic;
	
	using System.Reactive.Linq;
	
	using System.Windows.Forms;
	
	using Fenmelor.Notification;

internal partial class SulerThreeEntityCallbacks
{
    #region Registration and unregistration
    /// <summary>
    /// Registers with bNotifyMyself 0 and no marshalling control.
    /// </summary>
    public static unsafe void RegisterCallback(Type entityType, global::CKursSuler3* pTarget, CallbackDelegates.SulerThreeCallback pCallbackFct)
    {
        var callbackDelegate = pCallbackFct as CallbackDelegates.SulerThreeCallback;
        RegisterCallback(entityType, pTarget, callbackDelegate, 0, null);
    }
    
    public static unsafe void RegisterCallback(Type entityType, global::CKursSuler3* pTarget, CallbackDelegates.SulerThreeCallback pCallbackFct, int bNotifyMyself)
    {
        RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
    }

    /// <summary>
    /// Repeated calls for one target each add an observer, and a later unregistration removes them
    /// all at once.
    /// </summary>
    public static unsafe void RegisterCallback(Type entityType, global::CKursSuler3* pTarget, CallbackDelegates.SulerThreeCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
    {
        var observer = new EntityNotificationObserver(pCallbackFct,pTarget, bNotifyMyself);
        IObservable<EntityNotification> observable = NotificationCenter.Instance.EntityNotifications;
        observable = observable.WithType(entityType);

        if (observeOnControl != null)
            observable = observable.ObserveOn(observeOnControl);
            
        observer.m_subscription = observable.Subscribe(observer.OnNext);
        s_notificationObservers.Add(observer);
    }
    
    public static unsafe void UnregisterAllCallbacks(global::CKursSuler3* pTarget)
    {
        // Going from Count - 1 down to 0 means a RemoveAt never moves an entry that is still to be
        // examined.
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
    /// Yields null if no sender is stored or the sender is not a NativeObjectWrapper2; otherwise
    /// yields its NativeObject pointer.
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
        public unsafe NotificationObserver(CallbackDelegates.SulerThreeCallback pCallbackFct, CKursSuler3* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
        /// <summary>
        /// Depends on s_currentSender set by OnNext, and calls the callback only when Reaches
        /// approves it.
        /// </summary>
        protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

        public CallbackDelegates.SulerThreeCallback m_pCallbackFct = null;
        public unsafe global::CKursSuler3* m_pTarget = null;
        public int m_bNotifyMyself = 0;
        public IDisposable m_subscription = null;
        
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.OnDispose();
            }
        }
        
        /// <summary>
        /// Copies the handle to a local and checks for null, so disposing an observer whose
        /// subscription was never assigned does nothing.
        /// </summary>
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
        public unsafe EntityNotificationObserver(CallbackDelegates.SulerThreeCallback pCallbackFct, CKursSuler3* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

        public virtual void OnNext(EntityNotification notification)
        {
            // Assigned before CallBack so the filter and the callback observe this notification
            // and its sender.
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
