namespace ZenbeLio.Agg.VertexSource
{
    using System;

    /// <summary>
    /// Maps an integer key to a string held in an embedded resource, decoding once per seed and
    /// caching the result. Inside a lock, the key becomes a seed. A miss reads the resource and
    /// computes the offset from Start and the assembly's signing token. It copies count bytes, XORs
    /// them with bytes from a Random seeded by the seed, and decodes UTF-16 text.
    /// </summary>
    internal static class VertexTextDecoderB
    {
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Created on first use and kept for the life of the process; entries are added, never
        /// removed.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;

        internal static string DecodeVertexTextB(int Key, int Start, int Length)
        {
            lock (syncRoot)
            {
                // Each distinct key gives a distinct seed, since XOR with a constant is
                // reversible.
                int seed = Key ^ 1957189665;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                // The resource is read again in full for every key not yet cached.
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("944b6941eb37418eba38ef5a172428f3"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // The token's low and high four bytes are XORed together into Start, so the offset
                // follows the assembly's signing key.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 1862000498;
                }
                // Count is in bytes; 18 bytes decode to 9 characters.
                int count = Length ^ 1716731538;
                byte[] data = new byte[count];
                int index = 0;
                for (int i = offset; i < (offset + count); i++)
                {
                    data[index++] = resource[i];
                }
                byte[] mask = new byte[count];
                // Same seed, same mask: this is what makes the XOR below give the same text for
                // the same key.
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
