/*
 * Supplies status strings stored masked in an embedded resource. A cached result is returned under
 * the lock. Otherwise the offset, length and mask are all derived from the inputs and the
 * assembly's public key token, the bytes are decoded as UTF-16, and the result is cached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class StatusStringTable
{
    private static readonly object SyncRoot = new object();
    private static Dictionary<int, string> Cache;

    internal static string DecryptStatusString(int Key, int Start, int Length)
    {
        lock (SyncRoot)
        {
            // XOR with a constant maps each Key to its own cache key and mask seed.
            int cacheKey = Key ^ 1070088299;
            if (Cache != null && Cache.ContainsKey(cacheKey))
            {
                return Cache[cacheKey];
            }
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            byte[] data;
            using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("0037aff04d3047ae878ef9e3a37676cc"))
            {
                data = new byte[manifestResourceStream.Length];
                manifestResourceStream.Read(data, 0, Convert.ToInt32(manifestResourceStream.Length));
            }
            int offset = Start;
            byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
            // Only a token of exactly 8 bytes is folded in; a null or differently sized token
            // falls back to a constant.
            if (publicKeyToken != null && publicKeyToken.Length == 8)
            {
                int low = BitConverter.ToInt32(publicKeyToken, 0);
                int high = BitConverter.ToInt32(publicKeyToken, 4);
                offset ^= low ^ high;
            }
            else
            {
                offset ^= 2039543823;
            }
            int count = Length ^ 379896317;
            byte[] buffer = new byte[count];
            int index = 0;
            // Copies count bytes from data starting at offset; offset 16 and count 6 copy data[16]
            // to data[21].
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
