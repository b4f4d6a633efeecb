/*
 * Keeps the most recent Capacity items of type T in a fixed-size array, overwriting the oldest
 * once full, and exposes them in logical order from oldest to newest. Storage is allocated on
 * first use by EnsureItemsArray. Once the buffer has wrapped, Head is the physical slot of logical
 * item 0, and ToPhysicalIndex and ToLogicalIndex convert between the two numberings. Single adds
 * go through NextWriteIndex, bulk adds through ReserveSegment and AppendArray, and both raise
 * _totalAddCount. Range queries split a wrapped range into two pieces, pass each to the per-type
 * IArrayOps and merge the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

internal class RingBuffer<T> : BufferBase<T>, IRingBuffer
{
    /// <summary>
    /// Looked up once per closed type T. Every aggregate and range query below first guards that an
    /// implementation was found for T.
    /// </summary>
    private static readonly IArrayOps<T> Ops = ArrayOpsRegistry.FindOps<T>();

    /// <summary>
    /// Running count of items added. The add is checked, so passing ulong.MaxValue throws
    /// OverflowException, and RemoveItemsAt lowers it again.
    /// </summary>
    private ulong _totalAddCount;
    private readonly int _capacity;
    /// <summary>
    /// Scratch array for UnwrapRange. It is allocated at capacity length on first need and reused
    /// by later calls.
    /// </summary>
    private T[] _unwrapBuffer;
    private int _head;

    /// <summary>
    /// Passes 0 to the base, so no storage exists until the first call that runs EnsureItemsArray.
    /// </summary>
    public RingBuffer(int capacity) : base(0)
    {
        Head = 0;
        _capacity = capacity;
    }

    public RingBuffer(T[] items) : base(items, items.Length)
    {
        Head = 0;
        _capacity = items.Length;
    }

    public int Capacity
    {
        get { return _capacity; }
    }

    public int Head
    {
        get { return _head; }
        set { _head = value; }
    }

    public ulong TotalAddCount
    {
        get { return _totalAddCount; }
    }

    internal T[] LinearCopy
    {
        get { return _unwrapBuffer; }
    }

    /// <summary>
    /// Count is capped at capacity. Example with capacity 3: after a, b, c the slots are [a,b,c]
    /// with Head 0. Adding d writes slot 0 and moves Head to 1, so the logical order becomes b, c,
    /// d.
    /// </summary>
    public override void Add(T item)
    {
        EnsureItemsArray(_capacity);

        var index = NextWriteIndex();
        ItemsArray[index] = item;
        Count = Math.Min(Count + 1, _capacity);
        _totalAddCount = checked(_totalAddCount + 1ul);
    }

    [Obsolete("NOTE SC-3551: Legacy code. To maintain compatibility with SciChart v4.0 FIFO before unwrap implemented. This will be removed in future releases of SciChart as the FIFO Unwrap is done in-place")]
    public UncheckedList<T> UnwrapRange(int startIndex, int count)
    {
        EnsureItemsArray(_capacity);

        // startIndex is clamped to Count and the length to what remains. For example, Count 10,
        // startIndex 8 and count 5 yield start 8 and length 2.
        var start = startIndex > Count ? Count : startIndex;
        var length = Math.Min(Count - start, count);

        // While not full, the range is returned as a view straight over storage without copying
        // into the scratch array.
        if (Count != Capacity)
        {
            return new UncheckedList<T>(ItemsArray, start, length);
        }

        if (_unwrapBuffer == null)
        {
            _unwrapBuffer = new T[_capacity];
        }

        // When full, the items are copied into _unwrapBuffer starting from logical start, so the
        // returned list reads in logical order.
        CopyFromBuffer(start, _unwrapBuffer, 0, length);
        return new UncheckedList<T>(_unwrapBuffer, 0, length);
    }

    public override T GetMaximum()
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(38423) + typeof(T) + ResourceStrings.GetString(38415));

        EnsureItemsArray(_capacity);
        var count = Count;
        var start = ToPhysicalIndex(0);
        var end = ToPhysicalIndex(count - 1);

        // start <= end means the range is contiguous in storage, a single item included. Otherwise
        // it is split into [start, Capacity) and [0, end], and the two partial results are
        // combined.
        if (start <= end)
        {
            return Ops.GetMaximum(ItemsArray, start, count);
        }

        var firstMax = Ops.GetMaximum(ItemsArray, start, Capacity);
        var secondMax = Ops.GetMaximum(ItemsArray, 0, end + 1);
        // The two partial maxima are merged by a further Ops call over a two-item array.
        return Ops.GetMaximum(new[] { firstMax, secondMax });
    }

    public override T GetMinimum()
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(43503) + typeof(T) + ResourceStrings.GetString(43463));

        EnsureItemsArray(_capacity);
        var count = Count;
        var start = ToPhysicalIndex(0);
        var end = ToPhysicalIndex(count - 1);

        if (start <= end)
        {
            return Ops.GetMinimum(ItemsArray, start, count);
        }

        var firstMin = Ops.GetMinimum(ItemsArray, start, Capacity);
        var secondMin = Ops.GetMinimum(ItemsArray, 0, end + 1);
        return Ops.GetMinimum(new[] { firstMin, secondMin });
    }

    public override void GetMinMax(out T min, out T max)
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(43431) + typeof(T) + ResourceStrings.GetString(43423));

        EnsureItemsArray(_capacity);
        var count = Count;
        var start = ToPhysicalIndex(0);
        var end = ToPhysicalIndex(count - 1);

        if (start <= end)
        {
            Ops.GetMinMax(ItemsArray, start, count, out min, out max);
            return;
        }

        // Slots 0 and 1 hold the min and max of the tail piece, and slots 2 and 3 hold those of
        // the head piece. One more call over these four values gives the overall result.
        var partial = new T[4];
        Ops.GetMinMax(ItemsArray, start, Capacity, out partial[0], out partial[1]);
        Ops.GetMinMax(ItemsArray, 0, end + 1, out partial[2], out partial[3]);
        Ops.GetMinMax(partial, out min, out max);
    }

    public override bool ContainsNaN(int startIndex, int count)
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(43390) + typeof(T) + ResourceStrings.GetString(43350));

        EnsureItemsArray(_capacity);
        // The logical range [startIndex, startIndex+count-1] is mapped to physical slots. If start
        // is greater than end, the range crosses the end of storage.
        var start = ToPhysicalIndex(startIndex);
        var end = ToPhysicalIndex(startIndex + count - 1);

        if (start <= end)
        {
            return Ops.ContainsNaN(ItemsArray, start, count);
        }

        // || stops early, so the head piece is scanned only when the tail piece holds no NaN.
        return Ops.ContainsNaN(ItemsArray, start, Capacity - start) || Ops.ContainsNaN(ItemsArray, 0, end + 1);
    }

    public override bool ContainsBoundaryValues(int startIndex, int count)
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(43319) + typeof(T) + ResourceStrings.GetString(43311));

        EnsureItemsArray(_capacity);
        var start = ToPhysicalIndex(startIndex);
        var end = ToPhysicalIndex(startIndex + count - 1);

        if (start <= end)
        {
            return Ops.ContainsBoundaryValues(ItemsArray, start, count);
        }

        return Ops.ContainsBoundaryValues(ItemsArray, start, Capacity - start) || Ops.ContainsBoundaryValues(ItemsArray, 0, end + 1);
    }

    public override bool IsSortedAscending(int startIndex, int count)
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(43251) + typeof(T) + ResourceStrings.GetString(43243));

        EnsureItemsArray(_capacity);
        var start = ToPhysicalIndex(startIndex);
        var end = ToPhysicalIndex(startIndex + count - 1);

        if (start <= end)
        {
            return Ops.IsSortedAscending(ItemsArray, start, count);
        }

        // When the range is wrapped, the seam pair (last slot, then slot 0) is adjacent in logical
        // order. Example: capacity 4 and Head 2 give the order 2,3,0,1, so slots 3 and 0 are
        // checked together before each piece is checked.
        var joint = new[] { ItemsArray[Capacity - 1], ItemsArray[0] };
        if (!Ops.IsSortedAscending(joint))
        {
            return false;
        }

        if (!Ops.IsSortedAscending(ItemsArray, start, Capacity - start))
        {
            return false;
        }

        return Ops.IsSortedAscending(ItemsArray, 0, end + 1);
    }

    public override bool IsEvenlySpaced(int startIndex, int count, double epsilon, out double spacing)
    {
        ArgumentGuard.NotNull(Ops, ResourceStrings.GetString(43186) + typeof(T) + ResourceStrings.GetString(43178));

        EnsureItemsArray(_capacity);
        var start = ToPhysicalIndex(startIndex);
        var end = ToPhysicalIndex(startIndex + count - 1);

        if (start <= end)
        {
            return Ops.IsEvenlySpaced(ItemsArray, start, count, epsilon, out spacing);
        }

        double firstSpacing;
        // These start at zero because && can skip the calls that would assign them through out.
        var secondSpacing = 0d;
        var jointSpacing = 0d;

        // Evenly spaced requires three things: each piece is evenly spaced, the seam pair is
        // evenly spaced, and the three spacings agree within epsilon.
        var isEvenlySpaced = Ops.IsEvenlySpaced(ItemsArray, start, Capacity - start, epsilon, out firstSpacing)
                             && Ops.IsEvenlySpaced(ItemsArray, 0, end + 1, epsilon, out secondSpacing)
                             && Ops.IsEvenlySpaced(new[] { ItemsArray[Capacity - 1], ItemsArray[0] }, epsilon, out jointSpacing)
                             && Math.Abs(firstSpacing - secondSpacing) < epsilon
                             && Math.Abs(secondSpacing - jointSpacing) < epsilon;

        // On success the tail piece's spacing is reported. Otherwise the largest of the three
        // spacings is reported.
        spacing = isEvenlySpaced ? firstSpacing : Math.Max(Math.Max(firstSpacing, secondSpacing), jointSpacing);
        return isEvenlySpaced;
    }

    /// <summary>
    /// Arrays and lists are used without enumerating them, and any other sequence is first
    /// materialised with ToArray. Null or empty input leaves the buffer unchanged.
    /// </summary>
    public override void AddRange(IEnumerable<T> items)
    {
        var segment = new BufferSegment { Owner = this };

        var array = items as Array;
        if (array != null && array.Length > 0)
        {
            ReserveSegment(ref segment);
            AppendArray(segment.Start, array, array.Length, segment.Length, ItemsArray);
            return;
        }

        var list = items as IList<T>;
        if (list != null && list.Count > 0)
        {
            ReserveSegment(ref segment);
            T[] listItems = list.ToUncheckedList();
            AppendArray(segment.Start, listItems, list.Count, segment.Length, ItemsArray);
            return;
        }

        var itemsArray = items != null ? items.ToArray() : null;
        if (itemsArray != null && itemsArray.Length != 0)
        {
            ReserveSegment(ref segment);
            AppendArray(segment.Start, itemsArray, itemsArray.Length, segment.Length, ItemsArray);
        }
    }

    /// <summary>
    /// Item positions follow the write order, so inserting at an index is refused.
    /// </summary>
    public override void InsertRange(int index, IEnumerable<T> items)
    {
        throw new NotSupportedException(ResourceStrings.GetString(43126));
    }

    protected override void RemoveItemsAt(int index, int count)
    {
        var start = ToPhysicalIndex(index);
        var end = ToPhysicalIndex(index + count);
        var newCount = Count - count;

        // The subtraction is checked, so removing more items than _totalAddCount holds throws
        // OverflowException.
        _totalAddCount = checked(_totalAddCount - (ulong)count);

        if (end <= start)
        {
            Head -= end;
            Array.Copy(ItemsArray, end, ItemsArray, 0, newCount);
        }
        else
        {
            Array.Copy(ItemsArray, end, ItemsArray, start, Count - end);
        }

        // The count slots from newCount onward are reset to default.
        Array.Clear(ItemsArray, newCount, count);
        Count = newCount;
    }

    /// <summary>
    /// startIndex and available come from ReserveSegment. available is the number of free slots
    /// from startIndex to the end of storage.
    /// </summary>
    private void AppendArray(int startIndex, Array source, int count, int available, T[] target)
    {
        _totalAddCount = checked(_totalAddCount + (ulong)count);

        // Only the last _capacity items can survive. Example: capacity 3 and 5 items copies
        // source[2..4] into slots 0..2 and resets Head to 0.
        if (count > _capacity)
        {
            Array.Copy(source, count - _capacity, ItemsArray, 0, _capacity);
            Head = 0;
            Count = _capacity;
            return;
        }

        // The items fit before the end of storage in one copy. Head is moved past them only when
        // the buffer has already wrapped.
        if (count < available)
        {
            Array.Copy(source, 0, target, startIndex, count);
            Count = Math.Min(Count + count, _capacity);
            if (Head != 0)
            {
                Head = startIndex + count;
            }
            return;
        }

        // Here the items reach or pass the end of storage, so the copy is split across the seam.
        // Example: capacity 4, an empty buffer and 4 items give firstLength 4, secondLength 0 and
        // Head 0. With capacity 5, start 3 and 3 items, slots 3 and 4 are filled, then slot 0, and
        // Head becomes 1.
        var firstLength = available;
        var secondLength = count - available;
        Array.Copy(source, 0, ItemsArray, startIndex, firstLength);
        Array.Copy(source, available, ItemsArray, 0, secondLength);
        Count = Math.Min(Count + count, _capacity);
        Head = secondLength;
    }

    public override int IndexOf(T item)
    {
        EnsureItemsArray(_capacity);

        // Only physical slots 0..Count-1 are searched, and the hit is converted to a logical
        // index. When an item occurs more than once, the lowest physical slot wins, which after
        // wrapping need not be the earliest logical match.
        var index = Array.IndexOf(ItemsArray, item, 0, Count);
        if (index == -1)
        {
            return -1;
        }

        return ToLogicalIndex(index);
    }

    public override void Insert(int index, T item)
    {
        throw new NotSupportedException(ResourceStrings.GetString(43075));
    }

    /// <summary>
    /// Before the first wrap, Head is 0 and the write goes to slot Count. After that, the write
    /// goes to Head, which is the oldest item, and Head advances modulo capacity.
    /// </summary>
    private int NextWriteIndex()
    {
        if (Head > 0 || Count == _capacity)
        {
            var index = Head;
            Head = (Head + 1) % _capacity;
            return index;
        }

        return Count;
    }

    /// <summary>
    /// This is the inverse of ToPhysicalIndex. With Head 1 and Count 3, physical slot 0 maps to
    /// (0-1+3)%3 = 2.
    /// </summary>
    internal int ToLogicalIndex(int physicalIndex)
    {
        return (physicalIndex - Head + Count) % Count;
    }

    /// <summary>
    /// With Head 1 and Count 3, logical index 2 maps to slot (1+2)%3 = 0. A Count of zero makes the
    /// int modulo throw DivideByZeroException.
    /// </summary>
    internal int ToPhysicalIndex(int logicalIndex)
    {
        return (Head + logicalIndex) % Count;
    }

    private void CheckIndex(int index)
    {
        if (index < 0 || index >= Count)
        {
            throw new IndexOutOfRangeException();
        }
    }

    /// <summary>
    /// If storage was never allocated there is nothing to reset. Otherwise every slot is cleared
    /// and Count, Head and _totalAddCount all return to zero.
    /// </summary>
    public override void Clear()
    {
        if (ItemsArray.IsNullOrEmpty())
        {
            return;
        }

        Array.Clear(ItemsArray, 0, _capacity);
        Count = 0;
        Head = 0;
        _totalAddCount = 0ul;
    }

    public override void CopyTo(T[] array, int arrayIndex)
    {
        EnsureItemsArray(_capacity);

        var head = Head;
        // Piece lengths are derived from Count: slots Head..Count-1, then 0..Head-1.
        var firstLength = Count - head;
        Array.Copy(ItemsArray, head, array, arrayIndex, firstLength);

        var secondLength = Count - firstLength;
        if (secondLength > 0)
        {
            Array.Copy(ItemsArray, 0, array, firstLength + arrayIndex, secondLength);
        }
    }

    /// <summary>
    /// sourceIndex is logical. The wrap point is destination.Length, which in UnwrapRange equals
    /// the capacity-length storage. Example: length 5, Head 3, sourceIndex 1 and count 3 copy slot
    /// 4 and then slots 0..1.
    /// </summary>
    internal void CopyFromBuffer(int sourceIndex, T[] destination, int destinationIndex, int count)
    {
        var start = Head + sourceIndex;

        if (start >= destination.Length)
        {
            start -= destination.Length;
            Array.Copy(ItemsArray, start, destination, destinationIndex, count);
            return;
        }

        var firstLength = Math.Min(destination.Length - start, count);
        Array.Copy(ItemsArray, start, destination, destinationIndex, firstLength);

        var secondLength = count - firstLength;
        if (secondLength > 0)
        {
            Array.Copy(ItemsArray, 0, destination, destinationIndex + firstLength, secondLength);
        }
    }

    protected override T GetItemAt(int index)
    {
        CheckIndex(index);
        var physicalIndex = ToPhysicalIndex(index);
        return ItemsArray[physicalIndex];
    }

    protected override void SetItemAt(int index, T value)
    {
        CheckIndex(index);
        var physicalIndex = ToPhysicalIndex(index);
        ItemsArray[physicalIndex] = value;
    }

    /// <summary>
    /// Items are yielded in logical order, from slots Head..Count-1 and then 0..Head-1. Storage is
    /// read lazily as the caller iterates.
    /// </summary>
    public override IEnumerator<T> GetEnumerator()
    {
        if (Count == 0)
        {
            yield break;
        }

        for (var i = Head; i < Count; i++)
        {
            yield return ItemsArray[i];
        }

        for (var i = 0; i < Head; i++)
        {
            yield return ItemsArray[i];
        }
    }

    /// <summary>
    /// The length follows the adds and removals only, so setting it directly is refused.
    /// </summary>
    public override void SetCount(int setLength)
    {
        throw new InvalidOperationException(ResourceStrings.GetString(43036));
    }

    private void EnsureItemsArray(int capacity)
    {
        if (ItemsArray == null || ItemsArray.Length == 0)
        {
            ItemsArray = new T[capacity];
        }
    }

    /// <summary>
    /// This can advance Head as a side effect of NextWriteIndex. AppendArray then sets Head again
    /// in each branch that moves it.
    /// </summary>
    private void ReserveSegment(ref BufferSegment segment)
    {
        EnsureItemsArray(_capacity);
        segment.Start = NextWriteIndex();
        segment.Length = _capacity - segment.Start;
    }

    /// <summary>
    /// Auto layout lets the runtime choose the field order, since the struct never crosses into
    /// native code.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    private struct BufferSegment
    {
        public RingBuffer<T> Owner;
        public int Start;
        public int Length;
    }
}
