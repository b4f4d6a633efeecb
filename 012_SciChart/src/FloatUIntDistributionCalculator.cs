using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Calculates sort order, spacing and NaN / boundary value information for a data series with Float X-Values and UInt32 Y-Values
/// </summary>
internal sealed class FloatUIntDistributionCalculator : BaseDataDistributionCalculator<float, uint>
{
    /// <summary>
    /// Relative tolerance: multiplied by the current spacing, so with spacing 0.5 two gaps count as
    /// equal when they differ by no more than 0.0000625.
    /// </summary>
    private const double DataSpacingTolerance = 0.000125;

    private bool _fullYValuesCheck;
    /// <summary>
    /// Starts at 1 so the first tolerance is 0.000125; the first append into an empty series sets
    /// it to the stride of that batch.
    /// </summary>
    private double _spacing = 1d;

    public FloatUIntDistributionCalculator(bool fullYValuesCheck)
    {
        IsSortedAscendingData = true;
        IsEvenlySpacedData = true;
        // MaxValue means no gap seen yet; any real gap replaces it.
        MinXSpacing = double.MaxValue;
        _fullYValuesCheck = fullYValuesCheck;
    }

    /// <summary>
    /// Gets or sets whether the X-Values are sorted ascending
    /// </summary>
    public bool IsSortedAscendingData
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets whether the X-Values are evenly spaced
    /// </summary>
    public bool IsEvenlySpacedData
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Gets the current spacing between adjacent X-Values
    /// </summary>
    internal double Spacing
    {
        get { return _spacing; }
    }

