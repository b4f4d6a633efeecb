/*
 * Maps category-axis positions, which are integer indices into a list of category values, to pixel
 * coordinates and back by scaling the index range linearly across the axis size, with optional
 * mirroring and a pixel offset. Double and DateTime inputs are turned into a whole index and go
 * through the same formula, and the bulk GetCoordinates loops apply it with an extra caller
 * offset. TransformIndexToData and TransformDataToIndex convert between indices and category
 * values, extending one unit per index past the last category. TranslateBy turns a pixel drag into
 * a whole-index shift of a range.
 */
using System;
using System.Collections;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting2D.Interop;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal sealed class CategoryCoordinateCalculator : CoordinateCalculatorBase, IUniformCoordinateCalculator, ICoordinateCalculator<double>, ICategoryCoordinateCalculator<double>, ICategoryCoordinateCalculator
{
    private readonly bool _isUniform;
    /// <summary>
    /// May be null; the index/data transforms guard it with IsNullOrEmptyList, and TranslateBy
    /// treats null as having last index -1.
    /// </summary>
    private readonly IList _categories;
    private readonly IndexRange _indexRange;
    private readonly bool _isFloatingPointCalculations;
    /// <summary>
    /// Used only by TranslateBy; the coordinate formulas take their scale from _size and the index
    /// range instead.
    /// </summary>
    private readonly double _pixelsPerIndex;
    private readonly double _size;

    public bool IsUniform { get { return _isUniform; } }

    private IList Categories { get { return _categories; } }

    public CategoryCoordinateCalculator(double pixelsPerIndex, double size, IndexRange indexRange, bool isHorizontalAxisCalculator, IList categories, bool isUniform,
        bool isFloatingPointCalculations, bool hasFlippedCoordinates)
    {
        ArgumentGuard.NotNull(indexRange, "indexRange");

        VisibleMin = indexRange.Min;

        VisibleMax = indexRange.Max;

        _indexRange = indexRange;

        // Always set true here, whatever orientation isHorizontalAxisCalculator gives.
        IsXAxisCalculator = true;

        Size = size;

        _size = size;

        _isUniform = isUniform;

        _isFloatingPointCalculations = isFloatingPointCalculations;

        _categories = categories;

        IsCategoryAxisCalculator = true;

        IsHorizontalAxisCalculator = isHorizontalAxisCalculator;

        HasFlippedCoordinates = hasFlippedCoordinates;

        _pixelsPerIndex = pixelsPerIndex;
    }

    public override double GetCoordinate(DateTime dataValue)
    {
        return GetCoordinate((double)dataValue.Ticks);
    }

    public override double GetCoordinate(double dataValue)
    {
        // Data values are index positions here: the value passes through RoundOff and then an int
        // cast, so coordinates land only on whole indices.
        return GetCoordinate((int)dataValue.RoundOff());
    }

    public double GetCoordinate(int index)
    {
        // Flipped, index Max maps to the near edge and index Min to the far edge, so with size
        // 500 and range 0..10, index 0 gives 500 and index 10 gives 0, plus CoordinatesOffset. An
        // empty range (Max equal to Min) divides by zero.
        return Mirror(_size * (index - _indexRange.Min) / (_indexRange.Max - _indexRange.Min)) + CoordinatesOffset;
    }

    public override double GetDataValue(double coordinate)
    {
        // Inverse of GetCoordinate(int): removes the offset, un-mirrors, then scales back. With
        // size 500, range 0..10, unflipped and offset 0, coordinate 250 gives 10 * 250 / 500 + 0 =
        // 5.
        var output = (_indexRange.Max - _indexRange.Min) * Mirror(coordinate - CoordinatesOffset) / _size + _indexRange.Min;
        return output.RoundOff();
    }

    public void GetCoordinates(int[] indices, double[] coords, int count, double offset = 0d)
    {
        // Same formula as GetCoordinate(int), with the range computed once per call and the
        // caller's offset added to CoordinatesOffset; only the first count entries are read and
        // written.
        int range = _indexRange.Max - _indexRange.Min;
        double screenSpaceOffset = CoordinatesOffset + offset;

        for (int i = 0; i < count; i++)
        {
            coords[i] = Mirror(_size * (indices[i] - _indexRange.Min) / range) + screenSpaceOffset;
        }
    }

    public override sealed void GetCoordinates(double[] dataValues, double[] coordinates, int count, double offset)
    {
        int range = _indexRange.Max - _indexRange.Min;
        double screenSpaceOffset = CoordinatesOffset + offset;

        for (int i = 0; i < count; i++)
        {
            // Each value is rounded but not cast to int, unlike the single-value
            // GetCoordinate(double).
            coordinates[i] = Mirror(_size * (dataValues[i].RoundOff() - _indexRange.Min) / range) + screenSpaceOffset;
        }
    }

    /// <summary>
    /// Flipped coordinates run from the far edge: the first index at the size, the last at 0.
    /// </summary>
    private double Mirror(double coordinate)
    {
        return HasFlippedCoordinates ? _size - coordinate : coordinate;
    }

    public override DoubleRange TranslateBy(double pixels, DoubleRange inputRange)
    {
        // Positive pixels move the range toward lower indices, and the int cast truncates toward
        // zero: 50 pixels at 20 pixels per index gives -2.5, so delta is -2.
        var indexDelta = -pixels / _pixelsPerIndex;
        var delta = (int)indexDelta;
        // A drag under one index still moves one: 5 pixels at 20 per index gives -0.25, delta 0,
        // so delta becomes -1. Only zero pixels keeps delta at 0.
        if (delta == 0 && Math.Abs(indexDelta % 10d) > double.Epsilon)
        {
            delta = -Math.Sign(pixels);
        }

        var maxValue = (double)(Categories == null ? -1 : Categories.Count - 1);
        // The new Min is capped at the last category index, with no lower cap, and both ends move
        // by the same whole shift so the width is kept. With 10 categories (last index 9), range
        // 7..12 and delta 5, shift is 9 - 7 = 2, giving 9..14.
        var shift = (int)(Math.Min(inputRange.Min + delta, maxValue) - inputRange.Min);
        var newMin = inputRange.Min + shift;
        var newMax = inputRange.Max + shift;
        return new DoubleRange(newMin, newMax);
    }

    IComparable ICategoryCoordinateCalculator.TransformIndexToData(int index)
    {
        return TransformIndexToData(index);
    }

    public double TransformIndexToData(int index)
    {
        // Returned as double.MinValue when there are no categories.
        IComparable result = double.MinValue;

        if (!Categories.IsNullOrEmptyList())
        {
            var count = Categories.Count;
            // Inside the list the stored category is returned, and a negative index clamps to the
            // first one. Past the end, one unit per index is added to the last category:
            // categories 10, 20, 30 and index 5 give 5 - 3 + 1 + 30 = 33.
            result = index < count
                ? GetRoundCategory(index)
                : (IComparable) (index - count + 1 + GetRoundCategory(count - 1).ToDouble());
        }
        
        return result.ToDouble();
    }

    public int TransformDataToIndex(IComparable dataValue)
    {
        return TransformDataToIndex(dataValue.ToDouble());
    }

    public int TransformDataToIndex(double dataValue)
    {
        return TransformDataToIndex(dataValue, SearchMode.Nearest);
    }

    public int TransformDataToIndex(double dataValue, SearchMode mode)
    {
        // The double is passed as an IComparable to the private overload, which returns -1 when
        // there are no categories.
        int result = ProcessCategory(dataValue, mode);

        if (!Categories.IsNullOrEmptyList())
        {
            var count = Categories.Count;
            var lastValue = ((IComparable) Categories[count - 1]).ToDouble();
            // Above the last category this reverses TransformIndexToData's extension: 33 with last
            // value 30 and count 3 gives 33 - 30 + 3 - 1 = 5, truncated by the cast.
            result = dataValue > lastValue
                ? (int) (dataValue - lastValue + count - 1.0d)
                : result;
        }

        return result;
    }
    
    private IComparable GetRoundCategory(int index)
    {
        // An out-of-range index returns the nearest end category instead of throwing.
        index = ValueSwapper.Clamp(index, 0, Categories.Count - 1);
        return (IComparable)Categories[index];
    }
    
    private int ProcessCategory(IComparable dataValue, SearchMode mode)
    {
        int result = -1;

        if (!Categories.IsNullOrEmptyList())
        {
            // The value is converted to the runtime type of the first category before FindIndex,
            // so the search is handed a value of the same type as the stored categories.
            dataValue = NumericTypes.AsComparable(dataValue.ToDouble(), Categories[0].GetType());
            result = Categories.FindIndex(IsUniform, dataValue, mode);
        }

        return result;
    }

    public override CoordinateCalculator ToNativeCalculator(eAxisType axisType, Type dataType)
    {
        // Both native calculators are built with the same size, visible range, offsets and index
        // range, and are passed along with _isFloatingPointCalculations to SelectCalculator.
        return SelectCalculator(dataType, 
                NativeFactory.CreateCategoryCalculator(axisType, _size, VisibleMin, VisibleMax, ViewportOffset, CoordinatesOffset, _indexRange.Min, _indexRange.Max), 
                NativeFactory.CreateCategoryFloatCalculator(axisType, _size, VisibleMin, VisibleMax, ViewportOffset, CoordinatesOffset, _indexRange.Min, _indexRange.Max),
                _isFloatingPointCalculations);
    }
}
