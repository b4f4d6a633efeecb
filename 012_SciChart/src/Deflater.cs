/*
 * Decompresses a Huffman-coded, LZ77-style block stream into plain bytes, pulling bits from an
 * input stream on demand. Inflater.Inflate drives an InflaterCore, whose Read alternates between
 * parsing a block header and decoding that block's data until the last block ends. Stored blocks
 * are copied raw. Huffman blocks decode literals and length/distance pairs against fixed or
 * per-block trees built through HuffmanEncoder. Every output byte is also pushed into an
 * OutputWindow so later back-references can copy from it, and a BitReader tracks the bit position
 * across all reads.
 */
using System;
using System.IO;

/// <summary>
/// Growable int list that keeps its values in an array with spare capacity; only the first count
/// slots hold values.
/// </summary>
internal class IntList
{
    private int[] items;
    private int count;

    public int Count
    {
        get { return count; }
    }

    public int this[int index]
    {
        get { return items[index]; }
    }

    public IntList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        // When the array is full its size doubles, so a sequence of 17 adds grows the initial 16
        // slots to 32 once.
        if (count == items.Length)
        {
            int[] grown = new int[count * 2];
            System.Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }

        items[count] = value;
        // Returns the index the value was stored at, then advances the count.
        return count++;
    }

    /// <summary>
    /// Copies out only the used slots, so later adds do not change the returned array.
    /// </summary>
    public int[] ToArray()
    {
        int[] result = new int[count];
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
}

/// <summary>
/// Binary decoding-tree node: leaves carry a symbol, and inner nodes route a 0 bit to Left and a 1
/// bit to Right.
/// </summary>
internal sealed class HuffmanNode
{
    internal bool IsLeaf;
    internal ushort Symbol;
    internal HuffmanNode Left;
    internal HuffmanNode Right;
}

/// <summary>
/// Pairs the literal/length tree with the distance tree used while decoding one Huffman block.
/// </summary>
internal sealed class BlockTrees
{
    internal HuffmanNode lengthTree;
    internal HuffmanNode distanceTree;
}

