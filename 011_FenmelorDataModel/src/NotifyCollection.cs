/*
 * Wraps a List<T> as an ICollection<T> and reports changes to the owner given to the constructor,
 * through Notify, with the collection itself as sender. Each change is applied to the inner list
 * before the owner hears of it, so the owner sees the new state. Reads and enumeration go straight
 * to the inner list and raise nothing.
 */
using System.Collections;
using System.Collections.Generic;

namespace Fenmelor.DataModel
{
    /// <summary>
    /// This datatype encapsultes a regular list used to store references and extends it with
    /// a change notification mechanism. This means, everytime an item gets added or deleted
    /// or the list gets cleared, a message is send to the owner.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class NotifyCollection<T> : ICollection<T>
    {
        protected List<T> InternalList;
        protected INotifiable Owner;

        /// <summary>
        /// A null owner is stored as is; the first change then fails when Notify is called on it.
        /// </summary>
        public NotifyCollection(INotifiable owner)
        {
            InternalList = new List<T>();
            Owner = owner;
        }

        // implementation of ICollection<T> interface
        public int Count
        {
            get { return InternalList.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Replace reports the same index as new and deleted but leaves both item lists empty, so
        /// the owner must read the value back from the collection.
        /// </summary>
        public T this[int index]
        {
            get { return this.InternalList[index]; }
            set
            {
                this.InternalList[index] = value;
                var eventArgs = new CollectionChangedEventArgs();
                eventArgs.Action = CollectionChangedAction.Replace;
                eventArgs.NewIndex = index;
                eventArgs.DeletedIndex = index;
                this.Owner.Notify(this, eventArgs);
            }
        }
        

        public void Add(T item)
        {
            InternalList.Add(item);
            var eventArgs = new CollectionChangedEventArgs();
            eventArgs.Action = CollectionChangedAction.Add;
            // The item lands at the end, so its index is the count after adding minus one: adding
            // to a list of 3 reports index 3.
            eventArgs.NewIndex = InternalList.Count - 1;
            eventArgs.NewItems.Add(item);
            Owner.Notify(this, eventArgs);
        }

        /// <summary>
        /// RemoveAll carries no items or indexes; the items are already gone when the owner is
        /// notified.
        /// </summary>
        public void Clear()
        {
            InternalList.Clear();
            var eventArgs = new CollectionChangedEventArgs();
            eventArgs.Action = CollectionChangedAction.RemoveAll;
            Owner.Notify(this, eventArgs);
        }
        
        public bool Contains(T item)
        {
            return InternalList.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            InternalList.CopyTo(array, arrayIndex);
        }
        
        /// <summary>
        /// Changing the collection during enumeration fails, as it does for a List&lt;T&gt;.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return InternalList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public int IndexOf(T item)
        {
            return InternalList.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            InternalList.Insert(index, item);
            var eventArgs = new CollectionChangedEventArgs();
            eventArgs.Action = CollectionChangedAction.Insert;
            eventArgs.NewIndex = index;
            eventArgs.NewItems.Add(item);
            Owner.Notify(this, eventArgs);
        }

        public bool Remove(T item)
        {
            // The index is taken before removing, since Remove drops the first equal item, which
            // sits at that position. A missing item gives index -1, returns false and sends
            // nothing.
            var index = InternalList.IndexOf(item);
            var retval = InternalList.Remove(item);
            if (retval)
            {
                var eventArgs = new CollectionChangedEventArgs();
                eventArgs.Action = CollectionChangedAction.Remove;
                eventArgs.DeletedItems.Add(item);
                eventArgs.DeletedIndex = index;
                Owner.Notify(this, eventArgs);
            }
            
            return retval;
        }

        public void RemoveAt(int index)
        {
            // An out-of-range index throws from this lookup before anything changes or is
            // reported.
            var item = InternalList[index];
            InternalList.RemoveAt(index);
            var eventArgs = new CollectionChangedEventArgs();
            eventArgs.Action = CollectionChangedAction.Remove;
            eventArgs.DeletedItems.Add(item);
            eventArgs.DeletedIndex = index;
            Owner.Notify(this, eventArgs);
        }
    }
}
