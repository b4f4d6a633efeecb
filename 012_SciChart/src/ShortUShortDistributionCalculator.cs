using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Utility;
using SciChart.Data.Model;

// Detects and tracks sorting, spacing between X-Values and NaN / boundary Y-Values as the user adds, updates or removes data from the series
internal sealed class ShortUShortDistributionCalculator : BaseDataDistributionCalculator<short, ushort>
{
    private const double RelativeSpacingTolerance = 0.000125;

    private bool _isFifo;
    private double _spacing = 1d;

    public ShortUShortDistributionCalculator(bool isFifo)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _isFifo = isFifo;
    }

    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double Spacing
    {
        get { return _spacing; }
    }

    public override void OnAppend(ISciList<short> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
                throw new InvalidOperationException(StringResources.GetString(191998));
        }
    }

    private void UpdateOnAppend(ISciList<short> xValues, ISciList<ushort> yValues, int appendedCount)
    {
        IList<short> xList = xValues;
        var count = xList.Count;
        var startIndex = count - appendedCount;

        // Calculate DataIsSortedAscending
        if (SortedAscending)
        {
            var isSortedAsc = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // An appended block keeps the series sorted only if its first X is not below the last
            // X that was already there; a single appended point is checked only by this boundary
            // test.
            var notWithinSorted = count <= 1 || startIndex <= 0 || !(xList[startIndex] < xList[startIndex - 1]);
            SortedAscending = isSortedAsc & notWithinSorted;
        }

        // Calculate Spacing for X-Values
        var spacing = 1d;
        // Tolerance is relative to the last known spacing, e.g. a spacing of 8 allows deltas
        // within 0.001 of 8.
        var tolerance = _spacing * RelativeSpacingTolerance;
        var isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && isEvenlySpaced)
            _spacing = spacing;
        if (appendedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        if (!isEvenlySpaced)
            EvenlySpaced = false;
        // A multi-point block that is evenly spaced internally still breaks even spacing if its
        // step differs from the spacing already established for the existing data.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_spacing - spacing) > tolerance)
            EvenlySpaced = false;

        // The gap between the old last point and the first appended point must also match the
        // established spacing.
        if (startIndex > 0)
            UpdateSpacingAt(xList, startIndex, tolerance);
        else if (startIndex == 0)
            _spacing = EvenlySpaced ? spacing : _spacing;

        UpdateYFlagsOnAdd(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<short> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
                throw new InvalidOperationException(StringResources.GetString(193504));
        }
    }

    private void UpdateOnInsert(ISciList<short> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount)
    {
        IList<short> xList = xValues;
        var lastIndex = indexWhereInserted + insertedCount - 1;

        // Calculate DataIsSortedAscending
        if (SortedAscending)
        {
            var isSorted = false;
            var chunkSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // The inserted block must fit between both neighbours: not below the point before it
            // and not above the point after it.
            if (chunkSorted && (indexWhereInserted == 0 || xList[indexWhereInserted] >= xList[indexWhereInserted - 1]))
                isSorted = lastIndex >= xList.Count - 1 || xList[lastIndex] <= xList[lastIndex + 1];
            SortedAscending = isSorted;
        }

        // Calculate Spacing for X-Values
        var spacing = 1d;
        var tolerance = _spacing * RelativeSpacingTolerance;
        var isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacing);
        if (insertedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        if (!isEvenlySpaced)
            EvenlySpaced = false;
        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(_spacing - spacing) > tolerance)
            EvenlySpaced = false;

        // Check the gaps to the neighbours of the inserted block
        if (indexWhereInserted > 0)
            UpdateSpacingAt(xList, indexWhereInserted, tolerance);
        if (lastIndex < xList.Count - 1)
            UpdateSpacingAt(xList, lastIndex + 1, tolerance);

        // Only when the insert produced the whole series does the block's step replace the
        // reference spacing.
        if (indexWhereInserted == 0 && lastIndex >= xList.Count - 1)
            _spacing = EvenlySpaced ? spacing : _spacing;

        UpdateYFlagsOnAdd(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateSpacingAt(IList<short> xList, int index, double tolerance)
    {
        var delta = ToDouble(xList[index]) - ToDouble(xList[index - 1]);

        // With two points or fewer there is no established spacing to compare against, so only a
        // zero delta (duplicate X) breaks even spacing.
        if (xList.Count > 2)
        {
            if (Math.Abs(delta - _spacing) > tolerance)
                EvenlySpaced = false;
        }
        else if (delta == 0d)
        {
            EvenlySpaced = false;
        }

        _spacing = EvenlySpaced ? delta : _spacing;
        // Zero deltas from duplicate X values are ignored so MinXSpacing never becomes zero here.
        MinXSpacing = delta < MinXSpacing && delta != 0d ? delta : MinXSpacing;
    }

    private void UpdateYFlagsOnAdd(ISciList<ushort> yValues, int startIndex, int count)
    {
        // In FIFO mode the new points may overwrite old ones, so flags that are already set can
        // become stale and are recomputed as for an update.
        if (_isFifo)
        {
            UpdateYFlags(yValues, startIndex, count);
            return;
        }

        // Refresh NaN & boundary detection on new portion of data
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYFlags(ISciList<ushort> yValues, int startIndex, int count)
    {
        var totalCount = yValues.Count;

        // Flags already set may have been cleared by the change, so the whole series is rescanned for them
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, totalCount);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to see whether the change removed its last cause, while a
        // clear flag can only become set by the changed range.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, totalCount);
        else
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, totalCount);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<short> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
    {
        RecalculateOnRemove(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!SortedAscending)
                throw new InvalidOperationException(StringResources.GetString(192970));
        }
    }

    private void RecalculateOnRemove(ISciList<short> xValues, ISciList<ushort> yValues)
    {
        var minXSpacing = 0d;
        var tolerance = _spacing * RelativeSpacingTolerance;

        // Restart calculations if samples were removed at any position
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out minXSpacing);
        RecomputeSortedAscending(xValues);
        MinXSpacing = minXSpacing;
        if (DataIsEvenlySpaced && xValues.Count > 1)
            _spacing = minXSpacing;

        var totalCount = yValues.Count;

        // Removing data can only clear flags that are already set
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, totalCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is clear stays clear, because removing points cannot introduce NaN or
        // boundary values.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, totalCount);
        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, totalCount);
    }

    public override void Clear()
    {
        base.Clear();
        // Reset to the constructor's starting state so the next append re-establishes spacing and
        // MinXSpacing from scratch.
        _spacing = 1d;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(short value)
    {
        return value;
    }
}