internal sealed class Inflater
{
    /// <summary>
    /// Streams the whole decoded output in chunks of up to 4096 bytes until the core reports no
    /// more data.
    /// </summary>
    public static void Inflate(Stream input, Stream output)
    {
        byte[] buffer = new byte[4096];
        Inflater.InflaterCore core = new Inflater.InflaterCore(input);
        int count;
        while ((count = core.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.Write(buffer, 0, count);
        }
    }

    /// <summary>
    /// Resumable decoder: its fields keep the current block, any half-finished back-reference copy,
    /// and the window across Read calls, so output can be pulled in any chunk size.
    /// </summary>
    public sealed class InflaterCore
    {
        private const int StoredBlock = 7;
        private const int FixedBlock = 4;
        private const int DynamicBlock = 8;

        /// <summary>
        /// Fields below carry decoding state between calls; blockType is negative whenever a new
        /// header must be read next.
        /// </summary>
        private Inflater.BitReader bitReader;
        private BlockTrees trees;
        private bool isLastBlock;
        private int storedRemaining;
        private long blockStartPosition;
        private long blockEndPosition;
        private bool finished;
        /// <summary>
        /// Bytes of the pending back-reference still to emit at copyDistance, left over when the
        /// caller's buffer filled mid-copy.
        /// </summary>
        private int copyRemaining;
        private bool endOfBlock;

        private Inflater.OutputWindow window = new Inflater.OutputWindow(32769);
        private int blockType = -1;
        private int copyDistance = -1;

        public InflaterCore(Stream input)
        {
            bitReader = new Inflater.BitReader(input);
        }

        /// <summary>
        /// Fills up to count bytes, crossing block boundaries as needed; returns fewer only when
        /// the last block is exhausted, and 0 once finished.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || finished)
                return 0;

            int total = 0;
            while (total < count)
            {
                while (blockType < 0 && !finished)
                {
                    // A false result from the header reader means the last block was already
                    // consumed, which ends decoding for good.
                    finished = !ReadBlockHeader();
                }

                if (finished)
                    break;

                int read = ReadBlockData(buffer, offset + total, count - total);
                if (read > 0)
                {
                    total += read;
                }
                else
                {
                    // Zero bytes from the current block means it is used up, so the next pass
                    // reads a new header.
                    blockType = -1;
                }
            }

            return total;
        }

        /// <summary>
        /// Reads a 1-bit last-block flag and a 4-bit type, then prepares the state for that block
        /// type.
        /// </summary>
        private bool ReadBlockHeader()
        {
            if (isLastBlock)
                return false;

            blockStartPosition = bitReader.BitPosition;
            isLastBlock = bitReader.ReadBits(1) > 0;
            blockType = bitReader.ReadBits(4);

            if (blockType == StoredBlock)
            {
                bitReader.AlignToByte();
                // Stored blocks start on a byte boundary and give their byte count as 16 bits
                // XORed with a constant.
                storedRemaining = bitReader.ReadBits(16) ^ 4800;
                trees = null;
                endOfBlock = true;
            }
            else if (blockType == FixedBlock)
            {
                storedRemaining = 0;
                // Fixed blocks reuse a prebuilt tree pair instead of reading trees from the
                // stream.
                trees = HuffmanEncoder.FixedTreePair;
                endOfBlock = false;
            }
            else if (blockType == DynamicBlock)
            {
                CodeEntry[] literalCodes, distanceCodes;
                ReadDynamicHeader(bitReader, out literalCodes, out distanceCodes);
                storedRemaining = 0;
                trees = HuffmanEncoder.BuildTrees(literalCodes, distanceCodes);
                endOfBlock = false;
            }

            blockEndPosition = bitReader.BitPosition;
            return true;
        }

        /// <summary>
        /// Writes decoded bytes into buffer from offset and returns how many were written; 0 means
        /// the block has nothing left.
        /// </summary>
        private int ReadBlockData(byte[] buffer, int offset, int count)
        {
            int start = offset;
            if (blockType == StoredBlock)
            {
                if (storedRemaining > 0)
                {
                    int length = System.Math.Min(count, storedRemaining);
                    bitReader.ReadRaw(buffer, offset, length);
                    window.Write(buffer, offset, length);
                    storedRemaining -= length;
                    count -= length;
                    offset += length;
                }
            }
            else if (!endOfBlock)
            {
                // Finishes a back-reference interrupted by the previous call before decoding new
                // symbols.
                if (copyRemaining > 0)
                {
                    CopyMatch(buffer, ref offset, ref count);
                }

                while (count > 0)
                {
                    // Symbols below 256 are literal bytes, 256 ends the block, and 257 to 285
                    // start a length/distance back-reference.
                    int symbol = DecodeSymbol(bitReader, trees.lengthTree);
                    endOfBlock = symbol == 256;
                    if (endOfBlock)
                        break;

                    if (symbol < 256)
                    {
                        buffer[offset++] = (byte) symbol;
                        window.WriteByte((byte) symbol);
                        count--;
                    }
                    else if (symbol <= 285)
                    {
                        int length = ReadLength(bitReader, symbol);
                        int distance = ReadDistance(bitReader, trees.distanceTree);
                        // The distance must point inside the window, so it is limited to 1 up to
                        // the window's capacity.
                        if (distance < 1 || distance > window.capacity)
                            throw new InvalidDataException("Invalid back-reference distance.");

                        copyDistance = distance;
                        copyRemaining = length;
                        CopyMatch(buffer, ref offset, ref count);
                    }
                }
            }

            blockEndPosition = bitReader.BitPosition;
            return offset - start;
        }

        /// <summary>
        /// Emits up to count bytes of the pending match and updates offset and count through ref
        /// parameters.
        /// </summary>
        private void CopyMatch(byte[] buffer, ref int offset, ref int count)
        {
            int remaining = System.Math.Min(copyRemaining, count);
            // Fetches only min(remaining, distance) bytes, because a match longer than its
            // distance repeats that history; for distance 2 and 5 bytes, history "ab" yields
            // "ababa".
            byte[] history = window.GetHistory(copyDistance, System.Math.Min(remaining, copyDistance));
            count -= remaining;
            copyRemaining -= remaining;

            // Whole history chunks are copied while more than one chunk remains, then the partial
            // tail; each chunk is also written to the window so a resumed copy continues the
            // pattern.
            while (remaining > history.Length)
            {
                System.Array.Copy(history, 0, buffer, offset, history.Length);
                offset += history.Length;
                remaining -= history.Length;
                window.Write(history, 0, history.Length);
            }

            System.Array.Copy(history, 0, buffer, offset, remaining);
            offset += remaining;
            window.Write(history, 0, remaining);
        }

        /// <summary>
        /// Decodes and discards count bytes; returns false if the data ended before that many were
        /// produced.
        /// </summary>
        public bool Skip(int count)
        {
            byte[] buffer = new byte[1024];
            int read;
            while (count > 0 && (read = Read(buffer, 0, System.Math.Min(1024, count))) > 0)
            {
                count -= read;
            }

            return count <= 0;
        }

        /// <summary>
        /// Decodes and discards everything left, leaving the reader past the last block.
        /// </summary>
        public void Drain()
        {
            byte[] buffer = new byte[1024];
            while (Read(buffer, 0, 1024) > 0)
            {
            }
        }

        /// <summary>
        /// Decodes a single Huffman symbol.
        /// </summary>
        private static int DecodeSymbol(Inflater.BitReader input, HuffmanNode node)
        {
            // Walks from the root one bit per level until a leaf; a missing child means the bit
            // sequence is not a code in this tree.
            while (node != null && !node.IsLeaf)
            {
                node = input.ReadBits(1) > 0 ? node.Right : node.Left;
            }

            if (node == null)
                throw new InvalidDataException("Invalid Huffman code.");

            return node.Symbol;
        }

        /// <summary>
        /// Reads the "extra bits" that are added to a symbol to find the actual duplicated value.
        /// Codes 257..285 indicate duplications of previous values.
        /// </summary>
        /// <param name="input">Input data</param>
        /// <param name="codeValue">Symbol (257..285 indicating the number of bytes to copy)</param>
        /// <returns>Number of bytes to copy.</returns>
        private static int ReadLength(Inflater.BitReader input, int codeValue)
        {
            int length, extraBits;
            // The length code gives a base length plus a count of extra bits, whose value is added
            // to the base.
            HuffmanEncoder.GetLengthCode(codeValue, out length, out extraBits);
            if (extraBits > 0)
            {
                return length + input.ReadBits(extraBits);
            }

            return length;
        }

        /// <summary>
        /// Reads the actual duplicated value from the trees, after reading the symbol and extra bits.
        /// </summary>
        /// <param name="input">Input data</param>
        /// <returns>Duplication offset from current byte position.</returns>
        private static int ReadDistance(Inflater.BitReader input, HuffmanNode tree)
        {
            int symbol = DecodeSymbol(input, tree);
            // The distance symbol indexes base and extra-bit tables; for example a base of 5 with
            // 1 extra bit gives 5 or 6.
            int distance = HuffmanEncoder.DistanceBase[symbol];
            int extraBits = HuffmanEncoder.DistanceExtraBits[symbol];
            if (extraBits <= 0)
            {
                return distance;
            }

            return distance + input.ReadBits(extraBits);
        }

        private void ReadDynamicHeader(Inflater.BitReader input, out CodeEntry[] literalCodes, out CodeEntry[] distanceCodes)
        {
            // Header counts: 257 to 288 literal/length codes, 1 to 32 distance codes, and 4 to 19
            // code-length codes.
            int literalCount = input.ReadBits(5) + 257;
            int distanceCount = input.ReadBits(5) + 1;
            int codeLengthCount = input.ReadBits(4) + 4;
            int[] order = HuffmanEncoder.CodeLengthOrder;
            // Code-length lengths arrive in a fixed permuted order, and entries not sent stay 0,
            // meaning unused.
            int[] codeLengths = new int[19];

            for (int h = 0; h < codeLengthCount; h++)
            {
                codeLengths[order[h]] = input.ReadBits(3);
            }

            HuffmanNode codeLengthTree = HuffmanEncoder.BuildTree(HuffmanEncoder.CreateCodeArray(codeLengths));
            // Literal and distance lengths are read as one sequence, so a repeat run may cross
            // from one table into the other.
            int[] lengths = ReadCodeLengths(input, codeLengthTree, literalCount + distanceCount);

            literalCodes = new CodeEntry[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                literalCodes[i].Length = lengths[i];
            }

            HuffmanEncoder.AssignCanonicalCodes(literalCodes);

            distanceCodes = new CodeEntry[distanceCount];
            for (int j = 0; j < distanceCount; j++)
            {
                distanceCodes[j].Length = lengths[j + literalCount];
            }

            HuffmanEncoder.AssignCanonicalCodes(distanceCodes);
        }

        /// <summary>
        /// Expands run-length coded lengths: 0 to 15 are literal lengths, 16 repeats the previous
        /// length 3 to 6 times, 17 gives 3 to 10 zeros and 18 gives 11 to 138 zeros.
        /// </summary>
        private static int[] ReadCodeLengths(Inflater.BitReader input, HuffmanNode tree, int count)
        {
            int[] lengths = new int[count];
            int index = 0;
            while (index < count)
            {
                int symbol = DecodeSymbol(input, tree);
                if (symbol < 16)
                {
                    lengths[index] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = input.ReadBits(2) + 3;
                    // A repeat needs a previous length and must not run past count; zero runs just
                    // skip ahead, since new arrays are already 0.
                    if (index == 0 || index + repeat > count)
                        throw new InvalidDataException("Invalid code length repeat.");

                    for (int e = 0; e < repeat; e++)
                    {
                        lengths[index + e] = lengths[index - 1];
                    }

                    // Subtracts one because the shared index++ below adds the last step; at index
                    // 4, a repeat of 3 fills 4 to 6 and continues at 7.
                    index += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int zeros = input.ReadBits(3) + 3;
                    if (index + zeros > count)
                        throw new InvalidDataException("Invalid code length repeat.");

                    index += zeros - 1;
                }
                else if (symbol == 18)
                {
                    int zeros = input.ReadBits(7) + 11;
                    if (index + zeros > count)
                        throw new InvalidDataException("Invalid code length repeat.");

                    index += zeros - 1;
                }
                else
                {
                    throw new InvalidDataException("Invalid code length symbol.");
                }

                index++;
            }

            return lengths;
        }
    }

