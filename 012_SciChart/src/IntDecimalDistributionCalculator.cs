using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Incremental data-distribution flags for an int X / decimal Y series; each hook looks only at the
/// changed range plus its neighbours, except remove, which rescans everything.
/// </summary>
internal sealed class IntDecimalDistributionCalculator : BaseDataDistributionCalculator<int, decimal>
{
    /// <summary>
    /// Relative tolerance: with a spacing of 8, gaps within 8 * 0.000125 = 0.001 of it still count
    /// as even.
    /// </summary>
    private const double SpacingTolerance = 0.000125;

    /// <summary>
    /// When set, Y flags that are already raised are rechecked over the whole series on append and
    /// insert, so they can clear again.
    /// </summary>
    private bool rescanAllYValues;

    /// <summary>
    /// Last accepted X step; starts at 1 and is only replaced while the series is still evenly
    /// spaced.
    /// </summary>
    private double xSpacing = 1.0;

    public bool SortedAscending
    {
        get
        {
            return base.DataIsSortedAscending;
        }
        set
        {
            base.DataIsSortedAscending = value;
        }
    }

    public bool EvenlySpaced
    {
        get
        {
            return base.DataIsEvenlySpaced;
        }
        set
        {
            base.DataIsEvenlySpaced = value;
        }
    }

    internal double CurrentSpacing => xSpacing;

