using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class DateTimeUShortDistributionCalculator : BaseDataDistributionCalculator<DateTime, ushort>
{
    // Used for double-imprecision issues
    private const double xSpacingErrorFactor = 0.000125;

    private bool isEvenlySpacedMandatory;

    private double deltaX = 1.0d;

    public DateTimeUShortDistributionCalculator(bool isEvenlySpacedMandatory)
    {
        // initial assumption
        IsSortedAscending = true;
        IsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        this.isEvenlySpacedMandatory = isEvenlySpacedMandatory;
    }

    public bool IsSortedAscending { get { return DataIsSortedAscending; } set { DataIsSortedAscending = value; } }
    public bool IsEvenlySpaced { get { return DataIsEvenlySpaced; } set { DataIsEvenlySpaced = value; } }

    internal double XSpacing { get { return deltaX; } }

    public override void OnAppend(ISciList<DateTime> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateDataDistributionStatistics(xValues, yValues, appendedCount);

        // Statistics are updated before the check, so the sorted flag stays false even when this
        // throws.
        if (!acceptsUnsortedData && !IsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(257702));
    }

    private void UpdateDataDistributionStatistics(ISciList<DateTime> xValues, ISciList<ushort> yValues, int changedCount)
    {
        // The logic here is to update sortedness etc.
        //
        // If we have not determined that the data is NOT sorted, then update IsSortedAscending
        // to take into account the new points
        int count = xValues.Count;
        int oldCount = count - changedCount;

        int i = oldCount;

        if (DataIsSortedAscending)
        {
            // Once unsorted, the flag is not re-tested here, because appending cannot restore
            // order.
            bool isSortedSoFar = changedCount == 1 || xValues.IsSortedAscending(i, changedCount);
            // The first new point must not be earlier than the last old one; equal times still
            // count as sorted.
            bool sameOrIncreasing = (count <= 1 || i <= 0 || xValues[i] >= xValues[i - 1]);
            DataIsSortedAscending = isSortedSoFar && sameOrIncreasing;
        }

        // Used for double-imprecision issues
        double ticks = 1d;
        // Tolerance scales with the current step, so it is 0.0125% of deltaX. Before any step is
        // known deltaX is 1, giving a tolerance of 0.000125 ticks.
        double xTolerance = deltaX*xSpacingErrorFactor;
        // A single new point has no internal step, so it counts as evenly spaced and ticks stays
        // at 1; only the joining step tested below can clear the flag then.
        bool evenlySpaced = changedCount == 1 || xValues.IsEvenlySpaced(i, changedCount, xTolerance, out ticks);

        if (changedCount > 1)
        {
            MinXSpacing = ticks < MinXSpacing ? ticks : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            // If any of the new data is not evenly spaced, then mark it 
            IsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (i == 1 && changedCount >= 2 && evenlySpaced)
        {
            deltaX = ticks;
        }

        // When both old and new points exist and the new block holds two or more points, its own
        // step must match the running step within tolerance. Example: deltaX 10000 ticks gives
        // tolerance 1.25 ticks, so a block step of 10002 breaks even spacing.
        if (count > changedCount && changedCount >= 2 && Math.Abs(deltaX-ticks) > xTolerance)
        {
            IsEvenlySpaced = false;
        }

        if (i > 0)
        {
            // Test/adjust the previous step
            double oldStep = GetTicksDouble(xValues[i - 1]);
            double step = GetTicksDouble(xValues[i]) - oldStep;

            // With only two points this joining step is the first step, so there is nothing to
            // compare it with; only a zero step (duplicate time) breaks even spacing.
            if (count <= 2) // This is the first step
            {
                if (step == 0)
                {
                    IsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(step - deltaX) > xTolerance)
            {
                // An uneven step was encountered
                IsEvenlySpaced = false;
            }

            // Update the delta
            if (IsEvenlySpaced)
            {
                // The running step is overwritten only while spacing still holds, so once uneven
                // it keeps the last even value as the base for later tolerances.
                deltaX = step;
            }

            // Zero steps from duplicate times are kept out of the minimum so that MinXSpacing
            // never becomes zero.
            MinXSpacing = step < MinXSpacing && step != 0 ? step : MinXSpacing;
        }

        // Is this the first data in the series?
        if (i == 0)
        {
            if (IsEvenlySpaced)
            {
                // Appending onto an empty series takes the block's own step as deltaX; for a
                // single point that step is the default 1.
                deltaX = ticks;
            }
        }

        UpdateDataContainsBands(yValues, i, changedCount);
    }

    private void UpdateDataContainsBands(ISciList<ushort> yValues, int indexWhereInserted, int insertedCount)
    {
        // When even spacing is mandatory, the update-style scan is used because it also rescans
        // whole series for set flags.
        if (isEvenlySpacedMandatory)
        {
            UpdateDataContainsBandsOnUpdate(yValues, indexWhereInserted, insertedCount);
            return;
        }

        // Both flags are already set and appending cannot clear either, so no scan is needed.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // no need to calculate anything extra
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            // One pass yields both flags together, which is cheaper than two separate scans.
            var results = ValueScanner.ScanFlags(yValues.ItemsArray, indexWhereInserted, insertedCount);
            DataContainsBoundaryValues = results.ContainsBoundaryValues;
            DataContainsNaN = results.ContainsNaN;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);

        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
        }
    }

    public override void OnInsert(ISciList<DateTime> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateDataDistributionStatisticsOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !IsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(257160));
    }

    private void UpdateDataDistributionStatisticsOnInsert(ISciList<DateTime> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount)
    {
        // The new values might be inserted at an existing index, so a value either side will change its evenly space-ness etc.
        int count = xValues.Count;
        int endOfInsert = indexWhereInserted + insertedCount - 1;

        // Determine sorted ascending. Note the second half of the expression e.g. xValues[endOfInsert] <= xValues[endOfInsert + 1]
        // Checks that the data on the other side of the insert region is also sorted. This protects against the case
        // where a single data point is inserted between to already-sorted ranges
        if (DataIsSortedAscending)
        {
            bool isSortedSoFar = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // Both edges are checked because a block inserted mid-series can break order against
            // either neighbour even when it is sorted inside.
            bool sameOrIncreasing = (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                                    && (endOfInsert >= xValues.Count - 1 || xValues[endOfInsert] <= xValues[endOfInsert + 1]);
            DataIsSortedAscending = isSortedSoFar && sameOrIncreasing;
        }

        // Used for double-imprecision issues
        double ticks = 1d;
        double xTolerance = deltaX*xSpacingErrorFactor;
        bool evenlySpaced = insertedCount == 1 ||xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, xTolerance, out ticks);

        if (insertedCount > 1)
        {
            MinXSpacing = ticks < MinXSpacing ? ticks : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            // If any of the new data is not evenly spaced, then mark it 
            IsEvenlySpaced = false;
        }

        if (count > insertedCount && insertedCount >= 2 && Math.Abs(deltaX - ticks) > xTolerance)
        {
            IsEvenlySpaced = false;
        }

        // Check the step at the start of the inserted data
        if (indexWhereInserted > 0)
        {
            // Previous index
            double oldStep = GetTicksDouble(xValues[indexWhereInserted - 1]);
            double step = GetTicksDouble(xValues[indexWhereInserted]) - oldStep;

            if (count <= 2) // This is the first step
            {
                if (step == 0)
                {
                    IsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(step - deltaX) > xTolerance)
            {
                // An uneven step was encountered
                IsEvenlySpaced = false;
            }

            // Update the delta
            if (IsEvenlySpaced)
            {
                deltaX = step;
            }

            MinXSpacing = step < MinXSpacing && step != 0 ? step : MinXSpacing;
        }

        // Do the same with the end of the inserted data
        if (endOfInsert < xValues.Count - 1)
        {
            // Next index
            double oldStep = GetTicksDouble(xValues[endOfInsert]);
            double step = GetTicksDouble(xValues[endOfInsert + 1]) - oldStep;

            if (count <= 2)
            {
                if (step == 0)
                {
                    IsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(step -deltaX) > xTolerance)
            {
                // An uneven step was encountered
                IsEvenlySpaced = false;
            }

            // Update the delta
            if (IsEvenlySpaced)
            {
                deltaX = step;
            }

            MinXSpacing = step < MinXSpacing && step != 0 ? step : MinXSpacing;
        }

        // Does the inserted data cover the whole series?
        if (indexWhereInserted == 0 && endOfInsert >= xValues.Count - 1)
        {
            if (IsEvenlySpaced)
            {
                deltaX = ticks;
            }
        }

        UpdateDataContainsBands(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Only y-values change, so sorting and spacing stay as they were and only the marker flags are
    /// refreshed.
    /// </summary>
    public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // No need to test for sortedness or evenly spacedness here, which is computationally expensive
        // since only y-values can change here

        UpdateDataContainsBandsOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// A flag that is already set cannot be cleared by scanning only the changed range, so set
    /// flags trigger a whole-series rescan, while clear flags need only the changed range.
    /// </summary>
    private void UpdateDataContainsBandsOnUpdate(ISciList<ushort> yValues, int index, int updatedCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var results = ValueScanner.ScanFlags(yValues.ItemsArray, 0, yValues.Count);
            DataContainsBoundaryValues = results.ContainsBoundaryValues;
            DataContainsNaN = results.ContainsNaN;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var results = ValueScanner.ScanFlags(yValues.ItemsArray, index, updatedCount);
            DataContainsBoundaryValues = results.ContainsBoundaryValues;
            DataContainsNaN = results.ContainsNaN;
            return;
        }

        if (DataContainsNaN == false) // previously stored value was false, but new value can be true
            DataContainsNaN = yValues.ContainsNaN(index, updatedCount);
        else // previously stored value was true, the whole series must be checked again
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);

        if (DataContainsBoundaryValues == false) // previously contained value was false, but new value can be true
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, updatedCount);
        else // previously contained value was true, the whole series must be checked again
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    public override void OnRemove(ISciList<DateTime> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
    {
        UpdateCalculatorAfterRemoveOrClear(xValues, yValues);

        if (!acceptsUnsortedData && !IsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(257394));
    }

    private void UpdateCalculatorAfterRemoveOrClear(ISciList<DateTime> xValues, ISciList<ushort> yValues)
    {
        double ticks;

        // Use imprecision tolerance of 0.0125%
        double xTolerance = deltaX*xSpacingErrorFactor;

        // After removal, spacing can only be judged across the whole remaining series, so it is
        // recomputed from index 0 instead of updated.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, xTolerance, out ticks);
        deltaX = DataIsEvenlySpaced ? ticks : deltaX;
        RecomputeSortedAscending(xValues);

        // MinXSpacing is replaced, not reduced, because the removed points may have held the old
        // minimum.
        MinXSpacing = ticks;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var results = ValueScanner.ScanFlags(yValues.ItemsArray, 0, yValues.Count);
            DataContainsBoundaryValues = results.ContainsBoundaryValues;
            DataContainsNaN = results.ContainsNaN;
            return;
        }

        // Removing values can only clear these flags, so only a set flag is checked again
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    private static double GetTicksDouble(DateTime dateTime)
    {
        return dateTime.Ticks;
    }

    public override void Clear()
    {
        base.Clear();
        // Restores the constructor's starting values so the next data starts with no known step or
        // minimum.
        deltaX = 1.0d;
        MinXSpacing = double.MaxValue;
    }
}
