/*
 * Wraps a native BRATETORPen that is built from a WPF colour, opacity, thickness, dash array and
 * line cap. Colour, thickness, dashes, anti-aliasing and cap are then read back from the native
 * pen rather than from stored copies. Each pen registers itself with the RenderEngine when it is
 * constructed, and its Dispose releases the native pen. Static helpers compute stroke widths for
 * the hardware and software line paths and decide when offscreen drawing is needed.
 */
using System;
using System.Linq;
using System.Windows.Media;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

/// <summary>
/// Pen wrapping a native BRATETORPen; colour, thickness, dashes and cap are read back from the native
/// pen.
/// </summary>
internal class VisualXcceleratorPen : DisposableBase, IPen2D, IPathColor, IEquatable<IPathColor>, IVxPen, IVxType, IPenStateSource
{
    private readonly PenOptions _options;
    private readonly BRATETORPen _BRATETORPen;
    private int _renderPriority;
    private double _OpacityHolder;
    private DirectXMode _directXMode;
    private bool _isTransparent;
    private float _thickness;

    internal VisualXcceleratorPen(Color color, bool antiAliased, float thickness, double opacity,
                            double[] strokeDashArray, PenLineCap penLineCap, PenOptions options)
    {
        _options = options;
        // The public constructor turns DirectX9c into true and every other mode into false, so any
        // mode other than DirectX9c becomes DirectX11 here.
        DirectXMode = _options.UseDirectX ? DirectXMode.DirectX9c : DirectXMode.DirectX11;

        ScaledThickness = (float)opacity;
        // Aliased pens thicker than 1 are widened by half a pixel, e.g. 2 becomes 2.5; a thickness
        // of 1 or an anti-aliased pen is unchanged.
        float threknessConsideringAntiAliasing = !antiAliased && thickness > 1 ? thickness + 0.5f : thickness;

        _BRATETORPen = new BRATETORPen(GetColorAsUint(color, opacity), threknessConsideringAntiAliasing, antiAliased,
                               IsPenTransparent(color, opacity),
                               ConvertDoublesToVector(strokeDashArray),
                              (int) penLineCap);
        // True only when the effective alpha is zero, whereas the native flag is set for any
        // partial transparency: A=255 with opacity 0.5 gives a native flag of true and false here.
        IsTransparent = color.A * opacity == 0;
        // Registered with the engine, which keeps a reference to this pen as a disposable.
        RenderEngine.Instance.TrackDisposable(this);
    }

    public VisualXcceleratorPen(Color color, bool antiAliased, float thickness, double opacity,
                   double[] strokeDashArray, PenLineCap penLineCap, DirectXMode directXMode) :
                       this(color, antiAliased, thickness, opacity, strokeDashArray, penLineCap, new PenOptions(null, directXMode == DirectXMode.DirectX9c))
    {
    }

    PenOptions IPenStateSource.Options
    {
        get
        {
            return _options;
        }
    }

    #region Implementation of IPen2D

    public BRATETORPen BRATETORPen
    {
        get { return _BRATETORPen; }
    }

    public Color Color
    {
        // Returns the alpha already scaled by opacity: A=200 with opacity 0.5 reads back as 100.
        get { return BRATETORPen.m_uiColor.ToColor(); }
    }

    public int ColorCode
    {
        get { return (int)BRATETORPen.m_uiColor; }
    }

    public bool HasDashes
    {
        get
        {
            var dashPattern = BRATETORPen.m_afDashPattern;
            // A null or empty native pattern both mean no dashes.
            return dashPattern != null && dashPattern.Count > 0;
        }
    }

    public double[] StrokeDashArray
    {
        // Builds a new array from the native floats on each call.
        get { return BRATETORPen.m_afDashPattern.Select(x => (double)x).ToArray(); }
    }

    public int RenderPriority
    {
        get { return _renderPriority; }
        set { _renderPriority = value; }
    }

    public double DashOffset
    {
        get { return _OpacityHolder; }
        set { _OpacityHolder = value; }
    }

    public float StrokeThickness
    {
        // Includes the half-pixel widening applied to aliased pens in the constructor.
        get { return BRATETORPen.m_fThickness; }
    }

    public bool Antialiased
    {
        get { return BRATETORPen.m_bAntiAliased; }
    }

