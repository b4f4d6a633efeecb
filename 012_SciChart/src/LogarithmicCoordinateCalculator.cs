/*
 * Maps data values to pixel coordinates and back on a logarithmic scale. The constructor stores
 * the logarithms of the visible range's magnitudes and a pixel length once. GetCoordinate places a
 * value's logarithm between those two logarithms, and GetDataValue reverses this by raising the
 * base to the interpolated exponent. Native calculation is reported as unsupported, so all mapping
 * runs in this class.
 */
using System;
using SciChart.Charting.Numerics.CoordinateCalculators;

/// <summary>
/// Maps values to pixels on a logarithmic scale: equal ratios take equal distances. A negative
/// log axis (all values below zero) works on the magnitudes, so its Min is still at the start.
/// </summary>
internal sealed class LogarithmicCoordinateCalculator : CoordinateCalculatorBase, ILogarithmicCoordinateCalculator
{
    private readonly double _pixelLength;
    private readonly double _logMin;
    private readonly double _logMax;
    private readonly bool _isIncreasing;

    public LogarithmicCoordinateCalculator(double size, double visibleMin, double visibleMax, double logarithmicBase, bool isXAxis, bool isHorizontalAxis, bool hasFlippedCoordinates, bool isCenterAxis, int viewportOffset = -1)
    {
        IsLogarithmicAxisCalculator = true;
        IsXAxisCalculator = isXAxis;
        IsHorizontalAxisCalculator = isHorizontalAxis;
        HasFlippedCoordinates = hasFlippedCoordinates;
        ViewportOffset = viewportOffset;
        Size = size;
        VisibleMin = visibleMin;
        VisibleMax = visibleMax;
        LogarithmicBase = logarithmicBase;

        // With the default viewportOffset of -1, a size of 500 gives a pixel length of 499.
        _pixelLength = size + ViewportOffset;
        _logMin = Math.Log(Math.Abs(visibleMin), logarithmicBase);
        _logMax = Math.Log(Math.Abs(visibleMax), logarithmicBase);
        // An X axis that is not flipped maps Min to the start; a Y axis that is not flipped, or a
        // flipped X axis, uses 1 - fraction instead.
        _isIncreasing = isXAxis ^ hasFlippedCoordinates;
    }

    public double LogarithmicBase { get; private set; }

    public override bool CanSupportNativeCoordinateCalculation
    {
        get { return false; }
    }

    public override double GetCoordinate(DateTime dataValue)
    {
        return GetCoordinate((double)dataValue.Ticks);
    }

    public override double GetCoordinate(double dataValue)
    {
        // Base 10 with range 1 to 1000 and value 10 gives fraction (1 - 0) / (3 - 0) = 1/3, which
        // is about 166.3 pixels over a length of 499.
        var fraction = (Math.Log(Math.Abs(dataValue), LogarithmicBase) - _logMin) / (_logMax - _logMin);
        return (_isIncreasing ? fraction : 1d - fraction) * _pixelLength + CoordinatesOffset;
    }

    public override void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset)
    {
        for (int i = 0; i < count; i++)
        {
            coordinates[i] = GetCoordinate(dataValues[i]) + offset;
        }
    }

    public override double GetDataValue(double pixelCoordinate)
    {
        var fraction = (pixelCoordinate - CoordinatesOffset) / _pixelLength;
        if (!_isIncreasing)
        {
            fraction = 1d - fraction;
        }
        // Logarithms were taken of magnitudes, so the sign is restored from VisibleMax for an
        // all-negative range.
        var sign = VisibleMax < 0 ? -1d : 1d;
        return sign * Math.Pow(LogarithmicBase, _logMin + fraction * (_logMax - _logMin));
    }

    public override SciChart.Charting2D.Interop.CoordinateCalculator ToNativeCalculator(SciChart.Charting2D.Interop.eAxisType axisType, Type dataType)
    {
        return null;
    }
}
