/*
 * Lets native targets attach callbacks to named custom notifications from the shared
 * NotificationCenter stream, and detaches them again per target. Each registration builds an
 * observer holding the callback, the target and the notify-myself flag. It filters the stream by
 * name, can move delivery onto a control's thread, subscribes, and keeps the subscription on the
 * observer inside a static list. On delivery the observer stores the notification and its sender
 * in static fields, then runs the callback only if CallbackDelegates.Reaches approves for that
 * target and flag. Callbacks read those statics back through the getters, and
 * UnregisterAllCallbacks disposes every observer of a target.
 */
using System;
using System.Collections.Generic;

using Fenmelor.MFC.Ribbon.Buttons;
using Fenmelor.Notification;

using System.Reactive.Linq;
using System.Reactive;
using System.Windows.Forms;

namespace Fenmelor.Util {
  internal partial class CustomNotificationRegistry {
    /// <summary>
    /// Shortest overload: it passes a notify-myself flag of 0 and no control, so delivery stays on
    /// whatever thread publishes the notification.
    /// </summary>
    public static unsafe void RegisterCallback(String customNotificationName, CCoverCalendar* pTarget, CallbackDelegates.CustomNotificationCallback pCallbackFct) {
      CallbackDelegates.CustomNotificationCallback callbackFct = pCallbackFct;
      RegisterCallback(customNotificationName, pTarget, callbackFct, 0, null);
    }

    public static unsafe void RegisterCallback(String customNotificationName, CCoverCalendar* pTarget, CallbackDelegates.CustomNotificationCallback pCallbackFct, int bNotifyMyself) {
      RegisterCallback(customNotificationName, pTarget, pCallbackFct, bNotifyMyself, null);
    }

    public static unsafe void RegisterCallback(String customNotificationName, CCoverCalendar* pTarget, CallbackDelegates.CustomNotificationCallback pCallbackFct, int bNotifyMyself, Control observeOnControl) {
      CustomNotificationObserver observer = new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);

      IObservable<CustomNotification> obs = NotificationCenter.Instance.CustomNotifications;
      obs= NotificationObservableExtensions.WithName(obs, customNotificationName);

      // With a control, ObserveOn hands each notification to that control's UI thread before
      // OnNext runs; without one, no marshalling happens.
      if (observeOnControl!=null) {
        obs= obs.ObserveOn(observeOnControl);
      }

      var subscription = obs.Subscribe(observer.OnNext);

      // Dispose can stop delivery only because the subscription is kept on the observer; removing
      // the observer from the list alone would not end the subscription.
      observer.m_subscription= subscription;
      s_notificationObservers.Add(observer);
    }

    public static unsafe void UnregisterAllCallbacks(CCoverCalendar* pTarget) {
      // Walks from the end so RemoveAt never shifts an entry not yet visited. For example, with
      // three observers where entries 0 and 2 match, index 2 is removed first, then index 0. An
      // empty list gives -1 and the loop is skipped.
      int iNotificationObeserver = s_notificationObservers.Count- 1;
      if (iNotificationObeserver>= 0) {
        do  {
          NotificationObserver observer = s_notificationObservers[iNotificationObeserver];
          if (observer.m_pTarget== pTarget ) {
            s_notificationObservers.RemoveAt(iNotificationObeserver);
            if (observer!=null) {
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
    /// <summary>
    /// OnNext sets these just before the callback and they are not reset here, so outside a
    /// callback they hold the last delivery.
    /// </summary>
    public static CustomNotification s_currentCustomNotification= null;
    public static object s_currentSender= null;



    public static CustomNotification GetCurrentCustomNotification() {
      return s_currentCustomNotification;
    }

    /// <summary>
    /// Returns the native pointer only when the current sender is a NativeObjectWrapper2; no
    /// sender, or a sender of any other type, yields null.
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
      public unsafe NotificationObserver(CallbackDelegates.CustomNotificationCallback pCallbackFct, CCoverCalendar* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
      /// <summary>
      /// The callback receives the stored target pointer, and only when Reaches accepts the current
      /// sender for this target and flag.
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

      public CallbackDelegates.CustomNotificationCallback m_pCallbackFct;
      public unsafe CCoverCalendar* m_pTarget;
      public int m_bNotifyMyself;
      public IDisposable m_subscription;
    }

    public partial class CustomNotificationObserver : NotificationObserver, IObserver<CustomNotification> {
      public unsafe CustomNotificationObserver(CallbackDelegates.CustomNotificationCallback pCallbackFct, CCoverCalendar* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

      public virtual void OnNext(CustomNotification notification) {
        // The statics are written before CallBack because Reaches and the callback read the sender
        // and the notification from them.
        s_currentCustomNotification= notification;
        s_currentSender= notification.Sender;

        this.CallBack();
      }
    }
  }
}
