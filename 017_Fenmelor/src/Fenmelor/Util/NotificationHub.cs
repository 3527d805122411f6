/*
 * Keeps a process-wide list of notification observers, each tying a callback to a native view
 * pointer and an optional subscription. UnregisterAllCallbacks removes every observer bound to a
 * given view and disposes it, and disposing an observer releases its subscription.
 */
using System;
using System.Collections.Generic;

using Fenmelor.Notification;

namespace Fenmelor.Util
{
    internal class NotificationHub
    {
        // methods
        public static unsafe void UnregisterAllCallbacks( CLessonAssistantView* pTarget )
        {
            // The list is walked from the last index down to zero so that RemoveAt only shifts
            // entries already visited; with 3 observers it checks indices 2, 1, 0.
            int lAs = s_notificationObservers.Count;
            while( --lAs >= 0 )
            {
                NotificationObserver pxObserver = s_notificationObservers[lAs];
                // Raw addresses are compared, so every observer registered for the same view is
                // removed, not just the first one found.
                if( (void*)pxObserver.m_pTarget == (void*)pTarget )
                {
                    s_notificationObservers.RemoveAt( lAs );
                    if( pxObserver != null )
                        pxObserver.Dispose();
                }
            }
        }

        // members
        public static List<NotificationObserver>    s_notificationObservers = new List<NotificationObserver>();

        // following members are mutual exclusive accesses on creating a new entity.
        public static EntityNotification    s_currentEntityNotification = null;
        public static CustomNotification    s_currentCustomNotification = null;
        public static object                s_currentSender = null;

        public unsafe class NotificationObserver : IDisposable
        {
            public CallbackDelegates.CallbackFunction   m_pCallbackFct;
            public CLessonAssistantView*                m_pTarget;
            public int                                  m_bNotifyMyself;
            public IDisposable                          m_subscription;

            /// <summary>
            /// Does nothing when no subscription was attached.
            /// </summary>
            private void DisposeSubscription()
            {
                IDisposable subscription = m_subscription;
                if( subscription != null )
                    subscription.Dispose();
            }

            public virtual void OnError( Exception error )
            {
            }

            public virtual void OnCompleted()
            {
            }

            /// <summary>
            /// Only the disposing path releases the subscription; called with false it does
            /// nothing.
            /// </summary>
            protected virtual void Dispose( bool disposing )
            {
                if( disposing )
                    DisposeSubscription();
            }

            public void Dispose()
            {
                Dispose( true );
                // The observer has no finalizer of its own, but this keeps the standard pattern
                // intact for subclasses.
                GC.SuppressFinalize( this );
            }
        }
    }
}
