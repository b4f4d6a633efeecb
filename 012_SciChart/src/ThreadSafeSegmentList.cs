/*
 * Collects contour segments from several threads behind one private lock, appending in call order
 * and counting or clearing under that same lock.
 */
using System.Collections;
using System.Collections.Generic;

internal class ThreadSafeSegmentList : IEnumerable<ContourSegment>, IEnumerable
{
	private readonly List<ContourSegment> items;

	private readonly object syncRoot;

	public ThreadSafeSegmentList()
	{
		this.items = new List<ContourSegment>();
		this.syncRoot = new object();
	}

	public int GetCount()
	{
		lock (this.syncRoot)
		{
			return this.items.Count;
		}
	}

	public void Add(ContourSegment item)
	{
		lock (this.syncRoot)
		{
			int count = this.items.Count;
			this.items.Insert(count, item);
		}
	}

	public void Clear()
	{
		lock (this.syncRoot)
		{
			this.items.Clear();
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		lock (this.syncRoot)
		{
			return ((IEnumerable)this.items).GetEnumerator();
		}
	}

	/// <summary>
	/// The lock covers only creating the enumerator. Iteration runs unlocked, and a List enumerator
	/// throws if Add or Clear changes the list meanwhile.
	/// </summary>
	public IEnumerator<ContourSegment> GetEnumerator()
	{
		lock (this.syncRoot)
		{
			return this.items.GetEnumerator();
		}
	}
}
