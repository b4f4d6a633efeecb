/*
 * Describes a brush for the 2D drawing interfaces as read-only values. Having no constructor,
 * every instance reports a transparent color, color code zero and no alpha blending. Dispose does
 * nothing, and Equals returns false for any argument.
 */
using System;
using System.Windows.Media;
using SciChart.Drawing.Common;
using IBrush2D = SciChart.Drawing.Common.IBrush2D;

internal class BrushSettings : IBrush2D, IPathColor, IDisposable, IEquatable<IPathColor>
{
    private readonly int colorCode;
    private readonly Color color = Colors.Transparent;
    private readonly bool isTransparent = true;
    private readonly bool alphaBlend;

    public void Dispose()
    {
    }

    public bool Equals(IPathColor other)
    {
        return false;
    }

    public Color Color => color;
    public int ColorCode => colorCode;
    public bool IsTransparent => isTransparent;
    public bool AlphaBlend => alphaBlend;
}
