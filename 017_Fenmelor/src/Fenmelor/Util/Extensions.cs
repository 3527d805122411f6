/*
 * Connects native child-frame targets to the managed notification stream and wraps native elements
 * for managed use. RegisterCallback builds an observer holding a native callback and a target
 * pointer, filters NotificationCenter's custom or entity notifications by name or type, optionally
 * marshals them onto a control's thread, subscribes, and records the observer in a shared static
 * list. UnregisterAllCallbacks later disposes every observer for a target. When a notification
 * arrives, the observer stores it and its sender in static fields before invoking the callback, so
 * the callback can read them back through GetCurrentEntityNotification or GetCurrentNativeSender.
 * NativeObjectWrapper owns or borrows a CElement pointer and checks its data source before it is
 * used.
 */
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.MFC.Services;
using Fenmelor.Model.Administration;
using Fenmelor.Notification;
using System;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace Fenmelor.Util
{
	internal partial class CallbackRegistry {
		/// <summary>
		/// Keeps every observer created by RegisterCallback, so its subscription stays reachable
		/// until UnregisterAllCallbacks disposes it for the matching target.
		/// </summary>
		public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
		/// <summary>
		/// These hold the last notification delivered. They are set just before the native callback
		/// runs and are not cleared afterwards, so later reads see the previous notification.
		/// </summary>
		public static Fenmelor.Notification.EntityNotification s_currentEntityNotification = (Fenmelor.Notification.EntityNotification)null;
		public static Fenmelor.Notification.CustomNotification s_currentCustomNotification = (Fenmelor.Notification.CustomNotification)null;
		/// <summary>
		/// Shared by both notification kinds, so it reflects whichever kind arrived last.
		/// </summary>
		public static object s_currentSender = null;
		/// <summary>
		/// Shorthand overload with bNotifyMyself 0 and no control, so the callback runs on whatever
		/// thread publishes the notification.
		/// </summary>
		public static unsafe void RegisterCallback (string customNotificationName, global::CChildFrameSkw *pTarget, CallbackDelegates.NativeCallback pCallbackFct)
{
  RegisterCallback (customNotificationName, pTarget, pCallbackFct, 0, (Control)null);
}
public static unsafe void RegisterCallback (string customNotificationName, global::CChildFrameSkw *pTarget, CallbackDelegates.NativeCallback pCallbackFct, int bNotifyMyself)
{
  RegisterCallback (customNotificationName, pTarget, pCallbackFct, bNotifyMyself, (Control)null);
}
/// <summary>
/// The name filter is applied before ObserveOn, so only matching notifications are marshalled. The
/// subscription is stored on the observer before the observer joins the list, so a later Dispose
/// can end it.
/// </summary>
public static unsafe void RegisterCallback (string customNotificationName, global::CChildFrameSkw *pTarget, CallbackDelegates.NativeCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
{
  CustomNotificationObserver observer;
  IObservable<CustomNotification> eventSource;
  observer = new CustomNotificationObserver (pCallbackFct, pTarget, bNotifyMyself);
  eventSource = NotificationCenter.Instance.CustomNotifications;
  eventSource = global::Fenmelor.Notification.NotificationObservableExtensions.WithName (eventSource, customNotificationName);
  if ((observeOnControl != null)) {
      // Delivers each notification through the control's message loop, so the callback runs on
      // that control's thread.
      eventSource = global::System.Reactive.Linq.ControlObservable.ObserveOn<Fenmelor.Notification.CustomNotification> (eventSource, observeOnControl);
  }
  observer.m_subscription = global::System.ObservableExtensions.Subscribe<CustomNotification> (eventSource, new Action<CustomNotification>(observer.OnNext));
  s_notificationObservers.Add ((NotificationObserver)(observer));
}
/// <summary>
/// The entity overloads mirror the custom ones but filter with WithType on the entity type instead
/// of a notification name.
/// </summary>
public static unsafe void RegisterCallback (Type entityType, global::CChildFrameSkw *pTarget, CallbackDelegates.NativeCallback pCallbackFct)
{
  RegisterCallback (entityType, pTarget, pCallbackFct, 0, (Control)null);
}
public static unsafe void RegisterCallback (Type entityType, global::CChildFrameSkw *pTarget, CallbackDelegates.NativeCallback pCallbackFct, int bNotifyMyself)
{
  RegisterCallback (entityType, pTarget, pCallbackFct, bNotifyMyself, (Control)null);
}
public static unsafe void RegisterCallback (Type entityType, global::CChildFrameSkw *pTarget, CallbackDelegates.NativeCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
{
  EntityNotificationObserver observer;
  IObservable<EntityNotification> eventSource;
  observer = new EntityNotificationObserver (pCallbackFct, pTarget, bNotifyMyself);
  eventSource = NotificationCenter.Instance.EntityNotifications;
  eventSource = global::Fenmelor.Notification.NotificationObservableExtensions.WithType (eventSource, entityType);
  if ((observeOnControl != null)) {
      eventSource = global::System.Reactive.Linq.ControlObservable.ObserveOn<Fenmelor.Notification.EntityNotification> (eventSource, observeOnControl);
  }
  observer.m_subscription = global::System.ObservableExtensions.Subscribe<EntityNotification> (eventSource, new Action<EntityNotification>(observer.OnNext));
  s_notificationObservers.Add ((NotificationObserver)(observer));
}
/// <summary>
/// Removes and disposes every observer registered for pTarget, ending its subscription so its
/// callback stops firing.
/// </summary>
public static unsafe void UnregisterAllCallbacks (global::CChildFrameSkw *pTarget)
{
  int i;
  // Walks backwards so that RemoveAt never shifts an index still to be visited. For example, with
  // 3 entries where index 1 matches, i goes 2, 1 (removed), 0. An empty list gives -1 and skips
  // the loop.
  i = ((s_notificationObservers).Count - 1);
  if ((i >= 0)) {
      do  {
          NotificationObserver eventObserver;
          eventObserver = (s_notificationObservers)[i];
          if ((eventObserver.m_pTarget == pTarget)) {
              (s_notificationObservers).RemoveAt (i);
              if ((eventObserver != (NotificationObserver)(null))) {
                  ((IDisposable)(eventObserver)).Dispose ();
              }
          }
          i = (i - 1);
      } while ((i >= 0));
  }
}
		/// <summary>
		/// Returns null until the first entity notification has been delivered. After that it
		/// returns the latest one, even outside a callback.
		/// </summary>
		public static Fenmelor.Notification.EntityNotification GetCurrentEntityNotification()
		{
return s_currentEntityNotification;
		}
		/// <summary>
		/// Yields the native object only when the last sender is a NativeObjectWrapper2; any other
		/// sender, or none, gives null.
		/// </summary>
		public static unsafe void *GetCurrentNativeSender()
		{
if ((s_currentSender != null)) {
  NativeObjectWrapper2 sender;
  sender = s_currentSender as NativeObjectWrapper2;
  if ((sender != (NativeObjectWrapper2)(null))) {
      return sender.NativeObject;
  }
}
return null;
		}
		public partial class NotificationObserver : IDisposable
		{
/// <summary>
/// Base for both observer kinds. It holds the callback, its target and bNotifyMyself, plus the
/// subscription to end on disposal.
/// </summary>
public unsafe NotificationObserver(CallbackDelegates.NativeCallback pCallbackFct, global::CChildFrameSkw *pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
/// <summary>
/// CallbackDelegates.Reaches weighs the current sender against the target and bNotifyMyself; when
/// it returns false, the notification is ignored for this target.
/// </summary>
protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }
public CallbackDelegates.NativeCallback m_pCallbackFct;
unsafe public global::CChildFrameSkw *m_pTarget;
public int m_bNotifyMyself;
/// <summary>
/// Assigned by RegisterCallback after construction and null until then, which DisposeSubscription
/// tolerates.
/// </summary>
public global::System.IDisposable m_subscription;
			private void DisposeSubscription()
			{
global::System.IDisposable subscription;
subscription = m_subscription;
if ((subscription != null)) {
  subscription.Dispose ();
}
			}
			/// <summary>
			/// Errors and completion from the stream are ignored.
			/// </summary>
			public virtual void OnError(global::System.Exception error)
			{
			}
			public virtual void OnCompleted()
			{
			}
			/// <summary>
			/// Only the explicit Dispose path ends the subscription; when A_0 is false, nothing
			/// happens.
			/// </summary>
			protected virtual void Dispose(bool A_0)
			{
if (A_0) {
  DisposeSubscription ();
}
			}
			public void Dispose()
			{
Dispose (true);
GC.SuppressFinalize (this);
			}
		}
		public partial class CustomNotificationObserver : NotificationObserver, IObserver<Fenmelor.Notification.CustomNotification>
		{
public unsafe CustomNotificationObserver(CallbackDelegates.NativeCallback pCallbackFct, global::CChildFrameSkw *pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }
/// <summary>
/// Stores the notification and its sender before CallBack, since Reaches reads s_currentSender and
/// the callback may read the stored notification.
/// </summary>
public virtual void OnNext(Fenmelor.Notification.CustomNotification notification)
{
s_currentCustomNotification = notification;
s_currentSender = notification.Sender;
CallBack ();
}
		}
		public partial class EntityNotificationObserver : NotificationObserver, IObserver<Fenmelor.Notification.EntityNotification>
		{
public unsafe EntityNotificationObserver(CallbackDelegates.NativeCallback pCallbackFct, global::CChildFrameSkw *pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }
/// <summary>
/// Same order as the custom observer, but it fills s_currentEntityNotification instead.
/// </summary>
public virtual void OnNext(Fenmelor.Notification.EntityNotification notification)
{
s_currentEntityNotification = notification;
s_currentSender = notification.Sender;
CallBack ();
}
		}
	}
	public partial class NativeObjectWrapper : INativeWrapper, IDisposable
	{
		/// <summary>
		/// Deletes the native element through Module1 and nulls the pointer, so a second call
		/// passes null and IsValid then returns false.
		/// </summary>
		public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

private unsafe global::CElement *m_pObject;
/// <summary>
/// Nonzero means this wrapper owns the native element and deletes it when disposed.
/// </summary>
private int m_bAutoDelete;
private int m_datenArt;
private Guid m_dataSourceGuid;
		/// <summary>
		/// Both DestroyNative and FinalizeNative delete only when AutoDelete is nonzero; a borrowed
		/// element is left alone.
		/// </summary>
		private void DestroyNative()
		{
if ((m_bAutoDelete != 0)) {
    DeleteObject ();
}
		}
		private void FinalizeNative()
		{
if ((m_bAutoDelete != 0)) {
    DeleteObject ();
}
		}
		public virtual unsafe IntPtr GetNativeAddress()
		{
IntPtr nativeAddress;
nativeAddress = new IntPtr ((void *)(m_pObject));
return nativeAddress;
		}
		/// <summary>
		/// A null pointer is invalid. DatenArt 999 skips the data source check. Any other value
		/// needs a token for that DatenArt that is non-null, active and has the same Guid as
		/// m_dataSourceGuid; otherwise the wrapper reports invalid.
		/// </summary>
		public virtual unsafe bool IsValid()
		{
if ((m_pObject == null)) {
    return false;
}
IDataSourceToken dataSourceToken;
switch (m_datenArt) {
    case 999:  {
        break;
    }
    default:  {
        dataSourceToken = (IDataSourceToken)(CEnvironmentService.GetDataSourceToken (m_datenArt));
        if ((((dataSourceToken != (IDataSourceToken)(null)) && dataSourceToken.Active) && dataSourceToken.Guid.Equals (m_dataSourceGuid))) {
            break;
        }
        return false;
    }
}
return true;
		}
		/// <summary>
		/// Equality is by native address alone: any INativeWrapper pointing at the same element is
		/// equal, whatever its type or AutoDelete, and non-wrappers are never equal.
		/// </summary>
		public override unsafe bool Equals(object obj)
		{
INativeWrapper wrapper;
wrapper = obj as INativeWrapper;
if ((wrapper != (INativeWrapper)(null))) {
    global::System.IntPtr nativeObject;
    nativeObject = wrapper.GetNativeAddress ();
    return ((void *)(m_pObject) == nativeObject.ToPointer ());
}
return false;
		}
		/// <summary>
		/// Keeps only the low 32 bits of the address; for example, 0x100000010 hashes to 0x10.
		/// Equal wrappers share an address, so they share a hash.
		/// </summary>
		public override int GetHashCode()
		{
global::System.IntPtr nativeAddress;
nativeAddress = GetNativeAddress ();
return unchecked((int)(nativeAddress.ToInt64 ()));
		}
		/// <summary>
		/// Setting replaces the pointer without deleting the old element, even when AutoDelete is
		/// set.
		/// </summary>
		unsafe public global::CElement *NativeObject
		{
		get {
		return m_pObject;
		}
		set {
		m_pObject = value;
		}
		}
		public int AutoDelete
		{
		get {
		return m_bAutoDelete;
		}
		set {
		m_bAutoDelete = value;
		}
		}
		protected int DatenArt
		{
		get {
		return m_datenArt;
		}
		}
		/// <summary>
		/// Both paths delete an owned element. Disposing deletes in the try block and returns, and
		/// finalizing deletes in finally. The A_0 test in finally stops a second delete after the
		/// dispose path has run.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool A_0)
		{
try {
    if (A_0) {
        if ((m_bAutoDelete != 0)) {
            DeleteObject ();
        }
        return;
    }
}
finally {
    if ((!(A_0) && (m_bAutoDelete != 0))) {
        DeleteObject ();
    }
}
		}
		public void Dispose()
		{
Dispose (true);
GC.SuppressFinalize (this);
		}
	}
}
	/// <summary>
	/// Opaque 1664-byte struct whose proxy keeps a pointer to it until detach is called.
	/// </summary>
	[global::System.Runtime.CompilerServices.UnsafeValueType]
	[global::System.Runtime.CompilerServices.NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 1664)]
	internal struct CDragDropCanvasLayoutView
	{
public class delegate_proxy_type {
  private unsafe CDragDropCanvasLayoutView *m_p_native_target;
public unsafe delegate_proxy_type (CDragDropCanvasLayoutView *pNativeTarget)
{
m_p_native_target = pNativeTarget;
}
/// <summary>
/// After detach, the proxy holds null and no longer refers to the native object.
/// </summary>
unsafe public void detach ()
{
m_p_native_target = null;
}
}
	}
	[global::System.Runtime.CompilerServices.NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 60)]
	internal struct CDDCanvasPrintSettingsListDru
	{
public class delegate_proxy_type {
  private unsafe CDDCanvasPrintSettingsListDru *m_p_native_target;
public unsafe delegate_proxy_type (CDDCanvasPrintSettingsListDru *pNativeTarget)
{
m_p_native_target = pNativeTarget;
}
unsafe public void detach ()
{
m_p_native_target = null;
}
}
	}
	/// <summary>
	/// ReleaseNativeInfo hands the given pointer straight to Module1.aapr.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[global::System.Runtime.CompilerServices.NativeCppClass]
	internal struct CPrintColumnInfo
	{
public static unsafe void ReleaseNativeInfo(CPrintColumnInfo *A_0)
{
Module1.aapr (A_0);
}
	}
