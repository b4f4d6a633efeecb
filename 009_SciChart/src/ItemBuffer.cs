/*
 * Holds a growable array of T whose first Count slots are the live items, and backs BufferBase<T>
 * with list-style editing plus statistics queries. Growth goes through EnsureCapacity and the
 * Capacity setter, which reallocate and copy only the live prefix. Every path that moves, adds or
 * removes items increments _version. The struct enumerator compares that counter with its snapshot
 * to detect changes made while it runs. Min, max, NaN, sort and spacing queries go to one
 * IArrayOps<T> found per element type.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;

internal sealed class ItemBuffer<T> : BufferBase<T>
{
    /// <summary>
    /// Shared zero-length array used whenever Capacity is set to 0, so shrinking to nothing
    /// allocates nothing.
    /// </summary>
    private static readonly T[] EmptyArray = new T[0];
    /// <summary>
    /// Looked up once per closed type T; the statistics methods below check that it is non-null
    /// before each use.
    /// </summary>
    private static readonly IArrayOps<T> Ops = ArrayOpsRegistry.FindOps<T>();

    /// <summary>
    /// Change counter compared by Enumerator; any change to it makes a running enumeration throw on
    /// its next step.
    /// </summary>
    private int _version;

    public ItemBuffer() : this(0)
    {
    }

    public ItemBuffer(int capacity) : base(capacity)
    {
    }

    public ItemBuffer(IEnumerable<T> collection) : this()
    {
        if (collection == null)
        {
            throw new ArgumentNullException(ResourceStrings.GetString(43756));
        }

        // Optimization for ICollection
        if (collection is ICollection<T> col)
        {
            var count = col.Count;
            ItemsArray = new T[count];
            col.CopyTo(ItemsArray, 0);
            Count = count;
        }
        else
        {
            Count = 0;
            ItemsArray = new T[0];
            using (var enumerator = collection.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Add(enumerator.Current);
                }
            }
        }
    }

    /// <summary>
    /// The buffer starts full, with Count equal to the array's length.
    /// </summary>
    public ItemBuffer(T[] arr) : base(arr, arr.Length)
    {
    }

    internal int Capacity
    {
        get { return ItemsArray.Length; }
        // Rejects values below Count so no live item is dropped, and does nothing when the length
        // is already right.
        set
        {
            if (value < Count)
            {
                throw new ArgumentOutOfRangeException(ResourceStrings.GetString(43731));
            }

            if (value != ItemsArray.Length)
            {
                T[] localArray;

                if (value > 0)
                {
                    localArray = new T[value];

                    // Copy array
                    if (Count > 0)
                    {
                        Array.Copy(ItemsArray, 0, localArray, 0, Count);
                    }
                }
                else
                {
                    localArray = EmptyArray;
                }

                ItemsArray = localArray;
            }
        }
    }

    public override IEnumerator<T> GetEnumerator()
    {
        return new Enumerator(this);
    }

    public override void CopyTo(Array array, int arrayIndex)
    {
        // A null array passes this check and is left to Array.Copy; element type mismatches are
        // rethrown as ArgumentException.
        if (array != null && array.Rank != 1)
        {
            throw new ArgumentException(ResourceStrings.GetString(43741));
        }

        try
        {
            Array.Copy(ItemsArray, 0, array, arrayIndex, Count);
        }
        catch (ArrayTypeMismatchException)
        {
            throw new ArgumentException(ResourceStrings.GetString(43698));
        }
    }

    /// <summary>
    /// Indices at or past Count yield default(T) instead of throwing.
    /// </summary>
    protected override T GetItemAt(int index)
    {
        if (index < Count)
        {
            return ItemsArray[index];
        }

        return default(T);
    }

    protected override void SetItemAt(int index, T value)
    {
        if (index >= Count)
        {
            throw new IndexOutOfRangeException(ResourceStrings.GetString(43681));
        }

        ItemsArray[index] = value;
        _version++;
    }

    public override void Add(T item)
    {
        // Check if we need to extend the array
        if (Count == ItemsArray.Length)
        {
            // Growth happens only when every slot is in use, so most adds just write and bump
            // Count.
            EnsureCapacity(Count + 1);
        }

        ItemsArray[Count++] = item;
        _version++;
    }

    public override void Clear()
    {
        var localCount = Count;

        // Array.Clear called on empty array can be expensive
        if (localCount > 0)
        {
            // Zeroes only the live prefix, because slots past Count were already cleared by
            // removals; the version still changes when the buffer was empty.
            Array.Clear(ItemsArray, 0, Count);
            Count = 0;
        }

        _version++;
    }

    public override void CopyTo(T[] array, int arrayIndex)
    {
        Array.Copy(ItemsArray, 0, array, arrayIndex, Count);
    }

    public override int IndexOf(T item)
    {
        // Searching is limited to the first Count slots so unused capacity is never matched.
        return Array.IndexOf(ItemsArray, item, 0, Count);
    }

    public override void Insert(int index, T item)
    {
        // index equal to Count is allowed and appends.
        if (index < 0 || index > Count)
        {
            throw new IndexOutOfRangeException(ResourceStrings.GetString(43611));
        }

        var localCount = Count;
        var localLength = ItemsArray.Length;
        if (localCount == localLength)
        {
            EnsureCapacity(Count + 1);
        }

        if (index < Count)
        {
            // Shifts the tail right by one, e.g. Count 3, index 1 moves items 1..2 to 2..3 before
            // the new item lands at 1.
            Array.Copy(ItemsArray, index, ItemsArray, index + 1, Count - index);
        }

        ItemsArray[index] = item;
        Count = localCount + 1;
        _version++;
    }

    public override T GetMaximum()
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(44533) + typeof(T) + ResourceStrings.GetString(44526));
        // Works over the live prefix only; the range-taking queries below pass the caller's start
        // and count straight to Ops without checking them against Count.
        return Ops.GetMaximum(ItemsArray, 0, Count);
    }

    public override T GetMinimum()
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(44494) + typeof(T) + ResourceStrings.GetString(44475));
        return Ops.GetMinimum(ItemsArray, 0, Count);
    }

    public override void GetMinMax(out T min, out T max)
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(44443) + typeof(T) + ResourceStrings.GetString(44404));
        Ops.GetMinMax(ItemsArray, 0, Count, out min, out max);
    }

    public override bool ContainsNaN(int startIndex, int count)
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(44375) + typeof(T) + ResourceStrings.GetString(44352));
        return Ops.ContainsNaN(ItemsArray, startIndex, count);
    }

    public override bool ContainsBoundaryValues(int startIndex, int count)
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(44321) + typeof(T) + ResourceStrings.GetString(44314));
        return Ops.ContainsBoundaryValues(ItemsArray, startIndex, count);
    }

    public override bool IsSortedAscending(int startIndex, int count)
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(44270) + typeof(T) + ResourceStrings.GetString(44251));
        return Ops.IsSortedAscending(ItemsArray, startIndex, count);
    }

    public override bool IsEvenlySpaced(int startIndex, int count, double epsilon, out double spacing)
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(44194) + typeof(T) + ResourceStrings.GetString(44191));
        return Ops.IsEvenlySpaced(ItemsArray, startIndex, count, epsilon, out spacing);
    }

    public override void AddRange(IEnumerable<T> collection)
    {
        // Returns early when IsNullOrEmpty reports true; otherwise it is an insert at the end.
        if (collection.IsNullOrEmpty())
        {
            return;
        }

        InsertRange(Count, collection);
    }

    private void EnsureCapacity(int min)
    {
        var capacity = ItemsArray.Length;
        if (capacity >= min)
        {
            return;
        }

        // Doubles the current length, or starts at 4; e.g. length 4 and min 5 gives 8, while
        // length 4 and min 20 gives 20, since doubling is not enough.
        var newCapacity = capacity == 0 ? 4 : ItemsArray.Length * 2;
        if (newCapacity < min)
        {
            newCapacity = min;
        }

        Capacity = newCapacity;
    }

    public override void InsertRange(int index, IEnumerable<T> collection)
    {
        // NOTE: we should not check this for empty collection since index maybe invalid
        if (collection.IsNullOrEmpty())
        {
            return;
        }

        if (index > Count || index < 0)
        {
            throw new IndexOutOfRangeException(ResourceStrings.GetString(44155));
        }

        InsertRangeCore(index, collection);
    }

    private void InsertRangeCore(int index, IEnumerable<T> collection)
    {
        // Arrays and lists have a known size, so capacity is reserved once and the tail is moved
        // in a single overlapping Array.Copy before the new items are copied into the gap.
        if (collection is T[] arr)
        {
            var addCount = arr.Length;
            EnsureCapacity(Count + addCount);
            Array.Copy(ItemsArray, index, ItemsArray, index + addCount, Count - index);
            Array.Copy(arr, 0, ItemsArray, index, addCount);
            Count += addCount;
            _version++;
            return;
        }

        // Optimization for IList
        if (collection is IList<T> col)
        {
            var addCount = col.Count;
            // The extension's result is used as the source array for the second copy, so it must
            // hold at least addCount elements.
            var array = col.ToUncheckedList();
            EnsureCapacity(Count + addCount);
            Array.Copy(ItemsArray, index, ItemsArray, index + addCount, Count - index);
            Array.Copy(array, 0, ItemsArray, index, addCount);
            Count += addCount;
            _version++;
            return;
        }

        // For sequences of unknown length the tail is saved aside, the new items overwrite from
        // index, and the tail is written back after them; e.g. Count 5, index 2 with three items
        // saves slots 2..4, writes 2..4, then restores the tail at 5..7.
        var enumerator = collection.GetEnumerator();
        using (enumerator)
        {
            var tailCount = Count - index;
            var destinationArray = new T[tailCount];
            Array.Copy(ItemsArray, index, destinationArray, 0, tailCount);
            while (enumerator.MoveNext())
            {
                EnsureCapacity(Count + 1);
                Count++;
                ItemsArray[index++] = enumerator.Current;
            }

            Array.Copy(destinationArray, 0, ItemsArray, index, tailCount);
            _version++;
        }
    }

    protected override void RemoveItemsAt(int index, int count)
    {
        // Count shrinks first, so the loop test tells whether items remain after the removed
        // range; the loop body runs at most once. E.g. Count 6, index 1, count 2 gives Count 4,
        // moves slots 3..5 to 1..3, then clears slots 4..5.
        Count -= count;
        while (index < Count)
        {
            Array.Copy(ItemsArray, index + count, ItemsArray, index, Count - index);
            break;
        }

        // The vacated slots at the new end are reset to default(T).
        Array.Clear(ItemsArray, Count, count);
        _version++;
    }

    public T[] ToArray()
    {
        var array = new T[Count];

        Array.Copy(ItemsArray, 0, array, 0, Count);

        return array;
    }

    public override void SetCount(int setLength)
    {
        // Growing exposes slots beyond the old Count, which hold default(T) or whatever was left
        // there.
        EnsureCapacity(setLength);
        Count = setLength;
    }

    private struct Enumerator : IEnumerator<T>
    {
        private readonly ItemBuffer<T> _unsafeList;
        /// <summary>
        /// Snapshot of the buffer's _version at creation; Reset and MoveNext throw once they
        /// differ.
        /// </summary>
        private readonly int _version;
        private int _index;
        private T _itemAtIndex;

        internal Enumerator(ItemBuffer<T> list)
        {
            _unsafeList = list;
            _version = list._version;
            _index = 0;
            _itemAtIndex = default(T);
        }

        public T Current
        {
            [Flag]
            get { return _itemAtIndex; }
            private set { _itemAtIndex = value; }
        }

        object System.Collections.IEnumerator.Current
        {
            get
            {
                // Index 0 means MoveNext has not yet succeeded, and Count + 1 is the end marker
                // set by MoveNextRare; either state throws.
                if (_index == 0 || _index == _unsafeList.Count + 1)
                {
                    throw new InvalidOperationException(ResourceStrings.GetString(44053));
                }

                return Current;
            }
        }

        public void Dispose()
        {
        }

        public bool MoveNext()
        {
            ItemBuffer<T> list = _unsafeList;
            // Fast path: the buffer is unchanged and items remain, so the next slot is read and
            // the index advances.
            if (_version == list._version && _index < list.Count)
            {
                Current = list.ItemsArray[_index];
                _index++;
                return true;
            }

            return MoveNextRare();
        }

        void System.Collections.IEnumerator.Reset()
        {
            if (_version != _unsafeList._version)
            {
                throw new InvalidOperationException(ResourceStrings.GetString(45047));
            }

            _index = 0;
            Current = default(T);
        }

        /// <summary>
        /// Reached either after a change to the buffer, which throws, or at the end, which parks
        /// the index at Count + 1 and clears Current.
        /// </summary>
        private bool MoveNextRare()
        {
            if (_version != _unsafeList._version)
            {
                throw new InvalidOperationException(ResourceStrings.GetString(45033));
            }

            _index = _unsafeList.Count + 1;
            Current = default(T);
            return false;
        }
    }
}
