namespace ZenbeLio.Agg.VertexSource
{
    using System;

    /// <summary>
    /// Decodes and caches strings from one embedded resource, keyed by a seed derived from the
    /// caller's key. On a miss it loads the resource. It derives a read offset from Start and the
    /// assembly's public key token, or from a fixed value without one, and copies the number of
    /// bytes given by Length. The copy is XORed with seeded Random bytes and decoded as UTF-16.
    /// </summary>
    internal static class VertexTextDecoderC
    {
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Holds every string decoded so far, one per seed; null until the first miss.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;

        internal static string DecodeVertexTextC(int Key, int Start, int Length)
        {
            // Lookup, decode and insert form one critical section, so a seed is decoded at most
            // once.
            lock (syncRoot)
            {
                int seed = Key ^ 394522828;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("58f6572fa6ec43e0a4281030153ae958"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // BitConverter reads the two halves in the machine's byte order before they are
                // XORed into the offset.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 1483971225;
                }
                // Number of bytes to take; 22 bytes give 11 UTF-16 characters.
                int count = Length ^ 747143844;
                byte[] data = new byte[count];
                int index = 0;
                for (int i = offset; i < (offset + count); i++)
                {
                    data[index++] = resource[i];
                }
                byte[] mask = new byte[count];
                // The Random seeded here is new on each miss, so earlier calls do not shift its
                // sequence.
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
