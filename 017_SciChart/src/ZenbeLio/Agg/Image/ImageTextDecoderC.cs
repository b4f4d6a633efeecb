/*
 * Produces strings from an embedded resource on request and caches them per seed. A call maps its
 * key to a seed and returns any cached string. Otherwise it reads the resource, derives an offset
 * from Start and the assembly's public key token, and copies count bytes from there. It unmasks
 * them by XOR with bytes from a seeded Random and decodes the result as UTF-16.
 */
namespace ZenbeLio.Agg.Image
{
    using System;

    internal static class ImageTextDecoderC
    {
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Null until the first decode; after that, one entry per seed ever requested, never
        /// removed.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;

        internal static string DecodeImageTextC(int Key, int Start, int Length)
        {
            lock (syncRoot)
            {
                // The seed both keys the cache and seeds the Random, so a cached string matches
                // what a fresh decode would give.
                int seed = Key ^ 985436295;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("24806b927d1f40b7879b9b71247e9097"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // Token halves are read as little- or big-endian ints according to the machine,
                // through BitConverter, then XORed into Start.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 1898908663;
                }
                // Length is transformed the same way Key is, giving the number of bytes to copy;
                // 14 bytes make 7 characters.
                int count = Length ^ 1799100068;
                byte[] data = new byte[count];
                int index = 0;
                for (int i = offset; i < (offset + count); i++)
                {
                    data[index++] = resource[i];
                }
                byte[] mask = new byte[count];
                // XOR with the same seeded bytes on each miss is what restores readable data from
                // the stored slice.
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
