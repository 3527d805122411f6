/*
 * Connects native exam-planning frames to the NotificationCenter. Each registration subscribes an
 * observer either to custom notifications of one name or to entity notifications of one type, and
 * keeps that observer in a static list. When a notification arrives, the observer stores it and
 * its sender in static fields, then calls the native callback with its target pointer if
 * CallbackDelegates.Reaches allows it. During the callback the stored notification and sender can
 * be read back through the GetCurrent methods. UnregisterAllCallbacks disposes a target's
 * subscriptions and drops them from the list.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows.Forms;
using Fenmelor.Notification;

namespace Fenmelor.Util
{
	internal partial class ExamPlanningCallbackRegistry
	{
		//Liste der registrierten Notification-Observer:
		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
		
		//derzeit aktuelle Notifications:
		public static EntityNotification s_currentEntityNotification = null;
		/// <summary>
		/// The current fields are overwritten by each incoming notification and never cleared, so
		/// after a callback they still hold the last values. Entity and custom notifications are
		/// kept in separate fields, but the sender field is shared by both kinds.
		/// </summary>
		public static CustomNotification s_currentCustomNotification = null;
		
		//derzeit aktueller Sender:
		public static object s_currentSender = null;
		
		
		/// <summary>
		/// Short form: bNotifyMyself is 0 and no control is given, so notifications are delivered
		/// on whatever thread the NotificationCenter raises them.
		/// </summary>
		public static unsafe void RegisterCallback(string customNotificationName,
		    								CChildFrameKlausurPlanung*  pTarget, 
		    								CallbackDelegates.ExamPlanningCallback pCallbackFct)
		{
			ExamPlanningCallbackRegistry.RegisterCallback(customNotificationName, pTarget, pCallbackFct, 0, null);
		}
		
		public static unsafe void RegisterCallback(string customNotificationName,
		    								CChildFrameKlausurPlanung*  pTarget, 
		    								CallbackDelegates.ExamPlanningCallback pCallbackFct, 
		    								int bNotifyMyself)
		{
			RegisterCallback(customNotificationName, pTarget,
		                         pCallbackFct, bNotifyMyself, null);
		}
		
		/// <summary>
		/// The subscription is stored in the observer before the observer joins the list, so
		/// disposing the observer later also ends the subscription. With observeOnControl set,
		/// ObserveOn moves delivery onto that control's UI thread.
		/// </summary>
		public static unsafe void RegisterCallback(string customNotificationName,
		    								CChildFrameKlausurPlanung*  pTarget, 
		    								CallbackDelegates.ExamPlanningCallback pCallbackFct, 
		    								int bNotifyMyself,
		    								System.Windows.Forms.Control observeOnControl)
		{
			CustomNotificationObserver observer = 
				new CustomNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			
			IObservable<CustomNotification> events = 
				NotificationCenter.Instance.CustomNotifications.WithName(customNotificationName);
			
			if(observeOnControl != null)
			{
				events = events.ObserveOn(observeOnControl);
			}
			observer.m_subscription = events.Subscribe(observer.OnNext);
			
			s_notificationObservers.Add(observer);
		}
		public static unsafe void RegisterCallback(Type entityType, 
		    								CChildFrameKlausurPlanung*  pTarget, 
		    								CallbackDelegates.ExamPlanningCallback pCallbackFct)
		{
			ExamPlanningCallbackRegistry.RegisterCallback(entityType, pTarget, pCallbackFct, 0, null);
		}
		
		public static unsafe void RegisterCallback(Type entityType, 
		    								CChildFrameKlausurPlanung*  pTarget, 
		    								CallbackDelegates.ExamPlanningCallback pCallbackFct, 
		    								int bNotifyMyself)
		{
			RegisterCallback(entityType, pTarget,
		                         pCallbackFct, bNotifyMyself, null);
		}
		
		/// <summary>
		/// Same flow as the custom-name overload, but the stream is the entity notifications
		/// filtered by the given type.
		/// </summary>
		public static unsafe void RegisterCallback(Type entityType,
		    								CChildFrameKlausurPlanung*  pTarget, 
		    								CallbackDelegates.ExamPlanningCallback pCallbackFct, 
		    								int bNotifyMyself,
		    								System.Windows.Forms.Control observeOnControl)
		{
			EntityNotificationObserver observer = 
				new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
			
			IObservable<EntityNotification> events = 
				NotificationCenter.Instance.EntityNotifications.WithType(entityType);
			
			if(observeOnControl != null)
			{
				events = events.ObserveOn(observeOnControl);
			}
			observer.m_subscription = events.Subscribe(observer.OnNext);
			
			s_notificationObservers.Add(observer);
		}
		
		
		/// <summary>
		/// Walks the list from the end so that RemoveAt does not shift entries not yet visited.
		/// Every observer whose target pointer equals pTarget is removed and disposed, so several
		/// registrations for one frame go at once; an unknown target leaves the list unchanged.
		/// </summary>
		public static unsafe void UnregisterAllCallbacks(CChildFrameKlausurPlanung*  pTarget)
		{
			if(s_notificationObservers.Count > 0)
			{
				for(int ii = s_notificationObservers.Count-1; ii >= 0; ii--)
				{
					NotificationObserver obs = s_notificationObservers[ii];
					if(obs.m_pTarget == pTarget)
					{	
						s_notificationObservers.RemoveAt(ii);
						obs?.Dispose();	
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
		/// Returns the native pointer of the last sender if it is a NativeObjectWrapper2, otherwise
		/// null, which includes the case where no notification has arrived yet.
		/// </summary>
		public static unsafe void* GetCurrentNativeSender()
		{
			if(s_currentSender != null)
			{
				NativeObjectWrapper2 nativeComposite = s_currentSender as NativeObjectWrapper2;
				if(nativeComposite != null)
				{
					return nativeComposite.NativeObject;
				}
			}
			
			return null;
		}

		//========================================================
		//Observer-Implementierung:
		public partial class NotificationObserver: IDisposable
		{
			public unsafe NotificationObserver(CallbackDelegates.ExamPlanningCallback pCallbackFct, CChildFrameKlausurPlanung* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// CallBack reads the registry-wide sender, not a per-observer copy, so it relies on
			/// OnNext having just set it; the callback receives only the target pointer.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public CallbackDelegates.ExamPlanningCallback m_pCallbackFct;
			unsafe public CChildFrameKlausurPlanung* m_pTarget;	
			public int m_bNotifyMyself;
			
			//derzeit aktives Subscription Object 
			//zur Aufhebung der Registrierung beim NotificationCenter
			public IDisposable m_subscription;
			
			private void ReleaseSubscription()
			{
				m_subscription?.Dispose();
			}

			/// <summary>
			/// Subscribe is given only OnNext, so these two empty handlers are not attached to the
			/// subscription.
			/// </summary>
			public virtual  void OnError (Exception error)       
			{
			}

			public virtual  void OnCompleted ()
			{
			}

			/// <summary>
			/// Only the managed subscription is released; the native target pointer and the
			/// callback are left as they are.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
				if (disposing)
					ReleaseSubscription();
			}
			
			public void Dispose()      
			{
				Dispose(true);     
				GC.SuppressFinalize(this);     
			}
		}

		public partial class CustomNotificationObserver : NotificationObserver, IObserver<CustomNotification>
		{
			public unsafe CustomNotificationObserver(CallbackDelegates.ExamPlanningCallback pCallbackFct, CChildFrameKlausurPlanung* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			//-------------------
			//IObserverMember:
			public virtual  void OnNext (CustomNotification notification)       
			{  
				// Both fields are set before CallBack so that Reaches and the native callback see
				// this notification and its sender.
				ExamPlanningCallbackRegistry.s_currentCustomNotification = notification;
				ExamPlanningCallbackRegistry.s_currentSender = notification.Sender;
				
				CallBack();
			}
		}

		public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
		{
			public unsafe EntityNotificationObserver(CallbackDelegates.ExamPlanningCallback pCallbackFct, CChildFrameKlausurPlanung* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			//-------------------
			//IObserverMember:
			public virtual  void OnNext (EntityNotification notification)       
			{  
				ExamPlanningCallbackRegistry.s_currentEntityNotification = notification;
				ExamPlanningCallbackRegistry.s_currentSender = notification.Sender;
				
				CallBack();
			}
		}
	}
}
