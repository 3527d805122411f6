/*
 * Keeps entities in an inner list and reports each change to an owner. The indexer setter, Add,
 * Insert, Remove, RemoveAt and Clear first change the list, then build an
 * EntityCollectionChangedEventArgs and pass it, with the collection itself, to the owner's Notify.
 * The owner therefore sees the list already updated. Reads, lookups, copying and enumeration go
 * straight to the inner list and send no notification.
 */
namespace Fenmelor.DataModel.Deprecated
{
  using System;
  using System.Collections;
  using System.Collections.Generic;

  public class EntityCollectionChangedEventArgs: EventArgs
  {
    /// <summary>
    /// Both item lists start empty, so callers can add to them directly. Indices not set stay 0.
    /// </summary>
    public EntityCollectionChangedEventArgs()
    {
      NewItems = new List<IEntity>();
      DeletedItems = new List<IEntity>();
    }

    public CollectionChangedAction Action { get; set; }

    public List<IEntity> NewItems { get; set; }

    public List<IEntity> DeletedItems { get; set; }

    public int NewIndex { get; set; }

    public int DeletedIndex { get; set; }
  }

  /// <summary>
	/// A collection that provides notifications when items get added, removed, or when the whole list is refreshed.
	/// </summary>
	public class EntityCollection: IList<IEntity>
	{
		protected List<IEntity> InternalList;
    /// <summary>
    /// Must not be null, because every mutating member calls Owner.Notify.
    /// </summary>
    protected INotifiable Owner;
    
    #region IList<T> Members

    public EntityCollection(INotifiable owner)
    {      
      InternalList = new List<IEntity>();
      Owner = owner;
    }

    public int Count
    {
      get
      {
        return InternalList.Count;
      }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public IEntity this[int index]
    {
      get
      {
        return InternalList[index];
      }
      // A replace event carries only the index, set as both NewIndex and DeletedIndex. Neither
      // item list is filled.
      set
      {
        InternalList[index] = value;

        EntityCollectionChangedEventArgs newArgs = new EntityCollectionChangedEventArgs();
        newArgs.Action = CollectionChangedAction.Replace;
        newArgs.NewIndex = index;
        newArgs.DeletedIndex = index;

        Owner.Notify(this, newArgs);
      }
    }

    public void Add(IEntity item)
    {
      InternalList.Add(item);

      EntityCollectionChangedEventArgs newArgs = new EntityCollectionChangedEventArgs();
      newArgs.Action = CollectionChangedAction.Add;
      // The item now sits at the end. For example, adding to a list of 3 gives Count 4 and
      // NewIndex 3.
      newArgs.NewIndex = InternalList.Count - 1;
      newArgs.NewItems.Add(item);
      Owner.Notify(this, newArgs);
    }

    public void Clear()
    {
      InternalList.Clear();

      EntityCollectionChangedEventArgs newArgs = new EntityCollectionChangedEventArgs();
      // The removed items are not listed, and both indices stay 0.
      newArgs.Action = CollectionChangedAction.RemoveAll;
      Owner.Notify(this, newArgs);
    }

    public bool Contains(IEntity item)
    {
      return InternalList.Contains(item);
    }

    public void CopyTo(IEntity[] array, int arrayIndex)
    {
      InternalList.CopyTo(array, arrayIndex);
    }

    public IEnumerator<IEntity> GetEnumerator()
    {
      return (IEnumerator<IEntity>)InternalList.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }

    public int IndexOf(IEntity item)
    {
      return InternalList.IndexOf(item);
    }

    public void Insert(int index, IEntity item)
    {
      InternalList.Insert(index, item);

      EntityCollectionChangedEventArgs newArgs = new EntityCollectionChangedEventArgs();
      newArgs.Action = CollectionChangedAction.Insert;
      newArgs.NewIndex = index;
      newArgs.NewItems.Add(item);
      Owner.Notify(this, newArgs);
    }

    public bool Remove(IEntity item)
    {
      // The index is read before removing, because it can no longer be found afterwards. If the
      // item is absent, the index is -1 and the result is false, but the notification is still
      // sent.
      int itemIndex = InternalList.IndexOf(item);
      bool result = InternalList.Remove(item);

      EntityCollectionChangedEventArgs newArgs = new EntityCollectionChangedEventArgs();
      newArgs.Action = CollectionChangedAction.Remove;
      newArgs.DeletedItems.Add(item);
      newArgs.DeletedIndex = itemIndex;
      Owner.Notify(this, newArgs);

      return result;
    }

    public void RemoveAt(int index)
    {
      // The item is read before RemoveAt so it can be reported as deleted.
      IEntity item = InternalList[index];
      InternalList.RemoveAt(index);

      EntityCollectionChangedEventArgs newArgs = new EntityCollectionChangedEventArgs();
      newArgs.Action = CollectionChangedAction.Remove;
      newArgs.DeletedItems.Add(item);
      newArgs.DeletedIndex = index;
      Owner.Notify(this, newArgs);
    }

    #endregion
  }
}
