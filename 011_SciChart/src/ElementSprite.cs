using global::System;
using global::System.Runtime.CompilerServices;
using global::System.Runtime.InteropServices;
using global::System.Windows;

using global::System.Windows.Media.Imaging;
using global::System.Windows.Media;
/// <summary>
/// Represents a WPF element sprite that can be rendered on a D2DRenderContext2D.
/// </summary>
[Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\n" +
    "This has been replaced with our new in-house DirectX rendering engine.\n" +
    "To enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.", false)]
internal class ElementSprite : BitmapSprite 
{
    // === Fields ===
    private readonly FrameworkElement               _element;
    // === Construction ===
    /// <summary>
    /// Initializes a new instance of D2DFrameworkElementSprite2D.
    /// </summary>
    /// <param name="elementSource">The WPF FrameworkElement to use for initial size and texture creation.</param>
    public ElementSprite(DirectXRenderContext2D manager, FrameworkElement elementSource, D3DSurfaceRenderer engine, long id) : base(manager, engine, id)
    {
        _element = elementSource;
        // The element is laid out with unlimited space so that DesiredSize is its natural size,
        // independent of any parent.
        elementSource.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
        elementSource.Arrange(new Rect(new Point(0, 0), elementSource.DesiredSize));

        // Sizes are truncated to whole pixels here. GetBitmapSource recomputes them when it
        // renders the element.
        Width = (int)elementSource.DesiredSize.Width;
        Height = (int)elementSource.DesiredSize.Height;

        Source = elementSource;
    }
    /// <summary>
    /// Renders the FrameworkElement into a BitmapSource. 
    /// </summary>
    protected override BitmapSource GetBitmapSource()
    {
        // Layout is repeated on each render because the element may have changed since
        // construction.
        _element.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
        _element.Arrange(new Rect(new Point(0, 0), _element.DesiredSize));

        // A size below 1 rounds up to 1 so that a thin element is not dropped. An exact 0
        // also becomes 1, as a bitmap needs at least one pixel.
        var width = _element.DesiredSize.Width < 1 ? 1 : (int)_element.DesiredSize.Width;
        var height = _element.DesiredSize.Height < 1 ? 1 : (int)_element.DesiredSize.Height;

        Width = width;
        Height = height;
        // Rendered at 96 DPI in premultiplied BGRA, so one DIP maps to one texture pixel.
        var bitmap = new RenderTargetBitmap((int)Width, (int)Height, 96, 96, PixelFormats.Pbgra32);
        bitmap.Render(_element);

        return bitmap;
    }
}
