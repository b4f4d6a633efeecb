/*
 * Hands out arrays from a pool keyed by length, so it holds at most one buffer per length, and a
 * set marks which lengths are rented out. Rent reuses the smallest free buffer at least as long as
 * requested. Otherwise it allocates a new one, grown from the largest pooled length, and evicts
 * the largest free buffer. Return frees a length only when handed that same array. Rent and Return
 * share one lock, and callers must accept arrays longer than they asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal class ArrayBufferPool<T> : IDisposable where T : struct 
{
    private HashSet<int> _used;
    private SortedDictionary<int, T[]> _pool;
    private const int _maximumBuffer = 500000;
    private readonly object _locker = new object();

    public ArrayBufferPool()
    {
        _used = new HashSet<int>();
        _pool = new SortedDictionary<int, T[]>();
    }

    internal IList<int> PooledLengths => new List<int>(_pool.Keys);
    internal IList<int> InUseLengths => new List<int>(_used);

    public T[] Rent(int count)
    {
        T[] buffer;
        
        if (count <= 0) return Array.Empty<T>();
        
        lock (_locker)
        {
            var deAllocatedKey = count;

            if (_pool.Any())
            {
                // Using hashset gives us O(1) find
                var matchingKey = _pool.Keys.FirstOrDefault(p => p >= count && !_used.Contains(p));
                // FirstOrDefault yields 0 when no free key fits, and pooled keys are always
                // positive, so 0 means no match.
                if (matchingKey > 0)
                {
                    buffer = _pool[matchingKey];
                    _used.Add(matchingKey);
                    return buffer;
                }

                // We did not find a key, grow from the largest key
                deAllocatedKey = _pool.Keys.Max();
                do
                {
                    // Doubles below the cap, then steps by 1000. For example, a largest key of
                    // 1000 and a count of 3000 gives 2000, then 4000, so a 4000-length array is
                    // made.
                    deAllocatedKey = deAllocatedKey < _maximumBuffer ? deAllocatedKey * 2 : deAllocatedKey + 1000;
                }
                while (deAllocatedKey < count);

                // Release the lastmost one key in _pool, which is not being used
                var key = _pool.Keys.LastOrDefault(p => !_used.Contains(p));
                // Evicts the largest free buffer so the pool does not keep every size it ever grew
                // to.
                if (key > 0) 
                    _pool.Remove(key);
            }
            
            buffer = new T[deAllocatedKey];
            _used.Add(deAllocatedKey);
            _pool.Add(deAllocatedKey, buffer);
        }
     
        return buffer;
    }

    public void Return(T[] buffer, bool skipClearing = false)
    {
        lock (_locker)
        {
            int key = buffer.Length;
            // Arrays whose length is not currently rented are ignored.
            if (!_used.Contains(key)) return;

            // This syntax does not allocate, using Reference Equality should be faster than Equals
            if (buffer == _pool[key])
            {
                // Buffer is fetched into _pool
                if (!skipClearing)
                {
                    Array.Clear((Array)_pool[key], 0, key);
                }

                _used.Remove(key);
            }
        }
    }

    /// <summary>
    /// Empties and releases both collections without taking the lock.
    /// </summary>
    public void Dispose()
    {
        _pool?.Clear();
        _used?.Clear();
        _pool = null;
        _used = null;
    }
}
