/*
 * Builds a Direct3D line pen from a WPF color, opacity, thickness and optional dash pattern. All
 * derived values are fixed at construction: the normalized color vector, the packed ARGB code and
 * the total dash length. Equality and hashing both use the antialias flag, the thickness, the
 * opacity-scaled color vector and the dash array contents, so pens built from equal inputs match.
 * The dash palette texture is fetched from the shared DirectXRenderContext on the first Texture
 * read, under a lock, and reused after that. Dispose is empty, so this pen never releases that
 * texture.
 */
using System;
using System.Windows;
using System.Windows.Media;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.Mathematics.Interop;
using Color = System.Windows.Media.Color;

[Obsolete(
    "The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\n" +
    "This has been replaced with our new in-house DirectX rendering engine.\n" +
    "To enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.")]
internal class StrokePen : IPen2D
{
    private readonly double _opacity = 1.0d;
    private readonly object _syncShaderResourceView = new object();
    /// <summary>
    /// Stays 1 unless the dash pattern has at least two entries, in which case it holds their sum.
    /// </summary>
    private readonly float _dashLength = 1.0f;
    private Vector4 _rawColor;
    private ShaderResourceView _shaderResourceView;

    public StrokePen(
        Color color,
        bool antialiased,
        float thickness,
        double opacity,
        double[] strokeDashArray)
    {
        IsTransparent = color.A == 0;
        Color = color;
        // Opacity is folded into alpha only, while RGB stay in 0..1 unscaled. For example, A=200
        // with opacity 0.5 gives an alpha of 100/255, about 0.392.
        _rawColor = new Vector4(
            color.R / 255.0f, color.G / 255.0f, color.B / 255.0f, (float)(color.A * opacity) / 255.0f);
        _opacity = opacity;
        // An opacity outside 0..1 throws here, after the color vector has already been computed.
        ColorCode = ComputeColorCode(opacity, color);
        StrokeThickness = thickness;
        Antialiased = antialiased;
        StrokeDashArray = strokeDashArray;
        // A single-entry array counts as no dashes, and the length loop below uses the same
        // two-entry threshold. For example, {4, 2} gives a dash length of 6.
        HasDashes = strokeDashArray != null && strokeDashArray.Length >= 2;
        if (strokeDashArray != null && strokeDashArray.Length > 1)
        {
            _dashLength = 0f;
            foreach (double dash in strokeDashArray)
            {
                _dashLength += (float)dash;
            }
        }
    }

    public int Priority { get; set; }

    public double Offset { get; set; }

    /// <summary>
    /// Routes through the object overload, so any IPathColor that is not exactly a StrokePen
    /// compares unequal.
    /// </summary>
    public bool Equals(IPathColor other)
    {
        return Equals((object)other);
    }

    /// <summary>
    /// Checks equality with other instance
    /// </summary>
    /// <param name="obj">The other <see cref="StrokePen"/> instance</param>
    /// <returns>true if equal</returns>
    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj)) return false;
        if (ReferenceEquals(this, obj)) return true;
        // The exact runtime type must match, so a subclass instance never equals a base StrokePen.
        if (obj.GetType() != GetType()) return false;
        return IsEqualTo((StrokePen)obj);
    }

    protected bool IsEqualTo(StrokePen other)
    {
        // Color is compared through the opacity-scaled vector, so the same color at two opacities
        // compares unequal.
        return Antialiased == other.Antialiased
               && StrokeThickness.Equals(other.StrokeThickness)
               && _rawColor.Equals(other._rawColor)
               && DoubleExtensions.ArrayEquals(StrokeDashArray, other.StrokeDashArray);
    }

    public override int GetHashCode()
    {
        // Folds each field in with the multiplier 397, in the same field order that IsEqualTo
        // compares them.
        int result = ((Antialiased.GetHashCode() * 397 ^ StrokeThickness.GetHashCode()) * 397 ^
            _rawColor.GetHashCode()) * 397;
        // The dash array's hash is taken from its contents, matching how equality compares it.
        if (StrokeDashArray != null)
        {
            foreach (double dash in StrokeDashArray)
            {
                result = result * 397 ^ dash.GetHashCode();
            }
        }
        return result;
    }

    public bool HasDashes { get; private set; }

    public double[] StrokeDashArray { get; private set; }

    public ShaderResourceView Texture
    {
        get
        {
            // The lock ensures that concurrent first reads create and store only one palette
            // texture.
            lock (_syncShaderResourceView)
            {
                if (_shaderResourceView == null)
                {
                    // The lookup is keyed by the dash array, which may be null when the pen has no
                    // dashes.
                    _shaderResourceView = DirectXRenderContext.Instance.GetPaletteTexture(StrokeDashArray);
                }

                return _shaderResourceView;
            }
        }
    }

    public ShaderResourceView GetTexture()
    {
        return Texture;
    }

    public float GetDashLength()
    {
        return _dashLength;
    }

    public Vector4 GetColorVector()
    {
        return _rawColor;
    }

    public float StrokeThickness { get; }

    public bool Antialiased { get; }

    /// <summary>
    /// The Color, if set during construction
    /// </summary>
    public Color Color { get; }

    /// <summary>
    /// Color encoded in ARGB format (A MSB, B LSB)
    /// </summary>
    public int ColorCode { get; }

    public bool IsTransparent { get; }

    public PenLineCap StrokeEndLineCap { get; private set; }

    /// <summary>
    /// Scales alpha by opacity and truncates. For example, A=255 with opacity 0.5 gives 127.5,
    /// which becomes 127. Color is a struct, so changing A here does not affect the caller's value.
    /// </summary>
    internal static int ComputeColorCode(double opacity, Color color)
    {
        if (opacity < 0d || opacity > 1d)
        {
            throw new ArgumentOutOfRangeException(StringResources.GetString(33521), StringResources.GetString(33529));
        }

        color.A = (byte)(color.A * opacity);
        return PackArgb(color);
    }

    internal static int PackArgb(Color color)
    {
        // Alpha fills bits 24 to 31, so any alpha of 128 or more yields a negative int.
        return color.A << 24 | color.R << 16 | color.G << 8 | color.B;
    }

    public void Dispose()
    {
    }
}
