/*
 * Decodes text held in an embedded resource, caching one result per key under a single lock. The
 * key becomes a seed. Start, adjusted by the assembly's public key token or by a fixed value,
 * locates the bytes. Length becomes a byte count. The bytes are XORed with seeded random bytes and
 * read as UTF-16, then stored so later calls with the same key skip the resource entirely.
 */
namespace ZenbeLio.Agg.Image
{
    using System;

    internal static class ImageTextDecoderB
    {
        private static readonly object syncRoot = new object();
        private static System.Collections.Generic.Dictionary<int, string> cache;

        internal static string DecodeImageTextB(int Key, int Start, int Length)
        {
            // Check, read and insert all happen inside this lock, so two threads with the same key
            // cannot both reach the Add below.
            lock (syncRoot)
            {
                int seed = Key ^ 551016482;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                // The whole resource is loaded on each miss even though only count bytes are used.
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("fd81b85f3b364b559e29e3eb3fef2b7c"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // Only a token of exactly eight bytes is split into two ints; a null or empty
                // token falls through to the fixed offset mask.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 1264163041;
                }
                // A count of 8 yields 4 UTF-16 characters, since each takes two bytes.
                int count = Length ^ 955954550;
                byte[] data = new byte[count];
                int index = 0;
                for (int i = offset; i < (offset + count); i++)
                {
                    data[index++] = resource[i];
                }
                byte[] mask = new byte[count];
                new Random(seed).NextBytes(mask);
                for (int j = 0; j < count; j++)
                {
                    data[j] = (byte)(data[j] ^ mask[j]);
                }
                string text = System.Text.Encoding.Unicode.GetString(data);
                if (cache == null)
                {
                    cache = new System.Collections.Generic.Dictionary<int, string>();
                }
                cache.Add(seed, text);
                return text;
            }
        }
    }
}
