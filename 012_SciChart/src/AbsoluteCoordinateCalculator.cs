/*
 * Maps double data values to pixel coordinates linearly, measuring the absolute distance from the
 * visible minimum or, when flipped, from the visible range's far end. Configure computes the scale
 * and flip offset that GetCoordinate, GetCoordinates and GetDataValue share. The constructor calls
 * it, and it can be called again to reuse the instance. DateTime input throws, and no native
 * calculator is produced.
 */
using System;
using SciChart.Charting2D.Interop;

internal sealed class AbsoluteCoordinateCalculator : CoordinateCalculatorBase
{
    private double _visibleMin;
    private double _flipOffset;
    private double _scale;

    public AbsoluteCoordinateCalculator(double size, double visibleMin, double visibleMax, bool isFlipped, double viewportOffset = 0d)
    {
        Configure(size, visibleMin, visibleMax, isFlipped, viewportOffset);
    }

    public override bool CanSupportNativeCoordinateCalculation
    {
        get { return false; }
    }

    public CoordinateCalculatorBase Configure(double size, double visibleMin, double visibleMax, bool isFlipped, double viewportOffset = 0d)
    {
        ViewportOffset = viewportOffset;
        _visibleMin = visibleMin;
        // With the range 0..10, flipped, the value 2 gives |10 - 2| = 8 data units from the start.
        // Unflipped, it gives |0 - 2| = 2.
        _flipOffset = isFlipped ? visibleMax - visibleMin : 0d;
        // Pixels per data unit across the size plus the viewport offset. For example, size 100,
        // offset 0 and range 0..10 give 10. An empty range divides by zero.
        _scale = (size + ViewportOffset) / (visibleMax - visibleMin);
        return this;
    }

    public override double GetCoordinate(DateTime dataValue)
    {
        throw new NotSupportedException();
    }

    public override double GetCoordinate(double dataValue)
    {
        // Math.Abs mirrors values on the other side of the reference. With an unflipped minimum of
        // 0, both -1 and 1 give _scale * 1.
        return _scale * Math.Abs(_flipOffset - (dataValue - _visibleMin)) + CoordinatesOffset;
    }

    public sealed override void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset)
    {
        double startCoordinateOffset = CoordinatesOffset + offset;
        // The caller's offset and CoordinatesOffset are summed once before the loop. Each element
        // then uses the same formula as GetCoordinate.
        for (int i = 0; i < count; i++)
            coordinates[i] = _scale * Math.Abs(_flipOffset - (dataValues[i] - _visibleMin)) + startCoordinateOffset;
    }

    public override double GetDataValue(double pixelCoordinate)
    {
        pixelCoordinate -= CoordinatesOffset;
        // Reverses GetCoordinate: it removes CoordinatesOffset, divides by the scale, re-applies
        // the flip and adds the minimum back. With scale 10 and unflipped, pixel 20 gives 2 +
        // _visibleMin.
        return Math.Abs(_flipOffset - pixelCoordinate / _scale) + _visibleMin;
    }

    public override CoordinateCalculator ToNativeCalculator(eAxisType axisType, Type dataType)
    {
        return null;
    }
}
