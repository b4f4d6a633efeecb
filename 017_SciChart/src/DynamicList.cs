/*
 * Keeps a growable array whose logical length, count, is tracked apart from its allocated length,
 * so Clear, Pop and Truncate only move count and leave old values in the slots. Add grows the
 * array, while Append and Insert write without growing, so callers reserve room first through
 * Initialize, Allocate or EnsureCapacity. Items and ToArray return the backing array itself, which
 * may be longer than Count.
 */
using System;
using System.Runtime.CompilerServices;

internal class DynamicList<T> : IBuffer<T>
{
	protected int count;

	public int Capacity
	{
		get
		{
			return items.Length;
		}
	}

	private T[] items = new T[0];

	private static T defaultValue;

	public DynamicList()
	{
	}

	public DynamicList(int size)
		: this(size, 0)
	{
	}

	public DynamicList(int size, int extra)
	{
		Initialize(size, extra);
	}

	/// <summary>
	/// Shifts every later element one slot left, then drops the last logical slot, which still
	/// holds its old value.
	/// </summary>
	public virtual void RemoveAt(int index)
	{
		if (index >= Count)
		{
			throw new Exception(ResourceStore.GetString(23887));
		}
		for (int i = index; i < Count - 1; i++)
		{
			items[i] = items[i + 1];
		}
		count--;
	}

	public virtual void Pop()
	{
		if (count != 0)
		{
			count--;
		}
	}

	public DynamicList(DynamicList<T> other)
	{
		count = other.count;
		items = (T[])other.items.Clone();
	}

	public void CopyFrom(DynamicList<T> other)
	{
		InitializeSize(other.count);
		if (other.count != 0)
		{
			Array.Copy(other.items, items, other.count);
		}
	}

	public void AllocateCapacity(int size)
	{
		Allocate(size, 0);
	}

	/// <summary>
	/// Discards the current contents: count drops to 0, and only when size exceeds the capacity is
	/// a new array of size + extra made, without copying.
	/// </summary>
	public void Allocate(int size, int extra)
	{
		count = 0;
		if (size > Capacity)
		{
			items = null;
			int newCapacity = size + extra;
			if (newCapacity != 0)
			{
				items = new T[newCapacity];
			}
		}
	}

	public int GetCapacityValue()
	{
		return Capacity;
	}

	public void InitializeSize(int size)
	{
		Initialize(size, 0);
	}

	public void Initialize(int size, int extra)
	{
		Allocate(size, extra);
		count = size;
	}

	/// <summary>
	/// Grows only when size exceeds both count and capacity, copying every existing slot into a new
	/// array of exactly size.
	/// </summary>
	public void EnsureCapacity(int size)
	{
		if (size <= count)
		{
			return;
		}
		if (size <= Capacity)
		{
			return;
		}
		T[] array = new T[size];
		if (items != null)
		{
			for (int i = 0; i < items.Length; i++)
			{
				array[i] = items[i];
			}
		}
		items = array;
	}

	public void ResetItems()
	{
		int length = items.Length;
		for (int i = 0; i < length; i++)
		{
			items[i] = DynamicList<T>.defaultValue;
		}
	}

	public virtual void Add(T item)
	{
		if (items == null || items.Length < count + 1)
		{
			// Grows by about half plus 16: with count 32 the new capacity is 32 + 16 + 16 = 64.
			EnsureCapacity(count + count / 2 + 16);
		}
		items[count++] = item;
	}

	public void Append(T item)
	{
		items[count++] = item;
	}

	public void Insert(int index, T item)
	{
		if (index < count)
		{
			for (int i = count - index - 1; i >= 0; i--)
			{
				items[i + index + 1] = items[i + index];
			}
			items[index] = item;
		}
		else
		{
			items[count] = item;
		}
		count++;
	}

	public void Advance(int amount)
	{
		count += amount;
	}

	public int GetCount()
	{
		return count;
	}

	[IndexerName("Item")]
	public T this[int i]
	{
		get
		{
			return items[i];
		}
	}

	public T[] Items
	{
		get
		{
			return items;
		}
	}

	public T ElementAt(int index)
	{
		return items[index];
	}

	public T ItemAt(int index)
	{
		return items[index];
	}

	public T[] ToArray()
	{
		return items;
	}

	public void Clear()
	{
		count = 0;
	}

	public void Reset()
	{
		count = 0;
	}

	public void Truncate(int newCount)
	{
		if (newCount < count)
		{
			count = newCount;
		}
	}

	public int Count
	{
		get
		{
			return count;
		}
	}
}
