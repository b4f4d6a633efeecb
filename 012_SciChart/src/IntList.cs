/*
 * A growable int buffer that EncodeCodeLengths uses to collect its output.
 */
using System;

internal class IntList {
	private int[] items = new int[16];

	private int count;

	internal void Add(int value) {
		if (count == items.Length) {
			// Doubles capacity when full, starting from 16.
			Array.Resize(ref items, items.Length * 2);
		}
		items[count++] = value;
	}

	internal int[] ToArray() {
		int[] result = new int[count];
		Array.Copy(items, result, count);
		return result;
	}
}
