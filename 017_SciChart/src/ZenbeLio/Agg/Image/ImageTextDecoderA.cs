/*
 * Recovers a string from a slice of one embedded resource, given a key, a start and a length. The
 * key yields a seed that serves as the cache key. On a cache miss, the resource is read, the slice
 * is found and XORed with a mask drawn from a Random built on that seed, and the bytes are read as
 * UTF-16 and cached.
 */
namespace ZenbeLio.Agg.Image
{
    using System;

    internal static class ImageTextDecoderA
    {
        /// <summary>
        /// Shared by every call and created on the first miss. Entries are keyed only by seed, so
        /// start and length do not take part in a cache hit.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;
        private static readonly object syncRoot = new object();

        internal static string DecodeImageTextA(int Key, int Start, int Length)
        {
            lock (syncRoot)
            {
                // XOR with a fixed value is one-to-one, so each distinct key gets its own seed and
                // its own cache entry.
                int seed = Key ^ 1187212750;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("4670bf8aab1d47ae94c6a9c506ee2db0"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // An eight-byte public key token shifts the offset by the XOR of its two 4-byte
                // halves, so signing with another key moves the slice. Any other token uses the
                // fixed value below.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 1704471867;
                }
                // The count is in bytes. UTF-16 uses two per character, so a count of 12 gives 6
                // characters.
                int count = Length ^ 1847049302;
                byte[] data = new byte[count];
                int index = 0;
                for (int i = offset; i < (offset + count); i++)
                {
                    data[index++] = resource[i];
                }
                byte[] mask = new byte[count];
                // Built fresh from the seed on each miss, so the same key produces the same mask
                // for a given Random implementation.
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
