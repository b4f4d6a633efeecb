using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using SciChart.Core.Extensions;

internal sealed class ULongDecimalDistributionCalculator : BaseDataDistributionCalculator<ulong, decimal>
{
    /// <summary>
    /// This is the relative tolerance used for every evenly-spaced comparison.
    /// </summary>
    private const double SpacingToleranceFactor = 0.000125;

    private bool useUpdateScanOnInsert;
    private double currentSpacing = 1.0;

    public ULongDecimalDistributionCalculator(bool useUpdateScan)
    {
        XValuesSorted = true;
        XValuesEvenlySpaced = true;
        // Starting at double.MaxValue lets the first real gap always become the minimum.
        MinXSpacing = double.MaxValue;
        this.useUpdateScanOnInsert = useUpdateScan;
    }

    public bool XValuesSorted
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

    public bool XValuesEvenlySpaced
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
            return this.currentSpacing;
        }
    }

    public override void OnAppend(ISciList<ulong> xValues, ISciList<decimal> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateAppendStats(xValues, yValues, appendedCount);
        // Stats are updated before the check, so after the exception the flags already describe
        // the rejected data.
        if (acceptsUnsortedData == false && DataIsSortedAscending == false)
            throw new InvalidOperationException(StringResources.GetString(147684));
    }

    void UpdateAppendStats(ISciList<ulong> xValues, ISciList<decimal> yValues, int appendedCount)
    {
        double spacing = 0;

        int count = xValues.Count;
        int startIndex = count - appendedCount;

        if (XValuesSorted)
        {
            // Sortedness is only ever cleared here, never restored, so once false it stays false
            // until a remove or Clear. A single appended point only needs the boundary comparison.
            var isSorted = (appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount))
                && (count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1]);
            XValuesSorted = isSorted;
        }

        double newSpacing = 1.0;
        // The tolerance scales with the running spacing. For example, a spacing of 1.0 allows
        // 0.000125 and a spacing of 10 allows 0.00125, so large gaps are not judged by a fixed
        // absolute limit.
        double tolerance = this.currentSpacing * SpacingToleranceFactor;
        var evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out newSpacing);
        if (appendedCount > 1)
        {
            MinXSpacing = newSpacing < MinXSpacing ? newSpacing : MinXSpacing;
        }

        if (evenlySpaced == false)
            XValuesEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
            this.currentSpacing = newSpacing;

        // A block of two or more points added to existing data must keep the spacing already
        // tracked. An internally even block with a different step still makes the series uneven.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(this.currentSpacing - newSpacing) > tolerance)
            XValuesEvenlySpaced = false;

        if (startIndex > 0)
        {
            double previous = ToDouble(xValues[startIndex - 1]);
            spacing = ToDouble(xValues[startIndex]) - previous;
            // With only two points in total, their gap defines the spacing, so only a zero gap
            // (duplicate X) breaks even spacing.
            if (count > 2)
            {
                if (Math.Abs(spacing - this.currentSpacing) > tolerance)
                    XValuesEvenlySpaced = false;
            }
            else if (spacing == 0)
                XValuesEvenlySpaced = false;
            // The running spacing follows the boundary gap only while the series is still even.
            // Once uneven, the last good spacing is kept as the tolerance base.
            if (XValuesEvenlySpaced)
                this.currentSpacing = spacing;
            // Zero gaps from duplicate X values never count as the smallest spacing.
            MinXSpacing = spacing < MinXSpacing && spacing != 0 ? spacing : MinXSpacing;
        }

        // When the append filled an empty series, the block's own spacing becomes the running
        // spacing.
        if (startIndex == 0)
            this.currentSpacing = XValuesEvenlySpaced ? newSpacing : this.currentSpacing;

        UpdateInsertYStats(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<ulong> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateInsertStats(xValues, yValues, indexWhereInserted, insertedCount);
        if (acceptsUnsortedData == false && XValuesSorted == false)
            throw new InvalidOperationException(StringResources.GetString(149198));
    }

    void UpdateInsertStats(ISciList<ulong> xValues, ISciList<decimal> yValues, int startIndex, int insertedCount)
    {
        double spacingBefore = 0;
        double spacingAfter = 0;

        var lastIndex = startIndex + insertedCount - 1;

        if (XValuesSorted)
        {
            if (insertedCount == 1 || xValues.IsSortedAscending(startIndex, insertedCount))
            {
                // An inserted block must also fit both neighbours. It cannot be below the point
                // before it or above the point after it.
                if ((startIndex == 0 || xValues[startIndex] >= xValues[startIndex - 1])
                    && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]))
                    XValuesSorted = true;
                else
                    XValuesSorted = false;
            }
            else
                XValuesSorted = false;
        }

        double newSpacing = 1.0;
        double tolerance = this.currentSpacing * SpacingToleranceFactor;
        var evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(startIndex, insertedCount, tolerance, out newSpacing);
        if (insertedCount > 1)
        {
            MinXSpacing = newSpacing < MinXSpacing ? newSpacing : MinXSpacing;
        }

        if (evenlySpaced == false)
            XValuesEvenlySpaced = false;

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(this.currentSpacing - newSpacing) > tolerance)
            XValuesEvenlySpaced = false;

        if (startIndex > 0)
        {
            double previous = ToDouble(xValues[startIndex - 1]);
            spacingBefore = ToDouble(xValues[startIndex]) - previous;
            if (xValues.Count > 2)
            {
                if (Math.Abs(spacingBefore - this.currentSpacing) > tolerance)
                    XValuesEvenlySpaced = false;
            }
            else if (spacingBefore == 0)
                XValuesEvenlySpaced = false;
            if (XValuesEvenlySpaced)
                this.currentSpacing = spacingBefore;
            MinXSpacing = spacingBefore < MinXSpacing && spacingBefore != 0 ? spacingBefore : MinXSpacing;
        }

        if (lastIndex < xValues.Count - 1)
        {
            double last = ToDouble(xValues[lastIndex]);
            spacingAfter = ToDouble(xValues[lastIndex + 1]) - last;
            if (xValues.Count > 2)
            {
                if (Math.Abs(spacingAfter - this.currentSpacing) > tolerance)
                    XValuesEvenlySpaced = false;
            }
            else if (spacingAfter == 0)
                XValuesEvenlySpaced = false;
            if (XValuesEvenlySpaced)
                this.currentSpacing = spacingAfter;
            MinXSpacing = spacingAfter < MinXSpacing && spacingAfter != 0 ? spacingAfter : MinXSpacing;
        }

        // Only when the insert covers the whole list does the block spacing replace the running
        // spacing.
        if (startIndex == 0 && lastIndex >= xValues.Count - 1)
            this.currentSpacing = XValuesEvenlySpaced ? newSpacing : this.currentSpacing;

        UpdateInsertYStats(yValues, startIndex, insertedCount);
    }

    void UpdateInsertYStats(ISciList<decimal> yValues, int startIndex, int count)
    {
        // With this option, inserts go through the update logic, which can also clear flags by
        // rescanning the whole list.
        if (this.useUpdateScanOnInsert)
        {
            UpdateYStats(yValues, startIndex, count);
            return;
        }

        // With both flags clear, a single combined scan of the new range sets both.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set stays set, since new points cannot remove a NaN or boundary
        // value elsewhere. Only the clear flag needs scanning.
        if (DataContainsNaN == false)
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        if (DataContainsBoundaryValues == false)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYStats(yValues, indexWhereUpdated, updatedCount);
    }

    void UpdateYStats(ISciList<decimal> yValues, int startIndex, int count)
    {
        // Updated points may have overwritten the only NaN or boundary values, so set flags are
        // rechecked over the whole list.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked across all points, while a clear flag only needs the updated
        // range.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<ulong> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData)
    {
        UpdateRemoveStats(xValues, yValues);
        if (acceptsUnsortedData == false && XValuesSorted == false)
            throw new InvalidOperationException(StringResources.GetString(148656));
    }

    void UpdateRemoveStats(ISciList<ulong> xValues, ISciList<decimal> yValues)
    {
        double spacing;
        double tolerance = this.currentSpacing * SpacingToleranceFactor;
        // After a removal, spacing and the smallest gap are recomputed from all remaining X values
        // rather than adjusted.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
        this.currentSpacing = DataIsEvenlySpaced ? spacing : this.currentSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Removal cannot introduce NaN or boundary values, so only flags that are set are
        // rechecked. When both are clear, nothing is scanned.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    /// <summary>
    /// Clears the stats used by the calculator.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        currentSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    static double ToDouble(ulong value)
    {
        // The conversion is implicit. Values above 2^53 lose precision, so very large X values can
        // produce rounded gaps.
        return value;
    }
}
