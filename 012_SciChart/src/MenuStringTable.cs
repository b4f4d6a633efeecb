/*
 * Looks up menu strings by Key. A cache hit is returned directly. A miss reads the embedded
 * resource, unmasks the offset and length, XORs the slice with bytes from a Random seeded by the
 * cache key, decodes UTF-16 and caches the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class MenuStringTable
{
    /// <summary>
    /// Guards Cache and is held for hits as well as misses, so concurrent callers run one at a
    /// time.
    /// </summary>
    private static readonly object SyncRoot = new object();
    /// <summary>
    /// Null until the first miss, and entries are never removed, so the table only grows.
    /// </summary>
    private static Dictionary<int, string> Cache;

    internal static string DecryptMenuString(int Key, int Start, int Length)
    {
        lock (SyncRoot)
        {
            int cacheKey = Key ^ 2059798364;
            if (Cache != null && Cache.ContainsKey(cacheKey))
            {
                return Cache[cacheKey];
            }
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            byte[] data;
            using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("0dec6b88de774a31819de073c8b798ca"))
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
                offset ^= 1626864175;
            }
            // count is the number of bytes taken and therefore twice the number of characters
            // returned; for example, count 12 yields six characters.
            int count = Length ^ 957578618;
            byte[] buffer = new byte[count];
            int index = 0;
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
