namespace ZenbeLio.Agg.VertexSource
{
    using System;

    /// <summary>
    /// Reads a slice of one embedded resource and returns it as a UTF-16 string, caching per seed.
    /// The key is XORed into a seed that keys the cache and seeds a Random. On a miss the offset
    /// comes from Start XORed with the halves of the assembly's public key token, or with a fixed
    /// value. Count bytes are copied from there and XORed with the Random's bytes.
    /// </summary>
    internal static class VertexTextDecoderF
    {
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Cache of decoded strings, one per seed; built lazily and shared by every caller.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;

        internal static string DecodeVertexTextF(int Key, int Start, int Length)
        {
            lock (syncRoot)
            {
                // A hit on this seed returns the stored string, skipping the resource read and the
                // mask.
                int seed = Key ^ 748544560;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("631ee230148f41b19904010f82664f58"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // With a full eight-byte token, both four-byte halves are folded into the offset
                // by XOR.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 1449275643;
                }
                // Bytes to decode; a count of 30 gives 15 UTF-16 characters.
                int count = Length ^ 4006915;
                byte[] data = new byte[count];
                int index = 0;
                for (int i = offset; i < (offset + count); i++)
                {
                    data[index++] = resource[i];
                }
                byte[] mask = new byte[count];
                // A fresh Random with the same seed reproduces the mask, so decoding one key gives
                // the same text every time.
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
