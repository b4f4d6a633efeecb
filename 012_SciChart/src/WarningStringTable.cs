/*
 * Fetches warning strings by Key. Each is built once from a masked slice of an embedded resource
 * and then served from a dictionary. The lock spans both the lookup and the insertion, so
 * concurrent first calls for one key build it only once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class WarningStringTable
{
    private static readonly object SyncRoot = new object();
    /// <summary>
    /// Null until the first miss, then grows by one entry per distinct Key.
    /// </summary>
    private static Dictionary<int, string> Cache;

    internal static string DecryptWarningString(int Key, int Start, int Length)
    {
        lock (SyncRoot)
        {
            // Different Keys never share a cache key, because XOR with a constant is reversible.
            int cacheKey = Key ^ 1805140275;
            if (Cache != null && Cache.ContainsKey(cacheKey))
            {
                return Cache[cacheKey];
            }
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            byte[] data;
            using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("664ec4271e254e5eb397b624632cc5a0"))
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
                offset ^= 381335652;
            }
            int count = Length ^ 410922507;
            byte[] buffer = new byte[count];
            int index = 0;
            // Copies exactly count bytes starting at offset into buffer.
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
            // Cannot meet a duplicate key: the ContainsKey check above ran under this same lock.
            Cache.Add(cacheKey, text);
            return text;
        }
    }
}
