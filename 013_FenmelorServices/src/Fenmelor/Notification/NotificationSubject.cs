/*
 * Passes notifications straight into an inner Rx Subject and delivers them to each subscriber
 * through the current-thread scheduler.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Fenmelor.Notification {
    /// <summary>
    /// Wrapper for <c>Subject</c> that forwards all notifications on the current thread.
    /// </summary>
    public class NotificationSubject<T>: ISubject<T> where T:Notification {
        private Subject<T> _subject = new Subject<T>();

        public void OnCompleted() {
            this._subject.OnCompleted();
        }

        public void OnError(Exception error) {
            this._subject.OnError(error);
        }

        public void OnNext(T value) {
            this._subject.OnNext(value);
        }

        public IDisposable Subscribe(IObserver<T> observer) {
            // On that trampoline scheduler, a notification posted from inside a handler is queued
            // until the running handler returns, rather than being delivered in a nested call.
            return this._subject.ObserveOn(Scheduler.CurrentThread).Subscribe(observer);
        }
    }
}
