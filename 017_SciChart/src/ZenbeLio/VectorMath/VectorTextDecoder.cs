namespace ZenbeLio.VectorMath
{
    using System;

    /// <summary>
    /// Returns text decoded from part of one embedded resource, cached per seed under a shared
    /// lock. The key is XORed into a seed. The offset is Start XORed with the assembly's public key
    /// token halves, or with a fixed value when the token is not eight bytes. Count bytes from that
    /// offset are unmasked by XOR with bytes from a Random seeded by the seed, then decoded as
    /// UTF-16.
    /// </summary>
    internal static class VectorTextDecoder
    {
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Null until first needed, then shared by all calls; it is only touched while syncRoot is
        /// held.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;

        internal static string DecodeVectorText(int Key, int Start, int Length)
        {
            lock (syncRoot)
            {
                // The seed decides both the cache entry and the mask, so equal keys always give
                // equal strings.
                int seed = Key ^ 573009460;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                // Each miss reads the resource fully into a new array before slicing.
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("771958f4dce841109ace1ae8a812d037"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 319086010;
                }
                // Number of bytes to read; 28 bytes decode to 14 UTF-16 characters.
                int count = Length ^ 1842892957;
                byte[] data = new byte[count];
                int index = 0;
                for (int i = offset; i < (offset + count); i++)
                {
                    data[index++] = resource[i];
                }
                byte[] mask = new byte[count];
                // The seeded Random makes the mask repeatable for a key, which lets this XOR
                // recover the stored bytes.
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
