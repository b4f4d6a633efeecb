/*
 * Maps data values linearly onto an angular scale on which the whole data range spans 360 units,
 * optionally mirrored, and maps such angles back to data values. There is no native counterpart:
 * CanSupportNativeCoordinateCalculation is false and ToNativeCalculator returns null. StartAngle
 * is stored but not used by any of the mappings here.
 */
using System;
using SciChart.Charting2D.Interop;

internal class PolarCoordinateCalculator : CoordinateCalculatorBase
{
    /// <summary>
    /// The scale spans 360 units for the whole data range.
    /// </summary>
    private const double _fullCircleDegrees = 360;
    private readonly double _minDataValue;
    private readonly double _maxDataValue;
    private readonly double _dataUnitsPerDegree;
    private double _startAngle;
    public double StartAngle { get { return _startAngle; } private set { _startAngle = value; } }
    
    public PolarCoordinateCalculator(double minDataValue, double maxDataValue, bool isXAxisCalculator, bool isHorizontalAxisCalculator, bool isFlipped, double startAngle)
    {
        _minDataValue = minDataValue;
        _maxDataValue = maxDataValue;

        IsHorizontalAxisCalculator = isHorizontalAxisCalculator;

        IsXAxisCalculator = isXAxisCalculator;

        HasFlippedCoordinates = isFlipped;

        // Data units per scale unit: range 0..720 gives 2, so value 180 maps to 90.
        _dataUnitsPerDegree = (_maxDataValue - _minDataValue) / _fullCircleDegrees;

        StartAngle = startAngle;
    }

    public override bool CanSupportNativeCoordinateCalculation
    {
        get
        {
            return false;
        }
    }

    public override double GetCoordinate(DateTime dataValue)
    {
        return GetCoordinate((double)dataValue.Ticks);
    }

    public override double GetCoordinate(double dataValue)
    {
        var scaledVal = ((dataValue - _minDataValue) / _dataUnitsPerDegree);
        // When flipped, the angle is mirrored through the base MirrorIndex against an extent of
        // the full circle plus one. The single-value form adds no CoordinatesOffset.
        return MirrorIndex(HasFlippedCoordinates, scaledVal, _fullCircleDegrees + 1);
    }
    
    public override sealed void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset)
    {
        var screenSpaceOffset = CoordinatesOffset + offset;

        double scaledVal;

        for (int i = 0; i < count; i++)
        {
            scaledVal = ((dataValues[i] - _minDataValue) / _dataUnitsPerDegree);
            // Unlike GetCoordinate, the bulk form adds both CoordinatesOffset and the caller's
            // offset to each mirrored angle.
            coordinates[i] = MirrorIndex(HasFlippedCoordinates, scaledVal, _fullCircleDegrees + 1) + screenSpaceOffset;
        }
    }

    public override double GetDataValue(double pixelCoordinate)
    {
        // Undoes GetCoordinate by un-mirroring first and then scaling. No CoordinatesOffset is
        // removed, which matches GetCoordinate but not GetCoordinates.
        pixelCoordinate = MirrorIndex(HasFlippedCoordinates, pixelCoordinate, _fullCircleDegrees + 1);

        return _minDataValue + pixelCoordinate * _dataUnitsPerDegree;
    }

    public override CoordinateCalculator ToNativeCalculator(eAxisType axisType, Type dataType)
    {
        return null;
    }
}
