// Stand-in for TouchSocket.Core: the byte block that reads and writes 16- and 32-bit values in a
// chosen byte order, the configuration object, and the small extensions the program calls.
using System;
using System.Collections.Generic;

namespace TouchSocket.Core
{
    /// <summary>
    /// Byte order of a value in a byte block, A being the most significant byte: Big is ABCD (and
    /// AB), Little is DCBA (and BA), LittleSwap is CDAB (and AB): 16-bit words low word first,
    /// each word high byte first.
    /// </summary>
    public enum EndianType
    {
        Big,
        Little,
        LittleSwap,
    }

    /// <summary>Member options of the package source generator's attributes.</summary>
    public enum PackageBehavior
    {
        Include,
        Ignore,
    }

    /// <summary>Type options of the fast serializer's attribute.</summary>
    public enum TypeMode
    {
        Self,
    }

    /// <summary>
    /// A growing byte buffer written from the start, or a reader over given bytes; each read takes
    /// the next bytes and fails past the end.
    /// </summary>
    public class ValueByteBlock : IDisposable
    {
        private byte[] buffer;

        public ValueByteBlock(int capacity) => buffer = new byte[Math.Max(capacity, 0)];

        public ValueByteBlock(byte[] data)
        {
            buffer = data;
            Length = data.Length;
        }

        public int Length { get; private set; }

        public int Position { get; set; }

        public short ReadInt16(EndianType endianType = EndianType.Big) => (short)Read(2, endianType);

        public ushort ReadUInt16(EndianType endianType = EndianType.Big) => (ushort)Read(2, endianType);

        public int ReadInt32(EndianType endianType = EndianType.Big) => (int)Read(4, endianType);

        public uint ReadUInt32(EndianType endianType = EndianType.Big) => (uint)Read(4, endianType);

        public void WriteInt16(short value, EndianType endianType = EndianType.Big) => Write((ushort)value, 2, endianType);

        public void WriteUInt16(ushort value, EndianType endianType = EndianType.Big) => Write(value, 2, endianType);

        public void WriteInt32(int value, EndianType endianType = EndianType.Big) => Write((uint)value, 4, endianType);

        public void WriteUInt32(uint value, EndianType endianType = EndianType.Big) => Write(value, 4, endianType);

        public byte[] ToArray()
        {
            var result = new byte[Length];
            Array.Copy(buffer, result, Length);
            return result;
        }

        public void Dispose()
        {
        }

        // Index of each byte of the value, most significant first, in the stored order.
        private static int[] Order(int size, EndianType endianType)
        {
            switch (endianType)
            {
                case EndianType.Little:
                    return size == 2 ? new[] { 1, 0 } : new[] { 3, 2, 1, 0 };
                case EndianType.LittleSwap:
                    return size == 2 ? new[] { 0, 1 } : new[] { 2, 3, 0, 1 };
                default:
                    return size == 2 ? new[] { 0, 1 } : new[] { 0, 1, 2, 3 };
            }
        }

        private uint Read(int size, EndianType endianType)
        {
            if (Position + size > Length)
                throw new ArgumentOutOfRangeException(nameof(Position), "Not enough bytes left in the block.");
            uint value = 0;
            foreach (var index in Order(size, endianType))
                value = (value << 8) | buffer[Position + index];
            Position += size;
            return value;
        }

        private void Write(uint value, int size, EndianType endianType)
        {
            if (Position + size > buffer.Length)
                Array.Resize(ref buffer, Math.Max(buffer.Length * 2, Position + size));
            var order = Order(size, endianType);
            for (var i = 0; i < size; i++)
                buffer[Position + order[i]] = (byte)(value >> (8 * (size - 1 - i)));
            Position += size;
            Length = Math.Max(Length, Position);
        }
    }

    /// <summary>Settings handed to a client's SetupAsync.</summary>
    public class TouchSocketConfig
    {
        internal Dictionary<string, object> Values { get; } = new Dictionary<string, object>();
    }

    public static class CoreExtensions
    {
        /// <summary>Disposes the object, ignoring a failure to do so.</summary>
        public static void SafeDispose(this IDisposable disposable)
        {
            try
            {
                disposable?.Dispose();
            }
            catch
            {
            }
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }
    }
}
