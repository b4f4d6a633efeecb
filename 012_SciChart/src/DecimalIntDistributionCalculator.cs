using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Incrementally maintains sortedness, even spacing, minimum X spacing and Y NaN/boundary flags so
/// a change only rescans the touched range; OnRemove rescans everything.
/// </summary>
internal sealed class DecimalIntDistributionCalculator : BaseDataDistributionCalculator<decimal, int>
{
    private const double SpacingTolerance = 0.000125;
    private readonly bool _respectNaN;
    /// <summary>
    /// Reference X step used to judge even spacing; also scales the tolerance. Starts at 1.0 until
    /// data sets it.
    /// </summary>
    private double _xNozeroEvenlySpacingValueInternal = 1.0;

    public DecimalIntDistributionCalculator(bool respectNaN)
    {
        ValuesAscending = true;
        ValuesEvenlySpaced = true;
        // double.MaxValue means no spacing measured yet, so the first real gap always replaces it.
        MinXSpacing = double.MaxValue;
        _respectNaN = respectNaN;
    }

    public bool ValuesAscending
    {
        get { return base.DataIsSortedAscending; }
        set { base.DataIsSortedAscending = value; }
    }

    public bool ValuesEvenlySpaced
    {
        get { return base.DataIsEvenlySpaced; }
        set { base.DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _xNozeroEvenlySpacingValueInternal; }
    }

    public override void OnAppend(ISciList<decimal> xValues,
        ISciList<int> yValues,
        int appendedCount,
        bool acceptsUnsortedData)
    {
        // State is updated before the check, so after the exception the flags already describe the
        // rejected data.
        OnAppendInternal(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(55834));
    }

    private void OnAppendInternal(ISciList<decimal> xValues,
        ISciList<int> yValues,
        int appendedCount)
    {
        IList<decimal> xList = xValues;
        var numItems = xList.Count;
        var first = numItems - appendedCount;

        if (ValuesAscending)
        {
            // A single point is trivially sorted; only the join with the previous point needs
            // checking then.
            var isSorted = appendedCount == 1 || xValues.IsSortedAscending(first, appendedCount);
            var isOrderCorrect = numItems <= 1 || first <= 0 || xList[first] >= xList[first - 1];
            ValuesAscending = isSorted & isOrderCorrect;
        }

        double actualMinSpacingInCurrentBatch = 1.0;
        // Tolerance is relative to the current spacing: with spacing 2.0 the allowed deviation is
        // 2.0 * 0.000125 = 0.00025, so 2.0002 still counts as even.
        var tolerance = _xNozeroEvenlySpacingValueInternal*SpacingTolerance;
        var isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(first, appendedCount, tolerance,
                                 out actualMinSpacingInCurrentBatch);

        if (appendedCount > 1)
            MinXSpacing = actualMinSpacingInCurrentBatch < MinXSpacing
                ? actualMinSpacingInCurrentBatch
                : MinXSpacing;

        if (!isEvenlySpaced) ValuesEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even batch sets it.
        if (first == 1 && appendedCount >= 2 && isEvenlySpaced)
            _xNozeroEvenlySpacingValueInternal = actualMinSpacingInCurrentBatch;

        // Catches a batch that is evenly spaced within itself but at a different step than the
        // existing data, e.g. old step 1, new batch step 2.
        if (numItems > appendedCount
            && appendedCount >= 2
            && System.Math.Abs(_xNozeroEvenlySpacingValueInternal - actualMinSpacingInCurrentBatch) >
            tolerance)
        {
            // spacing for 2nd new elements differs from original spacing 
            ValuesEvenlySpaced = false;
        }

        if (first > 0)
        {
            var prevPointSpacing = ToDouble(xList[first - 1]);
            var newSpacing = ToDouble(xList[first]) - prevPointSpacing;

            // With at most two points there is no established spacing to compare against, so only
            // a zero gap (duplicate X) breaks even spacing.
            if (xList.Count <= 2)
            {
                if (newSpacing == 0d)
                    ValuesEvenlySpaced = false;
            }
            else if (System.Math.Abs(newSpacing - _xNozeroEvenlySpacingValueInternal) > tolerance)
            {
                ValuesEvenlySpaced = false;
            }

            // Spacing is only adopted while the series is still even; once uneven, the last good
            // spacing is kept as the tolerance base.
            _xNozeroEvenlySpacingValueInternal = ValuesEvenlySpaced
                ? newSpacing
                : _xNozeroEvenlySpacingValueInternal;

            // Zero gaps from duplicate X values are ignored so MinXSpacing stays a usable non-zero
            // step.
            MinXSpacing = (newSpacing < MinXSpacing && newSpacing != 0) ? newSpacing : MinXSpacing;
        }

        // For the first batch the batch's own spacing becomes the reference; a single appended
        // point leaves it at 1.0.
        if (first == 0)
            _xNozeroEvenlySpacingValueInternal = ValuesEvenlySpaced
                ? actualMinSpacingInCurrentBatch
                : _xNozeroEvenlySpacingValueInternal;

        UpdateDataContainsNaNAndBoundaryValuesInternal(yValues, first, appendedCount);
    }

