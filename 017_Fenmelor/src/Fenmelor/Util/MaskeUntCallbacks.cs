/*
 * Links native CMaskeUnt objects to NotificationCenter through Rx subscriptions. Custom
 * notifications are filtered by WithName and entity notifications by WithType. Each registration
 * creates an observer that keeps the target pointer and callback, subscribes its OnNext, and joins
 * a static list. On delivery the observer records the notification and its sender in shared
 * statics, then invokes the callback if CallbackDelegates.Reaches allows it. Registrations remain
 * active until UnregisterAllCallbacks disposes them by target.
 */
namespace Fenmelor.Util
{
	using System;
	using System.Collections.Generic;
	
	using System.Reactive.Linq;
	
	using System.Windows.Forms;
	
	using Fenmelor.Notification;

internal partial class MaskeUntCallbacks
{
    #region Registration and unregistration
    /// <summary>
    /// Unlike the sibling classes, there is no overload without bNotifyMyself, so callers must
    /// always supply the flag. Only the marshalling control defaults to null here.
    /// </summary>
    public static unsafe void RegisterCallback(string customNotificationName, global::CMaskeUnt* pTarget, CallbackDelegates.MaskeUntCallback pCallbackFct, int bNotifyMyself)
    {
        RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
    }

    /// <summary>
    /// Every call creates a separate observer and list entry; nothing checks for an existing
    /// registration with the same name and target.
    /// </summary>
    public static unsafe void RegisterCallback(string customNotificationName, global::CMaskeUnt* pTarget, CallbackDelegates.MaskeUntCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
    {
        var observer = new CustomNotificationObserver(pCallbackFct,pTarget, bNotifyMyself);
        IObservable<CustomNotification> observable = NotificationCenter.Instance.CustomNotifications;
        observable = observable.WithName(customNotificationName);
        
        if (observeOnControl != null)
            observable = observable.ObserveOn(observeOnControl);
            
        // The subscription is assigned after Subscribe returns and is later released by the
        // observer's Dispose. Passing only OnNext means OnError and OnCompleted on the observer
        // are not invoked.
        observer.m_subscription = observable.Subscribe(observer.OnNext);
        s_notificationObservers.Add(observer);
    }
    
    public static unsafe void RegisterCallback(Type entityType, global::CMaskeUnt* pTarget, CallbackDelegates.MaskeUntCallback pCallbackFct, int bNotifyMyself)
    {
        RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
    }

    /// <summary>
    /// With a control, ObserveOn marshals each entity notification onto that control's thread
    /// before OnNext runs.
    /// </summary>
    public static unsafe void RegisterCallback(Type entityType, global::CMaskeUnt* pTarget, CallbackDelegates.MaskeUntCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
    {
        var observer = new EntityNotificationObserver(pCallbackFct,pTarget, bNotifyMyself);
        IObservable<EntityNotification> observable = NotificationCenter.Instance.EntityNotifications;
        observable = observable.WithType(entityType);

        if (observeOnControl != null)
            observable = observable.ObserveOn(observeOnControl);
            
        observer.m_subscription = observable.Subscribe(observer.OnNext);
        s_notificationObservers.Add(observer);
    }
    
    public static unsafe void UnregisterAllCallbacks(global::CMaskeUnt* pTarget)
    {
        // Iterating from the end lets RemoveAt run mid-loop without skipping the entry that would
        // otherwise slide into the current index.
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
    /// Reflects whichever notification, custom or entity, set s_currentSender most recently.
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
        public unsafe NotificationObserver(CallbackDelegates.MaskeUntCallback pCallbackFct, CMaskeUnt* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
        /// <summary>
        /// The callback receives only the target pointer; any details of the notification must be
        /// fetched through the static getters during the call.
        /// </summary>
        protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

        public CallbackDelegates.MaskeUntCallback m_pCallbackFct = null;
        public unsafe global::CMaskeUnt* m_pTarget = null;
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
    
    public partial class CustomNotificationObserver : NotificationObserver, IObserver<CustomNotification>
    {
        public unsafe CustomNotificationObserver(CallbackDelegates.MaskeUntCallback pCallbackFct, CMaskeUnt* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

        public virtual void OnNext(CustomNotification notification)
        {
            s_currentCustomNotification = notification;
            s_currentSender = notification.Sender;
            this.CallBack();
        }
    }

    public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
    {
        public unsafe EntityNotificationObserver(CallbackDelegates.MaskeUntCallback pCallbackFct, CMaskeUnt* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

        public virtual void OnNext(EntityNotification notification)
        {
            // Stored before CallBack so that Reaches and the callback both see this notification
            // rather than the previous one.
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
