/*
 * Turns a WPF element or bitmap into a native sprite for the rasterizer. FromElement lays the
 * element out at its natural size, renders it to a WriteableBitmap and hands it through FromBitmap
 * to the private constructor. The constructor converts the pixels to straight alpha, uploads them
 * as a sprite covering the whole texture, reads the texture size back and registers the sprite
 * with the render engine for disposal. Dispose releases the native sprite and clears the mode and
 * render context.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;
using SciChart.Drawing.Extensions;
using SciChart.Drawing.VisualXcceleratorRasterizer;

/// <summary>
/// Encapsulates a UI element rendered to a Bitmap, which can be drawn using rasterizer.DrawSprite(...)
/// </summary>
internal class VxElementSprite : DisposableBase, IElementSprite, IVxType
    , ISprite2D, IEquatable<IPathColor>, IPenStateSource
{
    private readonly PenOptions _options;

    private IRenderContext2D _renderContext;
    private readonly SELLAVEXVector4 _texCoord;
    private readonly float _width;
    private readonly float _height;
    private readonly BRATETORSprite _bratetorSprite;
    private DirectXMode _directXMode;

    public float Width => _width;

    public float Height => _height;

    PenOptions IPenStateSource.Options => _options;

    /// <summary>
    /// The native handle to the underlying BRATETORSprite 
    /// </summary>
    public BRATETORSprite Sprite => _bratetorSprite;

    internal static ISprite2D FromElement(FrameworkElement fe, PenOptions options)
    {
        if (fe is TextBlock)
        {
            // The margin adds one pixel on each side to the measured size of text.
            fe.Margin = new Thickness(1);
        }
        // Measuring with infinite space yields the element's unconstrained desired size, and
        // Arrange must follow so the element has a valid layout before it is rendered.
        fe.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        fe.Arrange(new Rect(new Point(0.0, 0.0), fe.DesiredSize));

        int width;
        // Fractional sizes below one pixel are raised to one, while other sizes round up: 0.4
        // becomes 1, 12.3 becomes 13 and 0 stays 0.
        if (fe.DesiredSize.Width <= 0.0 || fe.DesiredSize.Width >= 1.0)
        {
            width = (int)Math.Ceiling(fe.DesiredSize.Width);
        }
        else
        {
            width = 1;
        }
        int height;
        if (fe.DesiredSize.Height <= 0.0 || fe.DesiredSize.Height >= 1.0)
        {
            height = (int)Math.Ceiling(fe.DesiredSize.Height);
        }
        else
        {
            height = 1;
        }
        return FromBitmap(fe.RenderToBitmap(width, height), options);
    }

    internal static ISprite2D FromBitmap(WriteableBitmap bitmap, PenOptions options)
    {
        return new VxElementSprite(bitmap, options);
    }

    /// <summary>
    /// Converts premultiplied pixels to straight alpha in place
    /// </summary>
    private static unsafe void PreMultAlpha(BitmapContext bitmapContext)
    {
        uint* buffer = (uint*)bitmapContext.Pixels;
        int bufferLength = bitmapContext.Length;

        // For premultiplied input each channel is at most alpha, so the results stay within 0 to
        // 255; for example, alpha 128 with red 64 gives 255*64/128 = 127 after integer division.
        for (int i = 0; i < bufferLength; ++i)
        {
            var pixel = buffer[i];

            uint blue  = (pixel >> 0 ) & 0xFF;
            uint green = (pixel >> 8 ) & 0xFF;
            uint red   = (pixel >> 16) & 0xFF;
            uint alpha = (pixel >> 24) & 0xFF;

            // Alpha 0 is skipped to avoid dividing by zero, and alpha 255 is skipped because the
            // division would leave the pixel unchanged.
            if (alpha != 0 && alpha != 255)
            {
                blue  = (255 * blue)  / alpha;
                green = (255 * green) / alpha;
                red   = (255 * red)   / alpha;

                var argb = (alpha << 24) | (red << 16) | (green << 8) | blue;
                buffer[i] = argb;
            }
        }
    }

    private unsafe VxElementSprite(WriteableBitmap writableBitmap, PenOptions options)
    {
        _options = options;

        // UseDirectX selects DirectX9c, and any other setting selects DirectX11.
        DirectXMode = _options.UseDirectX
            ? DirectXMode.DirectX9c
            : DirectXMode.DirectX11;

        using (var bitmapContext = writableBitmap.GetBitmapContext(ReadWriteMode.ReadOnly))
        {
            PreMultAlpha(bitmapContext);
            
            var texCoord = new SELLAVEXVector4(0f, 0f, 1f, 1f);
            
            // The coordinates 0,0 to 1,1 map the whole texture onto the sprite.
            var bratetorSprite = TextureFactory.CreateSprite(bitmapContext.Pixels, bitmapContext.Width, bitmapContext.Height, texCoord, eSELLAVEXTextureFormat.SELLAVEX_TEXTUREFORMAT_A8B8G8R8);
            _bratetorSprite = bratetorSprite;
            
            var bratetorTexture = bratetorSprite.GetTexture();
            
            // Width and Height come from the created texture rather than from the bitmap.
            _height = bratetorTexture.GetHeight();
            _texCoord = texCoord;
            _width = bratetorTexture.GetWidth();

            RenderEngine.Instance.TrackDisposable(this);
        }
    }

    /// <summary>
    /// Native resources are released only on explicit disposal, but the mode and render context are
    /// cleared on every path.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _bratetorSprite.SafeDispose();
            _texCoord.SafeDispose();
        }
        DirectXMode = DirectXMode.None;
        _renderContext = null;
    }

    public DirectXMode DirectXMode
    {
        get => _directXMode;
        private set => _directXMode = value;
    }

    public Color Color
    {
        get { throw new InvalidOperationException("AGG pathColor not supported on this implementation"); }
    }

    public int ColorCode
    {
        get { throw new InvalidOperationException("ColorCode not supported on this implementation"); }
    }

    public bool IsTransparent => true;

    /// <summary>
    /// Equality is by reference identity only.
    /// </summary>
    public bool Equals(IPathColor other)
    {
        return ReferenceEquals(this, other);
    }
}