    /// <summary>
    /// Reads bits least-significant first from a byte stream, refilling one byte at a time only
    /// when needed.
    /// </summary>
    private sealed class BitReader
    {
        /// <summary>
        /// bitBuffer holds bitCount loaded bits, of which the first bitOffset are already consumed.
        /// </summary>
        private uint bitBuffer;
        private int bitOffset;
        private int bitCount;
        private Stream stream;
        internal long BitPosition;

        internal BitReader(Stream input)
        {
            stream = input;
        }

        internal int ReadBits(int count)
        {
            BitPosition += count;
            // Loads just enough bytes for the request; with 3 unread bits and 6 requested, one
            // byte is loaded at bit 8.
            int needed = count - (bitCount - bitOffset);
            while (needed > 0)
            {
                // A -1 from ReadByte at end of stream makes the checked cast throw
                // OverflowException rather than supplying bits.
                bitBuffer |= checked((uint) stream.ReadByte()) << bitCount;
                bitCount += 8;
                needed -= 8;
            }

            // A count of 0 yields a mask of 0 and a result of 0.
            int result = (int) (bitBuffer >> bitOffset) & ((1 << count) - 1);
            bitOffset += count;
            if (bitCount == bitOffset)
            {
                bitCount = bitOffset = 0;
                bitBuffer = 0u;
                return result;
            }

            // Consumed bits are shifted out once a full byte is used, keeping room for refills; in
            // the example, offset 11 shifts to 0 with 5 bits left.
            if (bitOffset >= 8)
            {
                bitBuffer >>= bitOffset;
                bitCount -= bitOffset;
                bitOffset = 0;
            }

            return result;
        }

