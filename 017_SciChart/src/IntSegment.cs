/*
 * Presents a window of length values starting at offset inside a DynamicList<int>. Each access
 * reads the list's Items, so the window follows any reallocation, and indexes are not checked
 * against length.
 */
using System.Runtime.CompilerServices;

internal class IntSegment
{
	private DynamicList<int> list;

	private int offset;

	private int length;

	public IntSegment(DynamicList<int> list, int offset, int length)
	{
		this.list = list;
		this.offset = offset;
		this.length = length;
	}

	public int GetLength()
	{
		return length;
	}

	[IndexerName("Item")]
	public int this[int i]
	{
		get
		{
			return list.Items[offset + i];
		}
		set
		{
			list.Items[offset + i] = value;
		}
	}

	public int ValueAt(int index)
	{
		return list.Items[offset + index];
	}

	public int ReadValue(int index)
	{
		return list.Items[offset + index];
	}
}
