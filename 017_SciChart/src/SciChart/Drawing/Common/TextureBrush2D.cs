/*
 * Turns a WPF brush into a pixel texture, either as packed ints or as four bytes per pixel, by
 * rendering a rectangle filled with the brush to a bitmap. Results are shared through a
 * TextureCache keyed by size and brush. The texture getters set textureSize, which the index
 * methods then use to map points to texture pixels, so a getter must run before any index lookup.
 * In PerScreen mode a texture is rebuilt whenever the requested size changes, and points are used
 * as texture coordinates directly. In any other mode the first texture is kept, and points are
 * mapped in proportion to their bounds.
 */
namespace SciChart.Drawing.Common
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Shapes;

    using SciChart.Core.Extensions;
    using SciChart.Drawing.Extensions;

    internal class TextureBrush2D : IBrush2D
    {
        private readonly Brush brush;

        private Color color;

        private int[] intTexture;

        private byte[] byteTexture;

        private readonly TextureMappingMode mappingMode;

        private readonly TextureCache textureCache;

        private bool isTransparent;

        private Size textureSize = Size.Empty;
        public TextureBrush2D(Brush brush, TextureMappingMode mappingMode, TextureCache textureCache)
        {
            // Only the cache is checked here; the brush is used as given.
            if (textureCache == null)
            {
                throw new ArgumentNullException();
            }

            this.IsTransparent = brush.IsTransparent();
            this.textureCache = textureCache;
            this.mappingMode = mappingMode;
            this.brush = brush;
            this.color = this.brush.ExtractColor();
        }

        public Color Color
        {
            get
            {
                return this.color;
            }
        }

        public int ColorCode
        {
            get
            {
                // Packs the extracted colour as ARGB; e.g. A 0xFF, R 0x10, G 0x20, B 0x30 gives
                // 0xFF102030, which is negative as an int whenever A is 128 or more.
                return (this.color.A << 24) | (this.color.R << 16) | (this.color.G << 8) | this.color.B;
            }
        }

        public bool AlphaBlend
        {
            get
            {
                return true;
            }
        }

        public bool IsTransparent
        {
            get
            {
                return this.isTransparent;
            }

            private set
            {
                isTransparent = value;
            }
        }
        public void Dispose()
        {
        }

        public int[] GetIntTexture(Size size)
        {
            // The int and byte textures share textureSize, so fetching one at a new size also
            // changes the size that index lookups use for the other.
            if (this.intTexture == null || this.mappingMode == TextureMappingMode.PerScreen && this.textureSize != size)
            {
                this.intTexture = this.textureCache.GetIntTexture(size, this.brush);
                // On a cache miss the brush is rendered at the requested size, truncated to whole
                // pixels, and the result is stored for any wrapper with an equal key.
                if (this.intTexture == null)
                {
                    Rectangle rectangle = new Rectangle
                    {
                        Width = size.Width,
                        Height = size.Height,
                        Fill = brush
                    };
                    rectangle.MeasureArrange();

                    WriteableBitmap bitmap = rectangle.RenderToBitmap((int)size.Width, (int)size.Height);
                    this.intTexture = bitmap.GetAsIntTexture();
                    this.textureCache.AddTexture(size, this.brush, this.intTexture);
                }
                this.textureSize = size;
            }
            return this.intTexture;
        }

        public byte[] GetByteTexture(Size size)
        {
            if (this.byteTexture == null || this.mappingMode == TextureMappingMode.PerScreen && this.textureSize != size)
            {

                this.byteTexture = this.textureCache.GetByteTexture(size, this.brush);
                if (this.byteTexture == null)
                {
                    Rectangle rectangle = new Rectangle
                    {
                        Width = size.Width,
                        Height = size.Height,
                        Fill = brush
                    };
                    rectangle.MeasureArrange();

                    WriteableBitmap bitmap = rectangle.RenderToBitmap((int)size.Width, (int)size.Height);
                    this.byteTexture = bitmap.GetAsByteTexture();

                    // Each pixel is four bytes with alpha last; the three colour bytes are
                    // multiplied by 255 and divided by that alpha, which is raised to at least 1
                    // so it cannot divide by zero, e.g. 64 with alpha 128 becomes 127.
                    for (int index = 0; index < this.byteTexture.Length; index += 4)
                    {
                        var alpha = Math.Max((int)this.byteTexture[index + 3], 1);
                        this.byteTexture[index + 2] = (byte) ((this.byteTexture[index + 2] * 255)/alpha);
                        this.byteTexture[index + 1] = (byte) ((this.byteTexture[index + 1] * 255)/alpha);
                        this.byteTexture[index + 0] = (byte) ((this.byteTexture[index + 0] * 255)/alpha);
                    }

                    // The cache holds the converted bytes, so later hits get them without
                    // repeating the loop.
                    this.textureCache.AddTexture(size, this.brush, this.byteTexture);
                }
                this.textureSize = size;
            }
            return this.byteTexture;
        }

        public int GetByteIndex(int x, int y, Rect bounds, double angle)
        {
            return this.GetPixelIndex(x, y, bounds, angle) * 4;
        }

        /// <summary>
        /// Proportional mapping: e.g. bounds with left 10 and width 100 on a 50-pixel-wide texture
        /// map x 60 to texture x 25, then rotation and clamping apply.
        /// </summary>
        public int GetPixelIndex(int x, int y, Rect bounds, double angle)
        {
            if (this.mappingMode == TextureMappingMode.PerScreen)
            {
                return this.GetScreenPixelIndex(x, y, angle);
            }
            int width = (int)textureSize.Width;
            int height = (int)textureSize.Height;
            int textureX = (int)(((x - bounds.Left) / bounds.Width) * width);
            int textureY = (int)(((y - bounds.Top) / bounds.Height) * height);
            this.TransformCoordinates(ref textureX, ref textureY, angle);
            // Row-major index: row times texture width plus column.
            return (textureY * width) + textureX;
        }

        /// <summary>
        /// Rotates a point by angle radians about the texture centre, working in units normalised
        /// by width and height so non-square textures rotate in proportion, then clamps it into the
        /// texture.
        /// </summary>
        private void TransformCoordinates(ref int x, ref int y, double angle)
        {
            int width = (int)textureSize.Width;
            int height = (int)textureSize.Height;
            if (angle != 0.0)
            {
                int centerX = width / 2;
                int centerY = height / 2;
                double relativeX = (x - centerX) / (double)width;
                double relativeY = (y - centerY) / (double)height;
                double rotatedX = (relativeX * Math.Cos(angle)) - (relativeY * Math.Sin(angle));
                double rotatedY = (relativeX * Math.Sin(angle)) + (relativeY * Math.Cos(angle));
                x = centerX + ((int)(rotatedX * width));
                y = centerY + ((int)(rotatedY * height));
            }
            // Clamping keeps every result a valid pixel, so points outside the texture repeat its
            // edge pixels.
            if (x >= width)
            {
                x = width - 1;
            }
            else if (x < 0)
            {
                x = 0;
            }
            if (y >= height)
            {
                y = height - 1;
                return;
            }
            if (y < 0)
            {
                y = 0;
            }
        }

        public int GetScreenByteIndex(int x, int y, double angle)
        {
            return this.GetScreenPixelIndex(x, y, angle) * 4;
        }

        /// <summary>
        /// Screen coordinates serve as texture coordinates, which lines up only when the last
        /// texture was built at screen size.
        /// </summary>
        public int GetScreenPixelIndex(int x, int y, double angle)
        {
            this.TransformCoordinates(ref x, ref y, angle);
            return (y * ((int)textureSize.Width)) + x;
        }

        public bool Equals(IPathColor other)
        {
            // Reference identity: two wrappers of the same brush are still unequal.
            return this == other;
        }
    }

}
