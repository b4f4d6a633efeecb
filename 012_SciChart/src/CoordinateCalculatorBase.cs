/*
 * Maps data values to pixel coordinates and back for chart axes, and holds the axis flags, size
 * and visible range that derived calculators set while they are being built. Derived classes
 * supply the forward mapping, the inverse mapping and a native counterpart. The shared base logic
 * for panning, growing a range and choosing a native calculator is built on those overrides. One
 * native calculation provider is created per process and shared by every subclass.
 */
using System;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Core.Extensions;
using SciChart.Data.Interop;
using SciChart.Data.Model;

internal abstract class CoordinateCalculatorBase : ICoordinateCalculator<double>
{
    /// <summary>
    /// Shared by all derived calculators and assigned once, by the static constructor.
    /// </summary>
    protected static NativeCoordinateCalculationProvider NativeFactory;

    static CoordinateCalculatorBase()
    {
        // Runs before the provider is created, so the factory is built only after the native
        // libraries are initialised.
        Charting2DNativeDllsLoader.InitNativeLibs();
        NativeFactory = NativeCoordinateCalculationProvider.Create();
    }

    protected CoordinateCalculatorBase()
    {
    }

    public bool IsCategoryAxisCalculator { get; internal set; }

    public bool IsLogarithmicAxisCalculator { get; internal set; }

    public bool IsPolarAxisCalculator { get; internal set; }

    public bool IsTernaryAxisCalculator { get; internal set; }

    public bool IsDiscontinuousAxisCalculator { get; internal set; }

    public bool IsHorizontalAxisCalculator { get; internal set; }

    public bool HasFlippedCoordinates { get; internal set; }

    public bool IsXAxisCalculator { get; internal set; }

    public double Size { get; internal set; }

    public double VisibleMin { get; internal set; }

    public double VisibleMax { get; internal set; }

    public double CoordinatesOffset { get; internal set; }

    /// <summary>
    /// Derived calculators that cannot produce a native counterpart override this to return false.
    /// </summary>
    public virtual bool CanSupportNativeCoordinateCalculation
    {
        get { return true; }
    }

    public double ViewportOffset { get; internal set; }

    public abstract double GetCoordinate(DateTime dataValue);

    public abstract double GetCoordinate(double dataValue);

    public abstract void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset);

    public abstract double GetDataValue(double pixelCoordinate);

    public abstract SciChart.Charting2D.Interop.CoordinateCalculator ToNativeCalculator(SciChart.Charting2D.Interop.eAxisType axisType, Type dataType);

    /// <summary>
    /// Converts the whole input array by passing its length as the count.
    /// </summary>
    public void GetCoordinates(double[] dataValues, double[] coordinates, double offset)
    {
        GetCoordinates(dataValues, coordinates, dataValues.Length, offset);
    }

    /// <summary>
    /// Turns a pixel shift into a data shift by mapping pixel 0 and the target pixel back to data.
    /// With a linear range of 0 to 50 over 100 pixels, a 20-pixel shift gives a diff of 10. On an X
    /// axis that diff is negated, so the range 0..50 becomes -10..40.
    /// </summary>
    public virtual DoubleRange TranslateBy(double pixels, DoubleRange inputRange)
    {
        double currDataFlatCoord = GetDataValue(0d);
        double diff = GetDataValue(pixels) - currDataFlatCoord;

        if (IsXAxisCalculator)
        {
            diff = -diff;
        }

        double newViewportMin = ((Range<double>)inputRange).Min.ToDouble() + diff;
        double newViewportMax = ((Range<double>)inputRange).Max.ToDouble() + diff;
        return new DoubleRange(newViewportMin, newViewportMax);
    }

    public virtual DoubleRange TranslateBy(double minFraction, double maxFraction, IRange inputRange)
    {
        // Grows a clone rather than the inputRange instance itself.
        return ((IRange)((ICloneable)inputRange).Clone()).GrowBy(minFraction, maxFraction, false, 0d).AsDoubleRange();
    }

    /// <summary>
    /// Flips a zero-based index within count items. For example, index 2 of 10 becomes 7 when
    /// flipped and stays 2 otherwise.
    /// </summary>
    protected static double MirrorIndex(bool isFlipped, double index, double count)
    {
        if (!isFlipped)
        {
            return index;
        }

        return count - index - 1d;
    }

    /// <summary>
    /// Picks the float calculator for float data. 64-bit and time types always get the double
    /// calculator. Any other type gets the float calculator only if matrices are supported, Size is
    /// positive and hasPixelsGap is set.
    /// </summary>
    protected SciChart.Charting2D.Interop.CoordinateCalculator SelectCalculator(Type dataType, SciChart.Charting2D.Interop.CoordinateCalculator floatCalculator, SciChart.Charting2D.Interop.CoordinateCalculator doubleCalculator, bool hasPixelsGap)
    {
        if (dataType == typeof(float))
        {
            return floatCalculator;
        }

        if (dataType == typeof(long) || dataType == typeof(ulong) || dataType == typeof(DateTime) || dataType == typeof(TimeSpan))
        {
            return doubleCalculator;
        }

        if (!floatCalculator.CanSupportMatrices())
        {
            return doubleCalculator;
        }

        if (Size <= 0d)
        {
            return doubleCalculator;
        }

        if (!hasPixelsGap)
        {
            return doubleCalculator;
        }

        return floatCalculator;
    }
}
