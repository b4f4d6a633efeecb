/*
 * Turns a WPF brush into raw pixel bytes, four per pixel, on demand. GetPixels fills a Rectangle
 * of the requested size with the brush, renders it to a bitmap and copies its bytes into a cached
 * array. The same array is returned while the same size is requested, so callers share one
 * instance. Transparency is decided once, at construction. The single-color members throw
 * NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using SciChart.Drawing.Extensions;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal class RenderedBrush2D : IBrush2D
    {
        private readonly Brush brush;
        private bool isTransparent;
        private byte[] pixels;
        private Size cachedSize = Size.Empty;

        public RenderedBrush2D( Brush brush)
        {
            // This is true when the brush's opacity is 0, or when it is a SolidColorBrush whose
            // alpha is 0. Later changes to the brush are not checked again.
            this.IsTransparent = brush.Opacity == 0d ||
                                (brush is SolidColorBrush && ((SolidColorBrush)brush).Color.A == 0);

            this.brush = brush;
        }

        public Color Color
        {
            get { throw new NotSupportedException(); }
        }

        public int ColorCode
        {
            get { throw new NotSupportedException(); }
        }

        public bool AlphaBlend
        {
            get { throw new NotSupportedException(); }
        }

        public bool IsTransparent
        {
            get { return this.isTransparent; }
            private set { this.isTransparent = value; }
        }

        public void Dispose()
        {
            // No manual resources to dispose.
        }

        public unsafe byte[] GetPixels(Size size)
        {
            // The image is rendered again on the first call or on any change in the double-valued
            // size. For example, 10.7 × 5 and 10.2 × 5 render separately, although both truncate
            // to a 10 × 5 bitmap.
            if (this.cachedSize != size || this.pixels == null)
            {
                var rectangle = new Rectangle
                {
                    Width = size.Width,
                    Height = size.Height,
                    Fill = this.brush
                };

                rectangle.MeasureArrange();
                // The width and height are truncated to int before rendering.
                var bitmap = rectangle.RenderToBitmap((int)size.Width, (int)size.Height);

                // The array is sized from the rendered bitmap and matches the byte count copied
                // below.
                this.pixels = new byte[bitmap.PixelWidth * bitmap.PixelHeight * 4];

                using (var context = bitmap.GetBitmapContext(ReadWriteMode.ReadOnly))
                {
                    fixed (byte* d = this.pixels)
                    {
                        byte* s = (byte*)context.Pixels;
                        WNC.D(s, 0, d, 0, bitmap.PixelWidth * bitmap.PixelHeight * 4);
                    }
                }
                this.cachedSize = size;
            }
            return this.pixels;
        }

        /// <summary>
        /// IPathColor is an interface, so == compares references, and only this same object is
        /// equal.
        /// </summary>
        public bool Equals(IPathColor other) => this == other;
    }
}
