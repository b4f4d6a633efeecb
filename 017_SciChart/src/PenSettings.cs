/*
 * Describes a pen for the 2D drawing interfaces as read-only values. Having no constructor, every
 * instance reports a transparent color, zero thickness, HasDashes false and a null dash array.
 * Dispose does nothing, and Equals returns false for any argument.
 */
using System;
using System.Windows.Media;
using SciChart.Drawing.Common;

internal class PenSettings : IPen2D, IPathColor, IDisposable, IEquatable<IPathColor>
{
    private readonly int colorCode;
    private readonly Color color = Colors.Transparent;
    private readonly bool isTransparent = true;
    private readonly float thickness;
    private readonly bool antialiased;
    private readonly PenLineCap strokeEndLineCap;
    private readonly bool hasDashes;
    private readonly double[] strokeDashArray;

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
    public float StrokeThickness => thickness;
    public bool Antialiased => antialiased;
    public PenLineCap StrokeEndLineCap => strokeEndLineCap;
    public bool HasDashes => hasDashes;
    public double[] StrokeDashArray => strokeDashArray;
}
