/*
 * Maps data values to pixel coordinates through an index calculator, with the largest index at
 * pixel 0 and the smallest at the full size, so the axis runs in reverse. The constructor converts
 * the visible data range into an index range once and derives a scale and offset from it.
 * GetCoordinate, GetCoordinates and GetDataValue apply that linear map or its inverse, and
 * TranslateBy chains them. ToNativeCalculator hands the same size, ranges and index map to a
 * native flipped calculator when the index calculator is a NativeIndexCalculator.
 */
using System;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting2D.Interop;
using SciChart.Data.Model;


internal sealed class FlippedIndexCoordinateCalculator : CoordinateCalculatorBase, IIndexCoordinateCalculator, ICoordinateCalculator<double>
{
    private readonly DoubleRange _indexRange;
    private readonly IIndexCalculator _indexCalculator;
    private readonly double _size;
    private readonly double _scale;
    private readonly double _indexOffset;
    private readonly bool _pointsData;
    /// <summary>
    /// Holds the dateTimeIndexData argument, not the HasFlippedCoordinates value, and is passed as
    /// the last argument of SelectCalculator.
    /// </summary>
    private readonly bool _hasFlippedCoordinates;

    public FlippedIndexCoordinateCalculator(double size, DoubleRange inputRange, bool isHorizontalAxisCalculator, IIndexCalculator indexCalculator, bool pointsData, bool dateTimeIndexData)
    {
        ArgumentGuard.NotNull(inputRange, "inputRange");

        _size = size;
        VisibleMin = inputRange.Min;
        VisibleMax = inputRange.Max;
        IsXAxisCalculator = true;
        _indexCalculator = indexCalculator;
        HasFlippedCoordinates = true;

        IsHorizontalAxisCalculator = isHorizontalAxisCalculator;
        _pointsData = pointsData;
        _hasFlippedCoordinates = dateTimeIndexData;
        Size = size;
        IsCategoryAxisCalculator = false;
        _indexRange = new DoubleRange(indexCalculator.GetIndex(inputRange.Min), indexCalculator.GetIndex(inputRange.Max));
        // Example: size 100 and index range 10..20 give scale 10 and offset -100, so index 15 maps
        // to 100 - (-100 + 150) = 50, index 10 to 100 and index 20 to 0.
        _scale = _size / (_indexRange.Max - _indexRange.Min);
        _indexOffset = -_indexRange.Min*_scale;
    }

    public bool CanUseNativeIndex
    {
        get { return _pointsData; }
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

        return _size - (this._indexOffset + (index * _scale)) + CoordinatesOffset;
    }

    /// <inheritdoc />
    public override double GetDataValue(double coordinate)
    {
        // Inverts GetCoordinate: with the numbers above and zero CoordinatesOffset, coordinate 50
        // gives (100 - 50 + 100) / 10 = 15, which GetValue turns back into a data value.
        var doubleIndex = (_size - coordinate - CoordinatesOffset - this._indexOffset) / _scale;
        return _indexCalculator.GetValue(doubleIndex);
    }

    public override void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset)
    {
        for (int i = 0; i < count; i++)
        {
            var index = this._indexCalculator.GetIndex(dataValues[i]);

            coordinates[i] = _size - (_indexOffset + (index * _scale)) + CoordinatesOffset;
        }
    }

    /// <summary>
    /// Translates from input range by pixels
    /// </summary>
    public override DoubleRange TranslateBy(double pixels, DoubleRange inputRange)
    {
        // Because the axis is flipped, subtracting pixels moves the range upward: with the numbers
        // above, 10 pixels take index 10 from coordinate 100 to 90, which maps back to index 11.
        var start = GetCoordinate(inputRange.Min) - pixels;
        var end = GetCoordinate(inputRange.Max) - pixels;

        return new DoubleRange(GetDataValue(start), GetDataValue(end));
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
        // Any other index calculator yields null, matching CanSupportNativeCoordinateCalculation.
        if (indexCalculator != null)
        {
            var calculator = NativeFactory.NewFlippedLinearIndexCoordinateCalculator(axisType, indexCalculator.GetIndexMap(), _size, VisibleMin, VisibleMax, ViewportOffset, CoordinatesOffset, _indexRange.Min, _indexRange.Max);
            return SelectCalculator(dataType, calculator, calculator, _hasFlippedCoordinates);
        }
        return null;
    }
}
