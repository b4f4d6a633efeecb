/*
 * Turns any WPF brush, gradients included, into a native texture brush. It paints the brush onto a
 * rectangle the size of the viewport, round-trips that image through PNG into a 32-bit pixel
 * array, and passes the array to BRATETORTextureBrush. Instances are built only through Create,
 * which hands the constructor a clone of the caller's brush. Each instance registers itself with
 * the render engine, and Dispose releases the native brush. Equality is by reference.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;
using SciChart.Drawing.Extensions;
using SciChart.Drawing.VisualXcceleratorRasterizer;

internal class VxBrush : DisposableBase, IBrush2D, IPathColor, IEquatable<IPathColor>, IVxBrush, IVxType, IPenStateSource
{
    private readonly PenOptions _options;

    private DirectXMode _directXMode;
    private readonly bool _isTransparent;
    private readonly Color _color;
    private readonly BRATETORTextureBrush _bratetorBrush;

    private VxBrush(
        IRenderContext2D renderContext,
        Brush brush,
        double opacity,
        TextureMappingMode textureMappingMode,
        PenOptions options)
    {
        _options = options;
        // UseDirectX selects DirectX9c and anything else selects DirectX11. Dispose later sets
        // this to None.
        DirectXMode = _options.UseDirectX ? DirectXMode.DirectX9c : DirectXMode.DirectX11;

        _color = brush.ExtractColor();

        // The brush counts as transparent when its own opacity or the requested opacity is within
        // double.Epsilon of zero, or when it is a solid brush with alpha 0.
        _isTransparent = Math.Abs(brush.Opacity) < double.Epsilon ||
                         Math.Abs(opacity) < double.Epsilon ||
                         brush is SolidColorBrush {Color.A: 0};

        var sizeForRendering = renderContext.ViewportSize;
        // The viewport size is truncated to whole pixels, so 800.7 x 600.2 gives an 800 x 600
        // texture.
        var aWidth = (int) sizeForRendering.Width;
        var aHeight = (int) sizeForRendering.Height;

        var rect = new Rectangle()
        {
            Width = aWidth,
            Height = aHeight,
            Fill = brush,
            Opacity = opacity
        };
        // A rectangle with no parent has to be measured and arranged before it can be rendered to
        // a bitmap at its size.
        rect.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        rect.Arrange(new Rect(new Point(0, 0), rect.DesiredSize));
        
        // rendering brush to bitmap to deal with Gradient brushes since we can not get their color
        var brushBitmap = rect.RenderToBitmap(aWidth, aHeight);

        using (var stream = new MemoryStream())
        {
            // Encoding to PNG and decoding into a BitmapImage gives an image whose pixels can be
            // copied into a uint array.
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(brushBitmap));
            encoder.Save(stream);
            stream.Position = 0;

            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            // OnLoad reads the whole stream during EndInit, so the image stays usable after the
            // using block disposes the stream.
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapImage.StreamSource = stream;
            bitmapImage.DecodePixelWidth = aWidth;
            bitmapImage.DecodePixelHeight = aHeight;
            bitmapImage.EndInit();

            // Each pixel is one 4-byte uint, so a width of 800 gives a stride of 3200 bytes.
            // Int32Rect.Empty copies the whole image.
            var srcPixels = new uint[aWidth * aHeight];
            var strideInByte = aWidth * 4;
            bitmapImage.CopyPixels(Int32Rect.Empty, srcPixels, strideInByte, 0);

            // PerPrimitive maps to the native PerPrimitive mode and any other mapping mode maps to
            // PerScreen. The opacity is passed to the native brush as well.
            _bratetorBrush = new BRATETORTextureBrush(
                srcPixels, (uint) aWidth, (uint) aHeight,
                textureMappingMode == TextureMappingMode.PerPrimitive
                    ? eBRATETORBrushMappingMode.PerPrimitive
                    : eBRATETORBrushMappingMode.PerScreen,
                (float) opacity, _format: eSELLAVEXTextureFormat.SELLAVEX_TEXTUREFORMAT_A8R8G8B8);
        }

        RenderEngine.Instance.TrackDisposable(this);
    }

    PenOptions IPenStateSource.Options => _options;

    public DirectXMode DirectXMode
    {
        get => _directXMode;
        private set => _directXMode = value;
    }

    public bool IsTransparent => _isTransparent;

    public Color Color => _color;

    public int ColorCode => (int) SciChart.Drawing.VisualXcceleratorRasterizer.ColorExtensions.ToArgb(Color);

    public bool AlphaBlend => true; // brush has an opacity that has to use DX AplhaBlend

    public BRATETORBrush BRATETORBrush => _bratetorBrush;

    internal static VxBrush Create(
        IRenderContext2D renderContext,
        Brush brush,
        double brushOpacity,
        TextureMappingMode textureMappingMode,
        PenOptions options)
    {
        // Freezable.Clone makes a deep copy, so later edits to the caller's brush do not reach
        // this one.
        return new VxBrush(renderContext, brush.Clone(), brushOpacity, textureMappingMode, options);
    }

    public bool Equals(IPathColor other)
    {
        // Two VxBrush instances built from the same WPF brush are never equal.
        return ReferenceEquals(this, other);
    }

    protected override void Dispose(bool disposing)
    {
        DirectXMode = DirectXMode.None;
        ((BRATETORBrush) _bratetorBrush)?.Dispose();
    }
}
