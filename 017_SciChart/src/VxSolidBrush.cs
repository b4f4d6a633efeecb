using System;
using System.Windows.Media;

using SciChart.Charting2D.Interop;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

/// <summary>
/// SolidColor brush. Note at alpha 255 this brush will disable blending. At all other alphas it will turn blending on
/// </summary>
internal class VxSolidBrush : DisposableBase, IBrush2D, IEquatable<IPathColor>, IVxBrush, IPenStateSource
{
    private readonly PenOptions _options;
    private readonly BRATETORSolidBrush _bratetorSolidBrush;
    private double _opacityAlpha;

    internal VxSolidBrush(IRenderContext2D renderContext, Color color, double opacity, PenOptions options)
    {
        _options = options;

        // The UseDirectX option selects DirectX9c; otherwise the brush targets DirectX11.
        DirectXMode = _options.UseDirectX
            ? DirectXMode.DirectX9c
            : DirectXMode.DirectX11;

        // Opacity scales the colour's own alpha, e.g. A=200 and opacity 0.5 give 100. The cast
        // truncates, so 127.5 becomes 127.
        _opacityAlpha = color.A * opacity;
        color.A = (byte)_opacityAlpha;

        // Blending is enabled only when the combined alpha is below 255, so a fully opaque brush
        // draws without blending.
        _bratetorSolidBrush = new BRATETORSolidBrush(color.ToArgb(), color.A < 255);

        // Registered with the render engine so the native brush is released along with engine
        // resources.
        RenderEngine.Instance.TrackDisposable(this);
    }

    /// <summary>
    /// Constructs a new VxSolidBrush
    /// </summary>
    public VxSolidBrush(IRenderContext2D renderContext, Color color, double opacity, DirectXMode mode)
        : this(renderContext, color, opacity, new PenOptions(null, mode == DirectXMode.DirectX9c)) { }

    /// <summary>
    /// Sets the color of the brush
    /// </summary>
    public void UpdateColor(Color color, double opacity)
    {
        _opacityAlpha = color.A * opacity;
        color.A = (byte)_opacityAlpha;

        // Colour and transparency are set separately so the blending flag follows the new alpha,
        // not the one given at construction.
        _bratetorSolidBrush.SetColor(color.ToArgb());
        _bratetorSolidBrush.SetTransparent(color.A < 255);
    }

    /// <summary>
    /// Returns True if Brush is already equal to this Brush, else false
    /// </summary>
    public bool Equals(IPathColor other)
    {
        // Equality is by identity only, so two brushes with the same colour are still different.
        return ReferenceEquals(this, other);
    }

    PenOptions IPenStateSource.Options => _options;

    /// <summary>
    /// The rendering mode this brush is configured for
    /// </summary>
    public DirectXMode DirectXMode { get; private set; }

    /// <summary>
    /// Returns the color assigned by UpdateColor
    /// </summary>
    public Color Color => _bratetorSolidBrush.GetColor().ToColor();

    /// <summary>
    /// The color of to use to draw thicklines and polygons when this brush is used
    /// </summary>
    public int ColorCode { get { return (int)_bratetorSolidBrush.GetColor(); } }

    /// <summary>
    /// Returns whether this brush is transparent or not, affects blending pipeline on/off
    /// </summary>
    public bool IsTransparent => Math.Abs(_opacityAlpha) < double.Epsilon;

    /// <summary>
    /// Whether this brush requires blending or not. If false PremultipliedAlpha and Opacity will not work
    /// </summary>
    public bool AlphaBlend => true;

    /// <summary>
    /// The native handle to the underlying BRATETORSolidBrush 
    /// </summary>
    public BRATETORBrush BRATETORBrush => _bratetorSolidBrush;

    protected override void Dispose(bool disposing)
    {
        // Marks the brush as no longer bound to any rendering mode once disposed.
        DirectXMode = DirectXMode.None;
        _bratetorSolidBrush?.Dispose();
    }

}
