/*
 * Turns a WPF Brush into raw 32-bit pixel bytes for a requested size. It fills a Rectangle with
 * the brush, renders it to a bitmap and copies the pixels out. The buffer is cached and returned
 * again while the same size is asked for; a different size re-renders and replaces it.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using SciChart.Drawing.Extensions;

internal class BrushPixels : IBrush2D
{
    private readonly Brush brush;

    private bool isTransparent;

    private byte[] cachedData;
    private Size cachedSize = Size.Empty;

    public BrushPixels(Brush brush)
    {
        // Transparent only when opacity is zero or a solid brush has zero alpha; a gradient whose
        // stops are all zero alpha is not caught here.
        this.IsTransparent = brush.Opacity == 0 || brush is SolidColorBrush solidColorBrush && solidColorBrush.Color.A == 0;

        this.brush = brush;
    }

    public Color Color => throw new System.NotSupportedException();

    public int ColorCode => throw new System.NotSupportedException();

    public bool AlphaBlend => throw new System.NotSupportedException();

    public bool IsTransparent { get => this.isTransparent; private set => this.isTransparent = value; }

    public void Dispose()
    {
    }

    public byte[] RenderPixels(Size size)
    {
        // cachedSize starts as Size.Empty, so the first call always renders.
        if (this.cachedSize != size || this.cachedData == null)
        {
            var rectangle = new Rectangle()
            {
                Width = size.Width,
                Height = size.Height,
                Fill = this.brush
            };

            // The rectangle is laid out before it is rendered.
            rectangle.MeasureArrange();

            // The int casts truncate, e.g. 10.7 × 4.2 renders 10 × 4 pixels, while the cache key
            // keeps the unrounded Size.
            var bitmap = rectangle.RenderToBitmap((int)size.Width, (int)size.Height);

            // The buffer is sized from the rendered bitmap, 4 bytes per pixel, e.g. 10 × 4 gives
            // 160 bytes.
            this.cachedData = new byte[bitmap.PixelWidth * bitmap.PixelHeight * 4];

            using (var bitmapContext = bitmap.GetBitmapContext(ReadWriteMode.ReadOnly))
            {
                unsafe
                {
                    fixed (byte* ptr = this.cachedData)
                    {
                        var source = (byte*)bitmapContext.Pixels;

                        A.UnsafeMemory.Copy(
                            source,
                            0,
                            ptr,
                            0,
                            bitmap.PixelWidth * bitmap.PixelHeight * 4);
                    }
                }
            }

            this.cachedSize = size;
        }

        // Callers get the cached array itself, so repeated calls with one size share one instance.
        return this.cachedData;
    }

    /// <summary>
    /// Reference equality, as in BitmapSprite.
    /// </summary>
    public bool Equals(IPathColor other)
    {
        return this == other;
    }
}
