/*
 * A growable buffer of value-type items whose Count can be less than the backing array's length.
 * Setting Count or Capacity only ever grows the array, and lowering Count just moves the logical
 * end. Concat and ShiftConcat instead build a fresh array of exactly the resulting size, so
 * afterwards Capacity equals Count.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SciChart.Data.Model
{
    public sealed class Values<T> : IEnumerable<T> where T : struct
    {
        /// <summary>
        /// Slots at or beyond count may hold stale or default values.
        /// </summary>
        private T[] items;

        private int count;

        public Values(int capacity = 0)
        {
            Items = new T[capacity];
        }

        public Values(T[] items)
        {
            // Uses the given array itself as storage, with Count equal to its full length.
            this.Items = items;
            count = items.Length;
        }

        public T[] Items
        {
            get { return items; }
            private set { items = value; }
        }
        public T this[int index]
        {
            get
            {
                // Indexes the backing array directly, so it is bounded by the array length, not by
                // Count.
                return Items[index];
            }
            set
            {
                Items[index] = value;
            }
        }

        public int Count
        {
            get { return count; }
            set
            {
                // Raising Count grows the array; lowering it keeps the array and its old values.
                EnsureCapacity(value);
                count = value;
            }
        }

        public int Capacity
        {
            get { return Items.Length; }
            set
            {
                // A value below the current length is ignored; capacity never shrinks here.
                EnsureCapacity(value);
            }
        }

        private void EnsureCapacity(int newCapacity)
        {
            if (Items.Length < newCapacity)
            {
                Resize(newCapacity);
            }
        }

        /// <summary>
        /// Allocates exactly count slots and copies the first Count items; extra slots start as
        /// default(T).
        /// </summary>
        private void Resize(int count)
        {
            var newItems = new T[count];
            if (this.count > 0)
            {
                Array.Copy(Items, 0, newItems, 0, Count);
            }

            Items = newItems;
        }

        public void Clear(bool disposeItems = false)
        {
            count = 0;
            // With disposeItems, the array is also replaced by an empty one, releasing the old
            // storage.
            if (disposeItems)
            {
                Items = new T[0];
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new ValuesEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Extends the values to fit the passed <paramref name="other"/> values without discarding the existing values.
        /// </summary>
        public void Concat(Values<T> other)
        {
            if (other == null)
            {
                return;
            }

            int thisCount = Count;
            int otherCount = other.Count;

            // A new array of exactly both counts is built, e.g. 3 plus 2 items gives 5, so spare
            // capacity on either side is dropped.
            var oldItems = new T[thisCount + otherCount];

            Array.Copy(Items, 0, oldItems, 0, thisCount);
            Array.Copy(other.Items, 0, oldItems, thisCount, otherCount);

            Items = oldItems;
            
            count = Items.Length;
        }

        /// <summary>
        /// Extends the <see cref="Values{T}"/> to fit the passed <paramref name="other"/> values. 
        /// Discards the values before <paramref name="shiftEndIndex"/> from the destination before concatinating if necessary.
        /// </summary>
        /// <param name="other">The values to capy</param>
        /// <param name="shiftEndIndex">The directly preceeding insert index of <paramref name="other"/>.</param>
        public void ShiftConcat(Values<T> other, int shiftEndIndex)
        {
            if (shiftEndIndex < 0)
            {
                throw new ArgumentOutOfRangeException(ResourceStrings.GetString(44792));
            }

            if (other == null)
            {
                return;
            }

            int thisCount = Count;
            int otherCount = other.Count;

            var oldItems = new T[(thisCount - shiftEndIndex) + otherCount];
            
            // Remove old values that were shifted out
            if (shiftEndIndex > thisCount)
            {
                // The shift passes all own items: none are kept, and other's first shiftEndIndex -
                // thisCount items are skipped too; e.g. 3 own, 5 other, shift 4 keeps other's
                // items 1 to 4.
                Array.Copy(other.Items, shiftEndIndex - thisCount, oldItems, 0, thisCount + otherCount - shiftEndIndex);
            }
            else
            {
                // Keeps own items from shiftEndIndex on, then appends all of other; e.g. 5 own, 2
                // other, shift 2 gives own items 2 to 4 then other's 0 and 1.
                if (shiftEndIndex < thisCount)
                {
                    Array.Copy(Items, shiftEndIndex, oldItems, 0, thisCount - shiftEndIndex);
                }

                Array.Copy(other.Items, 0, oldItems, thisCount - shiftEndIndex, otherCount);
            }
            
            Items = oldItems;
            count = Items.Length;
        }

        private sealed class ValuesEnumerator : IEnumerator<T>
        {
            private readonly Values<T> values;

            private int index;

            private T current;

            public ValuesEnumerator(Values<T> values)
            {
                this.values = values;
                Reset();
            }

            public bool MoveNext()
            {
                // Count is read on every step, so enumeration stops at the current Count rather
                // than the array length.
                if (index < values.Count)
                {
                    Current = values[index];
                    index++;
                    return true;
                }

                return false;
            }

            public void Reset()
            {
                index = 0;
                Current = default(T);
            }

            public void Dispose()
            {
            }

            public T Current
            {
                get { return current; }
                private set { current = value; }
            }
            
            object IEnumerator.Current
            {
                get { return Current; }
            }
        }
    }
}
