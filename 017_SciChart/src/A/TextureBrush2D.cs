/*
 * Draws with an arbitrary WPF brush by rendering it into a pixel array and then looking up texture
 * pixels by coordinate. GetIntTexture and GetByteTexture first ask the shared TextureCache; on a
 * miss they render a Rectangle filled with the brush and add the result to the cache. Both record
 * the size in one shared field that the index methods read, so a texture must be fetched before
 * indices are requested. Only the same instance counts as equal.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using SciChart.Core.Extensions;
using SciChart.Drawing;
using SciChart.Drawing.Common;
using SciChart.Drawing.Extensions;

namespace A {
    internal class TextureBrush2D : IBrush2D, IPathColor, IDisposable, IEquatable<IPathColor> {
        // Fields
        private readonly Brush _brush;
        private Color _color;
        private Size _textureSize = Size.Empty;
        private int[] _intTexture;
        private byte[] _byteTexture;
        private readonly TextureMappingMode _mappingMode;
        private readonly TextureCache _textureCache;
        private bool _isTransparent;

        // Constructors
        public TextureBrush2D(Brush brush, TextureMappingMode mappingMode, TextureCache textureCache) {
            // This check runs first, so a null cache throws before the brush is read.
            if (textureCache == null) {
                throw new ArgumentNullException();
            }
            IsTransparent = brush.IsTransparent();
            this._textureCache = textureCache;
            this._mappingMode = mappingMode;
            this._brush = brush;
            this._color = this._brush.ExtractColor();

        }

        // Properties
        public Color Color {
            get {
                return this._color;
            }
        }

        public int ColorCode {
            get {
                throw new NotSupportedException();
            }
        }

        public bool AlphaBlend {
            get {
                return true;
            }
        }

        public bool IsTransparent {
            get {
                return this._isTransparent;
            }
            private set {
                this._isTransparent = value;
            }
        }

        // Methods
        public void Dispose() {
        }

        public int[] GetIntTexture(Size size) {
            // A texture is rebuilt only when none exists yet, or in PerScreen mode when the
            // requested size differs from the last one. In any other mode, the first texture is
            // kept whatever size is asked for later.
            if (this._intTexture == null || this._mappingMode == TextureMappingMode.PerScreen && this._textureSize != size) {
                this._intTexture = _textureCache.GetIntTexture(size, _brush);
                if (this._intTexture == null) {
                    Rectangle rectangle = new Rectangle {
                        Width = size.Width,
                        Height = size.Height,
                        Fill = this._brush
                    };
                    rectangle.MeasureArrange();
                    WriteableBitmap writeableBitmap = rectangle.RenderToBitmap((int)size.Width, (int)size.Height);
                    this._intTexture = writeableBitmap.GetAsIntTexture();
                    this._textureCache.AddTexture(size, this._brush, this._intTexture);
                }
                // This field is shared with GetByteTexture, so the index methods use the size of
                // whichever texture was fetched last.
                this._textureSize = size;
            }
            return this._intTexture;
        }

        public byte[] GetByteTexture(Size size)
        {
            if (this._byteTexture == null || this._mappingMode == TextureMappingMode.PerScreen && this._textureSize != size)
            {
                this._byteTexture = this._textureCache.GetByteTexture(size, this._brush);
                if (this._byteTexture == null)
                {
                    Rectangle rectangle = new Rectangle
                    {
                        Width = size.Width,
                        Height = size.Height,
                        Fill = this._brush
                    };
                    rectangle.MeasureArrange();
                    WriteableBitmap writeableBitmap = rectangle.RenderToBitmap((int)size.Width, (int)size.Height);
                    this._byteTexture = writeableBitmap.GetAsByteTexture();
                    // Each pixel is four bytes, with the fourth used as alpha. The first three
                    // bytes are scaled by 255/alpha in integer arithmetic, so value 64 at alpha
                    // 128 becomes 64*255/128 = 127. Alpha is raised to at least 1 so that a fully
                    // transparent pixel does not divide by zero.
                    for (int i = 0; i < this._byteTexture.Length; i += 4)
                    {
                        int alpha = Math.Max((int)this._byteTexture[i + 3], 1);
                        this._byteTexture[i + 2] = (byte)(this._byteTexture[i + 2] * 255 / alpha);
                        this._byteTexture[i + 1] = (byte)(this._byteTexture[i + 1] * 255 / alpha);
                        this._byteTexture[i] = (byte)(this._byteTexture[i] * 255 / alpha);
                    }
                    // The cache stores the scaled bytes, so a later cache hit returns them without
                    // scaling again.
                    this._textureCache.AddTexture(size, this._brush, this._byteTexture);
                }
                this._textureSize = size;
            }
            return this._byteTexture;
        }

        public int GetByteIndex(int x, int y, Rect bounds, double angle) {
            return this.GetPixelIndex(x, y, bounds, angle) * 4;
        }

        public int GetPixelIndex(int x, int y, Rect bounds, double angle) {
            if (this._mappingMode == TextureMappingMode.PerScreen) {
                return this.GetScreenPixelIndex(x, y, angle);
            }
            int width = (int)this._textureSize.Width;
            int height = (int)this._textureSize.Height;
            // Outside PerScreen mode, x and y are mapped proportionally from bounds into the
            // texture. With bounds left 10, bounds width 200 and texture width 100, x 110 maps to
            // (100/200)*100 = 50.
            int textureX = (int)((double)(x - bounds.Left) / bounds.Width * width);
            int textureY = (int)((double)(y - bounds.Top) / bounds.Height * height);
            this.TransformAndClamp(ref textureX, ref textureY, angle);
            // Rows are stored one after another, so the index is row times width plus column.
            // GetByteIndex multiplies it by 4 for the four bytes per pixel.
            return textureY * width + textureX;
        }


        private void TransformAndClamp(ref int x, ref int y, double angle) {
            int width = (int)this._textureSize.Width;
            int height = (int)this._textureSize.Height;
            // A nonzero angle rotates the point about the texture centre in coordinates divided by
            // width and height. Example: a 100 by 100 texture, angle pi/2 and point (75, 50) give
            // relative (0.25, 0), rotated (0, 0.25), and result (50, 75).
            if (angle != 0.0) {
                int centerX = width / 2;
                int centerY = height / 2;
                double relativeX = (double)(x - centerX) / width;
                double relativeY = (double)(y - centerY) / height;
                double rotatedX = relativeX * Math.Cos(angle) - relativeY * Math.Sin(angle);
                double rotatedY = relativeX * Math.Sin(angle) + relativeY * Math.Cos(angle);
                x = centerX + (int)(rotatedX * width);
                y = centerY + (int)(rotatedY * height);
            }
            // Points outside the texture are clamped to the nearest edge pixel rather than
            // wrapped, so any x past the right edge reads column width-1.
            if (x >= width) {
                x = width - 1;
            } else if (x < 0) {
                x = 0;
            }
            if (y >= height) {
                y = height - 1;
                return;
            }
            if (y < 0) {
                y = 0;
            }
        }
        public int GetScreenByteIndex(int x, int y, double angle) {
            return this.GetScreenPixelIndex(x, y, angle) * 4;
        }

        public int GetScreenPixelIndex(int x, int y, double angle) {
            this.TransformAndClamp(ref x, ref y, angle);
            return y * (int)this._textureSize.Width + x;
        }

        public bool Equals(IPathColor other) {
            // Casting both sides to the interface makes == a reference comparison, so only the
            // same object is equal.
            return (IPathColor)this == (IPathColor)other;
        }
    }
}
