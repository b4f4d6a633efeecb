/*
 * Yields tooltip strings from an embedded resource with a lock-protected cache. A miss derives an
 * offset from Start and the public key token, and a byte count from Length. It XORs the slice with
 * a mask from Random seeded by the cache key, then decodes UTF-16 and stores the text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class TooltipStringTable
{
    private static readonly object SyncRoot = new object();
    private static Dictionary<int, string> Cache;

    internal static string DecryptTooltipString(int Key, int Start, int Length)
    {
        lock (SyncRoot)
        {
            // Same value indexes the cache and seeds the mask, so both stay consistent for a given
            // Key.
            int cacheKey = Key ^ 1773396316;
            if (Cache != null && Cache.ContainsKey(cacheKey))
            {
                return Cache[cacheKey];
            }
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            byte[] data;
            using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("19c4c15232f149169e6ec047e548c1ed"))
            {
                data = new byte[manifestResourceStream.Length];
                manifestResourceStream.Read(data, 0, Convert.ToInt32(manifestResourceStream.Length));
            }
            // Start is the masked offset; the XOR below gives the real position in data.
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
                offset ^= 332026078;
            }
            int count = Length ^ 523736320;
            byte[] buffer = new byte[count];
            int index = 0;
            for (int i = offset; i < offset + count; i++)
            {
                buffer[index++] = data[i];
            }
            byte[] mask = new byte[count];
            Random random = new Random(cacheKey);
            random.NextBytes(mask);
            // XOR with the same reproducible mask undoes the masking byte by byte.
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