    public override void OnInsert(ISciList<decimal> xValues,
        ISciList<int> yValues,
        int indexWhereInserted,
        int insertedCount,
        bool acceptsUnsortedData)
    {
        // Flags are updated before validation, so a rejected insert still leaves ValuesAscending
        // false.
        OnInsertInternal(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !ValuesAscending)
            throw new InvalidOperationException(StringResources.GetString(55308));
    }

    private void OnInsertInternal(ISciList<decimal> xValues,
        ISciList<int> yValues,
        int indexWhereInserted,
        int insertedCount)
    {
        IList<decimal> xList = xValues;
        var last = indexWhereInserted + insertedCount - 1;

        if (ValuesAscending)
        {
            var isSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            var isOrderCorrect = indexWhereInserted == 0 ||
                                 xList[indexWhereInserted] >= xList[indexWhereInserted - 1];
            // The inserted block must also not exceed the point that follows it, otherwise the
            // series is no longer ascending.
            var isCorrectPlace = last >= xList.Count - 1 || xList[last] <= xList[last + 1];
            ValuesAscending = isSorted && isOrderCorrect && isCorrectPlace;
        }

        double actualMinSpacingInCurrentBatch = 1.0;
        var tolerance = _xNozeroEvenlySpacingValueInternal*SpacingTolerance;
        bool isEvenlySpaced = insertedCount == 1 ||
                              xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance,
                                  out actualMinSpacingInCurrentBatch);

        if (insertedCount > 1)
            MinXSpacing = actualMinSpacingInCurrentBatch < MinXSpacing
                ? actualMinSpacingInCurrentBatch
                : MinXSpacing;

        if (!isEvenlySpaced)
            ValuesEvenlySpaced = false;

        // Same step check as in append: the inserted batch must match the existing spacing within
        // tolerance.
        if (xList.Count > insertedCount &&
            insertedCount >= 2 &&
            System.Math.Abs(_xNozeroEvenlySpacingValueInternal - actualMinSpacingInCurrentBatch)
            > tolerance)
        {
            // spacing for 2nd new elements differs from original spacing 
            ValuesEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            var prevPointSpacing = ToDouble(xList[indexWhereInserted - 1]);
            var newSpacing = ToDouble(xList[indexWhereInserted]) - prevPointSpacing;

            if (xList.Count <= 2)
            {
                if (newSpacing == 0d)
                    ValuesEvenlySpaced = false;
            }
            else if (System.Math.Abs(newSpacing - _xNozeroEvenlySpacingValueInternal) > tolerance)
            {
                ValuesEvenlySpaced = false;
            }

            _xNozeroEvenlySpacingValueInternal = ValuesEvenlySpaced
                ? newSpacing
                : _xNozeroEvenlySpacingValueInternal;

            MinXSpacing = (newSpacing < MinXSpacing && newSpacing != 0) ? newSpacing : MinXSpacing;
        }

