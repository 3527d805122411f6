/*
 * Lets native class-level entries attach callbacks to custom notifications by name or to entity
 * notifications by entity type, both from NotificationCenter, and detaches them per entry. Every
 * registration builds an observer with the callback, the target and the notify-myself flag. It
 * filters the matching stream, can move delivery onto a control's thread, subscribes, and keeps
 * the subscription on the observer in one shared static list. Delivery stores the notification in
 * the static for its kind and the sender in a sender field shared by both kinds. It then runs the
 * callback only when CallbackDelegates.Reaches approves. UnregisterAllCallbacks disposes all
 * observers of an entry.
 */
using System;
using System.Collections.Generic;
using Fenmelor.MFC.Ribbon.Buttons;
using Fenmelor.Notification;
using System.Reactive.Linq;
using System.Reactive;
using System.Windows.Forms;

namespace Fenmelor.Util {
  internal partial class NotificationCallbackRegistry {
    /// <summary>
    /// Shortest name-based overload: the notify-myself flag is 0 and no control is given, so
    /// callbacks run on the publishing thread.
    /// </summary>
    public static unsafe void RegisterCallback(String customNotificationName, CClassLevelEntry* pTarget, CallbackDelegates.EntityNotificationCallback pCallbackFct) {
      CallbackDelegates.EntityNotificationCallback callbackFct = pCallbackFct;
      RegisterCallback(customNotificationName, pTarget, callbackFct, 0, null);
    }

    /// <summary>
    /// bNotifyMyself is passed on; no UI control is used.
    /// </summary>
    public static unsafe void RegisterCallback(String customNotificationName, CClassLevelEntry* pTarget, CallbackDelegates.EntityNotificationCallback pCallbackFct, int bNotifyMyself) {
      RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
    }

    public static unsafe void RegisterCallback(String customNotificationName, CClassLevelEntry* pTarget, CallbackDelegates.EntityNotificationCallback pCallbackFct, int bNotifyMyself, Control observeOnControl) {
      CustomNotificationObserver observer = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);

      IObservable<CustomNotification> obs = NotificationCenter.Instance.CustomNotifications;
      obs= NotificationObservableExtensions.WithName(obs, customNotificationName);

      // A control makes ObserveOn deliver each notification on that control's UI thread; otherwise
      // no marshalling happens.
      if (observeOnControl!=null) {
        obs= obs.ObserveOn(observeOnControl);
      }

      // Only OnNext is handed to Subscribe; the observer's OnError and OnCompleted methods are not
      // connected by this call.
      var subscription = obs.Subscribe(observer.OnNext);

      observer.m_subscription= subscription;
      s_notificationObservers.Add(observer);
    }

    /// <summary>
    /// Same pattern as the name-based overloads, but on the entity stream filtered by entity type;
    /// both use the EntityNotificationCallback delegate type.
    /// </summary>
    public static unsafe void RegisterCallback(Type entityType, CClassLevelEntry* pTarget, CallbackDelegates.EntityNotificationCallback pCallbackFct) {
      CallbackDelegates.EntityNotificationCallback callbackFct = pCallbackFct;
      RegisterCallback(entityType, pTarget, callbackFct, 0, null);
    }

    /// <summary>
    /// bNotifyMyself is passed on here too; no UI control is used.
    /// </summary>
    public static unsafe void RegisterCallback(Type entityType, CClassLevelEntry* pTarget, CallbackDelegates.EntityNotificationCallback pCallbackFct, int bNotifyMyself) {
      RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
    }

    public static unsafe void RegisterCallback(Type entityType, CClassLevelEntry* pTarget, CallbackDelegates.EntityNotificationCallback pCallbackFct, int bNotifyMyself, Control observeOnControl) {
      EntityNotificationObserver observer = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);

      IObservable<EntityNotification> obs = NotificationCenter.Instance.EntityNotifications;
      obs= NotificationObservableExtensions.WithType(obs, entityType);

