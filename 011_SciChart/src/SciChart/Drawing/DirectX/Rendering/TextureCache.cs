/*
 * Keeps D3D11 textures in a cache limited to about 64 MB, keyed either by any object or by brush,
 * size and rotation angle. The Add methods insert an entry, add its byte size to the running total
 * and append its key to an insertion-order list. The Get methods stamp a hit with the caller's
 * frame index and record that index as the latest. When the total goes over the limit, entries are
 * disposed from the oldest insertion until one stamped with the latest frame is reached. The cache
 * owns its textures and disposes them on eviction and in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using SharpDX.Mathematics.Interop;
// ReSharper disable InconsistentNaming
using DX11 = SharpDX.Direct3D11;
using SharpDX.Direct3D11;

namespace SciChart.Drawing.DirectX.Rendering
{
    /// <summary>
    ///     Caches DX textures mapped framework for different elements
    /// </summary>
    internal class TextureCache : IDisposable
    {
        #region private classes

        /// <summary>
        /// Width and Height are set only by AddTextureForFrameworkElement; brush entries leave them
        /// at 0.
        /// </summary>
        private class Entry
        {
            public int Size { get; set; }

            public DX11.Texture2D Texture { get; set; }

            public int Width { get; set; }
            public int Height { get; set; }
            public long FrameIndex { get; set; }
        }

        /// <summary>
        /// Works in object mode when _key is non-null, and otherwise in brush mode using size,
        /// brush and angle.
        /// </summary>
        internal class TextureKey
        {
            private readonly Brush _brush;
            private readonly Size _size;
            private readonly double _gradientRotationAngle;
            private readonly object _key;

            public TextureKey(Size size, Brush brush, double gradientRotationAngle)
            {
                _size = size;
                _brush = brush;
                _gradientRotationAngle = gradientRotationAngle;
            }

            public TextureKey(object key)
            {
                _key = key;
            }

            /// <summary>
            /// Linear gradients are hashed by their stops and endpoints, so separate brush
            /// instances with the same gradient share a hash; other brushes use their own hash.
            /// </summary>
            public override int GetHashCode()
            {
                if (_key != null)
                {
                    return _key.GetHashCode();
                }

                var hashCode = _size.Width.GetHashCode() ^ _size.Height.GetHashCode() ^
                               _gradientRotationAngle.GetHashCode();

                if (_brush is LinearGradientBrush)
                {
                    foreach (GradientStop stop in ((LinearGradientBrush) _brush).GradientStops)
                    {
                        hashCode ^= stop.Color.GetHashCode();
                        hashCode ^= stop.Offset.GetHashCode();
                    }

                    hashCode ^= ((LinearGradientBrush) _brush).StartPoint.GetHashCode();
                    hashCode ^= ((LinearGradientBrush) _brush).EndPoint.GetHashCode();
                }
                else
                {
                    hashCode ^= _brush.GetHashCode();
                }
                return hashCode;
            }

            /// <summary>
            /// Object mode compares _key only; brush mode compares size, then angle, then gradient
            /// contents or Brush.Equals.
            /// </summary>
            public override bool Equals(object obj)
            {
                var other = obj as TextureKey;
                if (other == null)
                {
                    return false;
                }
                if (_key != null)
                {
                    return _key.Equals(other._key);
                }

                if (other._size.Width != _size.Width)
                {
                    return false;
                }
                if (other._size.Height != _size.Height)
                {
                    return false;
                }
                if (_gradientRotationAngle != other._gradientRotationAngle)
                {
                    return false;
                }

                if (_brush is LinearGradientBrush)
                {
                    if (!(other._brush is LinearGradientBrush))
                    {
                        return false;
                    }

                    // A tolerance of double.Epsilon means the opacities must be equal or nearly
                    // so.
                    if (Math.Abs(other._brush.Opacity - _brush.Opacity) > double.Epsilon)
                    {
                        return false;
                    }

                    if (((LinearGradientBrush) _brush).StartPoint != ((LinearGradientBrush) other._brush).StartPoint)
                    {
                        return false;
                    }

                    if (((LinearGradientBrush) _brush).EndPoint != ((LinearGradientBrush) other._brush).EndPoint)
                    {
                        return false;
                    }

                    GradientStopCollection stops = ((LinearGradientBrush) _brush).GradientStops;
                    GradientStopCollection otherStops = ((LinearGradientBrush) other._brush).GradientStops;

                    if (stops.Count != otherStops.Count)
                    {
                        return false;
                    }

                    // Stops are compared by position, so the same stops in a different order are
                    // not equal.
                    for (int i = 0; i < stops.Count; i++)
                    {
                        GradientStop thisStop = stops[i];
                        GradientStop thatStop = otherStops[i];

                        if (thisStop.Color != thatStop.Color)
                        {
                            return false;
                        }
                        if (thisStop.Offset != thatStop.Offset)
                        {
                            return false;
                        }
                    }

                    return true;
                }

                return _brush.Equals(other._brush);
            }
        }

        #endregion

        private readonly Dictionary<TextureKey, Entry> _cachedTextures = new Dictionary<TextureKey, Entry>();
        /// <summary>
        /// Oldest key first. The Get methods never move a key, so eviction follows insertion order,
        /// not last use.
        /// </summary>
        private readonly LinkedList<TextureKey> _textureKeys = new LinkedList<TextureKey>();

        /// <summary>
        /// 64 * 1024 * 1024 = 67,108,864 bytes.
        /// </summary>
        private const int _maxMemorySize = 64 * 1024 * 1024;

        /// <summary>
        /// Entries stamped with this index are treated as in use and stop eviction.
        /// </summary>
        private long _latestFrameIndex;

        private int _memorySize;

        #region IDisposable Members

        public void Dispose()
        {
            foreach (Entry texture in _cachedTextures.Values)
            {
                texture.Texture.Dispose();
            }
            _cachedTextures.Clear();
            _textureKeys.Clear();
            _memorySize = 0;
        }

        #endregion
        
        /// <summary>
        /// Dictionary.Add throws on a duplicate key. If evicting older entries is not enough, the
        /// loop can reach and dispose the texture just added unless frameIndex equals the latest
        /// Get.
        /// </summary>
        public void AddTextureForFrameworkElement(object keyedObject, DX11.Texture2D texture, int sizeInBytes,
            long frameIndex, int width, int height)
        {
            var key = new TextureKey(keyedObject);

            _cachedTextures.Add(key,
                new Entry
                    {
                        FrameIndex = frameIndex,
                        Size = sizeInBytes,
                        Texture = texture,
                        Width = width,
                        Height = height
                    });

            _memorySize += sizeInBytes;

            _textureKeys.AddLast(key);

            RemoveOldByteEntriesIfNeeded();
        }

        /// <summary>
        /// On a miss it returns false with zero sizes and a null texture; on a hit the stamp
        /// protects the entry in this frame.
        /// </summary>
        public bool GetTextureForFrameworkElement(object keyedObject, long frameIndex,
            out int width, out int height, out DX11.Texture2D texture)
        {
            width = 0;
            height = 0;
            texture = null;

            // Updated even on a miss, so an add that follows in the same frame is protected.
            _latestFrameIndex = frameIndex;

            var key = new TextureKey(keyedObject);
            Entry entry;
            if (!_cachedTextures.TryGetValue(key, out entry))
            {
                return false;
            }

            entry.FrameIndex = frameIndex;
            texture = entry.Texture;

            width = entry.Width;
            height = entry.Height;
            return true;
        }

        public void AddTextureForBrush(Size size, Brush brush, double gradientRotationAngle, DX11.Texture2D texture,
            int sizeInBytes, int frameIndex)
        {
            var key = new TextureKey(size, brush, gradientRotationAngle);

            _cachedTextures.Add(key,
                new Entry
                    {
                        FrameIndex = frameIndex,
                        Size = sizeInBytes,
                        Texture = texture
                    });

            _memorySize += sizeInBytes;

            _textureKeys.AddLast(key);

            RemoveOldByteEntriesIfNeeded();
        }

        /// <summary>
        /// Returns null on a miss; callers then create the texture and call AddTextureForBrush.
        /// </summary>
        public DX11.Texture2D GetTextureForBrush(Size size, Brush brush, double gradientRotationAngle, int frameIndex)
        {
            _latestFrameIndex = frameIndex;

            var key = new TextureKey(size, brush, gradientRotationAngle);

            Entry entry;
            if (!_cachedTextures.TryGetValue(key, out entry))
            {
                return null;
            }

            entry.FrameIndex = frameIndex;
            return entry.Texture;
        }

        /// <summary>
        /// Stops at the first entry stamped with the latest frame, so the total can stay above the
        /// limit. For example, at 70 MB with an 8 MB oldest entry from an earlier frame, removing
        /// it leaves 62 MB and the loop ends.
        /// </summary>
        private void RemoveOldByteEntriesIfNeeded()
        {
            while (_memorySize > _maxMemorySize)
            {
                TextureKey key = _textureKeys.First.Value;
                Entry entry = _cachedTextures[key];
                if (entry.FrameIndex == _latestFrameIndex)
                {
                    break;
                }
                _textureKeys.RemoveFirst();

                _cachedTextures[key].Texture.Dispose();

                _memorySize -= entry.Size;
                _cachedTextures.Remove(key);
            }
        }
    }
}
