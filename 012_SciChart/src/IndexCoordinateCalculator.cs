/*
 * Maps data values to pixel coordinates by converting them to indices through an IIndexCalculator
 * and scaling the index range linearly onto the axis length, smallest index at pixel 0. The index
 * range, scale and offset are readonly and fixed in the constructor from the visible range, so a
 * changed range or length needs a new instance. TranslateBy either shifts pixel coordinates and
 * maps them back, or widens the range in index space by fractions. ToNativeCalculator builds a
 * native counterpart only when the index calculator is a NativeIndexCalculator.
 */
using System;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Data.Model;


internal sealed class IndexCoordinateCalculator : CoordinateCalculatorBase, IIndexCoordinateCalculator, ICoordinateCalculator<double>
{
    private readonly DoubleRange _indexRange;
    private readonly IIndexCalculator _indexCalculator;
    private readonly double _length;
    private readonly double _scale;
    private readonly double _indexOffset;
    private readonly bool _hasFlippedCoordinates;
    private readonly bool _reverseValuesForCache;

    /// <summary>
    /// Returns the reverse constructor argument.
    /// </summary>
    public bool IsNativeIndexed
    {
        get { return _reverseValuesForCache; }
    }

    public IndexCoordinateCalculator(double length, DoubleRange inputRange, bool isHorizontalAxisCalculator, IIndexCalculator indexCalculator, bool reverse, bool dateTimeIndexData)
    {
        ArgumentGuard.NotNull(inputRange, "inputRange");
        _indexCalculator = indexCalculator;
        _length = length;
        VisibleMin = inputRange.Min;
        VisibleMax = inputRange.Max;
        IsHorizontalAxisCalculator = isHorizontalAxisCalculator;
        Size = length;
        IsXAxisCalculator = true;

        HasFlippedCoordinates = false;
        _reverseValuesForCache = reverse;
        // Holds the dateTimeIndexData argument, not the HasFlippedCoordinates value, and is passed
        // as the last argument of SelectCalculator.
        _hasFlippedCoordinates = dateTimeIndexData;
        IsCategoryAxisCalculator = false;
        _indexRange =  new DoubleRange(indexCalculator.GetIndex(inputRange.Min),indexCalculator.GetIndex(inputRange.Max));
        // Example: length 200 and index range 5..15 give scale 20 and offset -100, so index 10
        // maps to -100 + 200 = 100, plus CoordinatesOffset.
        _scale = length / (_indexRange.Max - _indexRange.Min);
        _indexOffset = -_indexRange.Min * _scale;
    }

    public override bool CanSupportNativeCoordinateCalculation
    {
        get { return _indexCalculator is NativeIndexCalculator && base.CanSupportNativeCoordinateCalculation; }
    }

    /// <inheritdoc />
    public override double GetCoordinate(DateTime dataValue)
    {
        return GetCoordinate(dataValue.Ticks);
    }

    /// <inheritdoc />
    public override double GetCoordinate(double dataValue)
    {
        var index = _indexCalculator.GetIndex(dataValue);

        return (this._indexOffset + (index * _scale)) + CoordinatesOffset;
    }

    public override void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset)
    {
        for (int i = 0; i < count; i++)
        {
            var index = this._indexCalculator.GetIndex(dataValues[i]);

            coordinates[i] = (_indexOffset + (index * _scale)) + CoordinatesOffset;
        }
    }

    /// <inheritdoc />
    public override double GetDataValue(double coordinate)
    {
        // Inverts GetCoordinate: with the numbers above and zero CoordinatesOffset, coordinate 100
        // gives (100 + 100) / 20 = 10.
        var index = (coordinate - CoordinatesOffset - this._indexOffset) / _scale;
        return _indexCalculator.GetValue(index);
    }

    /// <summary>
    /// Translates the provided input range by a supplied pixel value
    /// </summary>
    /// <returns>Returns a new range but does not change the input range</returns>
    public override DoubleRange TranslateBy(double pixels, DoubleRange inputRange)
    {
        // Shifting both ends by the same pixels keeps the width; with the numbers above, 20 pixels
        // move index range 5..15 to 4..14.
        var start = GetCoordinate(inputRange.Min) - pixels;
        var end = GetCoordinate(inputRange.Max) - pixels;

        return new DoubleRange(GetDataValue(start), GetDataValue(end));
    }

    /// <summary>
    /// Translates the provided input range by the specified minFraction and maxFraction
    /// </summary>
    /// <returns>Returns a new range but does not change the input range</returns>       
    public override DoubleRange TranslateBy(double minFraction, double maxFraction, IRange inputRange)
    {
        // Fractions apply in index space: index range 10..20 with minFraction 0.1 and maxFraction
        // 0.2 grows to 9..22 before mapping back to data values.
        var currentData = TransformDataToIndex(inputRange.Min.ToDouble());
        var maxData = TransformDataToIndex(inputRange.Max.ToDouble());
        var currentRange = maxData - currentData;

        // When both ends map to the same index, each end is scaled by its own index instead of the
        // zero width; index 5 with fractions 0.1 and 0.2 becomes 4.5..6.
        var isMinFractionZero = currentRange == 0;
        currentData -= minFraction * (isMinFractionZero ? currentData : currentRange);
        maxData += maxFraction * (isMinFractionZero ? maxData : currentRange);

        // Negative fractions can push the ends past each other; swapping keeps the lower index as
        // Min.
        if (maxData < currentData)
        {
            ValueSwapper.Swap(ref currentData, ref maxData);
        }

        return new DoubleRange(TransformIndexToData(currentData), TransformIndexToData(maxData));
    }

    public double TransformIndexToData(double index)
    {
        return _indexCalculator.GetValue(index);
    }

    public double TransformDataToIndex(double dataValue)
    {
        return _indexCalculator.GetIndex(dataValue);
    }

    public override CoordinateCalculator ToNativeCalculator(eAxisType axisType, Type dataType)
    {
        var indexCalculator = _indexCalculator as NativeIndexCalculator;
        if (indexCalculator != null)
        {
            // Any other index calculator yields null, matching
            // CanSupportNativeCoordinateCalculation.
            var calculator = NativeFactory.NewLinearIndexCoordinateCalculator(axisType, indexCalculator.GetIndexMap(), _length, VisibleMin, VisibleMax, ViewportOffset, CoordinatesOffset, _indexRange.Min, _indexRange.Max);
            return SelectCalculator(dataType, calculator,calculator, _hasFlippedCoordinates);
        }
        return null;
    }
}