    public override void OnAppend(ISciList<float> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // Flags are updated before the check, so they stay current even when the append is then
        // rejected.
        CheckAppendedData(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(89652));
        }
    }

    /// <summary>
    /// Only the appended tail and its join with the previous last point are checked, so the work
    /// scales with the batch, not the series.
    /// </summary>
    private void CheckAppendedData(ISciList<float> xValues, ISciList<uint> yValues, int appendedCount)
    {
        int count = xValues.Count;
        int startIndex = count - appendedCount;

        if (IsSortedAscendingData)
        {
            // Once the series is unsorted it stays unsorted here; only a remove rescans X.
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // The join check compares the first appended X with the X before it; with no earlier
            // point there is no join to break.
            bool joinSorted = count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
            IsSortedAscendingData = appendedSorted & joinSorted;
        }

        double stride = 1d;
        double tolerance = _spacing * DataSpacingTolerance;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out stride);

        if (appendedCount > 1)
        {
            MinXSpacing = stride < MinXSpacing ? stride : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            IsEvenlySpacedData = false;
        }

        // A single earlier point gives no spacing yet, so the stride of this batch sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _spacing = stride;
            tolerance = _spacing * DataSpacingTolerance;
        }

        // A batch of two or more must match the spacing already seen, so a series of evenly spaced
        // batches with different strides is not reported as even.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_spacing - stride) > tolerance)
        {
            IsEvenlySpacedData = false;
        }

        if (startIndex > 0)
        {
            double previousXValue = ToDouble(xValues[startIndex - 1]);
            double difference = ToDouble(xValues[startIndex]) - previousXValue;

            // With only two points there is no earlier spacing to compare, so only a zero gap
            // (duplicate X) breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (difference == 0d)
                {
                    IsEvenlySpacedData = false;
                }
            }
            else if (Math.Abs(difference - _spacing) > tolerance)
            {
                IsEvenlySpacedData = false;
            }

            // The spacing follows the latest gap while data stays even, so the tolerance tracks
            // it; once uneven, the last good spacing is kept.
            _spacing = IsEvenlySpacedData ? difference : _spacing;
            // Zero gaps from duplicate X values are left out of the minimum.
            MinXSpacing = difference < MinXSpacing && difference != 0d ? difference : MinXSpacing;
        }
        else if (startIndex == 0)
        {
            // First batch into an empty series: its own stride becomes the spacing.
            _spacing = IsEvenlySpacedData ? stride : _spacing;
        }

        CheckAppendedYValues(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<float> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CheckInsertedData(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !IsSortedAscendingData)
        {
            throw new InvalidOperationException(StringResources.GetString(89118));
        }
    }

    private void CheckInsertedData(ISciList<float> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount)
    {
        int endIndex = indexWhereInserted + insertedCount - 1;

        if (IsSortedAscendingData)
        {
            bool rangeSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            bool isSorted = false;

            // A range inserted in the middle has two joins: the point before must not exceed its
            // first X, and its last X must not exceed the point after.
            if (rangeSorted && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]))
            {
                isSorted = endIndex < xValues.Count - 1
                    ? xValues[endIndex] <= xValues[endIndex + 1]
                    : true;
            }

            IsSortedAscendingData = isSorted;
        }

        double stride = 1d;
        double tolerance = _spacing * DataSpacingTolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out stride);

        if (insertedCount > 1)
        {
            MinXSpacing = stride < MinXSpacing ? stride : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            IsEvenlySpacedData = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_spacing - stride) > tolerance)
        {
            IsEvenlySpacedData = false;
        }

        if (indexWhereInserted > 0)
        {
            double previousXValue = ToDouble(xValues[indexWhereInserted - 1]);
            double differenceBefore = ToDouble(xValues[indexWhereInserted]) - previousXValue;

            if (xValues.Count <= 2)
            {
                if (differenceBefore == 0d)
                {
                    IsEvenlySpacedData = false;
                }
            }
            else if (Math.Abs(differenceBefore - _spacing) > tolerance)
            {
                IsEvenlySpacedData = false;
            }

            _spacing = IsEvenlySpacedData ? differenceBefore : _spacing;
            MinXSpacing = differenceBefore < MinXSpacing && differenceBefore != 0d ? differenceBefore : MinXSpacing;
        }

        // An insert before existing data also has a gap after the range, and it must match the
        // spacing too.
        if (endIndex < xValues.Count - 1)
        {
            double lastInsertedXValue = ToDouble(xValues[endIndex]);
            double differenceAfter = ToDouble(xValues[endIndex + 1]) - lastInsertedXValue;

            if (xValues.Count <= 2)
            {
                if (differenceAfter == 0d)
                {
                    IsEvenlySpacedData = false;
                }
            }
            else if (Math.Abs(differenceAfter - _spacing) > tolerance)
            {
                IsEvenlySpacedData = false;
            }

            _spacing = IsEvenlySpacedData ? differenceAfter : _spacing;
            MinXSpacing = differenceAfter < MinXSpacing && differenceAfter != 0d ? differenceAfter : MinXSpacing;
        }

        // Only when the inserted range covers the whole series is there no neighbour gap, so the
        // batch stride sets the spacing.
        if (indexWhereInserted == 0 && endIndex >= xValues.Count - 1)
        {
            _spacing = IsEvenlySpacedData ? stride : _spacing;
        }

        CheckAppendedYValues(yValues, indexWhereInserted, insertedCount);
    }

    private void CheckAppendedYValues(ISciList<uint> yValues, int index, int count)
    {
        // In full-check mode the update logic runs instead, so flags that are already set are
        // rescanned and can be cleared.
        if (_fullYValuesCheck)
        {
            CheckUpdatedYValues(yValues, index, count);
            return;
        }

        // When neither flag is set, one scan gets both flags for the new range; otherwise only the
        // flag that is still false is checked, since a set flag cannot be cleared by adding data.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        CheckUpdatedYValues(yValues, indexWhereUpdated, updatedCount);
    }

    private void CheckUpdatedYValues(ISciList<uint> yValues, int index, int count)
    {
        // Both flags set: the changed values may have removed the last NaN or boundary value, so
        // the whole series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked over the whole series because the update may have cleared it; a
        // clear flag only needs the changed range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(index, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(index, count);
    }

    public override void OnRemove(ISciList<float> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
    {
        CheckRemainingData(xValues, yValues);

        if (!acceptsUnsortedData && !IsSortedAscendingData)
        {
            throw new InvalidOperationException(StringResources.GetString(74240));
        }
    }

    /// <summary>
    /// After a remove, spacing and minimum gap are recomputed over all the remaining X values,
    /// since the removed points may have been what broke them, and so is the sort state.
    /// </summary>
    private void CheckRemainingData(ISciList<float> xValues, ISciList<uint> yValues)
    {
        double stride = default(double);
        double tolerance = _spacing * DataSpacingTolerance;

        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out stride);
        _spacing = DataIsEvenlySpaced ? stride : _spacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing is replaced by the stride of the whole series rather than the smallest gap.
        MinXSpacing = stride;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only a set flag can be cleared by a remove; a clear flag stays clear, so only set flags
        // are rechecked.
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

    public override void Clear()
    {
        base.Clear();

        // Reset to the constructor state so the next append starts from scratch; the sort and
        // even-spacing flags are left to base.Clear.
        _spacing = 1d;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(float value)
    {
        return value;
    }
}
