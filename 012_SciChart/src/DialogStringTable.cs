/*
 * Turns a (Key, Start, Length) triple into a dialog string. It takes a slice of the embedded
 * resource, XORs it with pseudo-random bytes seeded from the derived key, and decodes the result
 * as UTF-16. The result is kept in a lazily created dictionary, and one lock covers lookup and
 * insertion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class DialogStringTable
{
    private static readonly object SyncRoot = new object();
    private static Dictionary<int, string> Cache;

    internal static string DecryptDialogString(int Key, int Start, int Length)
    {
        lock (SyncRoot)
        {
            // Distinct Key values give distinct cache keys, because XOR with a constant can be
            // undone.
            int cacheKey = Key ^ 7533510;
            if (Cache != null && Cache.ContainsKey(cacheKey))
            {
                return Cache[cacheKey];
            }
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            byte[] data;
            using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("1d6dd88ac68c4034aa4a6a10099e4197"))
            {
                data = new byte[manifestResourceStream.Length];
                manifestResourceStream.Read(data, 0, Convert.ToInt32(manifestResourceStream.Length));
            }
            int offset = Start;
            byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
            if (publicKeyToken != null && publicKeyToken.Length == 8)
            {
                int low = BitConverter.ToInt32(publicKeyToken, 0);
                int high = BitConverter.ToInt32(publicKeyToken, 4);
                offset ^= low ^ high;
            }
            else
            {
                offset ^= 1354709925;
            }
            int count = Length ^ 1558417030;
            byte[] buffer = new byte[count];
            int index = 0;
            // Copies data[offset] through data[offset + count - 1] into buffer, starting at index
            // 0. For example, offset 200 and count 8 copy bytes 200 to 207.
            for (int i = offset; i < offset + count; i++)
            {
                buffer[index++] = data[i];
            }
            byte[] mask = new byte[count];
            Random random = new Random(cacheKey);
            random.NextBytes(mask);
            for (int j = 0; j < count; j++)
            {
                buffer[j] ^= mask[j];
            }
            // Encoding.Unicode is UTF-16 little-endian, two bytes per character, so a count of 8
            // gives a four-character string.
            string text = Encoding.Unicode.GetString(buffer);
            if (Cache == null)
            {
                Cache = new Dictionary<int, string>();
            }
            Cache.Add(cacheKey, text);
            return text;
        }
    }
}
