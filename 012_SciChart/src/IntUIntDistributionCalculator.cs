using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class IntUIntDistributionCalculator : BaseDataDistributionCalculator<int, uint>
{
    // The following constant parameter "multiplier" determines the maximum truncation error 
    // of floating points which we consider insignificant enough to represent the series data
    // as evenly spaced and thus accelerate rendering operations.
    private const Double multiplier = 0.000125;

    private readonly Boolean _allSeriesIsAscending;
    private Double _xDelta = 1.0;

    /// <summary>
    /// Initializes a new instance of the <see cref="IntUIntDistributionCalculator"/> class.
    /// </summary>
    /// <param name="allSeriesIsAscending">Determines how special values are rechecked after appends and inserts.</param>
    public IntUIntDistributionCalculator(Boolean allSeriesIsAscending)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = Double.MaxValue;
        _allSeriesIsAscending = allSeriesIsAscending;
    }

    /// <summary>
    /// Gets or sets a value that determines whether the X-Data of the series is sorted in ascending order.
    /// </summary>
    public bool SortedAscending { get { return DataIsSortedAscending; } set { DataIsSortedAscending = value; } }

    /// <summary>
    /// Gets or sets a value that determines whether the X-Data of the series is evenly spaced.
    /// </summary>
    public bool EvenlySpaced { get { return DataIsEvenlySpaced; } set { DataIsEvenlySpaced = value; } }

    internal double CurrentSpacing
    {
        get { return _xDelta; }
    }

    public override void OnAppend(
        ISciList<int> xValues,
        ISciList<uint> yValues,
        int appendedCount,
        Boolean acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            // Flags are updated before the check, so they already describe the appended data when
            // the exception is thrown.
            throw new InvalidOperationException(StringResources.GetString(72030));
        }
    }

    private void UpdateOnAppend(ISciList<int> xValues, ISciList<uint> yValues, int appendedCount)
    {
        IList<int> xArray = xValues;
        var xCount = xArray.Count;
        var startIndex = xCount - appendedCount;

        // Once found to be unsorted we do not check any further
        if (SortedAscending)
        {
            var isRangeSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // The join between the previous last point and the first appended point is checked
            // separately, because IsSortedAscending only covers the appended range. Equal X values
            // at the join still count as sorted.
            var isJoinSorted = xCount <= 1 || startIndex <= 0 || !(xArray[startIndex] < xArray[startIndex - 1]);
            SortedAscending = isRangeSorted & isJoinSorted;
        }

        var result = 1.0;
        // The tolerance scales with the current spacing: with a spacing of 8, gaps within 8 *
        // 0.000125 = 0.001 of 8 still count as even.
        var compareMult = _xDelta * multiplier;
        var isRangeEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, compareMult, out result);
        if (appendedCount > 1)
        {
            MinXSpacing = result < MinXSpacing ? result : MinXSpacing;
        }

        if (!isRangeEvenlySpaced)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && isRangeEvenlySpaced)
        {
            _xDelta = result;
        }

        // With at least two appended points, the new range's own spacing must match the spacing
        // recorded so far; with no earlier points there is nothing to compare against.
        if (xCount > appendedCount && appendedCount >= 2 && Math.Abs(_xDelta - result) > compareMult)
        {
            EvenlySpaced = false;
        }

        // Compare the last item in the previous data to the first appended item
        if (startIndex > 0)
        {
            CheckSpacingAt(xArray, startIndex - 1, compareMult);
        }

        if (startIndex == 0)
        {
            // On a first append the spacing found inside the batch becomes the reference spacing.
            // With a single point, result stays 1.0, so a later second point is judged against a
            // spacing of 1.
            _xDelta = EvenlySpaced ? result : _xDelta;
        }

        CheckSpecialValuesForRange(yValues, startIndex, appendedCount);
    }

    private void CheckSpacingAt(IList<int> xArray, int index, double compareMult)
    {
        // The gap is taken as double so it can be compared with the tolerance and stored as the
        // spacing. For example, neighbours 10 and 14 give 4.0.
        var delta = ToDouble(xArray[index + 1]) - ToDouble(xArray[index]);

        // With only two points there is no earlier spacing to compare against, so only a zero gap
        // breaks even spacing here.
        if (xArray.Count <= 2)
        {
            if (delta == 0)
            {
                EvenlySpaced = false;
            }
        }
        else if (Math.Abs(delta - _xDelta) > compareMult)
        {
            EvenlySpaced = false;
        }

        // The reference spacing follows the latest even gap and is frozen once the data is known
        // to be uneven.
        _xDelta = EvenlySpaced ? delta : _xDelta;
        // A zero gap, from duplicate X values, is never taken as the smallest spacing.
        MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
    }

    private void CheckSpecialValuesForRange(ISciList<uint> yValues, int indexWhereUpdated, int updatedItemsCount)
    {
        // When all series are ascending, this defers to CheckSpecialValues. That method rescans
        // the whole series for any flag that is already set.
        if (_allSeriesIsAscending)
        {
            CheckSpecialValues(yValues, indexWhereUpdated, updatedItemsCount);
            return;
        }

        // While neither flag is set, one scan of the changed range sets both flags.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var specialValues = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, indexWhereUpdated, updatedItemsCount);
            DataContainsNaN = specialValues.ContainsNaN;
            DataContainsBoundaryValues = specialValues.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true, since appending or inserting cannot remove
        // special values.
        if (DataContainsNaN == false)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedItemsCount);
        }

        if (DataContainsBoundaryValues == false)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedItemsCount);
        }
    }

    public override void OnInsert(
        ISciList<int> xValues,
        ISciList<uint> yValues,
        int indexWhereInserted,
        int insertedCount,
        Boolean acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(73536));
        }
    }

    private void UpdateOnInsert(ISciList<int> xValues, ISciList<uint> yValues, int insertIndex, int insertCount)
    {
        IList<int> xArray = xValues;
        var lastIndex = insertIndex + insertCount - 1;

        if (SortedAscending)
        {
            // Each condition is short-circuited, so a neighbour is only read when it exists: there
            // is none before index 0 and none past the end.
            SortedAscending = (insertCount == 1 || xValues.IsSortedAscending(insertIndex, insertCount))
                              && (insertIndex == 0 || xArray[insertIndex] >= xArray[insertIndex - 1])
                              && (lastIndex >= xArray.Count - 1 || xArray[lastIndex] <= xArray[lastIndex + 1]);
        }

        var result = 1.0;
        var compareMult = _xDelta * multiplier;
        var isRangeEvenlySpaced = insertCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertCount, compareMult, out result);
        if (insertCount > 1)
        {
            MinXSpacing = result < MinXSpacing ? result : MinXSpacing;
        }

        if (!isRangeEvenlySpaced)
        {
            EvenlySpaced = false;
        }

        if (xArray.Count > insertCount && insertCount >= 2 && Math.Abs(_xDelta - result) > compareMult)
        {
            EvenlySpaced = false;
        }

        // Close the gaps between the inserted items and their neighbours
        if (insertIndex > 0)
        {
            CheckSpacingAt(xArray, insertIndex - 1, compareMult);
        }

        // Below-neighbour check, for when the inserted block is not at the end of the series.
        if (lastIndex < xArray.Count - 1)
        {
            CheckSpacingAt(xArray, lastIndex, compareMult);
        }

        // The reference spacing is replaced only when the insert now makes up the whole series.
        if (insertIndex == 0 && lastIndex >= xArray.Count - 1)
        {
            _xDelta = EvenlySpaced ? result : _xDelta;
        }

        // Check special values for the given range
        CheckSpecialValuesForRange(yValues, insertIndex, insertCount);
    }

    public override void OnUpdate(
        ISciList<uint> yValues,
        int indexWhereUpdated,
        int updatedCount,
        Boolean acceptsUnsortedData)
    {
        CheckSpecialValues(yValues, indexWhereUpdated, updatedCount);
    }

    private void CheckSpecialValues(ISciList<uint> yValues, int dirtyIndex, int dirtyCount)
    {
        var count = yValues.Count;

        // With both flags set, the changed values may have removed either kind, so the whole
        // series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var specialValues = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, count);
            DataContainsNaN = specialValues.ContainsNaN;
            DataContainsBoundaryValues = specialValues.ContainsBoundaryValues;

            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var specialValues = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, dirtyIndex, dirtyCount);
            DataContainsNaN = specialValues.ContainsNaN;
            DataContainsBoundaryValues = specialValues.ContainsBoundaryValues;

            return;
        }

        // A flag that is set is checked again over the whole series, because the update may have
        // removed the last special value. A flag that is clear only needs the changed range.
        DataContainsNaN = DataContainsNaN
                              ? yValues.ContainsNaN(0, count)
                              : yValues.ContainsNaN(dirtyIndex, dirtyCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
                              ? yValues.ContainsBoundaryValues(0, count)
                              : yValues.ContainsBoundaryValues(dirtyIndex, dirtyCount);
    }

    public override void OnRemove(ISciList<int> xValues, ISciList<uint> yValues, Boolean acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(73002));
        }
    }

    private void UpdateOnRemove(ISciList<int> xValues, ISciList<uint> yValues)
    {
        // The whole set of data points is rechecked, since it might not be evenly spaced anymore after removing points.
        IList<int> xArray = xValues;
        var count = yValues.Count;
        var tolerance = _xDelta * multiplier;

        double spacing;
        // The whole series is rechecked, since removing points can open a larger gap. The smallest
        // spacing is rebuilt from that scan rather than kept as a running minimum.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xArray.Count, tolerance, out spacing);
        _xDelta = DataIsEvenlySpaced ? spacing : _xDelta;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        // Update flags for whether the data contains NaN or boundary values
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var specialValues = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, count);
            DataContainsNaN = specialValues.ContainsNaN;
            DataContainsBoundaryValues = specialValues.ContainsBoundaryValues;
            return;
        }

        // After a removal, flags that are clear stay clear, so only a flag that is set needs the
        // full rescan.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, count);
        }
    }

    public override void Clear()
    {
        base.Clear();
        // Reset to the constructor defaults, so the next first append sets the spacing again.
        _xDelta = 1.0;
        MinXSpacing = Double.MaxValue;
    }

    private static double ToDouble(int value)
    {
        return value;
    }
}
