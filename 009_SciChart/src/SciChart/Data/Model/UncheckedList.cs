using System;
using System.Collections;
using System.Collections.Generic;

namespace SciChart.Data.Model
{
    /// <summary>
    /// A read view over an array, from BaseIndex for Count items, that hands the array itself to
    /// the resamplers instead of copying it. The indexer is relative to BaseIndex.
    /// </summary>
    public class UncheckedList<T> : IList<T>
    {
        private readonly T[] _items;
        private readonly int _baseIndex;
        private readonly int _count;

        public UncheckedList(T[] items) : this(items, 0, items.Length)
        {
        }

        public UncheckedList(T[] items, int count) : this(items, 0, count)
        {
        }

        public UncheckedList(T[] items, int baseIndex, int count)
        {
            _items = items;
            _baseIndex = baseIndex;
            _count = count;
        }

        /// <summary>
        /// The whole wrapped array.
        /// </summary>
        public T[] Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Items, under the names the extreme resamplers read it by.
        /// </summary>
        public T[] WrappedArray
        {
            get { return _items; }
        }

        public T[] Values
        {
            get { return _items; }
        }

        /// <summary>
        /// Index in Items of the view's first item.
        /// </summary>
        public int BaseIndex
        {
            get { return _baseIndex; }
        }

        public int Count
        {
            get { return _count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public T this[int index]
        {
            get { return _items[_baseIndex + index]; }
            set { _items[_baseIndex + index] = value; }
        }

        public int IndexOf(T item)
        {
            var index = Array.IndexOf(_items, item, _baseIndex, _count);
            return index < 0 ? -1 : index - _baseIndex;
        }

        public bool Contains(T item)
        {
            return IndexOf(item) >= 0;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            Array.Copy(_items, _baseIndex, array, arrayIndex, _count);
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < _count; i++)
            {
                yield return _items[_baseIndex + i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(T item)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        public bool Remove(T item)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }
    }
}
