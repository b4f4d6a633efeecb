/*
 * Looks up or decodes a string from an embedded resource, one cache entry per seed, all under one
 * lock. A key becomes the seed. Start, adjusted by the assembly's public key token, gives the
 * offset. Length gives the byte count. The bytes there are XORed with a Random sequence seeded by
 * the seed, decoded as UTF-16, stored and returned.
 */
namespace ZenbeLio.Agg.VertexSource
{
    using System;

    internal static class VertexTextDecoderG
    {
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Accessed only while syncRoot is held, so the lazy creation and the Add cannot race.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;

        internal static string DecodeVertexTextG(int Key, int Start, int Length)
        {
            lock (syncRoot)
            {
                // The seed is reused below as the Random seed, tying the mask to the key.
                int seed = Key ^ 1267427441;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("44822babc06c44c6a73da08bfc543b67"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // When the assembly has no eight-byte token, as with an unsigned build, the offset
                // uses the fixed value in the else branch instead.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 2004640716;
                }
                // Byte count for the slice; for example 4 bytes decode to 2 UTF-16 characters.
                int count = Length ^ 392445894;
                byte[] data = new byte[count];
                int index = 0;
                // Copies count bytes starting at offset into data from index 0 onward.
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
