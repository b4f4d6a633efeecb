/*
 * Tracks running facts about a series with DateTime X values and long Y values: whether X is
 * ascending, whether X gaps are even, the smallest X gap, and whether Y holds NaN or boundary
 * values. Appends and inserts inspect only the new block and the gaps where it meets its
 * neighbours. Each gap is measured in ticks and compared with the remembered spacing `_xSpacing`,
 * within a tolerance proportional to that spacing. A remove rescans every point, an update touches
 * only the Y flags, and Clear resets the spacing fields after the base state.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Calculates data distribution (such as IsSortedAscending, IsEvenlySpaced, ContainsNaN / ContainsBoundaryValues, MinXSpacing)
/// of a DateTime / long dataset in append-only fashion (without sorting of the series data)
/// </summary>
internal sealed class DateTimeLongDistributionCalculator : BaseDataDistributionCalculator<DateTime, long>
{
    /// <summary>
    /// The tolerance is `_xSpacing` times this value; for a one-second spacing of 10,000,000 ticks
    /// it allows 1,250 ticks of drift.
    /// </summary>
    private const double EpsilonCoefficient = 0.000125;
    /// <summary>
    /// When true, appends and inserts refresh the Y flags with the update-style logic in
    /// UpdateNaNAndBoundaryValues instead of the add-only checks.
    /// </summary>
    private bool _updateXSpacing;

    /// <summary>
    /// Reference gap in ticks that new gaps are tested against. The starting value of 1.0 makes the
    /// first tolerance tiny, and Clear restores it.
    /// </summary>
    private double _xSpacing = 1.0;

    /// <summary>
    /// Flags start optimistic, and each call can only clear them. MinXSpacing starts at
    /// double.MaxValue so the first real gap replaces it.
    /// </summary>
    public DateTimeLongDistributionCalculator(bool updateXSpacing)
    {
        IsSortedAscending = true;
        IsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _updateXSpacing = updateXSpacing;
    }

    /// <summary>
    /// Returns true if the series is sorted ascending. A shortcut for IDataSeries.DataDistribution.IsSortedAscending
    /// </summary>
    public bool IsSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Returns true if the series is evenly spaced (in the XAxis). A shortcut for IDataSeries.DataDistribution.IsEvenlySpaced 
    /// </summary>
    public bool IsEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double CurrentXSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// The flags are updated before the check, so they already describe the unsorted data when the
    /// exception is thrown.
    /// </summary>
    public override void OnAppend(ISciList<DateTime> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        CheckSorted(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(202860));
        }
    }

    /// <summary>
    /// The appended block is the tail of the list. For example, with count 5 and appendedCount 2,
    /// startIndex is 3, the block covers indexes 3 and 4, and the seam is the gap between indexes 2
    /// and 3.
    /// </summary>
    private void CheckSorted(ISciList<DateTime> xValues, ISciList<long> yValues, int appendedCount)
    {
        var count = xValues.Count;
        double minXSpacingBuffer;
        int startIndex = count - appendedCount;

        if (DataIsSortedAscending)
        {
            // Once false, the flag is not re-evaluated here. The seam test compares the first new
            // point with the last old one and is skipped when nothing precedes the block.
            DataIsSortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount))
                && (count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1]);
        }

        double minSpacing = 1.0;
        double epsilon = _xSpacing * EpsilonCoefficient;

        // A single point has no internal gap, so minSpacing keeps its 1.0 placeholder. That is why
        // the MinXSpacing update below requires more than one point.
        var evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, epsilon, out minSpacing);

        if (appendedCount > 1)
        {
            MinXSpacing = minSpacing < MinXSpacing ? minSpacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            DataIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _xSpacing = minSpacing;
        }

        // When older points exist, the new block's own spacing must also match the remembered
        // spacing, not just be internally even.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - minSpacing) > epsilon)
        {
            DataIsEvenlySpaced = false;
        }

        // Gap between the last old point and the first new one.
        if (startIndex > 0)
        {
            double buffer = ConvertToNumeric(xValues[startIndex - 1]);

            minXSpacingBuffer = ConvertToNumeric(xValues[startIndex]) - buffer;

            // With more than two points, a reference spacing exists to compare against. With
            // exactly two, the only failure is a zero gap, meaning a duplicate timestamp.
            if (count > 2)
            {
                if (Math.Abs(minXSpacingBuffer - _xSpacing) > epsilon) DataIsEvenlySpaced = false;
            }
            else if (minXSpacingBuffer == 0)
                DataIsEvenlySpaced = false;

            // While the data stays even, the seam gap becomes the reference for the next call.
            // Zero gaps never lower MinXSpacing.
            _xSpacing = DataIsEvenlySpaced ? minXSpacingBuffer : _xSpacing;
            MinXSpacing = minXSpacingBuffer < MinXSpacing && minXSpacingBuffer != 0 ? minXSpacingBuffer : MinXSpacing;
        }

        // Starting from an empty list, the block's own spacing becomes the reference. For a single
        // point this is the 1.0 placeholder.
        if (startIndex == 0)
        {
            _xSpacing = DataIsEvenlySpaced ? minSpacing : _xSpacing;
        }
        HandleNaNAndBoundaryValues(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<DateTime> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        CheckSorted(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!IsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(204374));
        }
    }

    /// <summary>
    /// `end` is the last inserted index, and both seams are checked. For example, inserting 3
    /// points at index 2 gives end 4, so the gaps (1,2) and (4,5) are tested when index 5 exists.
    /// </summary>
    private void CheckSorted(ISciList<DateTime> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount)
    {
        int end = indexWhereInserted + insertedCount - 1;

        double minXSpacingBuffer;

        if (IsSortedAscending)
        {
            IsSortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (end >= xValues.Count - 1 || xValues[end] <= xValues[end + 1]);
        }

        double minSpacing = 1.0;
        double epsilon = _xSpacing * EpsilonCoefficient;
        var evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, epsilon, out minSpacing);

        if (insertedCount > 1)
        {
            MinXSpacing = minSpacing < MinXSpacing ? minSpacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            DataIsEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - minSpacing) > epsilon)
        {
            DataIsEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            double buffer = ConvertToNumeric(xValues[indexWhereInserted - 1]);

            minXSpacingBuffer = ConvertToNumeric(xValues[indexWhereInserted]) - buffer;

            if (xValues.Count > 2)
            {
                if (Math.Abs(minXSpacingBuffer - _xSpacing) > epsilon) DataIsEvenlySpaced = false;
            }
            else
                if (minXSpacingBuffer == 0) DataIsEvenlySpaced = false;

            _xSpacing = DataIsEvenlySpaced ? minXSpacingBuffer : _xSpacing;
            MinXSpacing = minXSpacingBuffer < MinXSpacing && minXSpacingBuffer != 0 ? minXSpacingBuffer : MinXSpacing;
        }

        // A right-hand seam exists only when the inserted block is not at the tail.
        if (end < xValues.Count - 1)
        {
            double buffer = ConvertToNumeric(xValues[end]);

            minXSpacingBuffer = ConvertToNumeric(xValues[end + 1]) - buffer;

            if (xValues.Count > 2)
            {
                if (Math.Abs(minXSpacingBuffer - _xSpacing) > epsilon) DataIsEvenlySpaced = false;
            }
            else
                if (minXSpacingBuffer == 0) DataIsEvenlySpaced = false;

            _xSpacing = DataIsEvenlySpaced ? minXSpacingBuffer : _xSpacing;
            MinXSpacing = minXSpacingBuffer < MinXSpacing && minXSpacingBuffer != 0 ? minXSpacingBuffer : MinXSpacing;
        }
        // The block spans the whole list, so its own spacing is the only reference available.
        if (indexWhereInserted == 0 && end >= xValues.Count - 1)
        {
            _xSpacing = DataIsEvenlySpaced ? minSpacing : _xSpacing;
        }
        HandleNaNAndBoundaryValues(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Values are only added on this path, so a true flag is never cleared here. When both flags
    /// are false, a single ScanFlags pass over the new range fills both; otherwise only the flags
    /// that are still false are checked.
    /// </summary>
    private void HandleNaNAndBoundaryValues(ISciList<long> yValues, int indexWhereUpdatedOrInserted, int count)
    {
        if (_updateXSpacing)
        {
            UpdateNaNAndBoundaryValues(yValues, indexWhereUpdatedOrInserted, count);
            return;
        }

        // Analyze YValues for ContainsNaN / ContainsBoundaryValues
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var visitedData = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereUpdatedOrInserted, count);
            DataContainsNaN = visitedData.ContainsNaN;
            DataContainsBoundaryValues = visitedData.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdatedOrInserted, count);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdatedOrInserted, count);
    }

    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateNaNAndBoundaryValues(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Overwriting Y values can remove a NaN or boundary value, so a flag that is already true
    /// needs a rescan of all Y values. A flag that is false only needs the updated range scanned.
    /// When both are true, one full ScanFlags pass refreshes both.
    /// </summary>
    private void UpdateNaNAndBoundaryValues(ISciList<long> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allData = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allData.ContainsNaN;
            DataContainsBoundaryValues = allData.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            // recalculate in place
            var visitData = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = visitData.ContainsNaN;
            DataContainsBoundaryValues = visitData.ContainsBoundaryValues;
            return;
        }

        // Each flag is resolved separately, because exactly one of them is true at this point.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Like the other mutators, state is refreshed before the ordering check throws.
    /// </summary>
    public override void OnRemove(ISciList<DateTime> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        RecalculateAllInternal(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!IsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(203832));
        }
    }

    private void RecalculateAllInternal(ISciList<DateTime> xValues, ISciList<long> yValues)
    {
        double minXSpacingBuffer;
        var epsilon = _xSpacing * EpsilonCoefficient;
        // A remove can change any gap, so spacing is recomputed over every point. The tolerance is
        // still based on the previous spacing; ordering is recomputed too.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, epsilon, out minXSpacingBuffer);
        _xSpacing = DataIsEvenlySpaced ? minXSpacingBuffer : _xSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing is overwritten from the full rescan rather than merged with the old minimum,
        // so gaps that were removed no longer count.
        MinXSpacing = minXSpacingBuffer;

        // Removal cannot introduce values, so false flags stay false and only true flags are
        // rescanned over all Y values.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var visitData = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = visitData.ContainsNaN;
            DataContainsBoundaryValues = visitData.ContainsBoundaryValues;
        }
        else if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    /// <summary>
    /// Base state is reset first, then the spacing fields go back to their constructor values.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// DateTime gaps are measured in ticks of 100 nanoseconds, so every spacing and tolerance in
    /// this class uses that unit.
    /// </summary>
    private static double ConvertToNumeric(DateTime val)
    {
        return val.Ticks;
    }
}
