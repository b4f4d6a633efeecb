/*
 * Tracks, for a series with short X values and decimal Y values, whether X stays sorted ascending
 * and evenly spaced, the smallest non-zero X gap, and whether Y holds NaN or boundary values.
 * Append and insert handlers check only the changed block and the gaps at its edges against the
 * running spacing held in _xSpacing, and on those paths the sorted and even flags can only turn
 * false. Removal rescans the whole X list instead. Y flags are kept by UpdateValueFlags on append
 * and insert, and by RecalculateValueFlags on update. Clear puts the spacing state back to its
 * starting values.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;
using SciChart.Data.Model;

internal sealed class ShortDecimalDistributionCalculator : BaseDataDistributionCalculator<short, decimal>
{
    /// <summary>
    /// Tolerance is relative to the running spacing, so a spacing of 4 allows a gap error of 4 *
    /// 0.000125 = 0.0005.
    /// </summary>
    private const double DefaultSpacingRelativeTolerance = 0.000125;
    /// <summary>
    /// When true, append and insert use RecalculateValueFlags, which can rescan the whole Y list,
    /// instead of only checking the new block.
    /// </summary>
    private readonly bool _checkIfInstanceIsShared;

    /// <summary>
    /// Starts at 1.0 so the tolerance is non-zero before any gap has been measured.
    /// </summary>
    private double _xSpacing = 1.0;

    public ShortDecimalDistributionCalculator(bool checkIfInstanceIsShared)
    {
        IsAscending = true;
        IsSpacedEvenly = true;
        // Starts at the largest double so the first measured gap always replaces it.
        MinXSpacing = double.MaxValue;
        _checkIfInstanceIsShared = checkIfInstanceIsShared;
    }

    public bool IsAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool IsSpacedEvenly
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// The appended points must already sit at the tail of both lists, so the new block starts at
    /// count minus appendedCount.
    /// </summary>
    public override void OnAppend(ISciList<short> xValues, ISciList<decimal> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        var xList = xValues;
        int newlyAddedCount = appendedCount;

        int count = xList.Count;
        var startIndex = count - newlyAddedCount;

        if (IsAscending)
        {
            // A single point is sorted on its own, and the left-neighbour test compares the first
            // new point with the last old one.
            var ascending = newlyAddedCount == 1 || xList.IsSortedAscending(startIndex, newlyAddedCount);
            var leftNeighbour = count <= 1 || startIndex <= 0 || xList[startIndex] >= xList[startIndex - 1];
            IsAscending = ascending && leftNeighbour;
        }

        var spacing = 1.0;
        var relativeTolASpacing = _xSpacing*DefaultSpacingRelativeTolerance;
        // For a single point spacing stays 1.0, which is why MinXSpacing below only takes it when
        // more than one point was added.
        bool nextPointAddedEvenlySpaced = newlyAddedCount == 1 || xList.IsEvenlySpaced(startIndex, newlyAddedCount, relativeTolASpacing, out spacing);

        if (newlyAddedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!nextPointAddedEvenlySpaced)
            IsSpacedEvenly = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && newlyAddedCount >= 2 && nextPointAddedEvenlySpaced)
            _xSpacing = spacing;

        // With older points present, the block's own gap must match the running spacing; a running
        // spacing of 2 against a block gap of 3 clears the flag.
        if (count > newlyAddedCount && newlyAddedCount >= 2 && Math.Abs(_xSpacing - spacing) > relativeTolASpacing)
            IsSpacedEvenly = false;

        // Checks the gap across the seam between the last old point and the first new one.
        if (startIndex > 0)
        {
            var previousValue = ConvertToDouble(xList[startIndex - 1]);
            var nextElementSpacing = ConvertToDouble(xList[startIndex]) - previousValue;

            // With at most two points there is no earlier spacing to compare against, so only a
            // zero gap from a duplicate X rules out even spacing.
            if (xList.Count <= 2)
            {
                if (nextElementSpacing == 0)
                    IsSpacedEvenly = false;
            }
            else if (Math.Abs(nextElementSpacing - _xSpacing) > relativeTolASpacing)
                IsSpacedEvenly = false;

            // Appending 5 to X {0} gives startIndex 1 and a gap of 5, so the running spacing
            // becomes 5.
            _xSpacing = IsSpacedEvenly ? nextElementSpacing : _xSpacing;
            // Zero gaps from duplicate X values are skipped, so MinXSpacing never becomes 0 here.
            MinXSpacing = nextElementSpacing < MinXSpacing && nextElementSpacing != 0.0 ? nextElementSpacing : MinXSpacing;
        }

        // When the whole list is new, the block's own spacing becomes the running spacing.
        if (startIndex == 0)
            _xSpacing = IsSpacedEvenly ? spacing : _xSpacing;

        UpdateValueFlags(yValues, startIndex, newlyAddedCount);

        // The check comes after all flags are updated, so the stored state already shows the
        // unsorted data when this throws.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(131854));
    }

    /// <summary>
    /// The inserted block must already be in the lists at indexWhereInserted, and unlike append it
    /// has neighbours on both sides to check.
    /// </summary>
    public override void OnInsert(ISciList<short> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        var xList = xValues;
        int startingIndex = indexWhereInserted;
        int insertedElementsCount = insertedCount;

        // Inserting 3 points at index 2 gives an endIndex of 4.
        int endIndex = startingIndex + insertedElementsCount - 1;

        if (IsAscending)
        {
            var ascending = insertedElementsCount == 1 || xList.IsSortedAscending(startingIndex, insertedElementsCount);
            var leftNeighbour = startingIndex == 0 || xList[startingIndex] >= xList[startingIndex - 1];
            // The right-neighbour test passes when the block ends at the tail of the list.
            var rightNeighbour = endIndex >= xList.Count - 1 || xList[endIndex] <= xList[endIndex + 1];
            IsAscending = ascending && leftNeighbour && rightNeighbour;
        }

        var spacing = 1.0;
        var relativeTolASpacing = _xSpacing*DefaultSpacingRelativeTolerance;
        bool nextPointAddedEvenlySpaced = insertedElementsCount == 1 || xList.IsEvenlySpaced(startingIndex, insertedElementsCount, relativeTolASpacing, out spacing);

        if (insertedElementsCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!nextPointAddedEvenlySpaced)
            IsSpacedEvenly = false;

        //checking if new points break evenly spaced distribution
        if (xList.Count > insertedElementsCount && insertedElementsCount >= 2 && Math.Abs(_xSpacing - spacing) > relativeTolASpacing)
            IsSpacedEvenly = false;

        if (startingIndex > 0)
        {
            var previousValue = ConvertToDouble(xList[startingIndex - 1]);
            var nextElementSpacing = ConvertToDouble(xList[startingIndex]) - previousValue;

            if (xList.Count <= 2)
            {
                if (nextElementSpacing == 0)
                    IsSpacedEvenly = false;
            }
            else if (Math.Abs(nextElementSpacing - _xSpacing) > relativeTolASpacing)
                IsSpacedEvenly = false;

            _xSpacing = IsSpacedEvenly ? nextElementSpacing : _xSpacing;
            MinXSpacing = nextElementSpacing < MinXSpacing && nextElementSpacing != 0.0 ? nextElementSpacing : MinXSpacing;
        }

        // Checks the gap from the last inserted point to the old point that now follows it.
        if (endIndex < xList.Count - 1)
        {
            var lastValue = ConvertToDouble(xList[endIndex]);
            var lastElementSpacing = ConvertToDouble(xList[endIndex + 1]) - lastValue;

            if (xList.Count <= 2)
            {
                if (lastElementSpacing == 0.0)
                    IsSpacedEvenly = false;
            }
            else if (Math.Abs(lastElementSpacing - _xSpacing) > relativeTolASpacing)
                IsSpacedEvenly = false;

            _xSpacing = IsSpacedEvenly ? lastElementSpacing : _xSpacing;
            MinXSpacing = lastElementSpacing < MinXSpacing && lastElementSpacing != 0.0 ? lastElementSpacing : MinXSpacing;
        }

        // Only when the block covers the whole list does its own spacing become the running
        // spacing.
        if (startingIndex == 0 && endIndex >= xList.Count - 1)
            _xSpacing = IsSpacedEvenly ? spacing : _xSpacing;

        //update y-values
        UpdateValueFlags(yValues, startingIndex, insertedElementsCount);

        if (!acceptsUnsortedData && !IsAscending)
            throw new InvalidOperationException(StringResources.GetString(131568));
    }

    /// <summary>
    /// No removed range is given, so evenness and sort order are recomputed over all remaining X
    /// values.
    /// </summary>
    public override void OnRemove(ISciList<short> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData)
    {
        var xList = xValues;
        var yList = yValues;

        var relativeTolerance = _xSpacing*DefaultSpacingRelativeTolerance;
        double tempSpacing;
        DataIsEvenlySpaced = xList.IsEvenlySpaced(0, xList.Count, relativeTolerance, out tempSpacing);
        _xSpacing = DataIsEvenlySpaced ? tempSpacing : _xSpacing;
        RecomputeSortedAscending(xList);
        MinXSpacing = tempSpacing;

        // Removing points can only clear Y flags, so only flags that are set are rechecked over
        // the remaining values, and nothing is scanned when neither is set.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var updated = ValueScanner.ScanFlags<decimal>(yList.ItemsArray, 0, yList.Count);
            DataContainsNaN = updated.ContainsNaN;
            DataContainsBoundaryValues = updated.ContainsBoundaryValues;
        }
        else if (DataContainsNaN)
            DataContainsNaN = yList.ContainsNaN(0, yList.Count);
        else if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yList.ContainsBoundaryValues(0, yList.Count);

        if (!acceptsUnsortedData && !IsAscending)
            throw new InvalidOperationException(StringResources.GetString(133082));
    }

    /// <summary>
    /// Updates change only Y values, so the X sort and spacing state stays as it was.
    /// </summary>
    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecalculateValueFlags(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Flags here only move from false to true: a flag that is already set stays set, and an unset
    /// one is checked over the new block only.
    /// </summary>
    private void UpdateValueFlags(ISciList<decimal> yList, int startingIndex, int count)
    {
        if (_checkIfInstanceIsShared)
        {
            RecalculateValueFlags(yList, startingIndex, count);
            return;
        }

        // With both flags unset, a single ScanFlags pass finds both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var updated = ValueScanner.ScanFlags<decimal>(yList.ItemsArray, startingIndex, count);
            DataContainsNaN = updated.ContainsNaN;
            DataContainsBoundaryValues = updated.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yList.ContainsNaN(startingIndex, count);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yList.ContainsBoundaryValues(startingIndex, count);
    }

    /// <summary>
    /// A set flag may have come from a value that was just overwritten, so it is rechecked over the
    /// whole list, while an unset flag only needs the changed range.
    /// </summary>
    private void RecalculateValueFlags(ISciList<decimal> yList, int startingIndex, int updatedElementsCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var updated = ValueScanner.ScanFlags<decimal>(yList.ItemsArray, 0, yList.Count);
            DataContainsNaN = updated.ContainsNaN;
            DataContainsBoundaryValues = updated.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var updated = ValueScanner.ScanFlags<decimal>(yList.ItemsArray, startingIndex, updatedElementsCount);
            DataContainsNaN = updated.ContainsNaN;
            DataContainsBoundaryValues = updated.ContainsBoundaryValues;
            return;
        }

        DataContainsNaN = DataContainsNaN
            ? yList.ContainsNaN(0, yList.Count)
            : yList.ContainsNaN(startingIndex, updatedElementsCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yList.ContainsBoundaryValues(0, yList.Count)
            : yList.ContainsBoundaryValues(startingIndex, updatedElementsCount);
    }

    /// <summary>
    /// Puts the spacing fields back to their constructor values.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;
        _xSpacing = 1.0;
    }

    /// <summary>
    /// Every short converts to double exactly, so gap arithmetic on X loses nothing.
    /// </summary>
    private static double ConvertToDouble(short x)
    {
        return x;
    }
}
