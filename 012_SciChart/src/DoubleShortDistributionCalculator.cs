using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using System;

internal sealed class DoubleShortDistributionCalculator : BaseDataDistributionCalculator<double, short>
{
    private bool _acceptsUnsortedData;
    private double _xSpacing = 1;
    private const double _notEvenlySpacedMagicValue = .000125;

    public DoubleShortDistributionCalculator(bool acceptsUnsortedData)
        : base()
    {
        DataIsSortedAscending = KnownSortedAscending = true;
        DataIsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _acceptsUnsortedData = acceptsUnsortedData;
    }

    public bool KnownSortedAscending { get => DataIsSortedAscending; set => DataIsSortedAscending = value; }

    public bool KnownEvenlySpaced { get => DataIsEvenlySpaced; set => DataIsEvenlySpaced = value; }

    internal double Spacing => _xSpacing;

    public override void OnAppend(ISciList<double> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // Here we validate the new data, not all data
        AnalyzeDataArrayXAndOffsetAndUpdateCommonFlags(xValues, yValues, appendedCount);

        // Flags are updated before the check, so they reflect the new data even when the exception
        // is thrown.
        if (acceptsUnsortedData == false && DataIsSortedAscending == false)
            throw new InvalidOperationException(StringResources.GetString(93252));
    }

    /// <summary>
    /// Updates all flags for the specified array
    /// </summary>
    private void AnalyzeDataArrayXAndOffsetAndUpdateCommonFlags(ISciList<double> xValues, ISciList<short> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var indexWhereUpdated = count - appendedCount;

        if (KnownSortedAscending)
        {
            var sortedAsc = appendedCount == 1 || xValues.IsSortedAscending(indexWhereUpdated, appendedCount);
            // The first appended value must not be below the last existing one; with no earlier
            // point (count 1 or an append starting at index 0) there is nothing to compare.
            var prevCountNotExist = count <= 1 || indexWhereUpdated <= 0 || xValues[indexWhereUpdated] >= xValues[indexWhereUpdated - 1];
            KnownSortedAscending = sortedAsc && prevCountNotExist;
        }

        double localXSpacing = 1;

        // Tolerance scales with the current step, for example a step of 10 allows a deviation of
        // 0.00125 before the data counts as unevenly spaced.
        var tolerance = _xSpacing * _notEvenlySpacedMagicValue;

        // for 1 point the 'IsEvenlySpaced' will return true
        var isEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(indexWhereUpdated, appendedCount, tolerance, out localXSpacing);

        if (appendedCount > 1)
            MinXSpacing = localXSpacing < MinXSpacing ? localXSpacing : MinXSpacing;

        if (!isEvenlySpaced)
            KnownEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (indexWhereUpdated == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            _xSpacing = localXSpacing;
        }

        // A multi-point block can be evenly spaced within itself yet use a different step from the
        // existing data; this catches that case when earlier points exist.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - localXSpacing) > tolerance)
        {
            KnownEvenlySpaced = false;
        }

        if (indexWhereUpdated > 0)
        {
            var xPrev = AsDouble(xValues[indexWhereUpdated - 1]);
            var x = AsDouble(xValues[indexWhereUpdated]) - xPrev;

            // With two or fewer points there is no established step to compare against, so only a
            // zero gap (a duplicate X) breaks even spacing here.
            if (xValues.Count <= 2)
            {
                if (x == 0d)
                    KnownEvenlySpaced = false;
            }
            else if (Math.Abs(x - _xSpacing) > tolerance)
            {
                KnownEvenlySpaced = false;
            }

            // The spacing is only replaced while the series is still evenly spaced, so once
            // evenness is lost the last known step stays as the reference for later tolerance
            // checks.
            _xSpacing = KnownEvenlySpaced ? x : _xSpacing;

            // Zero gaps are skipped so duplicate X values never drive the minimum spacing to zero.
            MinXSpacing = x < MinXSpacing && x != 0d
                              ? x : MinXSpacing;
        }

        // When the append started at index 0 the series holds only the new block, so its own step
        // becomes the reference spacing.
        if (indexWhereUpdated == 0)
            _xSpacing = KnownEvenlySpaced ? localXSpacing : _xSpacing;

        AnalyzeNewYDataArray(yValues, indexWhereUpdated, appendedCount);
    }

    private static double AsDouble(double data)
    {
        return data;
    }

    public override void OnInsert(ISciList<double> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount,
        bool acceptsUnsortedData)
    {
        AnalyzeInsertedDataArrayXAndUpdateCommonFlags(xValues, yValues, indexWhereInserted, insertedCount);

        if (acceptsUnsortedData == false && KnownSortedAscending == false)
            throw new InvalidOperationException(StringResources.GetString(94766));
    }

