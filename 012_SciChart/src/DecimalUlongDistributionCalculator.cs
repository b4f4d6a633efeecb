/*
 * Tracks facts about a series with decimal X values and ulong Y values as points are appended,
 * inserted, updated or removed: whether X ascends, whether X is evenly spaced, the smallest X gap,
 * and whether Y holds NaN or boundary values. Append and insert check only the new block and the
 * gaps at its edges, and merge the result into the stored state. Remove rescans the whole X
 * series. The Y flags are refreshed through CalculateContainsNaNAndBoundaryValues or
 * OnUpdateInternal, which rescan the full series only where a flag is already set. The spacing
 * state persists between calls until Clear resets it.
 */
using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class DecimalUlongDistributionCalculator : BaseDataDistributionCalculator<decimal, ulong>
{
    /// <summary>
    /// Relative tolerance: the allowed gap error is xSpacing times this. With xSpacing 10 it is
    /// 0.00125, so gaps of 10 and 10.001 still count as even.
    /// </summary>
    private const double EvenlySpaceTolerance = 1.25E-004;
    /// <summary>
    /// Last accepted common X gap. It starts at 1.0, which also sets the tolerance scale before any
    /// real spacing is known.
    /// </summary>
    private double xSpacing = 1.0d;
    /// <summary>
    /// Chooses the Y-flag path for append and insert. When true, they use OnUpdateInternal; when
    /// false, they use a cheaper check that does not rescan the full series.
    /// </summary>
    private bool CheckDataContainsNaN;

    /// <summary>
    /// Starts as sorted and evenly spaced with no minimum gap yet, so the first real gap always
    /// replaces double.MaxValue.
    /// </summary>
    public DecimalUlongDistributionCalculator(bool checkDataContainsNaN)
    {
        IsXSortedAscending = true;
        IsXEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        CheckDataContainsNaN = checkDataContainsNaN;
    }

    public bool IsXSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool IsXEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return xSpacing; }
    }

    /// <summary>
    /// The state is merged before the sort check. When unsorted data is refused, the calculator
    /// already records the series as unsorted when the exception is thrown.
    /// </summary>
    public override void OnAppend(ISciList<decimal> xValues, ISciList<ulong> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppendInternal(xValues, yValues, appendedCount);

        if (acceptsUnsortedData == false)
        {
            if (DataIsSortedAscending == false)
                throw new InvalidOperationException(StringResources.GetString(43868));
        }
    }

    private void OnAppendInternal(ISciList<decimal> xValues, ISciList<ulong> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var index = count - appendedCount;

        // Once the series is unsorted it stays unsorted until a remove or Clear, so the check is
        // skipped.
        if (IsXSortedAscending)
        {
            // A single point is trivially ordered within itself. Only its link to the previous
            // point, checked next, can break the order.
            var isAscending = appendedCount == 1 || xValues.IsSortedAscending(index, appendedCount);
            var valueAscendsFromPrevious = count <= 1 || index <= 0 || xValues[index] >= xValues[index - 1];
            IsXSortedAscending = isAscending && valueAscendsFromPrevious;
        }

        // Tricky - if only one point is appended, then spacing stays 1.0
        double spacing = 1.0;
        // The tolerance scales with the spacing known before this append, so a series with gaps of
        // 1000 allows an error of 0.125.
        var tolerance = xSpacing * EvenlySpaceTolerance;
        // For one appended point no block spacing exists, so spacing keeps 1.0. The later
        // block-spacing checks are all guarded by appendedCount > 1 or >= 2.
        var evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(index, appendedCount, tolerance, out spacing);

        if (appendedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (evenlySpaced == false)
        {
            IsXEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (index == 1 && appendedCount >= 2 && evenlySpaced)
        {
            // Without this, the next check would compare the block's spacing with the default 1.0.
            // For example, with [5] then [7, 9] appended, every gap is 2, so that comparison would
            // wrongly clear IsXEvenlySpaced.
            xSpacing = spacing;
        }

        // Even when dataPoints.IsEvenlySpaced == true, two adjacent datasets could be evenly spaced
        // themselves but have different deltas between datasets. dataPoints.IsEvenlySpaced will return
        // two values, here, the previous spacing compared to the new. Test < tolerance then
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(xSpacing - spacing) > tolerance)
        {
            IsXEvenlySpaced = false;
        }

        if (index > 0)
        {
            // Converted to double because spacing is tracked as double. Decimal digits beyond
            // double precision are rounded away here. Example: with [0, 10, 20] and xSpacing 10,
            // appending 30 gives a gap of 10, within 0.00125, so the series stays even.
            var previousValue = ToDouble(xValues[index - 1]);
            var xSpacingPrevious = ToDouble(xValues[index]) - previousValue;

            if (count <= 2) //if the series has 2 datapoints, then we can't assume the spacing between them is accurate
            {
                if (xSpacingPrevious == 0.0) // for the case when both values are the same
                {
                    IsXEvenlySpaced = false;
                }
            }
            else if (Math.Abs(xSpacingPrevious - this.xSpacing) > tolerance)
            {
                IsXEvenlySpaced = false;
            }

            // Only update this.xSpacing if the series is still considered evenly spaced
            this.xSpacing = IsXEvenlySpaced ? xSpacingPrevious : this.xSpacing;
            // A zero gap from a repeated X is skipped, so MinXSpacing stays positive for distinct
            // values.
            MinXSpacing = xSpacingPrevious < MinXSpacing && xSpacingPrevious != 0.0 ? xSpacingPrevious : MinXSpacing; // ignore duplicates
        }

        if (index == 0)
        {
            // Appending to an empty series makes the new block the whole series, so its own
            // spacing becomes the reference.
            this.xSpacing = IsXEvenlySpaced ? spacing : this.xSpacing;
        }

        CalculateContainsNaNAndBoundaryValues(yValues, index, appendedCount);
    }

    private void CalculateContainsNaNAndBoundaryValues(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (this.CheckDataContainsNaN)
        {
            // Delegates to the update logic. That path rescans the whole Y series for any flag
            // already set, so it can clear a flag as well as set one.
            OnUpdateInternal(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // With no flag set, one scan of just the new range finds both at once. The appended values
        // are the only ones not yet checked.
        if (this.DataContainsNaN == false && this.DataContainsBoundaryValues == false)
        {
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true here without a scan. Appending cannot remove the
        // value that set it.
        if (!this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }
        if (!this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnInsert(ISciList<decimal> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsertInternal(xValues, yValues, indexWhereInserted, insertedCount);

        if (acceptsUnsortedData == false)
        {
            if (IsXSortedAscending == false)
                throw new InvalidOperationException(StringResources.GetString(43334));
        }
    }

    private void OnInsertInternal(ISciList<decimal> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount)
    {
        // Now we've inserted the data, merge points into MinXSpacing, xSpacing, IsXSortedAscending, IsXEvenlySpaced
        var lastInsertxIndex = indexWhereInserted + insertedCount - 1;

        if (IsXSortedAscending)
        {
            var isAscending = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            var valueAscendsFromPrevious = (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]);
            // An insert has two neighbours, so the block must also not exceed the point that
            // follows it.
            var valueAscendsFromNext = (lastInsertxIndex >= xValues.Count - 1 || xValues[lastInsertxIndex] <= xValues[lastInsertxIndex + 1]);
            IsXSortedAscending = isAscending && valueAscendsFromPrevious && valueAscendsFromNext;
        }

        // Tricky - if only one point is inserted, then spacing stays 1.0
        double spacing = 1.0;
        var tolerance = xSpacing * EvenlySpaceTolerance;
        var evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacing);

        if (insertedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (evenlySpaced == false)
        {
            IsXEvenlySpaced = false;
        }

        // Even when dataPoints.IsEvenlySpaced == true, two adjacent datasets could be evenly spaced
        // themselves but have different deltas between datasets. dataPoints.IsEvenlySpaced will return
        // two values, here, the previous spacing compared to the new. Test < tolerance then
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(xSpacing - spacing) > tolerance)
        {
            IsXEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            var previousValue = ToDouble(xValues[indexWhereInserted - 1]);
            var xSpacingPrevious = ToDouble(xValues[indexWhereInserted]) - previousValue;

            if (xValues.Count <= 2)
            {
                if (xSpacingPrevious == 0.0) // for the case when both values are the same
                {
                    IsXEvenlySpaced = false;
                }
            }
            else if (Math.Abs(xSpacingPrevious - this.xSpacing) > tolerance)
            {
                IsXEvenlySpaced = false;
            }

            // Only update this.xSpacing if the series is still considered evenly spaced
            this.xSpacing = IsXEvenlySpaced ? xSpacingPrevious : this.xSpacing;
            MinXSpacing = xSpacingPrevious < MinXSpacing && xSpacingPrevious != 0.0 ? xSpacingPrevious : MinXSpacing; // ignore duplicates
        }

        // True only if points follow the block. The gap from the block's end to the next point
        // must then match xSpacing too.
        if (lastInsertxIndex < xValues.Count - 1)
        {
            var previousValue = ToDouble(xValues[lastInsertxIndex]);
            var xSpacingNext = ToDouble(xValues[lastInsertxIndex + 1]) - previousValue;
            if (xValues.Count <= 2)
            {
                if (xSpacingNext == 0.0) // for the case when both values are the same
                {
                    IsXEvenlySpaced = false;
                }
            }
            else if (Math.Abs(xSpacingNext - this.xSpacing) > tolerance)
            {
                IsXEvenlySpaced = false;
            }

            // Only update this.xSpacing if the series is still considered evenly spaced
            this.xSpacing = IsXEvenlySpaced ? xSpacingNext : this.xSpacing;
            MinXSpacing = xSpacingNext < MinXSpacing && xSpacingNext != 0.0 ? xSpacingNext : MinXSpacing; // ignore duplicates
        }

        // The inserted block is the whole series, so its spacing becomes the reference, as with a
        // first append.
        if (indexWhereInserted == 0 && lastInsertxIndex >= xValues.Count - 1)
        {
            this.xSpacing = IsXEvenlySpaced ? spacing : this.xSpacing;
        }

        CalculateContainsNaNAndBoundaryValues(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Updates change only Y values, so X order and spacing are left as they were.
    /// </summary>
    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        OnUpdateInternal(yValues, indexWhereUpdated, updatedCount);
    }

    private void OnUpdateInternal(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        // An update may overwrite the value that set a flag. Only a full rescan can clear a flag
        // that is already true.
        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var flagsFullRange = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = flagsFullRange.ContainsNaN;
            this.DataContainsBoundaryValues = flagsFullRange.ContainsBoundaryValues;
            return;
        }

        if (this.DataContainsNaN == false && this.DataContainsBoundaryValues == false)
        {
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Mixed case: a set flag is rechecked over the full series, while a clear flag needs only
        // the updated range.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            this.DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnRemove(ISciList<decimal> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        OnRemoveInternal(xValues, yValues);

        if (acceptsUnsortedData == false)
        {
            if (IsXSortedAscending == false)
                throw new InvalidOperationException(StringResources.GetString(44840));
        }
    }

    private void OnRemoveInternal(ISciList<decimal> xValues, ISciList<ulong> yValues)
    {
        // Removal can restore order or even spacing, so X is rechecked over the whole series
        // instead of merged incrementally.
        var tolerance = xSpacing * EvenlySpaceTolerance;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out double spacing);
        xSpacing = DataIsEvenlySpaced ? spacing : xSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing becomes the spacing reported for the whole series, replacing the old
        // minimum, which may belong to removed points.
        MinXSpacing = spacing;

        if (this.DataContainsNaN && this.DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            this.DataContainsNaN = flags.ContainsNaN;
            this.DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only flags already true are rechecked. Removing points cannot make a false flag true.
        if (this.DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (this.DataContainsBoundaryValues)
        {
            this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();

        // Restores the same spacing defaults the constructor and field initializer set.
        this.xSpacing = 1.0;

        this.MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(decimal value)
    {
        return (double)value;
    }
}
