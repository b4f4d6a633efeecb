using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SharpDX.Direct3D11;

#pragma warning disable 618

/// <summary>
/// Implements a very simple dictionary based cache of textures rendered for a brush,
/// whereby a rendered texture can be reused for more than one frame.
/// </summary>
[Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\nThis has been replaced with our new in-house DirectX rendering engine.\nTo enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.", false)]
internal class TextureCache : IDisposable
{
    // The maximum total size, in bytes, of the cached textures.
    private const int MaxCacheSizeBytes = 64 * 1024 * 1024;

    /// <summary>
    /// This dictionary implements the cache relating cache keys to
    /// the cached textures.
    /// </summary>
    private readonly Dictionary<CacheKey, CacheEntry> entries = new Dictionary<CacheKey, CacheEntry>();
 
    /// <summary>
    /// This linked list implements a queue of the keys in the order
    /// they were added to the collection.  It allows us to simply remove
    /// entries from the front instead of doing a scan to find
    /// the oldest item to delete.
    /// </summary>
    private readonly LinkedList<CacheKey> insertionOrder = new LinkedList<CacheKey>();

    /// <summary>
    /// The frame stamp passed to the most recent lookup.  Entries used
    /// with this stamp are not removed from the cache.
    /// </summary>
    private long currentFrame;

    /// <summary>
    /// This field stores the cache size and is used to ensure that the cache
    /// is no greater than the constant specified, MaxCacheSizeBytes.
    /// </summary>
    private int cacheSize;

    /// <summary>
    /// Disposes every cached texture, so callers must not keep using a texture returned by
    /// GetTexture after this; the cache can be reused afterwards because all bookkeeping is reset.
    /// </summary>
    public void Dispose()
    {
        foreach (var entry in entries.Values)
        {
            entry.Texture.Dispose();
        }

        entries.Clear();
        cacheSize = 0;
        insertionOrder.Clear();
    }
  
    /// <summary>
    /// Adding a key that is already cached throws from the dictionary, so callers are expected to
    /// look up with GetTexture before inserting.
    /// </summary>
    public void Insert(Size size, Brush brush, double scale, Texture2D texture, int sizeBytes, int frame)
    {
        var key = new CacheKey(size, brush, scale);

        // The size is counted before trimming so the new texture's bytes take part in the
        // over-limit test.
        cacheSize += sizeBytes;

        entries.Add(key, new CacheEntry {LastUsed = frame, SizeBytes = sizeBytes, Texture = texture});

        // Trimming runs before the new key joins the insertion queue, so the entry just added is
        // never chosen for eviction in this call.
        TrimCache();

        insertionOrder.AddLast(key);
    }

    /// <summary>
    /// Every lookup moves the frame stamp, even a miss, so an entry last used on an earlier frame
    /// becomes evictable once a new frame starts looking up textures.
    /// </summary>
    public Texture2D GetTexture(Size size, Brush brush, double scale, int frame)
    {
        currentFrame = frame;

        var key = new CacheKey(size, brush, scale);

        var entry = default(CacheEntry);

        if (!entries.TryGetValue(key, out entry))
            return null;

        // CacheEntry is a class, so this stamp is written to the stored entry and protects it from
        // eviction for the rest of this frame.
        entry.LastUsed = frame;

        return entry.Texture;
    }
    
    #region Internal Members
    
    /// <summary>
    /// Evicts oldest-inserted entries until the total is within MaxCacheSizeBytes, but stops at the
    /// first entry used in the current frame; the cache can therefore stay over the limit until a
    /// later frame.
    /// </summary>
    private void TrimCache()
    {
        while (cacheSize > MaxCacheSizeBytes && insertionOrder.First != null)
        {
            var key = insertionOrder.First.Value;

            var entry = entries[key];

            // Textures used this frame may still be bound for drawing, so eviction halts here
            // rather than skipping ahead to newer entries.
            if (entry.LastUsed == currentFrame)
                break;

            insertionOrder.RemoveFirst();

            cacheSize -= entry.SizeBytes;
            // Disposal happens before removal from the dictionary, while the entry can still be
            // looked up by key.
            entries[key].Texture.Dispose();
            entries.Remove(key);
        }
    }
       
    #endregion

    #region Privately Scoped Classes

    /// <summary>
    /// A cached texture together with its size in bytes and the frame stamp
    /// of its last use.
    /// </summary>
    private class CacheEntry
    {
        public int SizeBytes { get; set; }
        public Texture2D Texture { get; set; }
        public int Generation { get; set; }
        public int Rank { get; set; }
        public long LastUsed { get; set; }
    }

    /// <summary>
    /// A key class for storing data, this implements equality semantics that
    /// can be used to lookup previously cached textures for reuse. 
    /// </summary>
    internal class CacheKey
    {
        /// <summary>
        /// Two keys match only if width, height and scale are exactly equal; a gradient brush is
        /// compared by its stops and end points rather than by reference.
        /// </summary>
        private readonly Brush brush;

        private readonly Size size;

        private readonly double scale;

        private readonly object customKey;

        public CacheKey(Size size, Brush brush, double scale)
        {
            this.size = size;
            this.scale = scale;
            this.brush = brush;
        }

        public CacheKey(object customKey)
        {
            this.customKey = customKey;
        }

        public override int GetHashCode()
        {
            // A custom key takes over hashing and equality completely; size, brush and scale are
            // ignored.
            if (customKey != null)
                return customKey.GetHashCode();

            var hash = size.Width.GetHashCode() ^ size.Height.GetHashCode() ^ scale.GetHashCode();

            // Brushes other than LinearGradientBrush use their own hash, which for WPF brushes is
            // normally by reference, so an equal but separate brush instance misses the cache.
            if (!(brush is LinearGradientBrush))
            {
                hash ^= brush.GetHashCode();
            }
            else
            {
                // Hashing gradient stops lets brushes rebuilt each frame with the same stops hit
                // the same entry.
                foreach (var stop in ((LinearGradientBrush) brush).GradientStops)
                {
                    hash ^= stop.Color.GetHashCode();
                    hash ^= stop.Offset.GetHashCode();
                }

                hash ^= ((LinearGradientBrush) brush).StartPoint.GetHashCode();
                hash ^= ((LinearGradientBrush) brush).EndPoint.GetHashCode();
            }

            return hash;
        }

        public override bool Equals(object obj)
        {
            var other = obj as CacheKey;

            if (other == null)
                return false;

            if (customKey != null)
                return customKey.Equals(other.customKey);

            if (other.size.Width != size.Width)
                return false;

            if (other.size.Height != size.Height)
                return false;

            if (other.scale != scale)
                return false;

            // Only a non-gradient brush on this key decides equality by itself; a gradient brush
            // on this key requires the other to be a gradient as well.
            if (!(brush is LinearGradientBrush))
                return brush.Equals(other.brush);

            if (!(other.brush is LinearGradientBrush))
                return false;

            // Opacity takes part in equality but not in the hash, which is allowed: equal keys
            // still hash the same.
            if (Math.Abs(other.brush.Opacity - brush.Opacity) > double.Epsilon)
                return false;

            if (((LinearGradientBrush) brush).StartPoint != ((LinearGradientBrush) other.brush).StartPoint)
                return false;

            if (((LinearGradientBrush) brush).EndPoint != ((LinearGradientBrush) other.brush).EndPoint)
                return false;

            var stops = ((LinearGradientBrush) brush).GradientStops;

            var otherStops = ((LinearGradientBrush) other.brush).GradientStops;

            if (stops.Count != otherStops.Count)
                return false;

            // Stops are compared in order, so the same stops listed in a different order are
            // treated as a different key.
            for (var i = 0; i < stops.Count; i++)
            {
                var stop = stops[i];

                var otherStop = otherStops[i];

                if (stop.Color != otherStop.Color)
                    return false;

                if (stop.Offset != otherStop.Offset)
                {
                    return false;
                }
            }

            return true;
        }
    }
    #endregion End Privately Scoped Classes
}
