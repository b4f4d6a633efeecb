/*
 * Maps data values linearly onto pixels, with the visible maximum at CoordinatesOffset and pixel
 * values growing as data falls toward the minimum. The constructor records the ranges and derives
 * PixelsPerUnit for data-to-pixel and InversePixelScale for pixel-to-data, while the static
 * constructor calls the native library initialisation before the type is first used.
 * ToNativeCalculator passes the same length, range and offsets to native coordinate and index
 * calculators and lets SelectCalculator choose by data type.
 */
using System;
using SciChart.Charting;
using SciChart.Charting2D.Interop;
using SciChart.Data.Interop;

internal class LinearCoordinateCalculator : CoordinateCalculatorBase
{
    protected readonly double DataMin;
    protected readonly double DataMax;
    private readonly bool _reverseValuesForCache;
    protected readonly double PixelLength;
    protected readonly double InversePixelScale;
    private double _scale;

    static LinearCoordinateCalculator()
    {
        Charting2DNativeDllsLoader.InitNativeLibs();
    }

    /// <summary>
    /// Both the X-axis and the horizontal flags are set from whether direction is XDirection.
    /// </summary>
    public LinearCoordinateCalculator(double length, double visibleMin, double visibleMax, XyDirection direction, bool flippedCoordinates, bool reverseValuesForCache, int viewportOffset = -1)
        : this(length, visibleMin, visibleMax, direction == XyDirection.XDirection, direction == XyDirection.XDirection, flippedCoordinates, reverseValuesForCache, viewportOffset)
    {
    }

    public LinearCoordinateCalculator(double length, double visibleMin, double visibleMax, bool isXAxisCalculator, bool isHorizontalAxisCalculator, bool flippedCoordinates, bool reverseValuesForCache, int viewportOffset = -1)
    {            
        this.IsXAxisCalculator = isXAxisCalculator;
        this.IsHorizontalAxisCalculator = isHorizontalAxisCalculator;
        this.HasFlippedCoordinates = flippedCoordinates;
        this.ViewportOffset = viewportOffset;
        this.Size = length;
        this.VisibleMin = visibleMin;
        this.VisibleMax = visibleMax;
        this.PixelLength = length;
        this.DataMin = visibleMin;
        this.DataMax = visibleMax;
        this._reverseValuesForCache = reverseValuesForCache;
        // Example with the default viewportOffset -1: length 100 and range 0..10 give
        // PixelsPerUnit 99 / 10 = 9.9 and InversePixelScale 1 / 99, so value 10 maps to 0 and
        // value 0 to 99.
        PixelsPerUnit = (PixelLength + ViewportOffset) / (DataMax - DataMin);
        InversePixelScale = 1.0 / (PixelLength + ViewportOffset);
    }

    /// <inheritdoc />
    public override double GetCoordinate(DateTime dataValue)
    {
        return GetCoordinate(dataValue.Ticks);
    }

    /// <inheritdoc />
    public override double GetCoordinate(double dataValue)
    {
        return (DataMax - dataValue) * PixelsPerUnit + CoordinatesOffset;
    }

    /// <inheritdoc />
    public override void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset)
    {
        // The extra offset is added on top of CoordinatesOffset for this batch only.
        var offsetValue = CoordinatesOffset + offset;
        for (int i = 0; i < count; i++)
        {
            coordinates[i] = (DataMax - dataValues[i]) * PixelsPerUnit + offsetValue;
        }
    }

    /// <inheritdoc />
    public override double GetDataValue(double coordinate)
    {
        // Reverses the pixel direction before scaling; with the numbers above, coordinate 0
        // becomes 99 and yields 10 * 99 / 99 + 0 = 10.
        coordinate = PixelLength - (coordinate - CoordinatesOffset) - 1.0;

        return (DataMax - DataMin) * coordinate * InversePixelScale + DataMin;            
    }

    public override CoordinateCalculator ToNativeCalculator(eAxisType axisType, Type dataType)
    {
        return SelectCalculator(dataType, NativeFactory.NewCoordinateCalculator(axisType, PixelLength, VisibleMin, VisibleMax, 0, 0, ViewportOffset, CoordinatesOffset), NativeFactory.NewIndexCalculator(axisType, PixelLength, VisibleMin, VisibleMax, 0, 0, ViewportOffset, CoordinatesOffset), _reverseValuesForCache);
    }
    /// <summary>
    /// GetDataValue uses InversePixelScale rather than this value, so setting it after construction
    /// changes only the data-to-pixel direction.
    /// </summary>
    internal double PixelsPerUnit { get { return _scale; }  set { _scale = value; } }
}
