using System;
using System.Windows.Media.Imaging;

/// <summary>
/// Represents a WriteableBitmap based sprite for rendering in D2D RenderContext2D.
/// </summary>
[Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\n" +
    "This has been replaced with our new in-house DirectX rendering engine.\n" +
    "To enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.", false)]
internal class WriteableBitmapSprite : BitmapSprite
{
    // === Fields ===
    private readonly WriteableBitmap                _writeableBitmap;
    // === Construction ===
    /// <summary>
    /// Initializes a new instance of D2DWriteableBitmapSprite2D.
    /// </summary>
    /// <param name="writeableBitmap">The WriteableBitmap to use for initial size, texture and reference.</param>
    public WriteableBitmapSprite(DirectXRenderContext2D manager, WriteableBitmap writeableBitmap, D3DSurfaceRenderer engine, long id) : base(manager, engine, id)
    {
        // The bitmap is kept by reference, so writes to it reach the GPU only when the texture is
        // next rebuilt.
        _writeableBitmap = writeableBitmap;

        // The size is in device pixels, not DIPs, matching the texture that is made from the
        // bitmap.
        Height = writeableBitmap.PixelHeight;
        Width = writeableBitmap.PixelWidth;
        Source = writeableBitmap;
    }
    // === Public Methods ===
    /// <summary>
    /// Returns the WriteableBitmap as the BitmapSource of this sprite.
    /// </summary>
    protected override BitmapSource GetBitmapSource()
    {
        return _writeableBitmap;
    }
}
