/*
 * Wraps another double calculator and turns integer indices into data values as Origin + Step *
 * index before mapping them. Plain double values and pixel-to-data lookups go straight to the
 * wrapped calculator. The constructor copies the visible range, offsets, size and orientation
 * flags from the inner calculator and derives pixels per data unit. The index-array overload uses
 * that scale with VisibleMax directly instead of calling the inner calculator.
 * AlternateUniformCoordinateCalculator measures the same positions from the far edge and requests
 * an inverted native calculator.
 */
using System;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting2D.Interop;

internal class UniformCoordinateCalculator : CoordinateCalculatorBase, IUniformCoordinateCalculator, ICoordinateCalculator<double>
{
    public double Scale { get { return _pixelsPerDataUnit; } }

    private readonly ICoordinateCalculator<double> _innerCalculator;
    private readonly double _pixelsPerDataUnit;
    protected readonly double BaseCoordinate;
    protected readonly double CoordinateStep;

    public UniformCoordinateCalculator(ICoordinateCalculator<double> innerCalculator, double startIndex, double step)
    {
        _innerCalculator = innerCalculator;
        BaseCoordinate = startIndex;
        CoordinateStep = step;

        VisibleMin = innerCalculator.VisibleMin;
        VisibleMax = innerCalculator.VisibleMax;
        IsXAxisCalculator = innerCalculator.IsXAxisCalculator;
        IsHorizontalAxisCalculator = innerCalculator.IsHorizontalAxisCalculator;
        ViewportOffset = innerCalculator.ViewportOffset;
        CoordinatesOffset = innerCalculator.CoordinatesOffset;
        Size = innerCalculator.Size;
        HasFlippedCoordinates = innerCalculator.HasFlippedCoordinates;

        // For example, size 200, viewport offset 0 and range 0..50 give 4 pixels per unit. An
        // empty range divides by zero.
        _pixelsPerDataUnit = (Size + ViewportOffset) / (VisibleMax - VisibleMin);
    }

    internal double Step { get { return CoordinateStep; } }

    internal double Origin { get { return BaseCoordinate; } }

    internal ICoordinateCalculator<double> InnerCalculator { get { return _innerCalculator; } }

    public virtual double GetCoordinate(int xIndex)
    {
        // For example, origin 10 and step 2: index 3 becomes the data value 16, which the inner
        // calculator then maps.
        return _innerCalculator.GetCoordinate(BaseCoordinate + CoordinateStep * xIndex);
    }

    public override double GetCoordinate(DateTime dataValue)
    {
        throw new NotSupportedException(StringResources.GetString(17044));
    }

    public override double GetCoordinate(double dataValue)
    {
        return _innerCalculator.GetCoordinate(dataValue);
    }

    public override void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset)
    {
        // CoordinatesOffset is not added here. Only the caller's offset is added to what the inner
        // calculator returns.
        for (int i = 0; i < count; i++)
            coordinates[i] = _innerCalculator.GetCoordinate(dataValues[i]) + offset;
    }

    public virtual void GetCoordinates(int[] dataIndices, double[] coordinates, int count, double offset)
    {
        // VisibleMax and the combined offset are read once, outside the loop.
        double visibleMax = VisibleMax;
        double startCoordinateOffset = CoordinatesOffset + offset;
        // Each coordinate is the data value's distance below VisibleMax times Scale, so larger
        // indices give smaller coordinates. For example, VisibleMax 50, origin 10, step 2, scale 4
        // and index 3 give (50 - 16) * 4 = 136, plus the offsets.
        for (int i = 0; i < count; i++)
            coordinates[i] = (visibleMax - (BaseCoordinate + CoordinateStep * dataIndices[i]))*Scale + startCoordinateOffset;
    }

    public override double GetDataValue(double pixelCoordinate)
    {
         return _innerCalculator.GetDataValue(pixelCoordinate);
    }

    public override CoordinateCalculator ToNativeCalculator(eAxisType axisType, Type dataType)
    {
        // Hands the origin, step, range and offsets to the native side so it can apply the same
        // index mapping.
        return NativeFactory.ToNativeUniformCoordinateCalculator(axisType, Size, VisibleMin, VisibleMax, BaseCoordinate, CoordinateStep, ViewportOffset, CoordinatesOffset);
    }
}

internal class AlternateUniformCoordinateCalculator : UniformCoordinateCalculator
{
    public AlternateUniformCoordinateCalculator(ICoordinateCalculator<double> innerCalculator, double startIndex, double step)
        : base(innerCalculator, startIndex, step)
    {
    }


    public override CoordinateCalculator ToNativeCalculator(eAxisType axisType, Type dataType)
    {
        // Same arguments as the base, but requesting the inverted native uniform calculator.
        return NativeFactory.ToNativeUniformCoordinateCalculatorInverted(axisType, Size, VisibleMin, VisibleMax, BaseCoordinate, CoordinateStep, ViewportOffset, CoordinatesOffset);
    }

    public override void GetCoordinates(int[] dataIndices, double[] coordinates, int count, double offset)
    {
        double visibleMax = VisibleMax;
        double startCoordinateOffset = CoordinatesOffset + offset;
        // The full pixel extent, including the viewport offset, that each distance is mirrored
        // across.
        double screenSize = Size + ViewportOffset;

        // The base distance is subtracted from the extent. With size 200, offset 0 and the base
        // example's 136, the result is 200 - 136 = 64, plus the offsets.
        for (int i = 0; i < count; i++)
            coordinates[i] = screenSize - (visibleMax - (BaseCoordinate + CoordinateStep*dataIndices[i]))*Scale + startCoordinateOffset;
    }
}
