/*
 * Wraps a fixed-size array, 64 slots by default, whose size changes only through SetCapacity; the
 * copy constructor clones the other array.
 */
using System.Runtime.CompilerServices;

internal class ResizableArray<T> : IBuffer<T>
{
	private T[] items;

	private int capacity;

	public ResizableArray()
		: this(64)
	{
	}

	public ResizableArray(int capacity)
	{
		items = new T[capacity];
		this.capacity = capacity;
	}

	public ResizableArray(ResizableArray<T> other)
	{
		items = (T[])other.items.Clone();
		capacity = other.capacity;
	}

	/// <summary>
	/// A different size replaces the array with a new empty one and loses all values, while the
	/// same size keeps them.
	/// </summary>
	public void SetCapacity(int newCapacity)
	{
		if (newCapacity != capacity)
		{
			items = new T[newCapacity];
			capacity = newCapacity;
		}
	}

	public int GetCapacity()
	{
		return capacity;
	}

	[IndexerName("Item")]
	public T this[int index]
	{
		get
		{
			return items[index];
		}
		set
		{
			items[index] = value;
		}
	}

	public T[] Items
	{
		get
		{
			return items;
		}
	}
}
