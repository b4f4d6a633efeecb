using System;

/// <summary>
/// Provides an indexed binary heap. Every inserted item gets a <see cref="Handle"/>, which allows to remove it
/// later from any place of the heap. Items keep their insertion order until <see cref="Heapify"/> is called.
/// </summary>
/// <typeparam name="T">Elements to store</typeparam>
internal class PriorityHeap<T>
    where T : class
{
    #region Fields

    private ItemComparer _comparer;   //Returns true if the first item goes before the second one
    private int[] _heap;              //Heap positions (1-based) mapped to the slots of the nodes
    private HeapNode[] _nodes;        //Slots holding the items and their heap positions
    private int _count;
    private int _capacity;
    private int _freeHead;            //Head of the list of freed slots, 0 if there are none
    private bool _heapified;

    #endregion

    #region Constructor and Properties

    /// <summary>
    /// Initializes a new <see cref="PriorityHeap{T}"/>
    /// </summary>
    /// <param name="capacity">The initial capacity of the heap.</param>
    /// <param name="comparer">Returns true if the first item must be taken before the second one.</param>
    public PriorityHeap(int capacity, ItemComparer comparer)
    {
        _comparer = comparer;
        _heap = new int[capacity + 1];
        _nodes = new HeapNode[capacity + 1];
        _count = 0;
        _capacity = capacity;
        _freeHead = 0;
        _heapified = false;
        // Position 1 maps to slot 1 whose value is null, so PeekTop and RemoveTop on an empty heap
        // return null instead of failing.
        _heap[1] = 1;
        _nodes[1] = new HeapNode { Value = null };
    }

    public bool IsEmpty
    {
        get { return _count == 0; }
    }

    #endregion

    #region Balancing

    /// <summary>
    /// Moves the item at the given position down until its children go after it
    /// </summary>
    private void SiftDown(int position)
    {
        int slot = _heap[position];
        while (true)
        {
            // Children of position p sit at 2p and 2p+1; the sibling is compared only when child+1
            // is within the count.
            int child = position << 1;
            if (child < _count && _comparer(_nodes[_heap[child + 1]].Value, _nodes[_heap[child]].Value))
                child++;

            int childSlot = _heap[child];
            // The child slot is read before the bounds check, which relies on the arrays being
            // grown so that 2*count stays inside them.
            if (child > _count || _comparer(_nodes[slot].Value, _nodes[childSlot].Value))
                break;

            _heap[position] = childSlot;
            _nodes[childSlot].Link = position;
            position = child;
        }
        _heap[position] = slot;
        _nodes[slot].Link = position;
    }

    /// <summary>
    /// Moves the item at the given position up until its parent goes before it
    /// </summary>
    private void SiftUp(int position)
    {
        int slot = _heap[position];
        while (true)
        {
            int parent = position >> 1;
            // Position 0 is never written by insertion, so its slot is read but the parent test
            // stops the loop before it is used.
            int parentSlot = _heap[parent];
            if (parent == 0 || _comparer(_nodes[parentSlot].Value, _nodes[slot].Value))
                break;

            _heap[position] = parentSlot;
            _nodes[parentSlot].Link = position;
            position = parent;
        }
        _heap[position] = slot;
        _nodes[slot].Link = position;
    }

    /// <summary>
    /// Builds up the heap from the items inserted so far. Further insertions keep the heap order.
    /// </summary>
    public void Heapify()
    {
        // Sifting from the last position down to 1 turns the unordered insertion order into a heap
        // in linear time.
        for (int i = _count; i >= 1; i--)
        {
            SiftDown(i);
        }
        _heapified = true;
    }

    #endregion

    #region Insert and Remove

    /// <summary>
    /// Inserts an item into the heap, growing the underlying arrays if needed
    /// </summary>
    /// <param name="item">The item to insert</param>
    /// <returns>The handle of the item, which can be passed to <see cref="RemoveHandle"/></returns>
    public Handle Insert(T item)
    {
        int position = ++_count;
        // Growing when twice the count passes the capacity keeps both children of every position
        // addressable during SiftDown.
        if (position * 2 > _capacity)
        {
            _capacity <<= 1;
            Array.Resize(ref _heap, _capacity + 1);
            Array.Resize(ref _nodes, _capacity + 1);
        }

        int slot;
        // Freed slots are reused first, so a slot index and its handle may be handed out again
        // after removal.
        if (_freeHead == 0)
        {
            slot = position;
        }
        else
        {
            slot = _freeHead;
            _freeHead = _nodes[slot].Link;
        }

        _heap[position] = slot;
        // A slot keeps its node object after being freed, so only a never used slot needs a new
        // one.
        if (_nodes[slot] == null)
        {
            _nodes[slot] = new HeapNode { Value = item, Link = position };
        }
        else
        {
            _nodes[slot].Link = position;
            _nodes[slot].Value = item;
        }

        // Before Heapify items keep insertion order; Heapify later orders them all at once.
        if (_heapified)
            SiftUp(position);

        Handle handle = default(Handle);
        handle.Index = slot;
        return handle;
    }

    /// <summary>
    /// Removes and returns the top item of the heap
    /// </summary>
    public T RemoveTop()
    {
        int slot = _heap[1];
        T result = _nodes[slot].Value;
        // An empty heap still returns the null of slot 1 without touching the count.
        if (_count > 0)
        {
            _heap[1] = _heap[_count];
            _nodes[_heap[1]].Link = 1;
            _nodes[slot].Value = null;
            _nodes[slot].Link = _freeHead;
            _freeHead = slot;
            if (--_count > 0)
                SiftDown(1);
        }
        return result;
    }

    /// <summary>
    /// Returns the top item of the heap without removing it
    /// </summary>
    public T PeekTop()
    {
        return _nodes[_heap[1]].Value;
    }

    /// <summary>
    /// Removes the item with the given handle from the heap
    /// </summary>
    /// <param name="handle">The handle returned from <see cref="Insert"/></param>
    public void RemoveHandle(Handle handle)
    {
        int slot = handle.Index;
        int position = _nodes[slot].Link;
        _heap[position] = _heap[_count];
        _nodes[_heap[position]].Link = position;
        // If the removed item was the last position, nothing is moved back into the heap.
        if (position <= --_count)
        {
            // The moved item may go before its new parent, so it goes up; otherwise it may need to
            // go down.
            if (position > 1 && !_comparer(_nodes[_heap[position >> 1]].Value, _nodes[_heap[position]].Value))
                SiftUp(position);
            else
                SiftDown(position);
        }
        // The slot is pushed on the free list, with Link now holding the next free slot instead of
        // a position.
        _nodes[slot].Value = null;
        _nodes[slot].Link = _freeHead;
        _freeHead = slot;
    }

    #endregion

    protected class HeapNode
    {
        internal T Value;
        internal int Link;   //The heap position of the item, or the next free slot when unused
    }

    /// <summary>
    /// Returns true if the first item must be taken before the second one
    /// </summary>
    public delegate bool ItemComparer(T first, T second);
}