      if (observeOnControl!=null) {
        obs= obs.ObserveOn(observeOnControl);
      }

      var subscription = obs.Subscribe(observer.OnNext);

      // Storing the subscription lets Dispose end delivery; dropping the observer from the list
      // alone would not stop it.
      observer.m_subscription= subscription;
      s_notificationObservers.Add(observer);
    }

    public static unsafe void UnregisterAllCallbacks(CClassLevelEntry* pTarget) {
      // Iterates backwards so RemoveAt does not shift unvisited entries. With four observers where
      // entries 1 and 3 match, index 3 goes first, then index 1. An empty list starts at -1 and
      // skips the loop.
      int iNotificationObeserver = s_notificationObservers.Count- 1;
      if (iNotificationObeserver>= 0) {
        do  {
          NotificationObserver observer = s_notificationObservers[iNotificationObeserver];
          if (observer.m_pTarget== pTarget ) {
            s_notificationObservers.RemoveAt(iNotificationObeserver);
            if (observer != null) {
              observer.Dispose();
            }
          }
          iNotificationObeserver--;
        }
        while (iNotificationObeserver>= 0);
      }
    }

    public static List<NotificationObserver> s_notificationObservers= new List<NotificationObserver>();

    public static EntityNotification s_currentEntityNotification= null;
    public static CustomNotification s_currentCustomNotification= null;
    /// <summary>
    /// One sender field serves both kinds, so it holds the sender of whichever notification, entity
    /// or custom, was delivered last.
    /// </summary>
    public static object s_currentSender= null;

    public static EntityNotification GetCurrentEntityNotification() {
      return s_currentEntityNotification;
    }

    public static CustomNotification GetCurrentCustomNotification() {
      return s_currentCustomNotification;
    }

    /// <summary>
    /// Returns a pointer only when the current sender is a NativeObjectWrapper2; a missing sender
    /// or any other type gives null.
    /// </summary>
    public static unsafe void* GetCurrentNativeSender() {
      if (s_currentSender!= null) {
        NativeObjectWrapper2 nativeWrapper= s_currentSender as NativeObjectWrapper2;
        if (nativeWrapper!= null) {
          return nativeWrapper.NativeObject;
        }
      }
      return null;
    }

    public class NotificationObserver  : IDisposable {
      public unsafe NotificationObserver(CallbackDelegates.EntityNotificationCallback pCallbackFct, CClassLevelEntry* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
      /// <summary>
      /// Reaches decides from the current sender, the target and the flag whether this entry hears
      /// the notification; only then is the callback invoked with the target pointer.
      /// </summary>
      protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

      public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool disposing) {
        if (disposing) {
          DisposeSubscription();
        }
      }

      private void DisposeSubscription() {
        m_subscription?.Dispose();
      }

      public virtual void OnError(Exception error) {}
      public virtual void OnCompleted() {}

      public CallbackDelegates.EntityNotificationCallback m_pCallbackFct;
      public unsafe CClassLevelEntry* m_pTarget;
      public int m_bNotifyMyself;
      public IDisposable m_subscription;
    }

    public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification> {
      public unsafe EntityNotificationObserver(CallbackDelegates.EntityNotificationCallback pCallbackFct, CClassLevelEntry* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

      public virtual void OnNext(EntityNotification notification) {
        // The statics are written before CallBack because Reaches and the callback read the sender
        // and the notification from them.
        s_currentEntityNotification= notification;
        s_currentSender= notification.Sender;

        this.CallBack();
      }
    }

    public partial class CustomNotificationObserver : NotificationObserver, IObserver<CustomNotification> {
      public unsafe CustomNotificationObserver(CallbackDelegates.EntityNotificationCallback pCallbackFct, CClassLevelEntry* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

      public virtual void OnNext(CustomNotification notification) {
        s_currentCustomNotification= notification;
        s_currentSender= notification.Sender;

        this.CallBack();
      }
    }
  }
}
