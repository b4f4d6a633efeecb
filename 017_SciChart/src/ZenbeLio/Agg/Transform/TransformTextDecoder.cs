/*
 * Reads a slice of one embedded resource and turns it into a string, caching by seed. The key is
 * XORed into a seed. Start is XORed with the public key token halves, or with a fixed value when
 * no eight-byte token exists, to give the offset. Length gives the byte count. The copied bytes
 * are XORed with output from a seeded Random and decoded as UTF-16.
 */
namespace ZenbeLio.Agg.Transform
{
    using System;

    internal static class TransformTextDecoder
    {
        private static readonly object syncRoot = new object();
        /// <summary>
        /// One dictionary serves all callers; it is built on the first miss and grows by one entry
        /// per new seed.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;

        internal static string DecodeTransformText(int Key, int Start, int Length)
        {
            // Holding the lock across the whole body serialises decodes, so concurrent first calls
            // for one key do not collide in the Add below.
            lock (syncRoot)
            {
                int seed = Key ^ 762936967;
                if ((cache != null) && cache.ContainsKey(seed))
                {
                    return cache[seed];
                }
                System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] resource = null;
                // On each miss the resource is opened and read in full into a fresh array.
                using (System.IO.Stream stream = executingAssembly.GetManifestResourceStream("e295cc7365894b6787a43894bf56a7fb"))
                {
                    resource = new byte[stream.Length];
                    stream.Read(resource, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // Resigning the assembly with a different key changes the token and therefore
                // every computed offset.
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    offset ^= 625075881;
                }
                // Number of bytes to copy; 16 bytes produce 8 UTF-16 characters.
                int count = Length ^ 484717322;
                byte[] data = new byte[count];
                int index = 0;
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
                // Encoding.Unicode reads little-endian UTF-16, two bytes per character.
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
