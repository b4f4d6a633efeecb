/*
 * Turns symbol frequencies into DEFLATE-style Huffman codes and trees. GetCodeLengths sorts
 * frequencies, drops unused symbols and runs package-merge to get length-limited lengths.
 * CreateCodeArray turns those lengths into canonical codes, and BuildTree makes a HuffmanNode tree
 * from the codes. The static constructor fills the shared tables and builds FixedTreePair last,
 * because it reads the fixed codes.
 */
using System;

internal sealed class HuffmanEncoder {
	/// <summary>
	/// Sorts keys in place and repeats each swap on the optional parallel items array, so items[i]
	/// still names the symbol whose frequency is keys[i].
	/// </summary>
	private struct SymbolSorter {
		private int[] keys;

		private int[] items;

		internal SymbolSorter(int[] keys, int[] items) {
			this.keys = keys;
			this.items = items;
		}

		internal void SwapIfGreater(int first, int second) {
			if (first == second) {
				return;
			}
			if (keys[first].CompareTo(keys[second]) <= 0) {
				return;
			}
			int key = keys[first];
			keys[first] = keys[second];
			keys[second] = key;
			if (items == null) {
				return;
			}
			int item = items[first];
			items[first] = items[second];
			items[second] = item;
		}

		/// <summary>
		/// Quicksort over the inclusive range left..right with a median-of-three pivot. It recurses
		/// into the smaller side and loops on the larger, so recursion depth stays logarithmic. The
		/// sort is not stable, so equal keys may end with their items in any order.
		/// </summary>
		internal void QuickSort(int left, int right) {
			do {
				int i = left;
				int j = right;
				int middle = i + ((j - i) >> 1);
				SwapIfGreater(i, middle);
				SwapIfGreater(i, j);
				SwapIfGreater(middle, j);
				int pivot = keys[middle];
				do {
					while (keys[i].CompareTo(pivot) < 0) {
						i++;
					}
					while (pivot.CompareTo(keys[j]) < 0) {
						j--;
					}
					if (i > j) {
						break;
					}
					if (i < j) {
						int key = keys[i];
						keys[i] = keys[j];
						keys[j] = key;
						if (items != null) {
							int item = items[i];
							items[i] = items[j];
							items[j] = item;
						}
					}
					i++;
					j--;
				} while (i <= j);
				if (j - left <= right - i) {
					if (left < j) {
						QuickSort(left, j);
					}
					left = i;
				} else {
					if (i < right) {
						QuickSort(i, right);
					}
					right = j;
				}
			} while (left < right);
		}
	}

	private sealed class LengthCalculator {
		/// <summary>
		/// Returns one length per symbol in the original order, with 0 for zero frequencies. It
		/// sorts a copy, so frequencies is left untouched, and indices records which symbol each
		/// sorted entry came from.
		/// </summary>
		internal static int[] ComputeLimitedLengths(int[] frequencies, int maxBits) {
			int[] indices = new int[frequencies.Length];
			for (int i = 0; i < indices.Length; i++) {
				indices[i] = i;
			}
			int[] sorted = new int[frequencies.Length];
			Array.Copy(frequencies, sorted, frequencies.Length);
			SymbolSorter sorter = new SymbolSorter(sorted, indices);
			sorter.QuickSort(0, sorted.Length - 1);
			int firstUsed = 0;
			// Zeros sort first, so skipping them leaves only the used frequencies, in ascending
			// order.
			while (firstUsed < sorted.Length && sorted[firstUsed] == 0) {
				firstUsed++;
			}
			int[] used = new int[sorted.Length - firstUsed];
			Array.Copy(sorted, firstUsed, used, 0, used.Length);
			int[] lengths;
			// Package-merge on a single symbol would give length 0, so a lone used symbol gets a
			// one-bit code instead.
			if (used.Length == 0) {
				lengths = new int[0];
			} else if (used.Length == 1) {
				lengths = new int[] { 1 };
			} else {
				lengths = PackageMerge(used, maxBits);
			}
			int[] result = new int[frequencies.Length];
			for (int i = 0; i < lengths.Length; i++) {
				// lengths[i] belongs to sorted position i + firstUsed, which indices maps back to
				// a symbol.
				result[indices[i + firstUsed]] = lengths[i];
			}
			return result;
		}

