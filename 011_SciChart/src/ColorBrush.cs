using global::SciChart.Core.Extensions;
using global::SciChart.Core.Framework;
using global::SciChart.Drawing.Common;
using global::SharpDX.Direct3D11;
using System;
using System.Windows.Media;
using global::SharpDX;
using Color = System.Windows.Media.Color;

/// <summary>
/// Represents a simple 2D brush for D2DRenderContext2D. Supports brush from a simple color with definable opacity in construction and color and opacity in the properties.
/// </summary>
[Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\n" +
    "This has been replaced with our new in-house DirectX rendering engine.\n" +
    "To enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface." , false)]
internal class ColorBrush : IBrush2D, IPathColor
{
    // === Fields ===
    private readonly Color                          _color;
    private readonly bool                           _freezable;
    private readonly double                         _opacity;
    private          bool                           _isTransparent;
    private          Vector4                        _colorVector;
    private          bool                           _alphaBlend;
    // === Construction ===
    /// <summary>
    /// Instantiates a new instance of D2DBrush2D.
    /// </summary>
    /// <param name="color">The color of the brush.</param>
    /// <param name="uniformOpacity">The uniform opacity of the brush, between 0 and 1.</param>
    /// <param name="freezable">Whether the brush is freezable.</param>
    public ColorBrush(Color color, double uniformOpacity, bool freezable)
    {
        // IsTransparent is taken from the original alpha, before opacity is applied, so a visible
        // colour with zero opacity is not reported as transparent.
        _isTransparent = color.A == 0;
        // Opacity is folded into the stored alpha and truncated, e.g. A=255 with opacity 0.5 gives
        // 127. Opacity outside 0..1 wraps or saturates through the byte cast.
        _color = Color.FromArgb((byte)(color.A * uniformOpacity), color.R, color.G, color.B);
        // The vector holds straight (not premultiplied) channels in 0..1, using the alpha after
        // opacity has been applied.
        _colorVector = new Vector4(_color.R / 255f, _color.G / 255f, _color.B / 255f, _color.A / 255f);
        _opacity = uniformOpacity;
        _freezable = freezable;
    }
    /// <summary>
    /// Implements the opacity property of D2DBrush2D.
    /// </summary>
    public double Opacity
    {
        get { 
            return _opacity; 
        }
    }
    /// <summary>
    /// Computes a premultiplied ARGB color code from a WPF color
    /// </summary>
    internal static int ComputeColorCode(Color color)
    {
        byte     alpha;
        alpha = color.A;
        // A fully transparent colour always encodes as 0, whatever its RGB.
        if (0 == alpha)
            return 0;
        // Scaling by A+1 and shifting by 8 approximates multiplying by A/255 without a division,
        // e.g. A=128, R=255 gives 255*129>>8 = 128.
        int      scale = color.A + 1;

        // Alpha stays unscaled in the top byte, and each premultiplied channel is truncated to a
        // byte before shifting.
        return (color.A << 24) | ((byte)((color.R * scale) >> 8) << 16) | ((byte)((color.G * scale) >> 8) << 8) | (byte)((color.B * scale) >> 8);
    }
    /// <summary>
    /// Implements the color property of D2DBrush2D.
    /// </summary>
    public Color Color
    {
        get { 
            return _color; 
        }
    }
    /// <summary>
    /// Gets the premultiplied ARGB color code of the brush.
    /// </summary>
    public int ColorCode
    {
        get { 
            // The code is recomputed on each read from the opacity-adjusted colour.
            return ComputeColorCode(Color); 
        }
    }
    
    public bool AlphaBlend
    {
        get
        {
            return _alphaBlend;
        }
        set
        {
            _alphaBlend = value;
        }
    }
    /// <summary>
    /// Gets whether the Color of the brush is considered transparent according to the alpha channel (if true) or visible (if false). Used for optimization purposes.
    /// </summary>
    public bool IsTransparent
    {
        get { 
            return _isTransparent; 
        }
    }
    /// <summary>
    /// Implements IDisposable.
    /// </summary>
    public void Dispose()
    {
    }
    /// <summary>
    /// Gets a buffer containing the ARGB components for this color, scaled between 0.0 and 1.0
    /// </summary>
    public Vector4 GetColorVector()
    {
        return _colorVector;
    }
    // === Public Methods ===

    /// <summary>
    /// Compares two IBrush2D's to see if they are identical.
    /// </summary>
    /// <param name="other">The IBrush2D to be compared</param>
    /// <returns>True if the instances are IDENTICAL, i.e. Same reference, same properties, FALSE if not</returns>
    public bool Equals(IPathColor other)
    {
        // Equality is by reference only, so two brushes with the same colour and opacity are
        // unequal.
        return (other == this);
    }
}