    public PenLineCap StrokeEndLineCap
    {
        get { return (PenLineCap)BRATETORPen.m_iLineCap; }
    }

    public DirectXMode DirectXMode
    {
        get { return _directXMode; }
        private set { _directXMode = value; }
    }

    public bool IsTransparent
    {
        get { return _isTransparent; }
        private set { _isTransparent = value; }
    }

    public float ScaledThickness
    {
        get { return _thickness; }
        private set { _thickness = value; }
    }

    #endregion Implementation of IPen2D

    #region Implementation of IEquatable<IPathColor>

    public bool Equals(IPathColor other)
    {
        // Identity only: two pens with identical settings are not equal.
        return ReferenceEquals(this, other);
    }

    #endregion Implementation of IEquatable<IPathColor>

    private static Vectorf ConvertDoublesToVector(double[] array)
    {
        var data = new Vectorf();
        // A null array gives an empty vector, which HasDashes reports as no dashes.
        array?.ForEachDo(x => data.Add((float)x));
        return data;
    }

    protected override void Dispose(bool disposing)
    {
        // Sets the mode to None, then releases the native pen.
        DirectXMode = DirectXMode.None;

        BRATETORPen?.Dispose();
    }

    #region Supporting Methods

    public void UpdateStyle(Color penColor, float penThickness)
    {
        ScaledThickness = penThickness;

        _BRATETORPen.m_uiColor = GetColorAsUint(penColor, penThickness);
        IsTransparent = penColor.A * _thickness == 0;
        _BRATETORPen.m_bTransparent = IsPenTransparent(penColor, penThickness);
    }

    private static bool IsPenTransparent(Color color, double opacity)
    {
        // Any alpha below 255 or any opacity below 1 counts as transparent.
        return color.A < 255 || opacity < 1.0;
    }

    private static uint GetColorAsUint(Color color, double opacity)
    {
        // Color is a struct, so the caller's value is untouched; the cast truncates, e.g. 255 ×
        // 0.5 = 127.5 becomes 127.
        color.A = (byte)(color.A * opacity);
        return color.ToArgb();
    }

    public static float GetStrokeWidth(IVxRenderContext rc, bool antiAliased, bool highestQualityRequired, double penThickness)
    {
        // The context decides between the two width rules.
        return rc.GetHardwareLinesEnabled() ? GetHardwareStrokeWidth(antiAliased, highestQualityRequired, penThickness) : GetSoftwareStrokeWidth(antiAliased, highestQualityRequired, penThickness);
    }

    public static float GetSoftwareStrokeWidth(bool antiAliased, bool highestQualityRequired, double penThickness)
    {
        // Positive thickness is clamped up to at least 1 (0.3 becomes 1); zero or negative
        // thickness gives 0.
        var scaledPenThickness = penThickness > 0 ? (float)Math.Max(1d, penThickness) : 0f;

        var bratetorPenThickness = scaledPenThickness;
        // Anti-aliased lines below highest quality are at least 1.5 wide: 1 becomes 1.5, and 2
        // stays 2.
        if (antiAliased && !highestQualityRequired && bratetorPenThickness > 0)
            return Math.Max(bratetorPenThickness, (float)1.5);

        return bratetorPenThickness;
    }

    public static float GetHardwareStrokeWidth(bool antiAliased, bool highestQualityRequired, double penThickness)
    {
        var scaledPenThickness = penThickness > 0 ? (float)Math.Max(1d, penThickness) : 0f;

        var bratetorPenThickness = scaledPenThickness;
        if (antiAliased && !highestQualityRequired && scaledPenThickness > 0)
            bratetorPenThickness = Math.Max(scaledPenThickness, (float)1.5);
        // Unlike the software path, a clamped width of exactly 1 stays 1, so input 0.5 gives 1
        // while 1.2 gives 1.5.
        if (scaledPenThickness == 1)
            bratetorPenThickness = 1;

        return bratetorPenThickness;
    }

    public static bool RequiresOffscreen(int batchSize, bool tryUseCircularRasterizers)
    {
        // Offscreen drawing is needed only for batches of 3 or more when circular rasterizers are
        // requested.
        return batchSize > 2 && tryUseCircularRasterizers;
    }
    #endregion Supporting Methods
}