		/// <summary>
		/// Each level above 0 merges the symbols with the pairwise sums (packages) of the level
		/// below. Walking down from the top, the first 2·(count−1) items are taken. Each symbol
		/// taken adds one bit to its length, and the number of packages taken sets how many items
		/// to take one level lower. Example: [1,1,2,4] with maxBits 3 gives lengths [3,3,2,1].
		/// </summary>
		private static int[] PackageMerge(int[] frequencies, int maxBits) {
			int count = frequencies.Length;
			int[] packages = new int[frequencies.Length / 2];
			int[][] levels = new int[maxBits][];
			levels[0] = frequencies;
			for (int i = 0; i < packages.Length; i++) {
				packages[i] = frequencies[i * 2] + frequencies[i * 2 + 1];
			}
			for (int level = 1; level < maxBits; level++) {
				int[] merged = Merge(packages, frequencies);
				levels[level] = merged;
				packages = new int[merged.Length / 2];
				for (int i = 0; i < packages.Length; i++) {
					packages[i] = merged[i * 2] + merged[i * 2 + 1];
				}
			}
			int[] lengths = new int[count];
			int active = count - 1;
			for (int level = maxBits - 1; level >= 0; level--) {
				int[] items = levels[level];
				int packageCount = 0;
				int symbol = 0;
				for (int n = 0; n < active * 2; n++) {
					// Symbols are matched by value, in order. Merge puts a symbol before an equal
					// package, so this test follows the merge order.
					if (symbol < frequencies.Length && frequencies[symbol] == items[n]) {
						lengths[symbol]++;
						symbol++;
					} else {
						packageCount++;
					}
				}
				active = packageCount;
			}
			return lengths;
		}

		private static int[] Merge(int[] first, int[] second) {
			int[] result = new int[first.Length + second.Length];
			int i = 0;
			int j = 0;
			int k = 0;
			while (i < first.Length && j < second.Length) {
				if (first[i] < second[j]) {
					result[k++] = first[i++];
				} else {
					result[k++] = second[j++];
				}
			}
			while (i < first.Length) {
				result[k++] = first[i++];
			}
			while (j < second.Length) {
				result[k++] = second[j++];
			}
			return result;
		}
	}

	/// <summary>
	/// A code paired with its symbol number; ushort caps symbol numbers at 65535.
	/// </summary>
	private struct SymbolEntry {
		internal CodeEntry Symbol;

		internal ushort Index;
	}

	internal static CodeEntry[] FixedLiteralCodes;

	internal static CodeEntry[] FixedDistanceCodes;

	internal static BlockTrees FixedTreePair;

	internal static readonly int[] CodeLengthOrder;

	/// <summary>
	/// Base match length of each length symbol 257..285; LengthExtraBits gives the number of extra
	/// bits that follow.
	/// </summary>
	internal static readonly int[] LengthBase;

	internal static readonly int[] LengthExtraBits;

	/// <summary>
	/// Base distance of each distance symbol 0..29, paired with DistanceExtraBits.
	/// </summary>
	internal static readonly int[] DistanceBase;

	internal static readonly int[] DistanceExtraBits;

	static HuffmanEncoder() {
		CodeLengthOrder = new int[] { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };
		LengthBase = new int[] {
			3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31,
			35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258
		};
		LengthExtraBits = new int[29];
		int lengthBits = 0;
		// The first eight entries get 0 extra bits, then one more every four entries, up to 5;
		// entry 28 (length 258) stays 0.
		for (int i = 8; i < 28; i++) {
			if (i % 4 == 0) {
				lengthBits++;
			}
			LengthExtraBits[i] = lengthBits;
		}
		DistanceBase = new int[] {
			1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193,
			257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577
		};
		DistanceExtraBits = new int[30];
		int distanceBits = 0;
		// The first four entries get 0, then one more every two entries, reaching 13 at symbols 28
		// and 29.
		for (int i = 4; i < 30; i++) {
			if (i % 2 == 0) {
				distanceBits++;
			}
			DistanceExtraBits[i] = distanceBits;
		}
		FixedLiteralCodes = new CodeEntry[288];
		FixedDistanceCodes = new CodeEntry[32];
		// Fixed literal codes: 0–143 are 8 bits counting from 48, 144–255 are 9 bits from 400,
		// 256–279 are 7 bits from 0, and 280–287 are 8 bits from 192.
		for (int j = 0; j <= 143; j++) {
			FixedLiteralCodes[j].Code = 48 + j;
			FixedLiteralCodes[j].Length = 8;
		}
		for (int k = 144; k <= 255; k++) {
			FixedLiteralCodes[k].Code = 400 + k - 144;
			FixedLiteralCodes[k].Length = 9;
		}
		for (int l = 256; l <= 279; l++) {
			FixedLiteralCodes[l].Code = l - 256;
			FixedLiteralCodes[l].Length = 7;
		}
		for (int m = 280; m <= 287; m++) {
			FixedLiteralCodes[m].Code = 192 + m - 280;
			FixedLiteralCodes[m].Length = 8;
		}
		for (int n = 0; n <= 31; n++) {
			FixedDistanceCodes[n].Code = n;
			FixedDistanceCodes[n].Length = 5;
		}
		FixedTreePair = BuildTrees(FixedLiteralCodes, FixedDistanceCodes);
	}

