using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SciChart.Drawing.Common;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    /// <summary>
    /// A sprite that holds a copy of the pixel data of a bitmap.
    /// </summary>
    internal class BitmapSprite2D : ISprite2D
    {
        /// <summary>
        /// The bitmap is kept, but every pixel read below uses the copy in pixelBuffer, taken once
        /// in the constructor.
        /// </summary>
        private readonly WriteableBitmap bitmap;
        private GMC pixelBuffer;
        private float width;
        private float height;

        /// <summary>
        /// Initializes a new instance of the <see cref="BitmapSprite2D"/> class.
        /// </summary>
        /// <param name="bitmap">The bitmap.</param>
        public BitmapSprite2D(WriteableBitmap bitmap)
        {
            this.bitmap = bitmap;
            // The buffer is sized from the bitmap at 32 bits per pixel, matching the 4 bytes per
            // pixel copied below.
            this.pixelBuffer = new GMC(bitmap.PixelWidth, bitmap.PixelHeight, 32, new WMC());

            // The bitmap is only read here, and the context is released as soon as the copy
            // finishes.
            using (var context = this.bitmap.GetBitmapContext(ReadWriteMode.ReadOnly))
                this.CopyPixels(context, this.pixelBuffer);

            // Width and Height are fixed here in whole pixels and have private setters.
            this.Width = this.bitmap.PixelWidth;
            this.Height = this.bitmap.PixelHeight;
        }

        private unsafe void CopyPixels(BitmapContext context, GMC buffer)
        {
            // The array is pinned so its address cannot move while the raw byte copy runs.
            fixed (byte* d = &this.pixelBuffer.LD()[0])
            {
                byte* s = (byte*)context.Pixels;
                // Copies width × height × 4 bytes; a 100 × 50 bitmap copies 20,000 bytes.
                WNC.D(s, 0, d, 0, context.Width * context.Height * 4);
            }
        }

        /// <summary>
        /// Returns the pixel data of the image.
        /// </summary>
        public byte[] GetPixelData() => this.pixelBuffer.LD();

        /// <summary>
        /// Gets the color code for the pixel at the specified coordinate.
        /// </summary>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        /// <returns>The color code for the pixel at the specified coordinate.</returns>
        public int GetPixel(int x, int y) => this.pixelBuffer.CD(x, y);

        public void Dispose()
        {
            // No manual resources to dispose.
        }

        /// <summary>
        /// The width of the pattern.
        /// </summary>
        public float Width
        {
            get { return this.width; }
            private set { this.width = value; }
        }

        /// <summary>
        /// The height of the pattern.
        /// </summary>
        public float Height
        {
            get { return this.height; }
            private set { this.height = value; }
        }

        /// <summary>
        /// The pattern resource color.
        /// </summary>
        public Color Color
        {
            // Reading Color always throws NotSupportedException, and so does ColorCode.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The ARGB color packed to integer.
        /// </summary>
        public int ColorCode
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is transparent.
        /// </summary>
        public bool IsTransparent
        {
            // Always reports transparent, whatever the pixel data holds.
            get { return true; }
        }
        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals(IPathColor other) => ReferenceEquals(other, this);
    }
}
