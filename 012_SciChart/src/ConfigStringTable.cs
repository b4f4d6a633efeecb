/*
 * Rebuilds a string from an embedded resource. The whole resource is read, and a slice located by
 * Start and sized by Length is XOR-ed with a byte stream seeded from Key. The bytes are then read
 * as UTF-16. Results are cached by derived key under a single lock, so each key is built at most
 * once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

internal static class ConfigStringTable
{
    private static readonly object SyncRoot = new object();
    private static Dictionary<int, string> Cache;

    internal static string DecryptConfigString(int Key, int Start, int Length)
    {
        lock (SyncRoot)
        {
            // XOR with a fixed constant is one-to-one, so distinct Key values never share a cache
            // entry; this value also seeds the mask further down.
            int cacheKey = Key ^ 1330755011;
            if (Cache != null && Cache.ContainsKey(cacheKey))
            {
                return Cache[cacheKey];
            }
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            byte[] data;
            using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("48246610fd7846458958e0a751b33812"))
            {
                data = new byte[manifestResourceStream.Length];
                manifestResourceStream.Read(data, 0, Convert.ToInt32(manifestResourceStream.Length));
            }
            int offset = Start;
            byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
            // With an 8-byte public key token, the token's two 4-byte halves are folded into the
            // offset; otherwise a fixed constant is used. The same Start therefore lands at
            // different positions in signed and unsigned builds.
            if (publicKeyToken != null && publicKeyToken.Length == 8)
            {
                int low = BitConverter.ToInt32(publicKeyToken, 0);
                int high = BitConverter.ToInt32(publicKeyToken, 4);
                offset ^= low ^ high;
            }
            else
            {
                offset ^= 121077614;
            }
            int count = Length ^ 387181472;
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
