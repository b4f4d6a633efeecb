/*
 * Maps a (Key, Start, Length) triple to a toolbar string and caches it per derived key. Misses
 * read the whole resource and locate and size a slice from Start and Length. The slice is XOR-ed
 * with a Random stream seeded from the key and decoded as UTF-16.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class ToolbarStringTable
{
    private static readonly object SyncRoot = new object();
    private static Dictionary<int, string> Cache;

    internal static string DecryptToolbarString(int Key, int Start, int Length)
    {
        lock (SyncRoot)
        {
            int cacheKey = Key ^ 954896922;
            if (Cache != null && Cache.ContainsKey(cacheKey))
            {
                return Cache[cacheKey];
            }
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            byte[] data;
            // The entire resource is loaded on every cache miss, even though only count bytes of
            // it are used.
            using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("5e7bb2523ba44e96a94296f79f74af0e"))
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
                offset ^= 1358994510;
            }
            // count sizes both the buffer and the mask, so every copied byte gets one mask byte.
            int count = Length ^ 1228032550;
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
            // Decodes two bytes per character; a 6-byte buffer becomes three characters.
            if (Cache == null)
            {
                Cache = new Dictionary<int, string>();
            }
            Cache.Add(cacheKey, text);
            return text;
        }
    }
}
