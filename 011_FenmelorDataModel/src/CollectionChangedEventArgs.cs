/*
 * Carries one collection change to the owner: the action, the added or removed items, and their
 * indexes.
 */
using System;
using System.Collections;

namespace Fenmelor.DataModel
{
    public class CollectionChangedEventArgs : EventArgs
    {
        public CollectionChangedAction Action { get; set; }
        public IList NewItems { get; set; }
        public IList DeletedItems { get; set; }
        public int NewIndex { get; set; }
        public int DeletedIndex { get; set; }

        /// <summary>
        /// Both item lists start empty, so notifiers can add to them directly.
        /// </summary>
        public CollectionChangedEventArgs()
        {
            NewItems = new ArrayList();
            DeletedItems = new ArrayList();
        }
    }
}
