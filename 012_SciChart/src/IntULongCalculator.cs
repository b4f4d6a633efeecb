/*
 * Tracks whether a series with int X values and ulong Y values keeps its X values sorted ascending
 * and evenly spaced, the smallest nonzero X step, and whether Y holds NaN or boundary values.
 * Append and insert check only the new block and the seams it makes with its neighbours. Remove
 * rescans the remaining list. Update touches only the Y flags. Gaps are compared against the
 * shared _spacing within a tolerance scaled from it, and append, insert and remove throw after
 * updating state if unsorted data is not accepted. Clear resets the spacing state.
 */
using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal sealed class IntULongCalculator : BaseDataDistributionCalculator<int, ulong>
{
    /// <summary>
    /// The tolerance is _spacing times this factor, so a spacing of 1 allows a 0.000125 deviation
    /// and a spacing of 8 allows 0.001.
    /// </summary>
    private const double SpacingEpsilonFactor = 0.000125;
    /// <summary>
    /// When true, Y flags after append or insert go through RefreshEpsilonData, which re-verifies
    /// flags already set over the whole list instead of only scanning the new range.
    /// </summary>
    private bool _rescanWholeRange;
    /// <summary>
    /// This is the reference step that new gaps are compared against. Starting at 1 gives the first
    /// tolerance a nonzero size.
    /// </summary>
    private double _spacing = 1d;

    /// <summary>
    /// The state starts optimistic, as sorted and evenly spaced, until a check disproves it.
    /// MinXSpacing starts at the maximum so the first real gap replaces it.
    /// </summary>
    public IntULongCalculator(bool rescanWholeRange)
    {
        HasAscendingData = true;
        HasEvenSpacing = true;
        MinXSpacing = double.MaxValue;
        _rescanWholeRange = rescanWholeRange;
    }

    public bool HasAscendingData
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool HasEvenSpacing
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double Spacing
    {
        get { return _spacing; }
    }

    /// <summary>
    /// The flags are updated before the throw, so they still describe the data when the exception
    /// is raised.
    /// </summary>
    public override void OnAppend(ISciList<int> xValues, ISciList<ulong> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        ProcessAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(124370));
        }
    }

    /// <summary>
    /// The appended points are already in xValues, as its last appendedCount items; with count 5
    /// and appendedCount 2, startIndex is 3.
    /// </summary>
    private void ProcessAppend(ISciList<int> xValues, ISciList<ulong> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var startIndex = count - appendedCount;

        // Once cleared, sortedness is not restored here; only a remove rescans it.
        if (HasAscendingData)
        {
            var appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // This checks the seam between the last old point and the first new one. Equal X
            // values still count as sorted.
            var joinsSorted = count <= 1 || startIndex <= 0 || !(xValues[startIndex] < xValues[startIndex - 1]);
            HasAscendingData = appendedSorted & joinsSorted;
        }

        var gap = 1d;
        var eps = _spacing * SpacingEpsilonFactor;
        // For a single point the block scan is skipped and gap stays at 1.
        var isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, eps, out gap);

        // Only a block of two or more points has an internal gap to feed MinXSpacing.
        if (appendedCount > 1)
        {
            this.MinXSpacing = gap < this.MinXSpacing ? gap : this.MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            HasEvenSpacing = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            _spacing = gap;
        }

        // When old data exists, the block's own step must match the established spacing within the
        // tolerance.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_spacing - gap) > eps)
        {
            HasEvenSpacing = false;
        }

        // With spacing 2, a last old X of 10 and a first new X of 12, newSpacing is 2, which is
        // within the 0.00025 tolerance, so the data stays even.
        if (startIndex > 0)
        {
            // Compute the spacing between the PREVIOUS data (before the first appended point) and the FIRST appended point
            var xAtPreviousIndex = GetXAsDouble(xValues[startIndex - 1]);
            var newSpacing = GetXAsDouble(xValues[startIndex]) - xAtPreviousIndex;

            // With only two points there is no earlier spacing to compare, so any nonzero gap is
            // accepted and only a duplicate X clears even spacing.
            if (xValues.Count <= 2)
            {
                if (newSpacing == 0d)
                    HasEvenSpacing = false;
            }
            else if (Math.Abs(newSpacing - _spacing) > eps)
            {
                HasEvenSpacing = false;
            }

            // The spacing follows the seam gap only while the data is still even; otherwise the
            // last even step is kept.
            _spacing = HasEvenSpacing ? newSpacing : _spacing;
            // Zero gaps from duplicate X values are kept out of MinXSpacing.
            this.MinXSpacing = newSpacing < this.MinXSpacing && newSpacing != 0d ? newSpacing : this.MinXSpacing;
        }

        // For the first append into an empty list, the spacing becomes the block's gap, which is 1
        // for a single point.
        if (startIndex == 0)
        {
            _spacing = HasEvenSpacing ? gap : _spacing;
        }

        UpdateEpsilonData(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<int> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        ProcessInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !HasAscendingData)
        {
            throw new InvalidOperationException(StringResources.GetString(125892));
        }
    }

    /// <summary>
    /// The inserted block spans indexWhereInserted to insertedEndIndex, and both of its seams with
    /// neighbouring points are checked. With index 2 and count 3, the end index is 4.
    /// </summary>
    private void ProcessInsert(ISciList<int> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount)
    {
        var startIndex = indexWhereInserted;
        var insertedEndIndex = indexWhereInserted + insertedCount - 1; // Inclusive

        if (HasAscendingData)
        {
            var insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // The block must be sorted internally and must fit between its left and right
            // neighbours. A missing neighbour counts as fitting.
            HasAscendingData = insertedSorted
                               && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                               && (insertedEndIndex >= xValues.Count - 1 || xValues[insertedEndIndex] <= xValues[insertedEndIndex + 1]);
        }

        var gap = 1d;
        var eps = _spacing * SpacingEpsilonFactor;
        var isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(startIndex, insertedCount, eps, out gap);

        if (insertedCount > 1)
        {
            this.MinXSpacing = gap < this.MinXSpacing ? gap : this.MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            HasEvenSpacing = false;
        }

        // As for append, the block's internal step must match the spacing already established.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_spacing - gap) > eps)
        {
            HasEvenSpacing = false;
        }

        // Gap beginning at xValues[indexWhereInserted - 1] and ending at xValues[indexWhereInserted]
        if (startIndex > 0)
        {
            var firstXBeforeInsertion = GetXAsDouble(xValues[startIndex - 1]);
            var newSpacing = GetXAsDouble(xValues[startIndex]) - firstXBeforeInsertion;

            if (xValues.Count <= 2)
            {
                if (newSpacing == 0d)
                    HasEvenSpacing = false;
            }
            else if (Math.Abs(newSpacing - _spacing) > eps)
            {
                HasEvenSpacing = false;
            }

            _spacing = HasEvenSpacing ? newSpacing : _spacing;
            this.MinXSpacing = newSpacing < this.MinXSpacing && newSpacing != 0d ? newSpacing : this.MinXSpacing;
        }

        // Now gap beginning at xValues[indexWhereInserted + insertedCount - 1], and ending at xValues[indexWhereInserted + insertedCount]
        if (insertedEndIndex < xValues.Count - 1)
        {
            var firstXAfterInsertion = GetXAsDouble(xValues[insertedEndIndex]);
            var newSpacing = GetXAsDouble(xValues[insertedEndIndex + 1]) - firstXAfterInsertion;

            if (xValues.Count <= 2)
            {
                if (newSpacing == 0d)
                    HasEvenSpacing = false;
            }
            else if (Math.Abs(newSpacing - _spacing) > eps)
            {
                HasEvenSpacing = false;
            }

            _spacing = HasEvenSpacing ? newSpacing : _spacing;
            this.MinXSpacing = newSpacing < this.MinXSpacing && newSpacing != 0d ? newSpacing : this.MinXSpacing;
        }

        // When the insert covers the whole list, the list was empty before it, so the block's gap
        // becomes the spacing.
        if (indexWhereInserted == 0 && insertedEndIndex >= xValues.Count - 1)
        {
            _spacing = HasEvenSpacing ? gap : _spacing;
        }

        UpdateEpsilonData(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// The flags are sticky here, so only flags not yet set are checked over the new range. When
    /// neither flag is set, one ScanFlags pass finds both.
    /// </summary>
    private void UpdateEpsilonData(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (_rescanWholeRange)
        {
            RefreshEpsilonData(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    /// <summary>
    /// Only Y changes on update, so the X spacing and sortedness are left as they are.
    /// </summary>
    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RefreshEpsilonData(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Updated values can remove a NaN or boundary value, so a flag that is set is re-verified over
    /// the whole list, while a flag that is unset only needs the updated range. For example, with
    /// NaN set and boundary unset, NaN rescans from 0 to Count and boundary scans only the updated
    /// range.
    /// </summary>
    private void RefreshEpsilonData(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var rangeFlags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<int> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        ProcessRemove(xValues, yValues);

        if (!acceptsUnsortedData && !HasAscendingData)
        {
            throw new InvalidOperationException(StringResources.GetString(125358));
        }
    }

    /// <summary>
    /// No removed range is passed in, so the whole remaining X list is rescanned, using a tolerance
    /// based on the spacing from before the removal.
    /// </summary>
    private void ProcessRemove(ISciList<int> xValues, ISciList<ulong> yValues)
    {
        var eps = _spacing * SpacingEpsilonFactor;

        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, eps, out var gap);
        _spacing = DataIsEvenlySpaced ? gap : _spacing;
        RecomputeSortedAscending(xValues);

        // Update the minimum XSpacing
        MinXSpacing = gap;

        // Removal can only clear the NaN or boundary flags, so only flags that are set are rescanned
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // With both flags set, one pass over all Y values refreshes both of them.
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only the NaN flag is set, so only NaN needs rescanning.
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
    /// The spacing and MinXSpacing return to their constructor values, so the next append is
    /// treated like the first one.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _spacing = 1d;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Widening an int to a double is exact, so gap arithmetic loses no precision.
    /// </summary>
    private static double GetXAsDouble(int x)
    {
        return x;
    }
}
