namespace ZenbeLio.Agg.VertexSource
{
    using System;

    /// <summary>
    /// Provides strings stored in an embedded resource, decoding each on first request and caching
    /// it by seed. The key is XORed into a seed. The offset is Start XORed with the assembly's
    /// public key token halves, or with a fixed value if no eight-byte token exists. Count bytes
    /// from that offset are XORed with a Random sequence from the seed and read as UTF-16 text.
    /// </summary>
    internal static class VertexTextDecoderD
    {
        /// <summary>
        /// Seed-to-string map shared by all threads; created lazily under the lock.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;
        private static readonly object syncRoot = new object();

        internal static string DecodeVertexTextD(int Key, int Start, int Length)
        {
            lock (syncRoot)
            {
                // Because the seed is the cache key, a repeat key returns the cached string
                // without touching the resource.
                int seed = Key ^ 404053951;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("d2b52efaa0ee43cc8bb5a0e10c4303a5"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // The offset is tied to the signing key: a different token gives a different
                // slice.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 1909763790;
                }
                // Byte count; 2 bytes make 1 UTF-16 character, so text length is count divided by
                // two.
                int count = Length ^ 496892331;
                byte[] data = new byte[count];
                int index = 0;
                for (int i = offset; i < (offset + count); i++)
                {
                    data[index++] = resource[i];
                }
                byte[] mask = new byte[count];
                // NextBytes on a Random seeded with the same value repeats the same bytes, so the
                // mask is fixed per key.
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