	/// <summary>
	/// Sums pairwise products over the length of first, so second must be at least as long.
	/// </summary>
	internal static int DotProduct(int[] first, int[] second) {
		int sum = 0;
		for (int i = 0; i < first.Length; i++) {
			sum += first[i] * second[i];
		}
		return sum;
	}

	/// <summary>
	/// Bits needed for the frequencies under the fixed codes, not counting extra bits; neither
	/// array may be longer than its fixed table.
	/// </summary>
	internal static int CalculateFixedBitCost(int[] literalFrequencies, int[] distanceFrequencies) {
		int cost = 0;
		for (int i = 0; i < literalFrequencies.Length; i++) {
			cost += literalFrequencies[i] * FixedLiteralCodes[i].Length;
		}
		for (int j = 0; j < distanceFrequencies.Length; j++) {
			cost += distanceFrequencies[j] * FixedDistanceCodes[j].Length;
		}
		return cost;
	}

	/// <summary>
	/// Length 0 marks an unused symbol, which keeps code 0.
	/// </summary>
	internal static CodeEntry[] CreateCodeArray(int[] lengths) {
		CodeEntry[] codes = new CodeEntry[lengths.Length];
		for (int i = 0; i < lengths.Length; i++) {
			codes[i].Length = lengths[i];
		}
		AssignCanonicalCodes(codes);
		return codes;
	}

	/// <summary>
	/// Canonical numbering: shorter codes get smaller values, and codes of the same length rise
	/// with symbol number. Needs at least one entry.
	/// </summary>
	internal static void AssignCanonicalCodes(CodeEntry[] codes) {
		int maxLength = codes[0].Length;
		for (int i = 1; i < codes.Length; i++) {
			if (maxLength < codes[i].Length) {
				maxLength = codes[i].Length;
			}
		}
		int[] lengthCounts = new int[maxLength + 1];
		for (int j = 0; j < codes.Length; j++) {
			lengthCounts[codes[j].Length]++;
		}
		int[] nextCodes = new int[maxLength + 1];
		lengthCounts[0] = 0;
		int code = 0;
		for (int bits = 1; bits <= maxLength; bits++) {
			// This parses as (code + count) << 1, so each length's first code follows the codes of
			// the previous length, shifted left. Example: lengths {2,1,3,3} give first codes 0, 2
			// and 6, so the codes are 10, 0, 110 and 111.
			code = code + lengthCounts[bits - 1] << 1;
			nextCodes[bits] = code;
		}
		for (int k = 0; k < codes.Length; k++) {
			int length = codes[k].Length;
			if (length != 0) {
				codes[k].Code = nextCodes[length];
				nextCodes[length]++;
			}
		}
	}

	internal static BlockTrees BuildTrees(CodeEntry[] lengthCodes, CodeEntry[] distanceCodes) {
		return new BlockTrees
		{
			lengthTree = BuildTree(lengthCodes),
			distanceTree = BuildTree(distanceCodes)
		};
	}

	/// <summary>
	/// Only symbols with a nonzero length enter the tree; the root starts with an empty prefix at
	/// depth 0.
	/// </summary>
	internal static HuffmanNode BuildTree(CodeEntry[] codes) {
		SymbolEntry[] entries = new SymbolEntry[codes.Length];
		int count = 0;
		for (int i = 0; i < codes.Length; i++) {
			if (codes[i].Length <= 0) {
				continue;
			}
			entries[count++] = new SymbolEntry
			{
				Symbol = codes[i],
				Index = (ushort)i
			};
		}
		return BuildNode(entries, count, 0, 0);
	}

