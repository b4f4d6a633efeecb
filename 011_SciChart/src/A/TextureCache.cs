/*
 * Caches Direct3D 11 textures within a 64 MiB budget, keyed either by an arbitrary object or by
 * size, brush and rotation angle; D3D11TextureBrush uses the second form and passes its objectHash
 * as the frame index. Evictions run strictly in insertion order, not by last use. Trimming stops
 * at the oldest entry if it was stamped with the frame index last given to Get or TryGet. The
 * cache owns its textures and disposes them on eviction and in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

using SharpDX.Direct3D11;

namespace A
{
    internal class TextureCache : IDisposable
    {
        /// <summary>
        /// 64 * 1024 * 1024 = 67,108,864 bytes. A 1024x1024 texture at 4 bytes per pixel takes 4
        /// MiB, so sixteen of them fill the budget.
        /// </summary>
        private const int MaxCacheSizeBytes = 64 * 1024 * 1024;
        private readonly Dictionary<CacheKey, CacheEntry> entries = new Dictionary<CacheKey, CacheEntry>();
        /// <summary>
        /// Holds the same keys as entries, oldest first, and is the only thing that decides
        /// eviction order.
        /// </summary>
        private readonly LinkedList<CacheKey> insertionOrder = new LinkedList<CacheKey>();

        /// <summary>
        /// Set by each Get and TryGet call, even a miss. Entries carrying this value are protected
        /// in TrimCache.
        /// </summary>
        private long currentFrameIndex;
        private int totalSize;

        public void Dispose()
        {
            foreach (CacheEntry entry in this.entries.Values)
            {
                entry.Texture.Dispose();
            }

            this.entries.Clear();
            this.insertionOrder.Clear();

            this.totalSize = 0;
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key before totalSize changes, so callers look the
        /// key up first. The new entry goes to the back of insertionOrder and is evicted last.
        /// </summary>
        public void Add(object key, Texture2D texture, int sizeInBytes, long frameIndex, int width, int height)
        {
            CacheKey cacheKey = new CacheKey(key);
            this.entries.Add(cacheKey, new CacheEntry
            {
                FrameIndex = frameIndex,
                Size = sizeInBytes,
                Texture = texture,
                Width = width,
                Height = height
            });

            this.totalSize += sizeInBytes;
            this.insertionOrder.AddLast(cacheKey);
            this.TrimCache();
        }

        /// <summary>
        /// On a miss the out values are 0, 0 and null. On a hit the entry is stamped with
        /// frameIndex, which protects it from trimming while that index stays current.
        /// </summary>
        public bool TryGet(object key, long frameIndex, out int width, out int height, out Texture2D texture)
        {
            width = height = 0;
            texture = null;
            this.currentFrameIndex = frameIndex;

            CacheKey cacheKey = new CacheKey(key);
            if (!this.entries.TryGetValue(cacheKey, out CacheEntry value))
            {
                return false;
            }

            value.FrameIndex = frameIndex;
            texture = value.Texture;
            width = value.Width;
            height = value.Height;
            return true;
        }

        /// <summary>
        /// Entries added this way keep Width and Height at 0, since only the object-key overload
        /// records them.
        /// </summary>
        public void Add(Size size, Brush brush, double angle, Texture2D texture, int sizeInBytes, int frameIndex)
        {
            CacheKey key = new CacheKey(size, brush, angle);
            this.entries.Add(key, new CacheEntry
            {
                FrameIndex = frameIndex,
                Size = sizeInBytes,
                Texture = texture
            });

            this.totalSize += sizeInBytes;
            this.insertionOrder.AddLast(key);
            this.TrimCache();
        }

        public Texture2D Get(Size size, Brush brush, double angle, int frameIndex)
        {
            this.currentFrameIndex = frameIndex;
            CacheKey key = new CacheKey(size, brush, angle);
            if (!this.entries.TryGetValue(key, out CacheEntry value))
            {
                return null;
            }

            value.FrameIndex = frameIndex;
            return value.Texture;
        }

        /// <summary>
        /// For example, with the budget exceeded and the oldest entry stamped in the current frame,
        /// the loop returns at once and the cache stays over 64 MiB, even if newer entries could be
        /// freed. An entry added with the current frame index is protected in the same way.
        /// </summary>
        private void TrimCache()
        {
            while (this.totalSize > MaxCacheSizeBytes)
            {
                CacheKey oldestKey = this.insertionOrder.First.Value;
                CacheEntry entry = this.entries[oldestKey];
                if (entry.FrameIndex == this.currentFrameIndex)
                {
                    return;
                }

                this.insertionOrder.RemoveFirst();

                // The texture is disposed before its entry is dropped, because after removal
                // nothing in the cache refers to it.
                this.entries[oldestKey].Texture.Dispose();
                this.totalSize -= entry.Size;
                this.entries.Remove(oldestKey);
            }
        }

        /// <summary>
        /// A class rather than a struct, so the value returned by TryGetValue is the stored object
        /// and setting FrameIndex on it updates the cache.
        /// </summary>
        private class CacheEntry
        {
            private int size;
            private Texture2D texture;
            private int width;
            private int height;
            private long frameIndex;

            public int Size
            {
                get => this.size;
                set => this.size = value;
            }

            public Texture2D Texture
            {
                get => this.texture;
                set => this.texture = value;
            }

            public int Width
            {
                get => this.width;
                set => this.width = value;
            }

            public int Height
            {
                get => this.height;
                set => this.height = value;
            }

            public long FrameIndex
            {
                get => this.frameIndex;
                set => this.frameIndex = value;
            }
        }

        /// <summary>
        /// Works in two modes. A non-null key compares by that object alone; otherwise size, angle
        /// and brush are compared.
        /// </summary>
        internal class CacheKey
        {
            private readonly Brush brush;
            private readonly Size size;
            private readonly double angle;
            private readonly object key;

            public CacheKey(Size size, Brush brush, double angle)
            {
                this.size = size;
                this.brush = brush;
                this.angle = angle;
            }

            public CacheKey(object key)
            {
                this.key = key;
            }

            public override int GetHashCode()
            {
                if (this.key != null)
                {
                    return this.key.GetHashCode();
                }

                // Opacity is left out of the hash although Equals checks it. This still holds the
                // rule that equal keys hash alike, because keys differing only in opacity may
                // share a hash.
                int hash = this.size.Width.GetHashCode() ^ this.size.Height.GetHashCode() ^ this.angle.GetHashCode();
                // Linear gradients are hashed by their stops and end points, so two separate brush
                // instances with the same gradient find the same entry.
                if (this.brush is LinearGradientBrush)
                {
                    foreach (GradientStop gradientStop in ((LinearGradientBrush)this.brush).GradientStops)
                    {
                        hash ^= gradientStop.Color.GetHashCode();
                        hash ^= gradientStop.Offset.GetHashCode();
                    }

                    hash ^= ((LinearGradientBrush)this.brush).StartPoint.GetHashCode();
                    hash ^= ((LinearGradientBrush)this.brush).EndPoint.GetHashCode();
                }
                else
                {
                    hash ^= this.brush.GetHashCode();
                }

                return hash;
            }

            // override object.Equals
            public override bool Equals(object obj)
            {
                if (!(obj is CacheKey other))
                {
                    return false;
                }

                if (this.key != null)
                {
                    // In object-key mode, equality is decided entirely by the wrapped key's own
                    // Equals.
                    return this.key.Equals(other.key);
                }

                if (other.size.Width != this.size.Width)
                {
                    return false;
                }

                if (other.size.Height != this.size.Height)
                {
                    return false;
                }

                if (other.angle != this.angle)
                {
                    return false;
                }

                if (this.brush is LinearGradientBrush)
                {
                    if (!(other.brush is LinearGradientBrush))
                    {
                        return false;
                    }

                    // A tolerance of double.Epsilon makes this almost an exact comparison:
                    // opacities of 0.5 and 0.5000001 count as different.
                    if (Math.Abs(other.brush.Opacity - this.brush.Opacity) > double.Epsilon)
                    {
                        return false;
                    }

                    if (((LinearGradientBrush)this.brush).StartPoint != ((LinearGradientBrush)other.brush).StartPoint)
                    {
                        return false;
                    }

                    if (((LinearGradientBrush)this.brush).EndPoint != ((LinearGradientBrush)other.brush).EndPoint)
                    {
                        return false;
                    }

                    GradientStopCollection collection = ((LinearGradientBrush)this.brush).GradientStops;
                    GradientStopCollection collection2 = ((LinearGradientBrush)other.brush).GradientStops;
                    if (collection.Count != collection2.Count)
                    {
                        return false;
                    }

                    // Stops are compared by position in the collection, so the same stops in a
                    // different order make the keys unequal.
                    for (int i = 0; i < collection.Count; i++)
                    {
                        GradientStop stop1 = collection[i];
                        GradientStop stop2 = collection2[i];
                        if (stop1.Color != stop2.Color)
                        {
                            return false;
                        }

                        if (stop1.Offset != stop2.Offset)
                        {
                            return false;
                        }
                    }

                    return true;
                }

                // Other brush types rely on Brush.Equals, so matching depends on how the brush
                // type defines equality.
                return this.brush.Equals(other.brush);
            }
        }
    }
}