    public IntDecimalDistributionCalculator(bool rescanAllYValues)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // MaxValue means "no gap seen yet", so the first real gap always wins the minimum.
        MinXSpacing = double.MaxValue;
        this.rescanAllYValues = rescanAllYValues;
    }

    public override void OnAppend(ISciList<int> xValues, ISciList<decimal> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);
        // The flags are updated before the check, so they already reflect the appended data when
        // this throws.
        if (!acceptsUnsortedData && !base.DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(67174));
        }
    }

    private void UpdateOnAppend(ISciList<int> xValues, ISciList<decimal> yValues, int appendedCount)
    {
        int count = xValues.Count;
        int startIndex = count - appendedCount;
        if (SortedAscending)
        {
            // A single point is trivially sorted; the join with the previous point is checked
            // separately below.
            bool sortedInRange = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            bool sortedAtJoin = count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
            SortedAscending &= sortedInRange && sortedAtJoin;
        }
        double new_XSpacing = 1.0;
        double tolerance = xSpacing * SpacingTolerance;
        // A single appended point gives no internal spacing, so new_XSpacing keeps its default of
        // 1 and is not used for the minimum.
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out new_XSpacing);
        if (appendedCount > 1)
        {
            MinXSpacing = (new_XSpacing < MinXSpacing) ? new_XSpacing : MinXSpacing;
        }
        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            xSpacing = new_XSpacing;
        }

        // Only a block of two or more appended to existing data can disagree with the established
        // step.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(xSpacing - new_XSpacing) > tolerance)
        {
            EvenlySpaced = false;
        }
        if (startIndex > 0)
        {
            // The gap across the join between old and new data must also match the step.
            double previous = ToDouble(xValues[startIndex - 1]);
            double delta = ToDouble(xValues[startIndex]) - previous;
            // With two points there is no established step yet, so only a zero gap breaks even
            // spacing.
            if (xValues.Count <= 2)
            {
                if (delta == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(delta - xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }
            // Zero gaps are excluded from the minimum so duplicate X values cannot make it 0.
            xSpacing = (EvenlySpaced ? delta : xSpacing);
            MinXSpacing = ((delta < MinXSpacing && delta != 0.0) ? delta : MinXSpacing);
        }
        // The first batch sets the step, e.g. appending 10, 20, 30 to an empty series gives 10.
        if (startIndex == 0)
        {
            xSpacing = (EvenlySpaced ? new_XSpacing : xSpacing);
        }
        UpdateYFlags(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<int> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(66632));
        }
    }

    private void UpdateOnInsert(ISciList<int> xValues, ISciList<decimal> yValues, int insertIndex, int insertedCount)
    {
        // Index of the last inserted point.
        int lastIndex = insertIndex + insertedCount - 1;
        if (SortedAscending)
        {
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
            // Sorted only if the block is sorted and fits under its left neighbour and over its
            // right neighbour.
            SortedAscending = insertedSorted
                && (insertIndex == 0 || xValues[insertIndex] >= xValues[insertIndex - 1])
                && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }
        double new_XSpacing = 1.0;
        double tolerance = xSpacing * SpacingTolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out new_XSpacing);
        if (insertedCount > 1)
        {
            MinXSpacing = ((new_XSpacing < MinXSpacing) ? new_XSpacing : MinXSpacing);
        }
        if (!evenlySpaced)
        {
            EvenlySpaced = false;
        }
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(xSpacing - new_XSpacing) > tolerance)
        {
            EvenlySpaced = false;
        }
        if (insertIndex > 0)
        {
            double previous = ToDouble(xValues[insertIndex - 1]);
            double deltaBefore = ToDouble(xValues[insertIndex]) - previous;
            if (xValues.Count <= 2)
            {
                if (deltaBefore == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaBefore - xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }
            xSpacing = (EvenlySpaced ? deltaBefore : xSpacing);
            MinXSpacing = ((deltaBefore < MinXSpacing && deltaBefore != 0.0) ? deltaBefore : MinXSpacing);
        }
        // Unlike append, an insert also has a join on its right side to check.
        if (lastIndex < xValues.Count - 1)
        {
            double last = ToDouble(xValues[lastIndex]);
            double deltaAfter = ToDouble(xValues[lastIndex + 1]) - last;
            if (xValues.Count <= 2)
            {
                if (deltaAfter == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaAfter - xSpacing) > tolerance)
            {
                EvenlySpaced = false;
            }
            xSpacing = (EvenlySpaced ? deltaAfter : xSpacing);
            MinXSpacing = ((deltaAfter < MinXSpacing && deltaAfter != 0.0) ? deltaAfter : MinXSpacing);
        }
        // Only when the inserted block is the whole series does its own step become the reference.
        if (insertIndex == 0 && lastIndex >= xValues.Count - 1)
        {
            xSpacing = (EvenlySpaced ? new_XSpacing : xSpacing);
        }
        UpdateYFlags(yValues, insertIndex, insertedCount);
    }

    private void UpdateYFlags(ISciList<decimal> yValues, int startIndex, int count)
    {
        if (rescanAllYValues)
        {
            RescanYFlags(yValues, startIndex, count);
            return;
        }
        // With neither flag raised one combined scan of the new range sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, startIndex, count);
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            DataContainsNaN = flags.ContainsNaN;
            return;
        }
        // A flag already raised is left as it is, since added values cannot remove existing ones.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    /// <summary>
    /// X is not touched by an update, so only Y flags are recomputed.
    /// </summary>
    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RescanYFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void RescanYFlags(ISciList<decimal> yValues, int startIndex, int count)
    {
        // With both flags raised the changed values may have removed the last offending item, so
        // the full series is scanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags rangeFlags = ValueScanner.ScanFlags(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }
        // A raised flag needs a full rescan to be cleared; a lowered one needs only the changed
        // range to be raised.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }
        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnRemove(ISciList<int> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);
        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(68146));
        }
    }

    private void UpdateOnRemove(ISciList<int> xValues, ISciList<decimal> yValues)
    {
        double new_XSpacing = 0.0;
        double tolerance = xSpacing * SpacingTolerance;
        // Removal can only make X more regular, so spacing is recomputed from scratch rather than
        // updated.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out new_XSpacing);
        xSpacing = DataIsEvenlySpaced ? new_XSpacing : xSpacing;
        RecomputeSortedAscending(xValues);
        // The whole-series step replaces the minimum, since removed points may have held the old
        // minimum.
        MinXSpacing = new_XSpacing;
        // Flags that are clear stay clear after removal; only raised ones are rechecked over the
        // whole series.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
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

    public override void Clear()
    {
        base.Clear();
        // Restores the same starting state as the constructor, apart from the Y-rescan setting,
        // which is kept.
        xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(int value)
    {
        return value;
    }
}
