/*
 * Decodes strings stored in an embedded resource and keeps each result in a per-seed cache. The
 * caller's key picks the seed. Start and the assembly's signing token fix where in the resource to
 * read, and Length gives how many bytes. Those bytes are XORed with a Random sequence from the
 * seed and turned into a UTF-16 string, which is cached before it is returned.
 */
namespace ZenbeLio.Agg.RasterizerScanline
{
    using System;

    internal static class RasterTextDecoder
    {
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Lazily allocated inside the lock and shared across threads; only read or written while
        /// syncRoot is held.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;

        internal static string DecodeRasterText(int Key, int Start, int Length)
        {
            lock (syncRoot)
            {
                // Equal keys give equal seeds, so a repeated key returns the cached object rather
                // than decoding again.
                int seed = Key ^ 845400124;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("5b9e2c7bca454e9ab789ba508e4d286d"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // The offset depends on signing: with an eight-byte token the two halves are XORed
                // in, otherwise a fixed value stands in.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 35969222;
                }
                // Count is a byte total. For example, 6 bytes decode to 3 UTF-16 characters.
                int count = Length ^ 1845150359;
                byte[] data = new byte[count];
                int index = 0;
                for (int i = offset; i < (offset + count); i++)
                {
                    data[index++] = resource[i];
                }
                byte[] mask = new byte[count];
                // NextBytes fills exactly count bytes, one per data byte, so mask and data line up
                // index for index.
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
