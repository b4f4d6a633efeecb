/*
 * Maps data values to pixels with a straight linear scale over the visible range, and maps pixels
 * back with the inverse formula. The visible maximum lands at size plus ViewportOffset, and the
 * visible minimum lands at pixel 0, each shifted by CoordinatesOffset. The native conversion
 * passes the same extent, range and offsets to the shared factory, and the base class then picks
 * the float or double native variant.
 */
using System;
using SciChart.Charting;
using SciChart.Charting2D.Interop;
using SciChart.Data.Interop;

internal class LinearCalculator : CoordinateCalculatorBase
{
    protected readonly double MinDiff;
    protected readonly double MaxDiff;
    private readonly bool _hasPixelsGap;
    protected readonly double PixelExtent;
    protected readonly double InversePixelExtent;
    /// <summary>
    /// Pixel position of the visible maximum, which is size plus ViewportOffset. Both the forward
    /// scale and InversePixelExtent are derived from it.
    /// </summary>
    protected readonly double OriginPixel;

    /// <summary>
    /// The native libraries are initialised here as well as in the base static constructor.
    /// </summary>
    static LinearCalculator()
    {
        Charting2DNativeDllsLoader.InitNativeLibs();
    }

    /// <summary>
    /// XDirection sets both the X-axis flag and the horizontal flag. Any other direction clears
    /// both.
    /// </summary>
    public LinearCalculator(double size, double visibleMin, double visibleMax, XyDirection xyDirection, bool hasFlippedCoordinates, bool hasPixelsGap, int viewportOffset = -1) 
        : this(size, visibleMin, visibleMax, xyDirection == XyDirection.XDirection, xyDirection == XyDirection.XDirection, hasFlippedCoordinates, hasPixelsGap, viewportOffset)
    {
    }

    public LinearCalculator(
        double size, 
        double visibleMin, 
        double visibleMax, 
        bool isXAxis,
        bool isHorizontalAxis,
        bool hasFlippedCoordinates,
        bool hasPixelsGap,
        int viewportOffset = -1)
    {
        IsXAxisCalculator = isXAxis;
        IsHorizontalAxisCalculator = isHorizontalAxis;
        HasFlippedCoordinates = hasFlippedCoordinates;
        ViewportOffset = viewportOffset;
        Size = size;
        VisibleMin = visibleMin;
        VisibleMax = visibleMax;

        PixelExtent = size;
        MinDiff = visibleMin;
        MaxDiff = visibleMax;

        _hasPixelsGap = hasPixelsGap;

        OriginPixel = size + ViewportOffset;

        // Example: size 101 with the default offset gives an OriginPixel of 100. A range of 0..50
        // then gives 2 pixels per unit. Equal bounds divide by zero and give infinity.
        PixelsPerUnit = OriginPixel/(VisibleMax - VisibleMin);

        InversePixelExtent = 1/OriginPixel;
    }

    internal double PixelsPerUnit { get; set; }

    public override double GetCoordinate(DateTime dataValue)
    {
        return GetCoordinate((double) dataValue.Ticks);
    }

    public override double GetCoordinate(double dataValue)
    {
        // Measures back from the maximum. Continuing the example, a value of 10 gives 100 - (50 -
        // 10) * 2 = 20.
        return OriginPixel - (MaxDiff - dataValue)*PixelsPerUnit + CoordinatesOffset;
    }

    public override void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset)
    {
        var realOffset = CoordinatesOffset + offset;

        for (int i = 0; i < count; i++)
        {
            coordinates[i] = OriginPixel - (MaxDiff - dataValues[i])*PixelsPerUnit + realOffset;
        }
    }

    public override double GetDataValue(double coordinate)
    {
        // Inverse of the forward formula, using OriginPixel through InversePixelExtent. Coordinate
        // 20 gives 50 * 20 / 100 + 0 = 10. The PixelsPerUnit property is not read here.
        return (MaxDiff - MinDiff)*(coordinate - CoordinatesOffset)*InversePixelExtent + MinDiff;
    }

    public override SciChart.Charting2D.Interop.CoordinateCalculator ToNativeCalculator(eAxisType axisType, Type dataType)
    {
        // Both native variants are created before selection. They receive the raw size, with
        // ViewportOffset passed separately rather than folded in as OriginPixel.
        return SelectCalculator(dataType,
            NativeFactory.GetContinuousInstance(axisType, PixelExtent, MinDiff, MaxDiff, 0d, 0d, ViewportOffset, CoordinatesOffset),
            NativeFactory.GetContinuousDoubleInstance(axisType, PixelExtent, MinDiff, MaxDiff, 0d, 0d, ViewportOffset, CoordinatesOffset), 
            _hasPixelsGap);
    }
}
