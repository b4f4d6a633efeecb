namespace ZenbeLio.Agg.VertexSource
{
    using System;

    /// <summary>
    /// Decodes a string from a slice of one embedded resource and caches it by seed under a lock. A
    /// call turns its key into a seed and returns a cached string if one exists. Otherwise it reads
    /// the resource, combines Start with the assembly's public key token to find the slice, and
    /// copies count bytes. It XORs them with seeded random bytes and decodes them as UTF-16.
    /// </summary>
    internal static class VertexTextDecoderE
    {
        /// <summary>
        /// Stays null until the first miss, then keeps one string for each seed seen.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;
        private static readonly object syncRoot = new object();

        internal static string DecodeVertexTextE(int Key, int Start, int Length)
        {
            // A single lock guards both the cache and the decode, so callers on other threads wait
            // until this one finishes.
            lock (syncRoot)
            {
                int seed = Key ^ 1669150130;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("3a45c09435544c529378d881080bb654"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // Eight bytes are required so two Int32 values can be read at offsets 0 and 4.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 2131912415;
                }
                // Count of bytes to copy and unmask; 24 bytes become 12 characters.
                int count = Length ^ 1859687078;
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
                // The unmasked bytes are read as little-endian UTF-16.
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
