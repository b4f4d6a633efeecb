namespace SciChart.Drawing.DirectX
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    using global::SharpDX.Direct3D11;

    using SciChart.Core.Extensions;

    /// <summary>
    /// A FrameCache is a size-limited cache of textures rendered from WPF brushes.
    /// 
    /// When the cache grows beyond its limit, the least recently added textures which were not used
    /// in the current frame are disposed and removed.
    /// </summary>                                             
    internal class FrameCache : IDisposable
    {
        private readonly Dictionary<WpfBrushHelper, CacheEntry> _cachedBrushTextures = new Dictionary<WpfBrushHelper, CacheEntry>();
        /// <summary>
        /// Keys are held in insertion order, oldest first. A hit in GetEntry does not move its key,
        /// so eviction order follows when an entry was added, not when it was last used.
        /// </summary>
        private readonly LinkedList<WpfBrushHelper> _cachedBrushKeys = new LinkedList<WpfBrushHelper>();
        /// <summary>
        /// 64 MB is 67,108,864 bytes, compared with the sum of entry sizes.
        /// </summary>
        private const int CACHE_SIZE_LIMIT = 1024 * 1024 * 64; // 64MB cache limit by default
        /// <summary>
        /// Running byte total of all entries.
        /// </summary>
        private int _currentCacheSize;
        private long _currentFrame;

        public FrameCache()
        {
        }

        /// <summary>
        /// Dispose the FrameCache. This causes all textures to become disposed
        /// </summary>
        public void Dispose()
        {
            // The cache owns every texture passed to AddOrUpdateEntry and disposes it here or on
            // eviction.
            foreach (var cacheEntry in _cachedBrushTextures.Values)
            {
                cacheEntry.Texture.Dispose();
            }

            _cachedBrushTextures.Clear();
            _cachedBrushKeys.Clear();
            _currentCacheSize = 0;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when an equal key already exists, so call this
        /// only after GetEntry returned null for the same size, brush and angle. cacheSize is in
        /// bytes.
        /// </summary>
        public void AddOrUpdateEntry(Size size, Brush brush, double rotationAngleDegrees, Texture2D texture, int cacheSize, int frameIndex)
        {
            var key = new WpfBrushHelper(size, brush, rotationAngleDegrees);
            _cachedBrushTextures.Add(key, new CacheEntry()
            {
                FrameIndex = frameIndex,
                Size = cacheSize,
                Texture = texture
            });

            _currentCacheSize += cacheSize;
            _cachedBrushKeys.AddLast(key);

            // Enforce the cache slack, avoid holding too much memory for the cache
            EnforceCacheSizeLimit();
        }

        public Texture2D GetEntry(Size size, Brush brush, double rotationAngleDegrees, int frameIndex)
        {
            // Every lookup moves the current frame, and eviction spares only entries stamped with
            // this value.
            _currentFrame = frameIndex;
            var key = new WpfBrushHelper(size, brush, rotationAngleDegrees);
            CacheEntry cacheEntry;
            if (_cachedBrushTextures.TryGetValue(key, out cacheEntry))
            {
                // Restamping protects this entry from eviction while its value matches the current
                // frame.
                cacheEntry.FrameIndex = frameIndex;
                return cacheEntry.Texture;
            }
            return null;
        }

        private void EnforceCacheSizeLimit()
        {
            // Evicts from the oldest end until the total is within the limit. It stops at the
            // first entry stamped with the current frame, so the cache can stay over the limit
            // until a later add.
            while (_currentCacheSize > CACHE_SIZE_LIMIT)
            {
                // Get the least recent texture
                var wpfBrushHelper = _cachedBrushKeys.First.Value;
                
                // Stop if it is still used in the current frame
                var cacheEntry = _cachedBrushTextures[wpfBrushHelper];
                if (cacheEntry.FrameIndex == _currentFrame)
                {
                    return;
                }

                // Remove from recency list, remove from cache, dispose
                _cachedBrushKeys.RemoveFirst();
                _cachedBrushTextures[wpfBrushHelper].Texture.Dispose();
                _currentCacheSize -= cacheEntry.Size;
                _cachedBrushTextures.Remove(wpfBrushHelper);
            }
        }

        private class CacheEntry
        {
            private int _textureSize;
            private Texture2D _texture;
            private int _width;
            private int _height;
            private long _frameIndex;

            public CacheEntry()
            {
            }

            /// <summary>
            /// Size of the cache entry (in bytes)
            /// </summary>
            public int Size
            {
                get { return _textureSize; }
                set { _textureSize = value; }
            }

            /// <summary>
            /// The Texture2D which sits at this cache entry
            /// </summary>
            public Texture2D Texture
            {
                get { return _texture; }
                set { _texture = value; }
            }

            public int Width
            {
                get { return _width; }
                set { _width = value; }
            }

            public int Height
            {
                get { return _height; }
                set { _height = value; }
            }

            public long FrameIndex
            {
                get { return _frameIndex; }
                set { _frameIndex = value; }
            }
        }

        /// <summary>
        /// Used as the texture cache key. Make sure we <see cref="GetHashCode"/> and <see cref="Equals"/> for LinearGradientSolidBrushes which have a different object id
        /// but defeat the cache because they are effectively identical bit-for-bit
        /// </summary>
        internal class WpfBrushHelper
        {
            private readonly Brush _brush;
            private readonly Size _size;
            private readonly double _rotationAngleDegrees;
            private readonly object _key;

            public WpfBrushHelper(Size size, Brush brush, double rotationAngleDegrees)
            {
                _size = size;
                _brush = brush;
                _rotationAngleDegrees = rotationAngleDegrees;
            }

            /// <summary>
            /// The hash and equality of this key defer entirely to the given object.
            /// </summary>
            public WpfBrushHelper(object key)
            {
                _key = key;
            }

            public override int GetHashCode()
            {
                if (_key != null) return _key.GetHashCode();
                // XOR makes swapped width and height hash alike; Equals separates such keys.
                int hashCode = _size.Width.GetHashCode() ^ _size.Height.GetHashCode() ^ _rotationAngleDegrees.GetHashCode();
                if (_brush is LinearGradientBrush)
                {
                    // LinearGradientBrushes have a unique hash but are effectively equal AND they also are not frozen() so they 
                    // cannot even be used as a dictionary key! Instead, XOR the relevant properties
                    foreach (var gradientStop in ((LinearGradientBrush)_brush).GradientStops)
                    {
                        // XOR ignores stop order, and two equal stops cancel out. Equals still
                        // compares the stops in order.
                        hashCode ^= gradientStop.Color.GetHashCode();
                        hashCode ^= gradientStop.Offset.GetHashCode();
                    }
                    hashCode ^= ((LinearGradientBrush)_brush).StartPoint.GetHashCode();
                    hashCode ^= ((LinearGradientBrush)_brush).EndPoint.GetHashCode();
                }
                else
                {
                    // Brush inherits reference equality from DependencyObject, so other brush
                    // types only match the same instance.
                    hashCode ^= _brush.GetHashCode();
                }

                return hashCode;
            }

            public override bool Equals(object obj)
            {
                var other = obj as WpfBrushHelper;
                if (other == null) return false;
                // A key-based instance never equals a brush-based one, since the other's key is
                // null.
                if (_key != null) return _key.Equals(other._key);

                if (other._size.Width != _size.Width) return false;
                if (other._size.Height != _size.Height) return false;
                if (other._rotationAngleDegrees != _rotationAngleDegrees) return false;

                if (_brush is LinearGradientBrush)
                {
                    // Compare LinearGradientBrushes by all fields, because GetHashCode returns a unique ID per object
                    if (!(other._brush is LinearGradientBrush)) return false;
                    // Opacity is compared here but not hashed. Brushes differing only in opacity
                    // share a hash and are told apart by this check.
                    if (Math.Abs(other._brush.Opacity - _brush.Opacity) > double.Epsilon) return false;
                    if (((LinearGradientBrush)_brush).StartPoint != ((LinearGradientBrush)other._brush).StartPoint) return false;
                    if (((LinearGradientBrush)_brush).EndPoint != ((LinearGradientBrush)other._brush).EndPoint) return false;
                    GradientStopCollection gradientStops1 = ((LinearGradientBrush)_brush).GradientStops;
                    GradientStopCollection gradientStops2 = ((LinearGradientBrush)other._brush).GradientStops;
                    if (gradientStops1.Count != gradientStops2.Count) return false;
                    for (int i = 0; i < gradientStops1.Count; i++)
                    {
                        var stop1 = gradientStops1[i];
                        var stop2 = gradientStops2[i];
                        if (stop1.Color != stop2.Color) return false;
                        if (stop1.Offset != stop2.Offset) return false;
                    }

                    return true;
                }

                return _brush.Equals(other._brush);
            }
        }
    }
}
