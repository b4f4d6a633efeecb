namespace ZenbeLio.Agg.VertexSource
{
    using System;

    /// <summary>
    /// Decodes strings kept in an embedded resource and caches each one under a seed derived from
    /// its key. On a miss it reads the whole resource and finds the slice from Start and the
    /// assembly's public key token. It copies count bytes, XORs them with bytes from a Random
    /// seeded by that seed, and decodes the result as UTF-16, storing it for later calls.
    /// </summary>
    internal static class VertexTextDecoderH
    {
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Created on the first miss inside the lock; holds one entry per distinct seed.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;

        internal static string DecodeVertexTextH(int Key, int Start, int Length)
        {
            // Everything below runs with syncRoot held, so the cache check and the Add cannot
            // interleave across threads.
            lock (syncRoot)
            {
                int seed = Key ^ 1841196600;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("36059f7a2d914d2982200141b98122cb"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // A token of eight bytes gives two ints whose XOR shifts Start; other tokens leave
                // the offset to the fixed value.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 1613047416;
                }
                // Count is measured in bytes, so 26 bytes produce 13 characters.
                int count = Length ^ 882691054;
                byte[] data = new byte[count];
                int index = 0;
                for (int i = offset; i < (offset + count); i++)
                {
                    data[index++] = resource[i];
                }
                byte[] mask = new byte[count];
                // The mask is regenerated from the seed on each miss and is exactly as long as the
                // copied data.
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
