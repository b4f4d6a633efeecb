/*
 * Holds six string tables, one per class, that share no state: each has its own lock, cache,
 * resource name and constants, and otherwise runs the same steps. A call XORs Key with the class
 * constant to get a cache key and returns any cached string. On a miss, it reads the whole
 * embedded resource and derives a start offset from Start and the assembly's public key token, and
 * a byte count from Length. It XORs that slice with bytes from Random seeded by the cache key,
 * decodes the result as UTF-16 and stores it. The lock spans lookup through insertion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// Reads from its own named resource; its lock and cache are separate from the other five
    /// tables, so a Key used here has no meaning elsewhere.
    /// </summary>
    internal static class AxisStringTable
    {
        /// <summary>
        /// Lock private to this class, so callers of different tables never block one another.
        /// </summary>
        private static readonly object SyncRoot = new object();
        private static Dictionary<int, string> Cache;

        internal static string DecryptAxisString(int Key, int Start, int Length)
        {
            lock (SyncRoot)
            {
                // XOR with a constant is one-to-one: two different Key values can never collide in
                // Cache. The result is also the seed for the mask, so it must be computed before
                // any lookup.
                int cacheKey = Key ^ 748375482;
                if (Cache != null && Cache.ContainsKey(cacheKey))
                {
                    return Cache[cacheKey];
                }
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                byte[] data;
                using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("7af5b007775d49fb913beefb8a2915b5"))
                {
                    data = new byte[manifestResourceStream.Length];
                    manifestResourceStream.Read(data, 0, Convert.ToInt32(manifestResourceStream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                // A strong-named assembly supplies an 8-byte token whose two 32-bit halves are
                // XOR-ed into the offset; without such a token a fixed constant is used instead.
                if (publicKeyToken != null && publicKeyToken.Length == 8)
                {
                    int low = BitConverter.ToInt32(publicKeyToken, 0);
                    int high = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= low ^ high;
                }
                else
                {
                    offset ^= 976138939;
                }
                int count = Length ^ 1511296363;
                byte[] buffer = new byte[count];
                int index = 0;
                // Copies count consecutive bytes beginning at offset; offset 40 with count 4
                // copies data[40] to data[43] into buffer[0] to buffer[3].
                for (int i = offset; i < offset + count; i++)
                {
                    buffer[index++] = data[i];
                }
                byte[] mask = new byte[count];
                Random random = new Random(cacheKey);
                random.NextBytes(mask);
                for (int j = 0; j < count; j++)
                {
                    buffer[j] ^= mask[j];
                }
                string text = Encoding.Unicode.GetString(buffer);
                if (Cache == null)
                {
                    Cache = new Dictionary<int, string>();
                }
                Cache.Add(cacheKey, text);
                return text;
            }
        }
    }
    /// <summary>
    /// Legend table; its steps match the other classes in this namespace, and only the resource
    /// name and the three constants differ.
    /// </summary>
    internal static class LegendStringTable
    {
        /// <summary>
        /// Serializes every call to this table, including cache hits.
        /// </summary>
        private static readonly object SyncRoot = new object();
        private static Dictionary<int, string> Cache;

        internal static string DecryptLegendString(int Key, int Start, int Length)
        {
            lock (SyncRoot)
            {
                // Derived key used both to index Cache and to seed Random below, so the cached
                // text and its mask are tied to the same value.
                int cacheKey = Key ^ 1688235710;
                if (Cache != null && Cache.ContainsKey(cacheKey))
                {
                    return Cache[cacheKey];
                }
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                byte[] data;
                using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("4abaf9f7fc744f68a2ed750cf1709bc6"))
                {
                    data = new byte[manifestResourceStream.Length];
                    manifestResourceStream.Read(data, 0, Convert.ToInt32(manifestResourceStream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                if (publicKeyToken != null && publicKeyToken.Length == 8)
                {
                    int low = BitConverter.ToInt32(publicKeyToken, 0);
                    int high = BitConverter.ToInt32(publicKeyToken, 4);
                    // Folds both token halves into the offset, so re-signing the assembly with
                    // another key changes where every Start points.
                    offset ^= low ^ high;
                }
                else
                {
                    offset ^= 1897035886;
                }
                // Length is unmasked to the byte count; each UTF-16 character uses two of these
                // bytes.
                int count = Length ^ 1128819181;
                byte[] buffer = new byte[count];
                int index = 0;
                for (int i = offset; i < offset + count; i++)
                {
                    buffer[index++] = data[i];
                }
                byte[] mask = new byte[count];
                // Seeding with cacheKey makes the mask deterministic, so each call for the same
                // Key XORs with the same bytes.
                Random random = new Random(cacheKey);
                random.NextBytes(mask);
                for (int j = 0; j < count; j++)
                {
                    buffer[j] ^= mask[j];
                }
                string text = Encoding.Unicode.GetString(buffer);
                if (Cache == null)
                {
                    Cache = new Dictionary<int, string>();
                }
                Cache.Add(cacheKey, text);
                return text;
            }
        }
    }
    /// <summary>
    /// Title table, independent of the other five: same procedure, with its own resource and
    /// constants.
    /// </summary>
    internal static class TitleStringTable
    {
        private static readonly object SyncRoot = new object();
        private static Dictionary<int, string> Cache;

        internal static string DecryptTitleString(int Key, int Start, int Length)
        {
            lock (SyncRoot)
            {
                // One-to-one mapping from Key to cache key; equal Keys always return the same
                // cached instance after the first call.
                int cacheKey = Key ^ 276545076;
                if (Cache != null && Cache.ContainsKey(cacheKey))
                {
                    return Cache[cacheKey];
                }
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                byte[] data;
                using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("75fe3d2e913d443ea2865bb9fc43d8ed"))
                {
                    data = new byte[manifestResourceStream.Length];
                    // Reads the whole resource on every miss, even though only count bytes of it
                    // are used.
                    manifestResourceStream.Read(data, 0, Convert.ToInt32(manifestResourceStream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                if (publicKeyToken != null && publicKeyToken.Length == 8)
                {
                    int low = BitConverter.ToInt32(publicKeyToken, 0);
                    int high = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= low ^ high;
                }
                else
                {
                    // Fallback when no 8-byte public key token is present, for example in an
                    // unsigned build.
                    offset ^= 1923105794;
                }
                int count = Length ^ 596009133;
                byte[] buffer = new byte[count];
                int index = 0;
                for (int i = offset; i < offset + count; i++)
                {
                    buffer[index++] = data[i];
                }
                byte[] mask = new byte[count];
                Random random = new Random(cacheKey);
                random.NextBytes(mask);
                for (int j = 0; j < count; j++)
                {
                    buffer[j] ^= mask[j];
                }
                // Decodes as UTF-16 little-endian; a buffer of 10 bytes becomes a five-character
                // string.
                string text = Encoding.Unicode.GetString(buffer);
                if (Cache == null)
                {
                    Cache = new Dictionary<int, string>();
                }
                // ContainsKey was checked under this same lock, so Add finds no existing entry for
                // cacheKey.
                Cache.Add(cacheKey, text);
                return text;
            }
        }
    }
    /// <summary>
    /// Label table, following the same lookup, unmasking and caching steps as its neighbours.
    /// </summary>
    internal static class LabelStringTable
    {
        /// <summary>
        /// Guards Cache for this class alone.
        /// </summary>
        private static readonly object SyncRoot = new object();
        /// <summary>
        /// Null until the first miss creates it; entries are never removed.
        /// </summary>
        private static Dictionary<int, string> Cache;

        internal static string DecryptLabelString(int Key, int Start, int Length)
        {
            lock (SyncRoot)
            {
                int cacheKey = Key ^ 1047530066;
                if (Cache != null && Cache.ContainsKey(cacheKey))
                {
                    return Cache[cacheKey];
                }
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                byte[] data;
                using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("103778fe86eb4435b8a6b24c07767425"))
                {
                    data = new byte[manifestResourceStream.Length];
                    manifestResourceStream.Read(data, 0, Convert.ToInt32(manifestResourceStream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                if (publicKeyToken != null && publicKeyToken.Length == 8)
                {
                    int low = BitConverter.ToInt32(publicKeyToken, 0);
                    int high = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= low ^ high;
                }
                else
                {
                    offset ^= 603252843;
                }
                // count sets both the slice length and the mask length, so the two always line up
                // byte for byte.
                int count = Length ^ 995741038;
                byte[] buffer = new byte[count];
                int index = 0;
                for (int i = offset; i < offset + count; i++)
                {
                    buffer[index++] = data[i];
                }
                byte[] mask = new byte[count];
                Random random = new Random(cacheKey);
                random.NextBytes(mask);
                // XORs each byte with the matching mask byte; XOR is its own inverse, so this
                // restores the masked text.
                for (int j = 0; j < count; j++)
                {
                    buffer[j] ^= mask[j];
                }
                string text = Encoding.Unicode.GetString(buffer);
                if (Cache == null)
                {
                    Cache = new Dictionary<int, string>();
                }
                Cache.Add(cacheKey, text);
                return text;
            }
        }
    }
    /// <summary>
    /// Text table, with its own resource name, lock and constants.
    /// </summary>
    internal static class TextStringTable
    {
        private static readonly object SyncRoot = new object();
        private static Dictionary<int, string> Cache;

        internal static string DecryptTextString(int Key, int Start, int Length)
        {
            lock (SyncRoot)
            {
                // Distinct Key values give distinct cache keys and distinct Random seeds.
                int cacheKey = Key ^ 256971585;
                if (Cache != null && Cache.ContainsKey(cacheKey))
                {
                    return Cache[cacheKey];
                }
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                byte[] data;
                using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("7df34f6ce3c747cba6b4640b8c94f787"))
                {
                    data = new byte[manifestResourceStream.Length];
                    manifestResourceStream.Read(data, 0, Convert.ToInt32(manifestResourceStream.Length));
                }
                int offset = Start;
                // The public key token comes from the executing assembly's name, so the offset
                // depends on how this assembly was signed.
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                if (publicKeyToken != null && publicKeyToken.Length == 8)
                {
                    int low = BitConverter.ToInt32(publicKeyToken, 0);
                    int high = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= low ^ high;
                }
                else
                {
                    offset ^= 1135172436;
                }
                int count = Length ^ 1440796258;
                byte[] buffer = new byte[count];
                int index = 0;
                // The loop bound is offset + count, so exactly count bytes are copied, starting at
                // buffer index 0.
                for (int i = offset; i < offset + count; i++)
                {
                    buffer[index++] = data[i];
                }
                byte[] mask = new byte[count];
                Random random = new Random(cacheKey);
                random.NextBytes(mask);
                for (int j = 0; j < count; j++)
                {
                    buffer[j] ^= mask[j];
                }
                string text = Encoding.Unicode.GetString(buffer);
                // Created lazily on the first miss, inside the lock, so only one dictionary is
                // ever made.
                if (Cache == null)
                {
                    Cache = new Dictionary<int, string>();
                }
                Cache.Add(cacheKey, text);
                return text;
            }
        }
    }
    /// <summary>
    /// Hint table, the last of the six, built and cached in the same way as the others.
    /// </summary>
    internal static class HintStringTable
    {
        private static readonly object SyncRoot = new object();
        private static Dictionary<int, string> Cache;

        internal static string DecryptHintString(int Key, int Start, int Length)
        {
            lock (SyncRoot)
            {
                // Cache key and mask seed in one value; the same Key always yields the same
                // string.
                int cacheKey = Key ^ 1240511344;
                if (Cache != null && Cache.ContainsKey(cacheKey))
                {
                    return Cache[cacheKey];
                }
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                byte[] data;
                using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("5c4f9d9d52f741daaf03096934a7af3f"))
                {
                    data = new byte[manifestResourceStream.Length];
                    manifestResourceStream.Read(data, 0, Convert.ToInt32(manifestResourceStream.Length));
                }
                int offset = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                if (publicKeyToken != null && publicKeyToken.Length == 8)
                {
                    int low = BitConverter.ToInt32(publicKeyToken, 0);
                    int high = BitConverter.ToInt32(publicKeyToken, 4);
                    offset ^= low ^ high;
                }
                else
                {
                    offset ^= 1322349524;
                }
                // Length is unmasked here; count 14, for example, gives seven UTF-16 characters.
                int count = Length ^ 1711518839;
                byte[] buffer = new byte[count];
                int index = 0;
                for (int i = offset; i < offset + count; i++)
                {
                    buffer[index++] = data[i];
                }
                byte[] mask = new byte[count];
                // The same seed gives the same mask bytes on every miss, so the result for a key
                // does not vary between calls.
                Random random = new Random(cacheKey);
                random.NextBytes(mask);
                for (int j = 0; j < count; j++)
                {
                    buffer[j] ^= mask[j];
                }
                string text = Encoding.Unicode.GetString(buffer);
                if (Cache == null)
                {
                    Cache = new Dictionary<int, string>();
                }
                // Stored under the lock that also covered the ContainsKey check above, so no
                // second entry for this key can be attempted.
                Cache.Add(cacheKey, text);
                return text;
            }
        }
    }
}
