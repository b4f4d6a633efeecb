/*
 * Produces error strings from an embedded resource and caches them by a key derived from Key. On a
 * miss, the resource is read in full, and the offset and byte count are unmasked from Start and
 * Length. The selected bytes are XOR-ed with a seeded pseudo-random mask and decoded as UTF-16
 * before being stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class ErrorStringTable
{
    private static readonly object SyncRoot = new object();
    private static Dictionary<int, string> Cache;

    internal static string DecryptErrorString(int Key, int Start, int Length)
    {
        lock (SyncRoot)
        {
            int cacheKey = Key ^ 547631705;
            if (Cache != null && Cache.ContainsKey(cacheKey))
            {
                return Cache[cacheKey];
            }
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            byte[] data;
            using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("c6097097762e45338597aeb0424d9059"))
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
                offset ^= 1848502400;
            }
            // Length arrives XOR-ed with a constant; count is the real number of bytes to take.
            int count = Length ^ 182005451;
            byte[] buffer = new byte[count];
            int index = 0;
            for (int i = offset; i < offset + count; i++)
            {
                buffer[index++] = data[i];
            }
            byte[] mask = new byte[count];
            // A Random built from a fixed seed yields the same sequence within one runtime, so the
            // mask for a given key is reproducible. XOR-ing with it a second time restores the
            // stored bytes.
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
            // Add cannot hit an existing key here: the ContainsKey check above ran under the same
            // lock, and nothing else writes Cache.
            Cache.Add(cacheKey, text);
            return text;
        }
    }
}