        // Checks the gap between the last inserted point and the following original point,
        // mirroring the check on the preceding gap.
        if (last < xList.Count - 1)
        {
            var curSpacing = ToDouble(xList[last]);
            var afterSpacing = ToDouble(xList[last + 1]) - curSpacing;

            if (xList.Count <= 2)
            {
                if (afterSpacing == 0d)
                    ValuesEvenlySpaced = false;
            }
            else if (System.Math.Abs(afterSpacing - _xNozeroEvenlySpacingValueInternal) > tolerance)
            {
                ValuesEvenlySpaced = false;
            }

            _xNozeroEvenlySpacingValueInternal = ValuesEvenlySpaced
                ? afterSpacing
                : _xNozeroEvenlySpacingValueInternal;

            MinXSpacing = (afterSpacing < MinXSpacing && afterSpacing != 0) ? afterSpacing : MinXSpacing;
        }

        // Only when the insert spans the whole list is the batch spacing taken as the reference.
        if (indexWhereInserted == 0 && last >= xList.Count - 1)
            _xNozeroEvenlySpacingValueInternal = ValuesEvenlySpaced
                ? actualMinSpacingInCurrentBatch
                : _xNozeroEvenlySpacingValueInternal;

        UpdateDataContainsNaNAndBoundaryValuesInternal(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// With _respectNaN the update path is used, which can clear flags by rescanning; otherwise
    /// flags already set are never cleared, because added points cannot remove existing NaNs.
    /// </summary>
    private void UpdateDataContainsNaNAndBoundaryValuesInternal(ISciList<int> yValues,
        int indexWhereUpdated,
        int updatedCount)
    {
        if (_respectNaN)
        {
            OnUpdateInternal(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // Both flags clear: one combined scan of the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags containsNaNAndBoundaryValues =
                ValueScanner.ScanFlags<int>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            DataContainsNaN = containsNaNAndBoundaryValues.ContainsNaN;
            DataContainsBoundaryValues = containsNaNAndBoundaryValues.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues =
                yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnUpdate(ISciList<int> yValues,
        int indexWhereUpdated,
        int updatedCount,
        bool acceptsUnsortedData)
    {
        OnUpdateInternal(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// A flag that is set must be rechecked over the whole list, since the updated points may have
    /// been the only ones carrying it; a clear flag only needs the updated range.
    /// </summary>
    private void OnUpdateInternal(ISciList<int> yValues, int indexWhereUpdated, int updatedCount)
    {
        IList<int> yList = yValues;

        // Both set: a single combined scan of all values is cheaper than two separate full scans.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags containsNaNAndBoundaryValues =
                ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = containsNaNAndBoundaryValues.ContainsNaN;
            DataContainsBoundaryValues = containsNaNAndBoundaryValues.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags updatedNaNAndBoundaryValues =
                ValueScanner.ScanFlags<int>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = updatedNaNAndBoundaryValues.ContainsNaN;
            DataContainsBoundaryValues = updatedNaNAndBoundaryValues.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<decimal> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        OnRemoveInternal(xValues, yValues);

        if (!acceptsUnsortedData && !ValuesAscending)
            throw new InvalidOperationException(StringResources.GetString(57078));
    }

    /// <summary>
    /// Removal can change any gap, so spacing and MinXSpacing are recomputed over the whole list
    /// rather than incrementally, and so is sortedness, since removing points can leave unsorted
    /// data sorted.
    /// </summary>
    private void OnRemoveInternal(ISciList<decimal> xValues, ISciList<int> yValues)
    {
        IList<decimal> xList = xValues;
        IList<int> yList = yValues;

        double minSpacing = 0d;
        var tolerance = _xNozeroEvenlySpacingValueInternal*SpacingTolerance;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, tolerance, out minSpacing);
        _xNozeroEvenlySpacingValueInternal = DataIsEvenlySpaced ? minSpacing : _xNozeroEvenlySpacingValueInternal;
        RecomputeSortedAscending(xValues);
        MinXSpacing = minSpacing;

        // Only flags that are set can become false after removal, so only those are rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags containsNaNAndBoundaryValues =
                ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = containsNaNAndBoundaryValues.ContainsNaN;
            DataContainsBoundaryValues = containsNaNAndBoundaryValues.ContainsBoundaryValues;
            return;
        }

        // Returning here skips the boundary check, which is only reached when DataContainsNaN is
        // false.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
    }

    /// <summary>
    /// Resets the spacing reference to 1.0 and MinXSpacing to its no-data value, matching the
    /// constructor.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _xNozeroEvenlySpacingValueInternal = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(decimal value)
    {
        return (double)value;
    }
}
