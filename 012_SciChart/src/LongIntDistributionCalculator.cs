using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class LongIntDistributionCalculator : BaseDataDistributionCalculator<long, int>
{
    private const double Epsilon = 0.000125;

    private readonly bool _isLinear;

    // Describes the spacing of the data series
    private double _xSpacing = 1.0;

    public LongIntDistributionCalculator(bool isLinear)
    {
        IsAscending = true;
        IsUniform = true;
        _isLinear = isLinear;
        MinXSpacing = double.MaxValue;
    }

    public bool IsAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool IsUniform
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double Spacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<long> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // checks if the data is sorted and evenly spaced
        CheckDataSortedAppended(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(104180));
            }
        }
    }

    private void CheckDataSortedAppended(ISciList<long> xValues, ISciList<int> yValues, int count)
    {
        var totalCount = xValues.Count;
        var startIndex = totalCount - count;

        // if data is already sorted, next check is whether new items break the order
        if (IsAscending)
        {
            // A single appended point is always a sorted range. Only its join with the previous
            // last point can break the order, and that join is checked on the next line.
            var updatedRangeIsSortedAscending = count == 1 || xValues.IsSortedAscending(startIndex, count);

            var completeDataSetIsSorted = updatedRangeIsSortedAscending &&
                                          (totalCount <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1]);

            IsAscending = completeDataSetIsSorted;
        }

        // Check Spacing - this potentially overwrites previous spacing but will get recalculated in the block below
        double xSpacing = 1.0;
        // The tolerance scales with the current spacing: a spacing of 8 gives 8 * 0.000125 =
        // 0.001, so gaps of 7.9995 and 8.0005 both count as equal to 8.
        var epsilon = _xSpacing * Epsilon;
        var isEvenlySpaced = count == 1 || xValues.IsEvenlySpaced(startIndex, count, epsilon, out xSpacing);
        if (count > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            IsUniform = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && count >= 2 && isEvenlySpaced)
        {
            _xSpacing = xSpacing;
        }

        // A block of two or more points on top of existing data must match the stored spacing as
        // well as being even inside itself. Blocks 1,2,3 then 10,20,30 are each even, but the
        // series is not.
        if (totalCount > count && count >= 2 && Math.Abs(_xSpacing - xSpacing) > epsilon)
        {
            IsUniform = false;
        }

        // Handle x[i] - x[i - 1]
        if (startIndex > 0)
        {
            var x = ConvertToDouble(xValues[startIndex - 1]);
            var difference = ConvertToDouble(xValues[startIndex]) - x;

            // With only two points there is no earlier spacing to compare against, so only a zero
            // gap (a duplicated X) makes the series uneven.
            if (totalCount > 2)
            {
                if (Math.Abs(difference - _xSpacing) > epsilon)
                {
                    IsUniform = false;
                }
            }
            else if (difference == 0.0)
            {
                IsUniform = false;
            }

            // Check against Spacing
            _xSpacing = IsUniform ? difference : _xSpacing;
            // Zero gaps from duplicated X values are skipped, so MinXSpacing stays above zero when
            // any non-zero gap exists.
            MinXSpacing = difference < MinXSpacing && difference != 0.0 ? difference : MinXSpacing;
        }

        // Only update if the whole series was appended
        if (startIndex == 0)
        {
            _xSpacing = IsUniform ? xSpacing : _xSpacing;
        }

        UpdateYValuesInfo(yValues, startIndex, count);
    }

    public override void OnInsert(ISciList<long> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        // checks if the data is sorted and evenly spaced
        CheckDataSortedInserted(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!IsAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(103646));
            }
        }
    }

    private void CheckDataSortedInserted(
        ISciList<long> xValues,
        ISciList<int> yValues,
        int insertedStartIndex,
        int insertCount)
    {
        var updatedRangeEndIndex = insertedStartIndex + insertCount - 1;

        if (IsAscending)
        {
            // see if the inserted values are sorted
            var isSortedAscending = insertCount == 1 || xValues.IsSortedAscending(insertedStartIndex, insertCount);

            // see if data was sorted up until inserted index
            isSortedAscending = isSortedAscending && (insertedStartIndex == 0 || xValues[insertedStartIndex] >= xValues[insertedStartIndex - 1]);

            // see if data is sorted after inserted index
            var nextIndex = updatedRangeEndIndex + 1;
            // The inserted block must also sit below or level with the first original value after
            // it. Inserting 5 before an existing 4 clears IsAscending.
            isSortedAscending = isSortedAscending && (nextIndex >= xValues.Count || xValues[updatedRangeEndIndex] <= xValues[nextIndex]);

            IsAscending = isSortedAscending;
        }

        // Check Spacing - this potentially overwrites previous spacing but will get recalculated in the blocks below
        // Check to see if it is evenly spaced
        double xSpacing = 1.0;
        var epsilon = _xSpacing * Epsilon;
        var isEvenlySpaced = insertCount == 1 || xValues.IsEvenlySpaced(insertedStartIndex, insertCount, epsilon, out xSpacing);
        if (insertCount > 1)
        {
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            IsUniform = false;
        }

        // Uses the full series count, which already includes the inserted points, so this fires
        // only when original data surrounds the block.
        if (xValues.Count > insertCount && insertCount >= 2 && Math.Abs(_xSpacing - xSpacing) > epsilon)
        {
            IsUniform = false;
        }

        // Handle x[i] - x[i - 1]: after spacing has been verified for the entire inserted block, only verify the difference between the first inserted
        // value and the previous original value
        if (insertedStartIndex > 0)
        {
            var x = ConvertToDouble(xValues[insertedStartIndex - 1]);
            var difference = ConvertToDouble(xValues[insertedStartIndex]) - x;

            if (xValues.Count > 2)
            {
                if (Math.Abs(difference - _xSpacing) > epsilon)
                {
                    IsUniform = false;
                }
            }
            else if (difference == 0.0)
            {
                IsUniform = false;
            }

            // Check against Spacing
            _xSpacing = IsUniform ? difference : _xSpacing;
            MinXSpacing = difference < MinXSpacing && difference != 0.0 ? difference : MinXSpacing;
        }

        // Handle x[i + 1] - x[i]: after spacing has been verified for the entire inserted block, only verify the difference between the last inserted value
        // and the next available original value
        if (updatedRangeEndIndex < xValues.Count - 1)
        {
            var x = ConvertToDouble(xValues[updatedRangeEndIndex]);
            var difference = ConvertToDouble(xValues[updatedRangeEndIndex + 1]) - x;

            if (xValues.Count > 2)
            {
                if (Math.Abs(difference - _xSpacing) > epsilon)
                {
                    IsUniform = false;
                }
            }
            else if (difference == 0.0)
            {
                IsUniform = false;
            }

            // Check against Spacing
            _xSpacing = IsUniform ? difference : _xSpacing;
            MinXSpacing = difference < MinXSpacing && difference != 0.0 ? difference : MinXSpacing;
        }

        // the inserted block spans the whole series, so its own spacing describes the series
        if (insertedStartIndex == 0 && updatedRangeEndIndex >= xValues.Count - 1)
        {
            _xSpacing = IsUniform ? xSpacing : _xSpacing;
        }

        UpdateYValuesInfo(yValues, insertedStartIndex, insertCount);
    }

    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RefreshYValuesInfo(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYValuesInfo(ISciList<int> yValues, int indexWhereUpdated, int updatedCount)
    {
        // In linear mode every update goes through the refresh path, which rescans the whole
        // series whenever a flag is already set.
        if (_isLinear)
        {
            RefreshYValuesInfo(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // both flags are already set, so new values cannot change them
            return;
        }

        // Neither flag is set yet, so one scan of only the new range sets both flags together.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<int>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        // update flags based on new values
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    private void RefreshYValuesInfo(ISciList<int> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // both flags may be stale, so rescan the whole series
            var info = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<int>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        // a flag that is set may be stale, so it is checked against the whole series
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<long> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        // recalculate spacing, sorted status and Y value flags
        UpdateFinalYValuesInfo(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!IsAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(105152));
            }
        }
    }

    /// <summary>
    /// Removal can drop the only uneven gap, so evenness and the minimum spacing are measured again
    /// over the whole series. This replaces any earlier value instead of keeping a running minimum.
    /// </summary>
    private void UpdateFinalYValuesInfo(ISciList<long> xValues, ISciList<int> yValues)
    {
        double xSpacing;
        // The tolerance still uses the spacing from before the removal.
        var epsilon = _xSpacing * Epsilon;
        // Check to see if it is evenly spaced
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out xSpacing);
        _xSpacing = DataIsEvenlySpaced ? xSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = xSpacing;

        // Removal cannot add missing or boundary values. Only flags that are already set are
        // rechecked, against the whole remaining series.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var minMaxInfoWithNaN = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsBoundaryValues = minMaxInfoWithNaN.ContainsBoundaryValues;
            DataContainsNaN = minMaxInfoWithNaN.ContainsNaN;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    /// <summary>
    /// MinXSpacing goes back to double.MaxValue so that the first real gap replaces it, and the
    /// spacing goes back to its starting value of 1.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        MinXSpacing = double.MaxValue;
        _xSpacing = 1;
    }

    private static double ConvertToDouble(long value)
    {
        return value;
    }
}