	/// <summary>
	/// Handles the entries whose first depth bits equal prefix. An entry whose whole code equals
	/// prefix makes this node a leaf; the rest are split on their next bit, most significant first.
	/// Example: code 10 of length 2 goes right, then left, and becomes a leaf at prefix 2, depth 2.
	/// </summary>
	private static HuffmanNode BuildNode(SymbolEntry[] entries, int count, int prefix, int depth) {
		SymbolEntry[] left = new SymbolEntry[count];
		SymbolEntry[] right = new SymbolEntry[count];
		int leftCount = 0;
		int rightCount = 0;
		HuffmanNode node = new HuffmanNode();
		for (int i = 0; i < count; i++) {
			SymbolEntry entry = entries[i];
			if (entry.Symbol.Code == prefix && entry.Symbol.Length == depth) {
				node.IsLeaf = true;
				node.Symbol = entry.Index;
				continue;
			}
			if (((entry.Symbol.Code >> entry.Symbol.Length - depth - 1) & 1) != 0) {
				right[rightCount++] = entry;
			} else {
				left[leftCount++] = entry;
			}
		}
		if (node.IsLeaf) {
			return node;
		}
		if (leftCount > 0) {
			node.Left = BuildNode(left, leftCount, prefix << 1, depth + 1);
		}
		if (rightCount > 0) {
			node.Right = BuildNode(right, rightCount, (prefix << 1) | 1, depth + 1);
		}
		return node;
	}

	internal static void GetLengthCode(int symbol, out int baseLength, out int extraBits) {
		baseLength = LengthBase[symbol - 257];
		extraBits = LengthExtraBits[symbol - 257];
	}

	internal static void FindLengthSymbol(int length, out int symbol, out int extraValue, out int extraBits) {
		// On a miss, BinarySearch returns the complement of the insertion point, and one less is
		// the largest base not above length. Example: length 20 finds base 19 at index 12, giving
		// symbol 269 and extra value 1 in 2 bits. Lengths are expected to be within 3..258.
		int index = Array.BinarySearch(LengthBase, length);
		if (index < 0) {
			index = ~index - 1;
		}
		symbol = index + 257;
		extraValue = length - LengthBase[index];
		extraBits = LengthExtraBits[index];
	}

	internal static void FindDistanceSymbol(int distance, out int symbol, out int extraValue, out int extraBits) {
		// Example: distance 100 finds base 97 at index 13, giving symbol 13 and extra value 3 in 5
		// bits.
		int index = Array.BinarySearch(DistanceBase, distance);
		if (index < 0) {
			index = ~index - 1;
		}
		symbol = index;
		extraValue = distance - DistanceBase[index];
		extraBits = DistanceExtraBits[index];
	}

	internal static int[] GetCodeLengths(int[] frequencies, int maxBits) {
		return HuffmanEncoder.LengthCalculator.ComputeLimitedLengths(frequencies, maxBits);
	}

	internal static int[] GetCodeLengthsMax15(int[] frequencies) {
		return HuffmanEncoder.LengthCalculator.ComputeLimitedLengths(frequencies, 15);
	}

	/// <summary>
	/// Width of the value that follows 16, 17 or 18 in the EncodeCodeLengths output; 0 for any
	/// other code.
	/// </summary>
	internal static int GetRepeatCodeBits(int code) {
		switch (code) {
		case 16:
			return 2;
		case 17:
			return 3;
		case 18:
			return 7;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Run-length codes lengths[offset..offset+count) as a flat list in which 16, 17 and 18 are
	/// each followed by their extra value. Code 17 covers 3–10 zeros, 18 covers 11–138 zeros, and
	/// 16 covers 3–6 repeats of the previous length. Example: [5,5,5,5,5] becomes 5, 16, 1.
	/// </summary>
	internal static int[] EncodeCodeLengths(int[] lengths, int offset, int count) {
		IntList list = new IntList();
		int position = 0;
		while (position < count) {
			int value = lengths[offset + position];
			if (value == 0) {
				int zeros = 1;
				while (position + zeros < count && zeros < 138 && lengths[offset + position + zeros] == 0) {
					zeros++;
				}
				// A run of one or two zeros is written as literal zeros.
				if (zeros < 3) {
					if (zeros >= 1) {
						list.Add(0);
					}
					if (zeros >= 2) {
						list.Add(0);
					}
				} else if (zeros < 11) {
					list.Add(17);
					list.Add(zeros - 3);
				} else {
					list.Add(18);
					list.Add(zeros - 11);
				}
				position += zeros;
				continue;
			}
			int previous = lengths[offset + position++];
			list.Add(previous);
			int repeats = 0;
			while (position + repeats < count && repeats < 6 && lengths[offset + position + repeats] == previous) {
				repeats++;
			}
			// Fewer than three repeats are left unconsumed and written literally on later passes,
			// so [4,4,4] comes out as 4, 4, 4.
			if (repeats >= 3) {
				list.Add(16);
				list.Add(repeats - 3);
				position += repeats;
			}
		}
		return list.ToArray();
	}
}
