/*
 * Maps double data values to pixels relative to a reference value, counting each data unit as half
 * a scale step. Unflipped, the reference sits at the middle of the visible range; flipped, it sits
 * at the range's far end. Configure stores the shared offsets and scale. The constructor calls it,
 * and it can be called again. DateTime input throws, and no native calculator is produced.
 */
using System;
using SciChart.Charting2D.Interop;

internal sealed class CategoryCoordinateCalculator2 : CoordinateCalculatorBase
{
    private double _centerOffset;
    private double _flipOffset;
    private double _visibleMax;
    private double _referenceValue;
    private double _secondaryValue;
    private double _scale;

    public CategoryCoordinateCalculator2(double size, double visibleMin, double visibleMax, double referenceValue, double secondaryValue, bool isFlipped, double viewportOffset = 0d)
    {
        Configure(size, visibleMin, visibleMax, referenceValue, secondaryValue, isFlipped, viewportOffset);
    }

    public override bool CanSupportNativeCoordinateCalculation
    {
        get { return false; }
    }

    public CoordinateCalculatorBase Configure(double size, double visibleMin, double visibleMax, double referenceValue, double secondaryValue, bool isFlipped, double viewportOffset = 0d)
    {
        ViewportOffset = viewportOffset;
        // With the range 0..10, this is 5 unflipped and 10 flipped.
        _centerOffset = isFlipped ? visibleMax - visibleMin : (visibleMax - visibleMin) / 2d;
        _flipOffset = isFlipped ? visibleMax - visibleMin : 0d;
        _visibleMax = visibleMax;
        _referenceValue = referenceValue;
        _secondaryValue = secondaryValue;
        // Pixels per data unit across the size plus the viewport offset; an empty range divides by
        // zero.
        _scale = (size + ViewportOffset) / (visibleMax - visibleMin);
        return this;
    }

    public override double GetCoordinate(DateTime dataValue)
    {
        throw new NotSupportedException();
    }

    public override double GetCoordinate(double dataValue)
    {
        // For example, scale 10, unflipped range 0..10 and reference 4: the value 6 gives 10 * (5
        // - 1) = 40, plus CoordinatesOffset. Larger values give smaller coordinates.
        return _scale * (_centerOffset - (dataValue - _referenceValue) / 2d) + CoordinatesOffset;
    }

    public sealed override void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset)
    {
        double startCoordinateOffset = CoordinatesOffset + offset;
        // The offsets are summed once before the loop, and each element uses GetCoordinate's
        // formula.
        for (int i = 0; i < count; i++)
            coordinates[i] = _scale * (_centerOffset - (dataValues[i] - _referenceValue) / 2d) + startCoordinateOffset;
    }

    public override double GetDataValue(double pixelCoordinate)
    {
        pixelCoordinate -= CoordinatesOffset;
        // Works from the visible maximum: the pixel distance is turned into data units, doubled,
        // and the flip offset is added back. For example, scale 10, maximum 10, unflipped: pixel
        // 40 gives 10 - 8 = 2.
        return _visibleMax - (pixelCoordinate / _scale * 2d - _flipOffset);
    }

    public override CoordinateCalculator ToNativeCalculator(eAxisType axisType, Type dataType)
    {
        return null;
    }
}
