/*
 * Recovers text stored in masked form inside the assembly's embedded resources. Thirteen static
 * classes repeat one routine, each with its own resource name and its own three XOR constants. The
 * caller's Key, Start and Length arguments are unmasked with those constants, and the resource is
 * read in full. The selected byte range is XORed with bytes from System.Random seeded by the
 * unmasked key, then read as UTF-16 text. Each class keeps a private lock and cache, and the start
 * offset also depends on the executing assembly's public key token.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace ZenbeLio.Agg
{
  /// <summary>
  /// Static holder for one resource's decoder; its lock and cache are private, so callers reach it
  /// only through DecodeResourceString.
  /// </summary>
  static class ResourceStringLoader
  {
    /// <summary>
    /// Created in the static constructor, so it exists before any call can take the lock; readonly
    /// keeps every caller locking the same instance.
    /// </summary>
    static private readonly object LockObject;
    /// <summary>
    /// Maps an unmasked key to its decoded text. It stays null until the first successful decode
    /// and is read and written only under LockObject, because Dictionary is not safe for concurrent
    /// writers.
    /// </summary>
    static private Dictionary<int, string> ResourceCache;
    static ResourceStringLoader() { LockObject = new object(); }
    /// <summary>
    /// All three arguments arrive masked and are unmasked with this class's constants before use.
    /// Key also seeds the mask generator and indexes the cache, so once a key is cached, the Start
    /// and Length of a later call with that Key are ignored.
    /// </summary>
    internal static string DecodeResourceString(int Key, int Start, int Length)
    {
      // The whole body, resource read included, runs under one lock. Concurrent callers of this
      // class are therefore serialized, and the check-then-add on the cache cannot race into a
      // duplicate-key exception.
      lock (LockObject)
      {
        // XOR is its own inverse, so a caller value of K ^ 85504548 yields K here, and K is what
        // seeds Random and keys the cache.
        int key = Key ^ 85504548;

        // A hit returns without touching the resource. The null check is needed because the
        // dictionary is only created further down, after the first decode.
        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        // On every cache miss the whole resource is reopened and read again. The using block
        // disposes the stream once its bytes are in dataBuffer.
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("bb89b0a026c649ab97e2ab7a649d6b0a"))
        {
          // The buffer is sized to the full stream length, and the start offset computed below
          // indexes this array directly.
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        // Ties the start offset to the signing identity: a strong-named assembly's eight-byte
        // token is folded into two Int32 values, and their XOR masks Start.
        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          // BitConverter reads bytes 0–3 and 4–7 in the machine's byte order. For example, on a
          // little-endian machine, token bytes 01 00 00 00 02 00 00 00 give x = 1, y = 2, and x ^
          // y = 3.
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 1879634688;

        // The unmasked length counts bytes, not characters, so a length of 10 gives a
        // five-character string of basic-plane characters. A negative result makes the array
        // allocation below throw.
        int length = Length ^ 984911951;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        // Copies bytes start through start + length − 1. For example, start 40 and length 6 copy
        // dataBuffer[40..45] into resourceBuffer[0..5]. A range past the end of the resource
        // throws IndexOutOfRangeException before anything is cached.
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        // Seeding with the unmasked key makes the mask depend only on that key. Two calls with the
        // same key produce the same mask bytes on the same runtime.
        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        // Each byte is XORed with the mask byte at the same index. Applying a mask twice restores
        // the input: 0x41 ^ 0x5C = 0x1D, and 0x1D ^ 0x5C = 0x41.
        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        // Encoding.Unicode is UTF-16 little-endian, so each character is built from a pair of
        // bytes, low byte first.
        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        // The entry is added only after every earlier step has succeeded. A failed read, copy or
        // allocation leaves no entry, and the next call with that key tries the resource again.
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Same routine as ResourceStringLoader over a different resource, with its own constants, lock
  /// and cache. Identical masked arguments therefore unmask to different key, start and length
  /// values here.
  /// </summary>
  static class ResourceTextDecoder
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static ResourceTextDecoder() { LockObject = new object(); }
    internal static string DecodeEmbeddedText(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        // A Key passed to another class gives a different seed and cache slot here, because this
        // class unmasks it with a different constant.
        int key = Key ^ 634922435;

        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("504b33c487fd45959ff8e2c20b6e2c11"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 1217097122;

        int length = Length ^ 1216500949;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        // A fresh Random is built on each miss and discarded afterwards, so every decode draws its
        // mask from the start of the seeded sequence.
        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Another copy of the routine with its own resource and constants. Its cache gains one entry per
  /// distinct key and is never cleared.
  /// </summary>
  static class EmbeddedStringReader
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static EmbeddedStringReader() { LockObject = new object(); }
    internal static string LoadEncodedText(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        int key = Key ^ 166897362;

        // Cached strings are returned as stored; the resource is not consulted again for that key
        // while the process runs.
        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("813e5b1cc7494e51bac5248e2f6bfe38"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 822917002;

        // An unmasked length of 0 gives empty buffers, skips both loops and yields an empty
        // string, which is still cached under the key.
        int length = Length ^ 1164057134;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Independent copy keyed by its own constants. Calls here never wait on the other classes'
  /// locks, since each class locks its own object.
  /// </summary>
  static class EncodedResourceStrings
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static EncodedResourceStrings() { LockObject = new object(); }
    internal static string ReadEncodedResource(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        int key = Key ^ 1619061641;

        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        // The resource is looked up in the executing assembly, which is the assembly containing
        // this class, not the assembly of the caller.
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("70c369449e164c8bbc8a1dca97f79e61"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 1416537370;

        // Start and Length are unmasked separately, each with its own constant, so neither can be
        // derived from the other.
        int length = Length ^ 693560662;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Same decoding steps bound to another resource; nothing outside this class reads its cache.
  /// </summary>
  static class ResourceStringTable
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static ResourceStringTable() { LockObject = new object(); }
    internal static string GetKeyedText(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        int key = Key ^ 531231870;

        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("84017ee6a96840eeba32af57c8a401c1"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        // Both tests are needed: the token can be null or shorter than eight bytes, and ToInt32 at
        // index 4 reads bytes 4 through 7.
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 1885820218;

        int length = Length ^ 1259082670;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Another instance of the pattern. Caching works exactly as in the other classes, per key and
  /// per class.
  /// </summary>
  static class ResourceStringCache
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static ResourceStringCache() { LockObject = new object(); }
    internal static string LookupResourceText(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        int key = Key ^ 1660319256;

        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        // If the named resource were absent, the stream would be null and reading its Length would
        // throw before the cache is touched.
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("2573b269cf64441f85bde7f1283d0fba"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 1778686414;

        int length = Length ^ 73347124;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Copy of the routine reading its own resource. A full resource read happens only on the first
  /// successful request for each key.
  /// </summary>
  static class EmbeddedTextTable
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static EmbeddedTextTable() { LockObject = new object(); }
    internal static string FetchEmbeddedString(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        int key = Key ^ 265205270;

        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("053f15009dfe4f899e2308223f31077f"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 741849298;

        int length = Length ^ 1669277608;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        // The copy loop bound is start + length, so a start offset of 100 with length 4 reads
        // indices 100 to 103.
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Same pipeline again with distinct constants. Results from this class depend on this class's
  /// resource alone.
  /// </summary>
  static class ResourceTextCache
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static ResourceTextCache() { LockObject = new object(); }
    internal static string ReadXorString(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        int key = Key ^ 1993196680;

        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("b794ccca7ee842229b982d09537c7005"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 2079222711;

        int length = Length ^ 794473221;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        Random randomGenerator = new Random(key);
        // The mask array has exactly length bytes, matching resourceBuffer, so the XOR loop below
        // pairs every copied byte with one mask byte.
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Another copy with its own lock, cache and resource; its method holds the lock for the entire
  /// decode.
  /// </summary>
  static class ResourceKeyLookup
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static ResourceKeyLookup() { LockObject = new object(); }
    internal static string GetPackedText(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        int key = Key ^ 1552313226;

        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("98df0b92077740998d3f9331e10ca4c8"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 1755756097;

        int length = Length ^ 150797678;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        // loc restarts at 0 on every call, so the copy always fills resourceBuffer from index 0
        // regardless of where start falls.
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Independent copy of the decoder; its key constant differs from every other class, so its cache
  /// keys form a separate space.
  /// </summary>
  static class XorResourceStrings
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static XorResourceStrings() { LockObject = new object(); }
    internal static string DecodeStoredString(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        int key = Key ^ 1413587002;

        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("b3f0187181b74705a1fda8eec5a453b6"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 1693331870;

        int length = Length ^ 1541771963;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        // The decoded string is built only after the whole buffer has been unmasked, so a partly
        // unmasked string is never produced or cached.
        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Another copy of the routine with a separate resource and constants.
  /// </summary>
  static class EmbeddedResourceText
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static EmbeddedResourceText() { LockObject = new object(); }
    internal static string ReadProtectedText(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        int key = Key ^ 1858283052;

        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("92ff580f483a460e81f38320a55cb4f4"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 502087470;

        int length = Length ^ 1435141319;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        // Because the ContainsKey check and this Add run under the same lock, a key reaching this
        // point is never already present, and Add cannot throw for a duplicate.
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Repeats the routine for another resource; its three constants and fallback offset are specific
  /// to this class.
  /// </summary>
  static class ResourceStringStore
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static ResourceStringStore() { LockObject = new object(); }
    internal static string ReadTableText(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        int key = Key ^ 589168497;

        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("a454524da882422f84276b3bba5772b9"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 412045786;

        // Here too the length is a byte count, so an unmasked value of 8 decodes to four UTF-16
        // code units.
        int length = Length ^ 1580440936;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
  /// <summary>
  /// Last copy of the decoder, with its own resource, constants, lock and cache.
  /// </summary>
  static class ResourceTextStore
  {
    static private readonly object LockObject;
    static private Dictionary<int, string> ResourceCache;
    static ResourceTextStore() { LockObject = new object(); }
    internal static string FetchKeyedString(int Key, int Start, int Length)
    {
      lock (LockObject)
      {
        int key = Key ^ 1188620376;

        if ((ResourceCache != null) && (ResourceCache.ContainsKey(key)))
          return ResourceCache[key];

        Assembly currentAssembly = Assembly.GetExecutingAssembly();
        byte[] dataBuffer;
        using (Stream resourceStream = currentAssembly.GetManifestResourceStream("4325eced66ae41a8a465d193eaafed9e"))
        {
          dataBuffer = new byte[resourceStream.Length];
          resourceStream.Read(dataBuffer, 0, Convert.ToInt32(resourceStream.Length));
        }

        int start = Start;

        byte[] publicKeyToken = currentAssembly.GetName().GetPublicKeyToken();
        if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
        {
          int x = BitConverter.ToInt32(publicKeyToken, 0);
          int y = BitConverter.ToInt32(publicKeyToken, 4);

          start = start ^ (x ^ y);
        }
        else
          start = start ^ 94341543;

        int length = Length ^ 773263989;

        byte[] resourceBuffer = new byte[length];

        int loc = 0;
        for (int i = start; i < (start + length); i++)
          resourceBuffer[loc++] = dataBuffer[i];

        byte[] maskBuffer = new byte[length];

        // The seed is the unmasked key, not the raw Key argument, so the same raw value produces a
        // different mask in each class.
        Random randomGenerator = new Random(key);
        randomGenerator.NextBytes(maskBuffer);

        for (int i = 0; i < length; i++)
          resourceBuffer[i] = (byte)(resourceBuffer[i] ^ maskBuffer[i]);

        string result = System.Text.Encoding.Unicode.GetString(resourceBuffer);

        if (ResourceCache == null )
          ResourceCache = new Dictionary<int,string>();
        
        // The dictionary keeps a reference to this string and returns it on later hits.
        ResourceCache.Add(key, result);

        return result;
      }
    }
  }
}
