using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks sort order, even spacing, minimum gap and Y NaN/boundary flags incrementally, so each
/// append, insert or update scans only the touched range rather than the whole series.
/// </summary>
internal sealed class DecimalLongDistributionCalculator : BaseDataDistributionCalculator<decimal, long>
{
    private const double SpacingTolerance = 0.000125;
    private bool useUpdateChecks;
    private double currentXSpacing = 1.0;

    public DecimalLongDistributionCalculator(bool useUpdateChecks)
    {
        IsDataSortedAscending = true;
        IsDataEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        this.useUpdateChecks = useUpdateChecks;
    }

    public bool IsDataSortedAscending
    {
        get
        {
            return DataIsSortedAscending;
        }

        set
        {
            DataIsSortedAscending = value;
        }
    }

    public bool IsDataEvenlySpaced
    {
        get
        {
            return DataIsEvenlySpaced;
        }

        set
        {
            DataIsEvenlySpaced = value;
        }
    }

    internal double CurrentXSpacing
    {
        get
        {
            return currentXSpacing;
        }
    }

    /// <summary>
    /// Updates the tracked facts first, then throws if the series became unsorted and unsorted data
    /// is not accepted; the state has already changed when it throws.
    /// </summary>
    public override void OnAppend(ISciList<decimal> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        ProcessAppend(xValues, yValues, appendedCount);

        bool
            isValid;
        if (acceptsUnsortedData)
        {
            isValid = true;
        }
        else
        {
            isValid = this.DataIsSortedAscending
                ? true
                : false;
        }

        if (!isValid)
        {
            throw new InvalidOperationException(StringResources.GetString(42654));
        }
    }

