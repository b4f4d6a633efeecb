using System;
using System.Collections.Generic;

namespace SciChart.Core
{
    /// <summary>
    /// Keeps items that were handed back so they are handed out again before new ones are made.
    /// </summary>
    public class ObjectPool<T>
    {
        private readonly Stack<T> _items = new Stack<T>();

        /// <summary>
        /// The last item put back, else a new one from the factory.
        /// </summary>
        public T Get(Func<T> factory)
        {
            lock (_items)
            {
                if (_items.Count > 0)
                {
                    return _items.Pop();
                }
            }
            return factory();
        }

        public void Put(T item)
        {
            lock (_items)
            {
                _items.Push(item);
            }
        }
    }
}