    /// <summary>
    /// Updates all flags for the specified array
    /// </summary>
    private void AnalyzeInsertedDataArrayXAndUpdateCommonFlags(ISciList<double> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount)
    {
        var lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        if (KnownSortedAscending)
        {
            var sortedAscending = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // An inserted block stays sorted only if it is ordered itself and fits between its
            // left and right neighbours; either neighbour check is skipped at the start or end of
            // the list.
            KnownSortedAscending = sortedAscending
                                   && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                                   && (lastInsertedIndex >= xValues.Count - 1 || xValues[lastInsertedIndex] <= xValues[lastInsertedIndex + 1]);
        }

        double localXSpacing = 1;

        var tolerance = _xSpacing * _notEvenlySpacedMagicValue;

        // for 1 point the 'IsEvenlySpaced' will return true
        var isEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out localXSpacing);

        if (insertedCount > 1)
            MinXSpacing = localXSpacing < MinXSpacing ? localXSpacing : MinXSpacing;

        if (!isEvenlySpaced)
            KnownEvenlySpaced = false;

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - localXSpacing) > tolerance)
        {
            KnownEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            var prev = AsDouble(xValues[indexWhereInserted - 1]);
            var xSpacing = AsDouble(xValues[indexWhereInserted]) - prev;

            if (xValues.Count <= 2)
            {
                if (xSpacing == 0d)
                    KnownEvenlySpaced = false;
            }
            else if (Math.Abs(xSpacing - _xSpacing) > tolerance)
            {
                KnownEvenlySpaced = false;
            }

            _xSpacing = KnownEvenlySpaced ? xSpacing : _xSpacing;
            MinXSpacing = xSpacing < MinXSpacing && xSpacing != 0d ? xSpacing : MinXSpacing;
        }

        // Inserting in the middle creates a second new gap, after the last inserted point, which
        // must also match the step.
        if (lastInsertedIndex < xValues.Count - 1)
        {
            var cur = AsDouble(xValues[lastInsertedIndex]);
            var nextSpacing = AsDouble(xValues[lastInsertedIndex + 1]) - cur;

            if (xValues.Count <= 2)
            {
                if (nextSpacing == 0d)
                    KnownEvenlySpaced = false;
            }
            else if (Math.Abs(nextSpacing - _xSpacing) > tolerance)
            {
                KnownEvenlySpaced = false;
            }

            _xSpacing = KnownEvenlySpaced ? nextSpacing : _xSpacing;
            MinXSpacing = nextSpacing < MinXSpacing && nextSpacing != 0d ? nextSpacing : MinXSpacing;
        }

        // Only when the insert covers the whole list is the block's own step taken as the
        // reference spacing.
        if (indexWhereInserted == 0 && lastInsertedIndex >= xValues.Count - 1)
            _xSpacing = KnownEvenlySpaced ? localXSpacing : _xSpacing;

        AnalyzeNewYDataArray(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Updates the dirty flags for newly added Y values
    /// </summary>
    private void AnalyzeNewYDataArray(ISciList<short> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With unsorted data allowed, the Y flags are recomputed through the general path, which
        // can rescan the whole list when a flag is already set.
        if (_acceptsUnsortedData)
        {
            AnalyzeYDataArray(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // While both flags are clear only the new range needs scanning, since existing values are
        // known to hold neither case.
        if (DataContainsNaN == false &&
            DataContainsBoundaryValues == false)
        {
            var info = ValueScanner.ScanFlags<short>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN == false)
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues == false)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        AnalyzeYDataArray(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Updates the dirty flags for Y values
    /// </summary>
    private void AnalyzeYDataArray(ISciList<short> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set an update may have removed the last such value, so the whole
        // list is rescanned to see whether they can be cleared.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var info = ValueScanner.ScanFlags<short>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to clear it, while a clear flag only needs the updated
        // range checked.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<double> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
    {
        AnalyzeXDataArrayAndUpdateFlagsOnRemove(xValues, yValues);

        if (acceptsUnsortedData == false && KnownSortedAscending == false)
            throw new InvalidOperationException(StringResources.GetString(94224));
    }

    /// <summary>
    /// Updates all flags for the specified array
    /// </summary>
    private void AnalyzeXDataArrayAndUpdateFlagsOnRemove(ISciList<double> xValues, ISciList<short> yValues)
    {
        // It is fully processed array because for the remove can be unspecified X range
        double localXSpacing = default(double);
        var tolerance = _xSpacing * _notEvenlySpacedMagicValue;

        // A removal gives no range, so spacing is recomputed over the whole remaining list, and
        // the minimum spacing is replaced rather than merged.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out localXSpacing);
        _xSpacing = DataIsEvenlySpaced ? localXSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = localXSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        // Flags that are already clear cannot become set by removing points, so only set flags are
        // rechecked; this early return leaves the boundary flag as it was.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    public override void Clear()
    {
        base.Clear();
        // Restores the constructor's starting state so the next data is analysed as a fresh
        // series.
        _xSpacing = 1;
        MinXSpacing = double.MaxValue;
    }
}