    private void ProcessAppend(ISciList<decimal> xValues, ISciList<long> yValues, int count)
    {
        IList<decimal> xList = xValues;
        double spacing = default;
        int total = xList.Count;
        int start = total - count;

        if (IsDataSortedAscending)
        {
            // A single new point is trivially sorted on its own; only its join to the previous
            // point matters.
            bool sortedRange = count == 1 || xValues.IsSortedAscending(start, count);
            // The new block must not start below the last existing point, otherwise the series
            // stops being ascending even if the block itself is sorted.
            bool joinsSorted = total <= 1 || start <= 0 || xList[start] >= xList[start - 1];
            IsDataSortedAscending = sortedRange && joinsSorted;
        }

        double rangeSpacing = 1;
        // The tolerance scales with the current spacing: at a spacing of 2.0 two gaps count as
        // equal when they differ by at most 0.00025.
        double tolerance = currentXSpacing * SpacingTolerance;
        bool evenlySpaced = count == 1 || xValues.IsEvenlySpaced(start, count, tolerance, out rangeSpacing);
        if (count > 1)
        {
            MinXSpacing = rangeSpacing < MinXSpacing ? rangeSpacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            IsDataEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (start == 1 && count >= 2 && evenlySpaced)
        {
            currentXSpacing = rangeSpacing;
        }

        // A sorted-spaced block can still break even spacing if its internal step differs from the
        // step the series already had.
        if (total > count && count >= 2 && Math.Abs(currentXSpacing - rangeSpacing) > tolerance)
        {
            IsDataEvenlySpaced = false;
        }

        if (start > 0)
        {
            double previous = ToDouble(xList[start - 1]);
            spacing = ToDouble(xList[start]) - previous;
            // With only two points there is no earlier spacing to compare, so only a zero gap (a
            // duplicate X) breaks even spacing.
            if (xList.Count <= 2)
            {
                if (spacing == 0)
                {
                    IsDataEvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacing - currentXSpacing) > tolerance)
            {
                IsDataEvenlySpaced = false;
            }

            // The spacing is carried forward only while the series is still even; once broken, the
            // last good spacing is kept.
            currentXSpacing = IsDataEvenlySpaced ? spacing : currentXSpacing;
            // Zero gaps from duplicate X values are excluded so MinXSpacing stays a usable
            // positive step.
            MinXSpacing = spacing < MinXSpacing && spacing != 0.0 ? spacing : MinXSpacing;
        }

        // When the append filled an empty series, the block's own step becomes the reference
        // spacing.
        if (start == 0)
        {
            currentXSpacing = IsDataEvenlySpaced ? rangeSpacing : currentXSpacing;
        }

        CheckYValues(yValues, start, count);
    }

    public override void OnInsert(ISciList<decimal> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        ProcessInsert(xValues, yValues, indexWhereInserted, insertedCount);

        bool
            isValid;
        if (acceptsUnsortedData)
        {
            isValid = true;
        }
        else
        {
            isValid = IsDataSortedAscending
                ? true
                : false;
        }

        if (!isValid)
        {
            throw new InvalidOperationException(StringResources.GetString(42112));
        }
    }

    private void ProcessInsert(ISciList<decimal> xValues, ISciList<long> yValues, int index, int count)
    {
        IList<decimal> xList = xValues;
        double leftSpacing = default, rightSpacing = default;
        int lastIndex = index + count - 1;

        if (IsDataSortedAscending)
        {
            // An inserted block must be sorted internally and fit between its left and right
            // neighbours.
            IsDataSortedAscending = (count == 1 || xValues.IsSortedAscending(index, count))
                  && (index == 0 || xList[index] >= xList[index - 1])
                  && (lastIndex < xList.Count - 1 ? xList[lastIndex] <= xList[lastIndex + 1] : true);
        }

        double rangeSpacing = 1;
        double tolerance = currentXSpacing * SpacingTolerance;
        bool evenlySpaced = count == 1 || xValues.IsEvenlySpaced(index, count, tolerance, out rangeSpacing);
        if (count > 1)
        {
            MinXSpacing = rangeSpacing < MinXSpacing ? rangeSpacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            IsDataEvenlySpaced = false;
        }

        if (xList.Count > count && count >= 2 && Math.Abs(currentXSpacing - rangeSpacing) > tolerance)
        {
            IsDataEvenlySpaced = false;
        }

        if (index > 0)
        {
            double previous = ToDouble(xList[index - 1]);
            leftSpacing = ToDouble(xList[index]) - previous;
            if (xList.Count <= 2)
            {
                if (leftSpacing == 0)
                {
                    IsDataEvenlySpaced = false;
                }
            }
            else if (Math.Abs(leftSpacing - currentXSpacing) > tolerance)
            {
                IsDataEvenlySpaced = false;
            }

            currentXSpacing = IsDataEvenlySpaced ? leftSpacing : currentXSpacing;
            MinXSpacing = leftSpacing < MinXSpacing && leftSpacing != 0.0 ? leftSpacing : MinXSpacing;
        }

        // The gap to the right neighbour is checked as well, since insertion creates two new
        // joins.
        if (lastIndex < xList.Count - 1)
        {
            double last = ToDouble(xList[lastIndex]);
            rightSpacing = ToDouble(xList[lastIndex + 1]) - last;
            if (xList.Count <= 2)
            {
                if (rightSpacing == 0)
                {
                    IsDataEvenlySpaced = false;
                }
            }
            else if (Math.Abs(rightSpacing - currentXSpacing) > tolerance)
            {
                IsDataEvenlySpaced = false;
            }

            currentXSpacing = IsDataEvenlySpaced ? rightSpacing : currentXSpacing;
            MinXSpacing = rightSpacing < MinXSpacing && rightSpacing != 0.0 ? rightSpacing : MinXSpacing;
        }

        // Only when the inserted block is the whole series does its internal step become the
        // reference spacing.
        if (index == 0 && lastIndex >= xList.Count - 1)
        {
            currentXSpacing = IsDataEvenlySpaced ? rangeSpacing : currentXSpacing;
        }

        CheckYValues(yValues, index, count);
    }

    /// <summary>
    /// Flags only ever switch on here while appending or inserting, since the untouched points are
    /// unchanged; a set flag skips its scan.
    /// </summary>
    private void CheckYValues(ISciList<long> yValues, int start, int count)
    {
        if (useUpdateChecks)
        {
            UpdateYFlags(yValues, start, count);
            return;
        }

        // With neither flag set, a single combined pass finds both flags at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, start, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(start, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(start, count);
        }
    }

    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYFlags(ISciList<long> yValues, int start, int count)
    {
        IList<long> yList = yValues;

        // An update may have overwritten the only NaN or boundary value, so a set flag needs a
        // full rescan to be cleared.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // With neither flag set, the old values held none, so only the updated range can introduce
        // one.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, start, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked over the whole series, a clear one over just the updated range.
        DataContainsNaN = DataContainsNaN ? yValues.ContainsNaN(0, yList.Count) : yValues.ContainsNaN(start, count);
        DataContainsBoundaryValues = DataContainsBoundaryValues ? yValues.ContainsBoundaryValues(0, yList.Count) : yValues.ContainsBoundaryValues(start, count);
    }

    public override void OnRemove(ISciList<decimal> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        ProcessRemove(xValues, yValues);

        bool isValid;
        if (acceptsUnsortedData)
        {
            isValid = true;
        }
        else
        {
            isValid = IsDataSortedAscending
                ? true
                : false;
        }

        if (!isValid)
        {
            throw new InvalidOperationException(StringResources.GetString(42346));
        }
    }

    private void ProcessRemove(ISciList<decimal> xValues, ISciList<long> yValues)
    {
        IList<decimal> xList = xValues;
        IList<long> yList = yValues;
        double spacing;
        double tolerance = currentXSpacing * SpacingTolerance;
        // After removal the neighbouring points change, so even spacing and MinXSpacing are
        // recomputed across the whole series, and so is sort order.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, tolerance, out spacing);
        currentXSpacing = DataIsEvenlySpaced ? spacing : currentXSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;

        // Removal can only clear flags, so only those already set need a full rescan.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, 0, yList.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Returns here, so a set NaN flag alone leaves the boundary flag untouched.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yList.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yList.Count);
        }
    }

    /// <summary>
    /// Restores the constructor's starting spacing of 1.0 and a MinXSpacing of double.MaxValue, so
    /// the next data can lower it.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        currentXSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(decimal value)
    {
        return (double)value;
    }
}
