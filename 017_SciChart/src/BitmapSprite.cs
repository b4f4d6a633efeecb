/*
 * Wraps a WPF WriteableBitmap as a sprite by copying its pixels once, in the constructor, into a
 * 32-bit BGRA PixelSurface. GetPixelBytes and GetPixelAt read that surface, and UpdateData is
 * called only from the constructor, so later edits to the bitmap do not show.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using SciChart.Drawing.Common;

internal class BitmapSprite : ISprite2D, IPathColor
{
    private readonly WriteableBitmap source;
    private PixelSurface texture;

    private float width;
    private float height;

    public BitmapSprite(WriteableBitmap source)
    {
        this.source = source;

        // The surface takes the bitmap's pixel size at 32 bits per pixel, matching the 4 bytes per
        // pixel counted in UpdateData.
        this.texture = new PixelSurface(source.PixelWidth, source.PixelHeight, 32, new BgraPixelFormat());

        // The context is locked read-only, and the using block releases it once the copy is done.
        using (var context = this.source.GetBitmapContext(ReadWriteMode.ReadOnly))
        {
            this.UpdateData(context, this.texture);
        }

        // Width and Height are pixel counts, not device-independent units.
        this.Width = this.source.PixelWidth;
        this.Height = this.source.PixelHeight;
    }

    public float Width { get => this.width; private set => this.width = value; }

    public float Height { get => this.height; private set => this.height = value; }

    public Color Color => throw new System.NotSupportedException();

    public int ColorCode => throw new System.NotSupportedException();

    /// <summary>
    /// Reports transparent whatever the bitmap's alpha values are.
    /// </summary>
    public bool IsTransparent => true;

    private void UpdateData(BitmapContext context, PixelSurface destination)
    {
        unsafe
        {
            // Pins the surface's array so a raw pointer can be used; indexing [0] throws on an
            // empty array.
            fixed (byte* ptr = &this.texture.GetPixels()[0])
            {
                var source = (byte*)context.Pixels;

                // The count is width × height × 4 bytes, e.g. a 10 × 5 bitmap gives 200.
                A.UnsafeMemory.Copy(source, 0, ptr, 0, context.Width * context.Height * 4);
            }
        }
    }

    public byte[] GetPixelBytes()
    {
        return this.texture.GetPixels();
    }

    public int GetPixelAt(int x, int y)
    {
        return this.texture.GetPixelOffset(x, y);
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// Reference equality: only this same instance compares equal.
    /// </summary>
    public bool Equals(IPathColor other)
    {
        return other == this;
    }
}
