/*
 * Tracks, for a series with sbyte X values and int Y values, whether X is sorted ascending and
 * evenly spaced, the current X step, the smallest X gap, and whether Y holds NaN or boundary
 * values. Append and insert check only the new block and its joins with its neighbours. Remove
 * rescans the whole X series, and update touches only the Y flags. Spacing comparisons use a
 * tolerance equal to the current step times a small factor, so each step change affects later
 * checks. Each public hook updates the state first, then throws if the data is unsorted and the
 * caller does not accept unsorted data.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data;
using SciChart.Data.Model;
using System;

internal sealed class SByteIntDistributionCalculator : BaseDataDistributionCalculator<sbyte, int>
{
    /// <summary>
    /// Relative factor, not an absolute gap: a step of 2 gives a tolerance of 2 * 0.000125 =
    /// 0.00025.
    /// </summary>
    private const double SpacingTolerance = 0.000125;
    private bool _enableNanChecks;
    /// <summary>
    /// Starts at 1 until real spacing is known, and Clear restores that value.
    /// </summary>
    private double _xStep = 1d;

    /// <summary>
    /// Starts by assuming the data is sorted and evenly spaced, so only later data can clear either
    /// flag. MinXSpacing starts at double.MaxValue so the first real gap always replaces it.
    /// </summary>
    public SByteIntDistributionCalculator(bool enableNanChecks)
    {
        TrackedSortedAscending = true;
        TrackedEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _enableNanChecks = enableNanChecks;
    }

    // Shortcut to DataIsSortedAscending, so better readability
    public bool TrackedSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    // Shortcut to DataIsEvenlySpaced, so better readability
    public bool TrackedEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Read-only view of _xStep, used to scale the tolerance and as the reference gap for the join
    /// checks.
    /// </summary>
    internal double CurrentSpacing
    {
        get { return _xStep; }
    }

    /// <summary>
    /// The flags are updated before the check, so they already describe the unsorted data when the
    /// exception is raised.
    /// </summary>
    public override void OnAppend(ISciList<sbyte> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        ProcessAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(217798));
        }
    }

    private void ProcessAppend(ISciList<sbyte> xValues, ISciList<int> yValues, int appendedCount)
    {
        int count = xValues.Count;
        int appendIndex = count - appendedCount;

        // Check DataIsSortedAscending
        if (TrackedSortedAscending)
        {
            // This only runs while the data is still known to be sorted. Once the flag is false it
            // stays false until a remove or Clear resets the state.
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(appendIndex, appendedCount);
            // Uses !(a < b), so an equal X at the join still counts as sorted. With no earlier
            // point, there is no join to check.
            bool joinSorted = count <= 1 || appendIndex <= 0 || !(xValues[appendIndex] < xValues[appendIndex - 1]);
            TrackedSortedAscending = appendedSorted & joinSorted;
        }

        // Calculate spacings for newly appended points and compare with the existing step
        double newRangeMinStep = 1.0;
        // Computed once from the step before this append, so it stays the same even if _xStep
        // changes further down.
        double tolerance = (CurrentSpacing * SpacingTolerance);
        // A single appended point has no internal gaps and leaves newRangeMinStep at 1.0.
        bool isSpacingConstant = appendedCount == 1 ||
                                 xValues.IsEvenlySpaced(
                                    appendIndex,
                                    appendedCount,
                                    tolerance,
                                    out newRangeMinStep);

        if (appendedCount > 1)
        {
            // Keeps the smaller of the old minimum and the step reported for the new block.
            MinXSpacing = newRangeMinStep < MinXSpacing ? newRangeMinStep : MinXSpacing;
        }

        if (!isSpacingConstant)
        {
            TrackedEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (appendIndex == 1 && appendedCount >= 2 && isSpacingConstant)
        {
            // Runs before the comparison below, so that the comparison sees the block's own step
            // instead of the default 1. For example, [0] followed by [3,5,7] sets the step to 2.
            _xStep = newRangeMinStep;
        }

        // Requires at least two appended points and some earlier data. The new block's step must
        // match the existing step within the tolerance.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(CurrentSpacing - newRangeMinStep) > tolerance)
        {
            TrackedEvenlySpaced = false;
        }

        // Check spacing between the appended values and the values before them
        if (appendIndex > 0)
        {
            double previousValue = ToDouble(xValues[appendIndex - 1]);
            double spacingDifferenceWithPrevious = ToDouble(xValues[appendIndex]) - previousValue;

            // With exactly two points there is no step to compare against yet, so only a zero gap
            // (a duplicate X) clears the flag.
            if (xValues.Count > 2)
            {
                if (Math.Abs(spacingDifferenceWithPrevious - CurrentSpacing) > tolerance)
                {
                    TrackedEvenlySpaced = false;
                }
            }
            else if (spacingDifferenceWithPrevious == 0.0)
            {
                TrackedEvenlySpaced = false;
            }

            // While the series is still even, the join gap becomes the step. For example, [5]
            // followed by an append of [8] sets _xStep to 3.
            _xStep = TrackedEvenlySpaced ? spacingDifferenceWithPrevious : _xStep;

            // Zero gaps from duplicate X values are ignored, so MinXSpacing never drops to 0 here.
            MinXSpacing = spacingDifferenceWithPrevious < MinXSpacing && spacingDifferenceWithPrevious != 0.0 ? spacingDifferenceWithPrevious : MinXSpacing;
        }

        // The series was empty before this append. A single point leaves the step at 1.0, and an
        // even block sets the step it reported.
        if (appendIndex == 0)
        {
            _xStep = TrackedEvenlySpaced ? newRangeMinStep : _xStep;
        }

        ProcessNaNBoundaryAnalysis(yValues, appendIndex, appendedCount);
    }

    public override void OnInsert(ISciList<sbyte> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        ProcessInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !TrackedSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(217256));
        }
    }

    private void ProcessInsert(ISciList<sbyte> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastIndex = indexWhereInserted + insertedCount - 1;

        // Check DataIsSortedAscending
        if (TrackedSortedAscending)
        {
            // Checks three things: the block's own order, its first value against the point before
            // it, and its last value against the point after it. Equal neighbours pass.
            TrackedSortedAscending = ((insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) // Check inserted values have correct order about themselves
                              && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) // Check inserted values have correct order about values before them
                              && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]));// Check inserted values have correct order about values after them
        }

        // Calculate spacings for newly inserted points and compare with the existing step
        double newRangeMinStep = 1.0;
        double tolerance = (CurrentSpacing * SpacingTolerance);
        bool isSpacingConstant = insertedCount == 1 ||
                                 xValues.IsEvenlySpaced(
                                    indexWhereInserted,
                                    insertedCount,
                                    tolerance,
                                    out newRangeMinStep);

        if (insertedCount > 1)
        {
            MinXSpacing = newRangeMinStep < MinXSpacing ? newRangeMinStep : MinXSpacing;
        }

        // Check whether new range is evenly spaced
        if (!isSpacingConstant)
        {
            TrackedEvenlySpaced = false;
        }

        // Check compatibility of new range spacings with the previous one
        if ((xValues.Count > insertedCount) && (insertedCount >= 2) && Math.Abs(CurrentSpacing - newRangeMinStep) > tolerance)
        {
            TrackedEvenlySpaced = false;
        }

        // Check inserted values spacings with values before them
        if (indexWhereInserted > 0)
        {
            double previousValue = ToDouble(xValues[indexWhereInserted - 1]);
            double spacingDifferenceWithPrevious = ToDouble(xValues[indexWhereInserted]) - previousValue;

            if (xValues.Count > 2)
            {
                if (Math.Abs(spacingDifferenceWithPrevious - CurrentSpacing) > tolerance)
                {
                    TrackedEvenlySpaced = false;
                }
            }
            else if (spacingDifferenceWithPrevious == 0.0)
            {
                TrackedEvenlySpaced = false;
            }

            _xStep = TrackedEvenlySpaced ? spacingDifferenceWithPrevious : _xStep;

            MinXSpacing = spacingDifferenceWithPrevious < MinXSpacing && spacingDifferenceWithPrevious != 0.0 ? spacingDifferenceWithPrevious : MinXSpacing;
        }

        // Check inserted values spacings with values after them
        if (lastIndex < xValues.Count - 1)
        {
            double lastInsertedValue = ToDouble(xValues[lastIndex]);
            double spacingDifferenceWithNext = ToDouble(xValues[lastIndex + 1]) - lastInsertedValue;

            if (xValues.Count > 2)
            {
                if (Math.Abs(spacingDifferenceWithNext - CurrentSpacing) > tolerance)
                {
                    TrackedEvenlySpaced = false;
                }
            }
            else if (spacingDifferenceWithNext == 0.0)
            {
                TrackedEvenlySpaced = false;
            }

            // Runs after the earlier join check, so while the series is even, the gap after the
            // block overrides the gap before it.
            _xStep = TrackedEvenlySpaced ? spacingDifferenceWithNext : _xStep;

            MinXSpacing = spacingDifferenceWithNext < MinXSpacing && spacingDifferenceWithNext != 0.0 ? spacingDifferenceWithNext : MinXSpacing;
        }

        // Inserted range is the whole series
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _xStep = TrackedEvenlySpaced ? newRangeMinStep : _xStep;
        }

        ProcessNaNBoundaryAnalysis(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// X values are not changed, so only the Y flags are reevaluated.
    /// </summary>
    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // Calculate NaN and Boundary
        UpdateNaNBoundaryAnalysis(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Checks whether newly added YValues contain NaN or boundary values
    /// </summary>
    private void ProcessNaNBoundaryAnalysis(ISciList<int> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With NaN checks enabled, new values go through the update path instead.
        if (_enableNanChecks)
        {
            UpdateNaNBoundaryAnalysis(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // Neither flag is set, so one scan of the new range sets both flags.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags analysis = ValueScanner.ScanFlags<int>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = analysis.ContainsNaN;
            DataContainsBoundaryValues = analysis.ContainsBoundaryValues;
            return;
        }

        // Adding values cannot remove existing NaN or boundary values, so only a flag that is
        // still false needs a scan of the new range.
        if (DataContainsNaN == false)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (DataContainsBoundaryValues == false)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    /// <summary>
    /// Recalculates NaN and boundary flags after YValues were changed in place
    /// </summary>
    private void UpdateNaNBoundaryAnalysis(ISciList<int> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Overwriting values may have removed the only NaN or boundary value, so both flags are
        // rebuilt from a full scan.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags fullAnalysis = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = fullAnalysis.ContainsNaN;
            DataContainsBoundaryValues = fullAnalysis.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags analysis = ValueScanner.ScanFlags<int>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = analysis.ContainsNaN;
            DataContainsBoundaryValues = analysis.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set can only be cleared by scanning the whole series. A flag that
        // is not set only needs the changed range scanned.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnRemove(ISciList<sbyte> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        ProcessRemove(xValues, yValues);

        if (!acceptsUnsortedData && !TrackedSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(218770));
        }
    }

    private void ProcessRemove(ISciList<sbyte> xValues, ISciList<int> yValues)
    {
        double xStep;

        // After removal, the spacing and the sort flag are recomputed over the whole series and the
        // tolerance is scaled by the old step.
        double tolerance = (CurrentSpacing * SpacingTolerance);

        // Removal can change any gap, so the whole series is checked, using a tolerance scaled by
        // the old step.
        bool isSpacingConstant = xValues.IsEvenlySpaced(
                                  0,
                                  xValues.Count,
                                  tolerance,
                                  out xStep);
        // If the remaining points are not even, the previous step is kept.
        _xStep = isSpacingConstant ? xStep : _xStep;
        RecomputeSortedAscending(xValues);

        // The step reported for the whole series replaces the minimum gap, whether or not the
        // spacing is even.
        MinXSpacing = xStep;

        TrackedEvenlySpaced = isSpacingConstant;

        // Removing values cannot introduce NaN or boundary values, so only flags that are set need
        // rechecking.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags analysis = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = analysis.ContainsNaN;
            DataContainsBoundaryValues = analysis.ContainsBoundaryValues;
            return;
        }

        // When only the NaN flag is set, only NaN is rescanned and the method returns.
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
        // Restores the step and the minimum gap to their constructor values, so spacing tracking
        // starts again from the next data.
        _xStep = 1.0;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Widening conversion, so every sbyte value is exact as a double.
    /// </summary>
    private static double ToDouble(sbyte value) { return value; }
}
