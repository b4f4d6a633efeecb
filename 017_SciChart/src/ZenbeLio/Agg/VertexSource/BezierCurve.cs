/*
 * Returns a string decoded from part of one embedded resource, caching each result under its seed.
 * The key is XORed into a seed used as the cache key and as the Random seed. On a miss, the
 * resource is read whole. An offset comes from Start and the assembly's public key token, count
 * bytes are copied from there, unmasked by XOR with seeded random bytes, and decoded as UTF-16.
 */
namespace ZenbeLio.Agg.VertexSource
{
    using System;

    internal static class VertexTextDecoderA
    {
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Starts as null, is created inside the lock on the first miss, and holds one string per
        /// seed afterwards.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;

        internal static string DecodeVertexTextA(int Key, int Start, int Length)
        {
            lock (syncRoot)
            {
                // The seed alone decides a cache hit, so two calls sharing a key get the same
                // string whatever their start or length.
                int seed = Key ^ 425460860;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("8a31a8200aad45dcac2b0b699b525387"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // Two 4-byte halves of an eight-byte token are XORed together and into Start;
                // otherwise the fixed constant below is used.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 1375646408;
                }
                // A count of 20 bytes yields 10 characters after UTF-16 decoding.
                int count = Length ^ 846870067;
                byte[] data = new byte[count];
                int index = 0;
                for (int i = offset; i < (offset + count); i++)
                {
                    data[index++] = resource[i];
                }
                byte[] mask = new byte[count];
                // A seeded Random gives a repeatable byte run for that seed, so each key unmasks
                // its slice the same way each time.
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
