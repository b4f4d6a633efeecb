/*
 * Loads a binary blob from an embedded resource once and serves typed reads from it by byte
 * offset. The static constructor finds the manifest resource named by a Base64-encoded string in
 * the executing assembly and fills Data through GUC.CB, so every read method depends on that
 * constructor having succeeded. Scalars are read directly at an offset, while ReadBlock first
 * decodes a variable-length size prefix and then copies that many bytes.
 */
using System;

namespace A
{
    internal class BinaryDataTable
    {
        internal static readonly byte[] Data;

        static BinaryDataTable()
        {
            // Runs once per AppDomain before any member is used; the resource name is kept
            // Base64-encoded and decoded to UTF-8 text before lookup.
            if (Data == null)
            {
                var resourceName = "U2NpQ2hhcnQuRHJhd2luZy5EaXJlY3RYJQ==";
                var bytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                var stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                Data = GUC.CB(97L, stream);
            }
        }

        internal readonly int Index;

        /// <summary>
        /// Offsets are byte positions into Data; BitConverter reads in the machine's byte order.
        /// </summary>
        internal static int ReadInt32(int offset) { return BitConverter.ToInt32(Data, offset); }

        internal static long ReadInt64(int offset) { return BitConverter.ToInt64(Data, offset); }

        internal static float ReadSingle(int offset) { return BitConverter.ToSingle(Data, offset); }

        internal static double ReadDouble(int offset)
        {
            return BitConverter.ToDouble(Data, offset);
        }
        /// <summary>
        /// The destination must be a primitive array holding at least the prefixed byte count,
        /// otherwise Buffer.BlockCopy throws.
        /// </summary>
        internal static void ReadBlock(Array destination, int offset)
        {
            var num = 0;
            // A clear top bit means a one-byte length, e.g. 0x05 gives 5 bytes with the payload at
            // offset+1.
            if ((Data[offset] & 0x80) == 0)
            {
                num = Data[offset];
                offset++;
            }
            else if ((Data[offset] & 0x40) == 0)
            {
                // Two-byte form clears the 0x80 flag: bytes 0x81 0x20 give (0x01 << 8) | 0x20 =
                // 288, payload at offset+2.
                num = (Data[offset] & -129) << 8;
                num |= Data[offset + 1];
                offset += 2;
            }
            else
            {
                // Four-byte form clears both flag bits (0xC0) from the first byte and reads the
                // rest big-endian.
                num = (Data[offset] & -193) << 24;
                num |= Data[offset + 1] << 16;
                num |= Data[offset + 2] << 8;
                num |= Data[offset + 3];
                offset += 4;
            }
            // A zero length leaves the destination untouched.
            if (num < 1)
            {
                return;
            }
            Buffer.BlockCopy(Data, offset, destination, 0, num);
        }
    }
}
