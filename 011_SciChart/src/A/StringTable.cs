/*
 * Loads a string pool from an embedded resource and returns interned strings by byte offset. The
 * static constructor decodes a Base64-encoded resource name, reads that manifest resource and
 * fills Data through GUC.CB. GetString uses the same one-, two- or four-byte length prefix as
 * BinaryDataTable.ReadBlock and decodes the payload as UTF-16.
 */
using System;
namespace A
{
    internal class StringTable
    {
        internal static readonly byte[] Data;

        static StringTable()
        {
            if (Data == null)
            {
                var resourceName = "U2NpQ2hhcnQuRHJhd2luZy5EaXJlY3RYJA==";
                var bytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                var stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                Data = GUC.CB(97L, stream);
            }
        }
        internal static string GetString(int offset)
        {
            var num = 0;
            // One byte when the top bit is clear; two bytes when only 0x80 is set; otherwise four
            // bytes with 0xC0 cleared.
            if ((Data[offset] & 0x80) == 0)
            {
                num = Data[offset];
                offset++;
            }
            else if ((Data[offset] & 0x40) == 0)
            {
                num = (Data[offset] & -129) << 8;
                num |= Data[offset + 1];
                offset += 2;
            }
            else
            {
                num = (Data[offset] & -193) << 24;
                num |= Data[offset + 1] << 16;
                num |= Data[offset + 2] << 8;
                num |= Data[offset + 3];
                offset += 4;
            }
            // A zero-length entry yields string.Empty with no decoding.
            if (num < 1)
            {
                return string.Empty;
            }
            // The length counts bytes, not characters: 10 bytes of UTF-16 decode to 5 characters.
            var text = System.Text.Encoding.Unicode.GetString(Data, offset, num);
            // Interning makes repeated lookups of the same text return one shared instance.
            return string.Intern(text);
        }
    }
}
