/*
 * Wraps a native Vm pointer in a managed object, and provides a hub that forwards entity
 * notifications to CPaGrid targets. VmWrapper records at construction which data source its data
 * kind belongs to, and later reports itself invalid once that source is inactive or replaced. It
 * deletes the native object on Dispose only when auto-delete is set. Equality and hashing follow
 * the native address, so two wrappers of one pointer compare equal. PaGridCallbackHub subscribes
 * observers to the typed entity stream, stores each notification and sender in statics before
 * calling back, and unregisters by target.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reactive.Linq;

using Fenmelor.Lingua;
using Fenmelor.MFC;
using Fenmelor.MFC.Services;
using Fenmelor.Model;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;
using Fenmelor.Forms;

namespace Fenmelor.Util
{
    public partial class VmWrapper : INativeWrapper, IDisposable
    {
        /// <summary>
        /// Sets m_pObject to null after deletion, so later IsValid calls return false.
        /// </summary>
        public unsafe void DeleteObject() { Module1.DeleteObject((CObject*)m_pObject); m_pObject = null; }

        private unsafe NativeVm* m_pObject;   // native MFC object pointer
        /// <summary>
        /// Nonzero means this wrapper owns the native object and deletes it on Dispose.
        /// </summary>
        private int m_bAutoDelete;
        /// <summary>
        /// Kind 999 skips every data-source check; other values are looked up through
        /// CEnvironmentService.
        /// </summary>
        private int m_datenArt;

        // dataSource-Moeglichkeit erlaubt Zugriff auf verschiedene Wirtsysteme
        // lagert diese jedoch aus dem MFC-System heraus
        private Guid m_dataSourceGuid;

        public unsafe VmWrapper(NativeVm* pObject, int bAutoDelete, int DatenArt)
        {
            m_pObject = pObject;
            m_bAutoDelete = bAutoDelete;
            m_datenArt = DatenArt;

            // For kind 999, or when the lookup returns null, m_dataSourceGuid stays unset.
            if (m_datenArt != 999)
            {
                IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                if (dataSourceToken != null)
                    m_dataSourceGuid = dataSourceToken.Guid;
            }
        }

        /// <summary>
        /// Uses data kind 0, so the data-source check applies.
        /// </summary>
        public unsafe VmWrapper(NativeVm* pObject, int bAutoDelete)
            : this(pObject, bAutoDelete, 0)
        {
        }

        /// <summary>
        /// Wraps without ownership: auto-delete is 0, so Dispose leaves the native object alone.
        /// </summary>
        public unsafe VmWrapper(NativeVm* pObject)
            : this(pObject, 0)
        {
        }

        #region IDisposable Members

        /// <summary>
        /// Both branches act the same: the native object is deleted whenever auto-delete is
        /// nonzero.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_bAutoDelete != 0)
                    DeleteObject();
            }
            else
            {
                if (m_bAutoDelete != 0)
                    DeleteObject();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region INativeObjectWrapper Members

        public virtual unsafe IntPtr GetNativeAddress()
        {
            IntPtr nativeAddress = new IntPtr(m_pObject);
            return nativeAddress;
        }

        /// <summary>
        /// Suppose a wrapper is built while source A is current for its kind. It becomes invalid
        /// once the token reports inactive, disappears, or carries another Guid, as after a switch
        /// to source B; kind 999 needs only a non-null pointer.
        /// </summary>
        public virtual unsafe bool IsValid()
        {
            if (m_pObject == null)
            {
                return false;
            }

            if (m_datenArt != 999)
            {
                IDataSourceToken dataSourceToken = CEnvironmentService.GetDataSourceToken(m_datenArt);
                if (dataSourceToken == null || !dataSourceToken.Active || !dataSourceToken.Guid.Equals(m_dataSourceGuid))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Compares against any INativeWrapper, not just VmWrapper, so wrappers of different
        /// classes around one address are equal; AutoDelete and data kind are ignored.
        /// </summary>
        public override unsafe bool Equals(Object obj)
        {
            INativeWrapper wrp = obj as INativeWrapper;
            if (wrp != null)
            {
                IntPtr intPtr = wrp.GetNativeAddress();
                return m_pObject == (intPtr.ToPointer()) ? true : false;
            }
            return false;
        }

        /// <summary>
        /// Uses the same address as Equals, so equal wrappers hash equally. Setting NativeObject
        /// changes the hash, so it must not change while the wrapper is a key in a hash-based
        /// collection.
        /// </summary>
        public override int GetHashCode()
        {
            IntPtr intPtr = GetNativeAddress();
            return intPtr.GetHashCode();
        }

        #endregion


        // Properties
        public unsafe NativeVm* NativeObject
        {
            get
            {
                return m_pObject;
            }
            // Replaces the pointer without deleting the old object or refreshing the data-source
            // Guid.
            set
            {
                m_pObject = value;
            }
        }

        public int AutoDelete
        {
            get
            {
                return m_bAutoDelete;
            }
            set
            {
                m_bAutoDelete = value;
            }
        }
        protected int DatenArt
        {
            get
            {
                return m_datenArt;
            }
        }
    };

    partial class PaGridCallbackHub
    {
        // currently only EntityNotifications are implemented
        public class NotificationObserver : IDisposable
        {
            public unsafe NotificationObserver(CallbackDelegates.PaGridCallback pCallbackFct, CPaGrid* pTarget, int bNotifyMyself) { m_pCallbackFct = pCallbackFct; m_pTarget = pTarget; m_bNotifyMyself = bNotifyMyself; }
            /// <summary>
            /// Reads PaGridCallbackHub.s_currentSender, which OnNext sets just before calling this.
            /// </summary>
            protected unsafe void CallBack() { if (CallbackDelegates.Reaches(s_currentSender, m_pTarget, m_bNotifyMyself)) m_pCallbackFct(m_pTarget); }

            // Attributes
            public unsafe CPaGrid* m_pTarget;
            public CallbackDelegates.PaGridCallback m_pCallbackFct;
            public int m_bNotifyMyself;
            public IDisposable m_subscription;

            #region IDisposable Members

            /// <summary>
            /// Only the stream subscription is disposed; the grid target is not touched.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    IDisposable sub = m_subscription;

                    if (sub != null)
                        sub.Dispose();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            #endregion

            #region IObserver<EntityNotification>
            /// <summary>
            /// RegisterCallback subscribes only OnNext, so this and OnCompleted are not called
            /// through it.
            /// </summary>
            public virtual void OnError(System.Exception error)
            {
                return;
            }
            public virtual void OnCompleted()
            {
                return;
            }
            #endregion
        };
        public partial class EntityNotificationObserver : NotificationObserver, IObserver<EntityNotification>
        {
            public unsafe EntityNotificationObserver(CallbackDelegates.PaGridCallback pCallbackFct, CPaGrid* pTarget, int bNotifyMyself) : base(pCallbackFct, pTarget, bNotifyMyself) { }

            #region IObserver<EntityNotification>
            /// <summary>
            /// Stores the notification and sender before calling back so the callback can query
            /// them; they remain until the next notification.
            /// </summary>
            public virtual void OnNext(EntityNotification notification)
            {
                s_currentEntityNotification = notification;
                s_currentSender = notification.Sender;

                CallBack();
            }
            #endregion
        }

        // Attribute
        public static List<NotificationObserver> s_notificationObservers = new List<NotificationObserver>();
        public static EntityNotification s_currentEntityNotification = null;
        public static CustomNotification s_currentCustomNotification = null;
        public static Object s_currentSender = null;

        // Functions
        public unsafe static void RegisterCallback(System.Type entityType, CPaGrid* pTarget, CallbackDelegates.PaGridCallback pCallbackFct)
        {
            CallbackDelegates.PaGridCallback m_CallbackFct = pCallbackFct;
            RegisterCallback(entityType, pTarget, m_CallbackFct, 0, null);
        }
        public unsafe static void RegisterCallback(System.Type entityType, CPaGrid* pTarget, CallbackDelegates.PaGridCallback pCallbackFct, int bNotifyMyself)
        {
            RegisterCallback(entityType, pTarget, pCallbackFct, bNotifyMyself, null);
        }
        /// <summary>
        /// Each call adds another observer, so registering the same target and type twice runs the
        /// callback twice per notification; a control moves delivery to its UI thread.
        /// </summary>
        public unsafe static void RegisterCallback(System.Type entityType, CPaGrid* pTarget, CallbackDelegates.PaGridCallback pCallbackFct, int bNotifyMyself, Control observeOnControl)
        {
            EntityNotificationObserver observer = new EntityNotificationObserver(pCallbackFct, pTarget, bNotifyMyself);
            var observable = NotificationCenter.Instance.EntityNotifications.WithType(entityType);

            if (observeOnControl != null)
                observable = observable.ObserveOn(observeOnControl);

            observer.m_subscription = observable.Subscribe(observer.OnNext);

            s_notificationObservers.Add(observer);
        }
        public unsafe static void UnregisterAllCallbacks(CPaGrid* pTarget)
        {
            // Backward iteration lets RemoveAt drop entries without skipping the next one.
            for (int i = s_notificationObservers.Count - 1; i >= 0; --i)
            {
                NotificationObserver notificationObserver = s_notificationObservers[i];
                if (notificationObserver.m_pTarget == pTarget)
                {         // same target
                    s_notificationObservers.RemoveAt(i);
                    if (notificationObserver != null)
                        (notificationObserver as IDisposable).Dispose();
                }
            }
        }
        public static EntityNotification GetCurrentEntityNotification()
        {
            return s_currentEntityNotification;
        }

        /// <summary>
        /// Null when no sender is recorded or the sender is not a NativeObjectWrapper2.
        /// </summary>
        public static unsafe void* GetCurrentNativeSender()
        {
            if (s_currentSender != null)
            {
                NativeObjectWrapper2 wrp = s_currentSender as NativeObjectWrapper2;
                if (wrp != null)
                    return wrp.NativeObject;
            }
            return null;
        }
    }
}
