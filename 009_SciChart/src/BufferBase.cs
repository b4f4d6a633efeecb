/*
 * Keeps the list contract in one place. Subclasses own the storage and supply GetItemAt,
 * SetItemAt, RemoveItemsAt and IndexOf. The indexer, Contains, Remove, RemoveAt, RemoveRange and
 * the non-generic IList members are all built on those. ItemsArray is the backing array and Count
 * is the number of items in use, which can be lower than the array's length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SciChart.Data.Model;

/// <summary>
/// Base of the growable ItemBuffer and the fixed-capacity RingBuffer: the list members are
/// written here once over the subclass's item access, insertion and removal.
/// </summary>
internal abstract class BufferBase<T> : ISciList<T>, IList
{
    protected BufferBase(int capacity)
    {
        // Only the array is allocated; Count stays 0 until a subclass adds items.
        ItemsArray = new T[capacity];
    }

    protected BufferBase(T[] items, int count)
    {
        // The given array is used as is, not copied, so later writes through either reference are
        // seen by both; count says how many of its items are in use.
        ItemsArray = items;
        Count = count;
    }

    public T[] ItemsArray { get; protected set; }

    public int Count { get; protected set; }

    public bool HasValues
    {
        get { return Count > 0; }
    }

    public bool IsReadOnly
    {
        get { return false; }
    }

    public T this[int index]
    {
        get { return GetItemAt(index); }
        set { SetItemAt(index, value); }
    }

    public abstract void Add(T item);

    public abstract void AddRange(IEnumerable<T> items);

    public abstract void Insert(int index, T item);

    public abstract void InsertRange(int index, IEnumerable<T> items);

    public abstract void Clear();

    public abstract int IndexOf(T item);

    public abstract void CopyTo(T[] array, int arrayIndex);

    public abstract IEnumerator<T> GetEnumerator();

    public abstract void SetCount(int setLength);

    public abstract T GetMaximum();

    public abstract T GetMinimum();

    public abstract void GetMinMax(out T min, out T max);

    public abstract bool ContainsNaN(int startIndex, int count);

    public abstract bool ContainsBoundaryValues(int startIndex, int count);

    public abstract bool IsSortedAscending(int startIndex, int count);

    public abstract bool IsEvenlySpaced(int startIndex, int count, double epsilon, out double spacing);

    protected abstract T GetItemAt(int index);

    protected abstract void SetItemAt(int index, T value);

    protected abstract void RemoveItemsAt(int index, int count);

    /// <summary>
    /// Copies the items, in list order, into an array of any element type.
    /// </summary>
    public virtual void CopyTo(Array array, int arrayIndex)
    {
        for (int i = 0; i < Count; i++)
        {
            // Array.SetValue throws InvalidCastException when the target element type can't hold
            // T.
            array.SetValue(GetItemAt(i), arrayIndex + i);
        }
    }

    public bool Contains(T item)
    {
        return IndexOf(item) >= 0;
    }

    public bool Remove(T item)
    {
        var index = IndexOf(item);
        if (index < 0)
        {
            return false;
        }

        // The index comes from IndexOf, so it needs no range check from RemoveRange; only that one
        // item is removed, even if the item occurs again.
        RemoveItemsAt(index, 1);
        return true;
    }

    public void RemoveAt(int index)
    {
        RemoveRange(index, 1);
    }

    public void RemoveRange(int index, int count)
    {
        // With Count 5, index 3 and count 2 remove the last two items, while index 4 and count 2
        // throw.
        if (index < 0 || count < 0 || index + count > Count)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        // A count of 0 inside the range is accepted and does nothing.
        if (count > 0)
        {
            RemoveItemsAt(index, count);
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    bool IList.IsFixedSize
    {
        get { return false; }
    }

    bool ICollection.IsSynchronized
    {
        get { return false; }
    }

    object ICollection.SyncRoot
    {
        get { return this; }
    }

    object IList.this[int index]
    {
        get { return this[index]; }
        set { this[index] = (T)value; }
    }

    int IList.Add(object value)
    {
        Add((T)value);
        // The index reported assumes that Add appends at the end.
        return Count - 1;
    }

    bool IList.Contains(object value)
    {
        // For null, value is T is false, so null is never found through the non-generic members,
        // even when T is a reference type.
        return value is T && Contains((T)value);
    }

    int IList.IndexOf(object value)
    {
        return value is T ? IndexOf((T)value) : -1;
    }

    void IList.Insert(int index, object value)
    {
        Insert(index, (T)value);
    }

    void IList.Remove(object value)
    {
        if (value is T)
        {
            Remove((T)value);
        }
    }
}

/// <summary>
/// Marks the ring buffers, whose items wrap around a fixed capacity.
/// </summary>
internal interface IRingBuffer
{
    int Capacity { get; }

    int Head { get; set; }

    ulong TotalAddCount { get; }
}
