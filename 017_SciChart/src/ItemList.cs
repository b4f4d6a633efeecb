using System;
using System.Collections.Generic;

/// <summary>
/// Collects items into a list, which is sorted once by <see cref="Sort"/>. Items added after the sorting go
/// into a <see cref="PriorityHeap{T}"/>, and the most prioritized item is taken from the list or the heap.
/// </summary>
/// <typeparam name="T">Elements to store</typeparam>
internal class ItemList<T>
    where T : class
{
    #region Fields

    private PriorityHeap<T>.ItemComparer _comparer;
    private PriorityHeap<T> _heap;
    private T[] _items;
    /// <summary>
    /// Sized count plus one and filled by Sort; Add, TakeLast and RemoveHandle rely on Sort having
    /// run first.
    /// </summary>
    private int[] _order;     //Indices of the items, the most prioritized one goes last
    private int _count;
    private int _capacity;
    private bool _sorted;

    #endregion

    #region Constructor and Properties

    public ItemList(int capacity, PriorityHeap<T>.ItemComparer comparer)
    {
        _comparer = comparer;
        _heap = new PriorityHeap<T>(capacity, comparer);
        _items = new T[capacity];
        _count = 0;
        _capacity = capacity;
        _sorted = false;
    }

    /// <summary>
    /// True when neither the list nor the heap holds any item
    /// </summary>
    public bool IsDrained
    {
        get { return _count == 0 && _heap.IsEmpty; }
    }

    #endregion

    #region Sorting

    private void Swap<TValue>(ref TValue first, ref TValue second)
    {
        TValue temp = first;
        first = second;
        second = temp;
    }

    /// <summary>
    /// Sorts the items added so far, so that the most prioritized one goes last, and switches
    /// further additions to the heap
    /// </summary>
    public void Sort()
    {
        Stack<SortRange> ranges = new Stack<SortRange>();
        // Fixed seed so the pivot choices, and the order of equal items, repeat from run to run.
        uint seed = 2016473283u;
        int low = 0;
        int high = _count - 1;
        _order = new int[_count + 1];
        for (int i = low; i <= high; i++)
        {
            _order[i] = i;
        }
        ranges.Push(new SortRange { Low = low, High = high });

        while (ranges.Count > 0)
        {
            SortRange range = ranges.Pop();
            low = range.Low;
            high = range.High;

            //Quick sort the long ranges
            while (high > low + 10)
            {
                // Linear congruential step on uint wraps silently; the remainder picks a random
                // pivot in low..high.
                seed = seed * 1539415821u + 1u;
                int left = low + (int)(seed % (high - low + 1));
                int pivot = _order[left];
                _order[left] = _order[low];
                _order[low] = pivot;
                left = low - 1;
                int right = high + 1;

                while (true)
                {
                    left++;
                    // The comparer puts the most prioritized items last, so this scan stops at
                    // items going before the pivot.
                    if (!_comparer(_items[_order[left]], _items[pivot]))
                        continue;

                    do
                    {
                        right--;
                    } while (!_comparer(_items[pivot], _items[_order[right]]));

                    Swap(ref _order[left], ref _order[right]);
                    if (left >= right)
                        break;
                }
                Swap(ref _order[left], ref _order[right]);

                // The larger part is pushed and the smaller one is looped on, keeping the stack
                // depth logarithmic.
                if (left - low >= high - right)
                {
                    ranges.Push(new SortRange { Low = low, High = left - 1 });
                    low = right + 1;
                }
                else
                {
                    ranges.Push(new SortRange { Low = right + 1, High = high });
                    high = left - 1;
                }
            }

            //Insertion sort the short ones
            for (int i = low + 1; i <= high; i++)
            {
                int current = _order[i];
                int j = i;
                // Ranges of eleven items or fewer are finished by insertion sort, which is cheaper
                // than more partitioning.
                while (j > low && !_comparer(_items[current], _items[_order[j - 1]]))
                {
                    _order[j] = _order[j - 1];
                    j--;
                }
                _order[j] = current;
            }
        }

        // After sorting, the list only shrinks, so its capacity no longer matters.
        _capacity = _count;
        _sorted = true;
        _heap.Heapify();
    }

    #endregion

    #region Add and Take

    /// <summary>
    /// Adds an item to the list, or to the heap once the list is sorted
    /// </summary>
    /// <returns>The handle of the item, which can be passed to <see cref="RemoveHandle"/></returns>
    public Handle Add(T item)
    {
        if (_sorted)
            return _heap.Insert(item);

        int index = _count;
        // Grows once the count reaches the capacity, so a capacity of 0 never doubles and would
        // fail on the first add.
        if (++_count >= _capacity)
        {
            _capacity <<= 1;
            Array.Resize(ref _items, _capacity);
        }
        _items[index] = item;

        Handle handle = default(Handle);
        // List handles are negative, as -(index+1), so index 0 becomes -1 and never clashes with
        // heap slots, which start at 1.
        handle.Index = -(index + 1);
        return handle;
    }

    /// <summary>
    /// Removes and returns the most prioritized item of the list and the heap
    /// </summary>
    public T TakeLast()
    {
        if (_count == 0)
            return _heap.RemoveTop();

        T last = _items[_order[_count - 1]];
        if (!_heap.IsEmpty)
        {
            T top = _heap.PeekTop();
            // On equal priority the list item wins, because the heap item is taken only when it
            // strictly goes before.
            if (_comparer(top, last))
                return _heap.RemoveTop();
        }

        // Removed entries are left as null holes; trailing holes are skipped here so the last
        // entry is always a live item.
        do
        {
            _count--;
        } while (_count > 0 && _items[_order[_count - 1]] == null);

        return last;
    }

    /// <summary>
    /// Returns the most prioritized item of the list and the heap without removing it
    /// </summary>
    public T PeekLast()
    {
        if (_count == 0)
            return _heap.PeekTop();

        T last = _items[_order[_count - 1]];
        if (!_heap.IsEmpty)
        {
            T top = _heap.PeekTop();
            if (_comparer(top, last))
                return top;
        }
        return last;
    }

    /// <summary>
    /// Removes the item with the given handle from the list or the heap
    /// </summary>
    /// <param name="handle">The handle returned from <see cref="Add"/></param>
    public void RemoveHandle(Handle handle)
    {
        int index = handle.Index;
        // Nonnegative handles come from the heap, negative ones from the list.
        if (index >= 0)
        {
            _heap.RemoveHandle(handle);
            return;
        }

        index = -(index + 1);
        _items[index] = null;
        // Only nulls at the end are dropped now; inner holes are skipped later when TakeLast
        // reaches them.
        while (_count > 0 && _items[_order[_count - 1]] == null)
        {
            _count--;
        }
    }

    #endregion

    private class SortRange
    {
        internal int Low;
        internal int High;
    }
}