        /// <summary>
        /// Because refills stop as soon as enough bits are loaded, fewer than 8 unread bits remain,
        /// so this drops only the rest of the current byte and the stream is positioned for raw
        /// reads.
        /// </summary>
        internal void AlignToByte()
        {
            if (bitCount != bitOffset)
            {
                BitPosition += bitCount - bitOffset;
            }

            bitCount = bitOffset = 0;
            bitBuffer = 0u;
        }

        internal void ReadRaw(byte[] buffer, int offset, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, offset + read, count - read);
                if (n <= 0)
                    throw new InvalidDataException("Unexpected end of stored block.");

                read += n;
            }

            // Raw bytes bypass the bit buffer, so the position advances by 8 bits per byte here.
            BitPosition += read << 3;
        }
    }

    /// <summary>
    /// Circular buffer of the most recent output bytes, used as the source of back-references.
    /// </summary>
    private sealed class OutputWindow
    {
        private byte[] buffer;
        /// <summary>
        /// Index where the next byte is written; the oldest byte sits there once the buffer has
        /// wrapped.
        /// </summary>
        private int position;
        internal int capacity;
        internal long TotalWritten;

        internal OutputWindow(int size)
        {
            capacity = size;
            buffer = new byte[size];
        }

        internal void WriteByte(byte value)
        {
            buffer[position++] = value;
            if (position >= capacity)
            {
                position = 0;
            }

            TotalWritten++;
        }

        internal void Write(byte[] data, int offset, int count)
        {
            TotalWritten += count;
            // Input at least as large as the buffer leaves only its last capacity bytes, stored
            // from index 0.
            if (count >= capacity)
            {
                System.Array.Copy(data, offset + count - capacity, buffer, 0, capacity);
                position = 0;
                return;
            }

            // Input that crosses the end is split, with the first part filling to the end and the
            // rest wrapping to index 0.
            if (position + count > capacity)
            {
                int first = capacity - position;
                int rest = position + count - capacity;
                System.Array.Copy(data, offset, buffer, position, first);
                System.Array.Copy(data, offset + first, buffer, 0, rest);
                position = rest;
                return;
            }

            System.Array.Copy(data, offset, buffer, position, count);
            position += count;
            if (position == capacity)
            {
                position = 0;
            }
        }

        /// <summary>
        /// Copies length bytes starting distance bytes behind the write position; length must not
        /// exceed distance.
        /// </summary>
        internal byte[] GetHistory(int distance, int length)
        {
            byte[] result = new byte[length];
            // When the start lies before index 0 it wraps to the end: with position 3 and distance
            // 5, tail is 2, so copying starts at capacity-2 and continues from index 0.
            if (position < distance)
            {
                int tail = distance - position;
                if (tail < length)
                {
                    System.Array.Copy(buffer, capacity - tail, result, 0, tail);
                    System.Array.Copy(buffer, 0, result, tail, length - tail);
                }
                else
                {
                    System.Array.Copy(buffer, capacity - tail, result, 0, length);
                }
            }
            else
            {
                System.Array.Copy(buffer, position - distance, result, 0, length);
            }

            return result;
        }
    }
}
