/*
 * First-in, first-out queue over a power-of-two array, where head only increases and is masked on
 * each use.
 */
using System;

internal class RingQueue<T>
{
	private T[] buffer;

	private int count;

	private int head;

	private int capacityBits;

	private int mask;

	public int Count
	{
		get
		{
			return count;
		}
	}

	public RingQueue(int bits)
	{
		capacityBits = bits;
		mask = (1 << bits) - 1;
		buffer = new T[1 << bits];
		head = 0;
		count = 0;
	}

	public T Front
	{
		get
		{
			int index = head & mask;
			return buffer[index];
		}
	}

	public void Enqueue(T item)
	{
		// When full, the array doubles, copying from head's slot to the end and then the wrapped
		// part, so with 4 slots and head slot 3 the order becomes 3, 0, 1, 2.
		if (count == buffer.Length)
		{
			int start = head & mask;
			capacityBits++;
			mask = (1 << capacityBits) - 1;
			T[] array = new T[1 << capacityBits];
			Array.Copy(buffer, start, array, 0, count - start);
			Array.Copy(buffer, 0, array, count - start, start);
			buffer = array;
			head = 0;
		}
		buffer[(head + count) & mask] = item;
		count++;
	}

	public T Dequeue()
	{
		int index = head & mask;
		T result = buffer[index];
		// On an empty queue nothing changes, and whatever head's slot holds is returned.
		if (count > 0)
		{
			head++;
			count--;
		}
		return result;
	}
}
