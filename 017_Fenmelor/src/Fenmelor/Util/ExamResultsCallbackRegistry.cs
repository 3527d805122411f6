/*
 * Connects native exam-results views to the NotificationCenter. Each registration builds an
 * observer for custom notifications of one name or entity notifications of one type, subscribes it
 * and keeps it in a static list. On delivery, the observer writes the notification and its sender
 * into static fields, then calls the native callback with its target when
 * CallbackDelegates.Reaches agrees. The callback can read those fields back through the GetCurrent
 * methods. UnregisterAllCallbacks disposes every subscription made for a given view and removes it
 * from the list.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows.Forms;
using Fenmelor.Notification;

namespace Fenmelor.Util
{
	internal partial class ExamResultsCallbackRegistry
	{
		//Liste der registrierten Notification-Observer:
		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
		
		//derzeit aktuelle Notifications:
		public static EntityNotification s_currentEntityNotification = null;
		/// <summary>
		/// Each incoming notification overwrites these fields and nothing resets them, so they keep
		/// the last values after the callback returns. Custom and entity notifications each have
		/// their own field, while the sender field serves both.
		/// </summary>
		public static CustomNotification s_currentCustomNotification = null;
		
		//derzeit aktueller Sender:
		public static object s_currentSender = null;
		
		/// <summary>
		/// Short form with bNotifyMyself 0 and no control, so delivery stays on the thread the
		/// NotificationCenter raises on.
		/// </summary>
		public static unsafe void RegisterCallback(string customNotificationName,
		    								CKlausurResultsView* pTarget, 
		    								CallbackDelegates.ExamResultsCallback pCallbackFct)
		{
			ExamResultsCallbackRegistry.RegisterCallback(customNotificationName,pTarget, pCallbackFct, 0, null);
		}
		
		public static unsafe void RegisterCallback(string customNotificationName,
		    								CKlausurResultsView* pTarget, 
		    								CallbackDelegates.ExamResultsCallback pCallbackFct, 
		    								int bNotifyMyself)
		{
			RegisterCallback(customNotificationName, pTarget,
		                         pCallbackFct, bNotifyMyself, null);
		}
		
		/// <summary>
		/// The observer gets its subscription before it is added to the list, so its Dispose can
		/// end it later. A non-null observeOnControl makes ObserveOn deliver on that control's UI
		/// thread instead.
		/// </summary>
		public static unsafe void RegisterCallback(string customNotificationName, 
		    								CKlausurResultsView* pTarget, 
		    								CallbackDelegates.ExamResultsCallback pCallbackFct, 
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
		    								CKlausurResultsView* pTarget, 
		    								CallbackDelegates.ExamResultsCallback pCallbackFct)
		{
			RegisterCallback(entityType, pTarget, pCallbackFct, 0, null);
		}
		
		public static unsafe void RegisterCallback(Type entityType, 
		    								CKlausurResultsView* pTarget, 
		    								CallbackDelegates.ExamResultsCallback pCallbackFct, 
		    								int bNotifyMyself)
		{
			RegisterCallback(entityType, pTarget,
		                         pCallbackFct, bNotifyMyself, null);
		}
		
		/// <summary>
		/// Mirrors the custom-name overload, using the entity stream filtered by the given type
		/// instead of a name.
		/// </summary>
		public static unsafe void RegisterCallback(Type entityType, 
		    								CKlausurResultsView* pTarget, 
		    								CallbackDelegates.ExamResultsCallback pCallbackFct, 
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
		/// Iterates backwards so RemoveAt never shifts an entry still to be checked. Every observer
		/// whose target pointer equals pTarget is removed and disposed, covering several
		/// registrations for one view; a target never registered changes nothing.
		/// </summary>
		public static unsafe void UnregisterAllCallbacks(CKlausurResultsView* pTarget)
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
		/// Gives the native pointer of the last sender when it is a NativeObjectWrapper2, and null
		/// otherwise, also before any notification has been received.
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
			public unsafe NotificationObserver(CallbackDelegates.ExamResultsCallback pCallbackFct, CKlausurResultsView* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
			/// <summary>
			/// CallBack uses the registry-wide sender field set by the OnNext just run, not a value
			/// kept per observer; the native callback is passed only the target pointer.
			/// </summary>
			protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

			public CallbackDelegates.ExamResultsCallback m_pCallbackFct;
			unsafe public CKlausurResultsView* m_pTarget;	
			public int m_bNotifyMyself;
			
			//derzeit aktives Subscription Object 
			//zur Aufhebung der Registrierung beim NotificationCenter
			public IDisposable m_subscription;
			
			private void ReleaseSubscription()
			{
				m_subscription?.Dispose();
			}

			/// <summary>
			/// Only OnNext is passed to Subscribe, so these empty handlers are not connected to the
			/// stream.
			/// </summary>
			public virtual  void OnError (Exception error)       
			{
			}

			public virtual  void OnCompleted ()
			{
			}

			/// <summary>
			/// Releases only the managed subscription; the native view pointer and callback are
			/// untouched.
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
			public unsafe CustomNotificationObserver(CallbackDelegates.ExamResultsCallback pCallbackFct, CKlausurResultsView* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			//-------------------
			//IObserverMember:
			public virtual  void OnNext (CustomNotification notification)       
			{  
				// Set before CallBack so that both Reaches and the native callback work on this
				// notification and its sender.
				ExamResultsCallbackRegistry.s_currentCustomNotification = notification;
				ExamResultsCallbackRegistry.s_currentSender = notification.Sender;
				
				CallBack();
			}
		}

		public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
		{
			public unsafe EntityNotificationObserver(CallbackDelegates.ExamResultsCallback pCallbackFct, CKlausurResultsView* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

			//-------------------
			//IObserverMember:
			public virtual  void OnNext (EntityNotification notification)       
			{  
				// Stored ahead of CallBack for the same reason; an entity notification leaves the
				// custom-notification field at whatever it held before.
				ExamResultsCallbackRegistry.s_currentEntityNotification = notification;
				ExamResultsCallbackRegistry.s_currentSender = notification.Sender;
				
				CallBack();
			}
		}
	}
}
