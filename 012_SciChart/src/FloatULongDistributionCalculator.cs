using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using System;

/// <summary>
/// Implementations of <see cref="IBaseDataDistributionCalculator"/> which is optimized to handle float X values and ulong Y values
/// </summary>
internal sealed class FloatULongDistributionCalculator : BaseDataDistributionCalculator<float, ulong>
{
    /// <summary>
    /// Maximum deviation of spacing
    /// </summary>
    private const double XSpacingDeviation = 0.000125;
    
    private bool _containsNaNinY;
    private double _xSpacing = 1.0;
    
    public FloatULongDistributionCalculator(bool containsNaNinY)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _containsNaNinY = containsNaNinY;
    }

    public bool SortedAscending { get { return DataIsSortedAscending; } set { DataIsSortedAscending = value; } }

    public bool EvenlySpaced { get { return DataIsEvenlySpaced; } set { DataIsEvenlySpaced = value; } }

    internal double XSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// Allows to update the points distribution calculator when data is appended to data series
    /// </summary>
    public override void OnAppend(ISciList<float> xValues, ISciList<ulong> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        HandleAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(76456));
        }
    }

    private void HandleAppend(ISciList<float> xValues, ISciList<ulong> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var startIndex = count - appendedCount;

        if (SortedAscending)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // Only the boundary between the old last point and the first appended point needs
            // checking, because the earlier points were already known to be sorted.
            bool joinSorted = count <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
            SortedAscending = appendedSorted & joinSorted;
        }

        double spacing = 1.0;
        // Tolerance scales with the current spacing: with _xSpacing = 0.5 and deviation 0.000125,
        // gaps may differ by up to 0.0000625 and still count as even.
        double xSpacingTolerance = _xSpacing * XSpacingDeviation;

        bool spacingEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, xSpacingTolerance, out spacing);

        if (appendedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!spacingEvenlySpaced)
            EvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && spacingEvenlySpaced)
            _xSpacing = spacing;

        // if spacing is different, then dataIsEvenlySpaced is false
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > xSpacingTolerance)
            EvenlySpaced = false;

        if (startIndex > 0)
        {
            double xValue = GetXValue(xValues[startIndex - 1]);
            var diff = GetXValue(xValues[startIndex]) - xValue;

            // With two points or fewer there is no earlier spacing to compare against, so only a
            // zero gap (duplicate X) breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (diff == 0.0)
                    EvenlySpaced = false;
            }
            else if (Math.Abs(diff - _xSpacing) > xSpacingTolerance)
            {
                EvenlySpaced = false;
            }

            // The gap at the join becomes the reference spacing only while the series is still
            // evenly spaced; otherwise the last even spacing is kept.
            _xSpacing = EvenlySpaced ? diff : _xSpacing;
            // A zero gap from duplicate X values is ignored so that MinXSpacing stays usable as a
            // positive step.
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        // When the whole series was just appended, the spacing measured inside the block is the
        // only reference available.
        if (startIndex == 0)
            _xSpacing = EvenlySpaced ? spacing : _xSpacing;

        CalculateDataFlags(yValues, startIndex, appendedCount);
    }

    /// <summary>
    /// Allows to update the points distribution calculator when data is inserted to data series
    /// </summary>
    public override void OnInsert(ISciList<float> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        HandleInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(75922));
        }
    }
    
    private void HandleInsert(ISciList<float> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount)
    {
        var iMax = indexWhereInserted + insertedCount - 1;

        if (SortedAscending)
        {
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // An inserted block must be sorted within itself and must also fit between its left
            // neighbour and its right neighbour.
            SortedAscending = insertedSorted
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (iMax >= xValues.Count - 1 || xValues[iMax] <= xValues[iMax + 1]);
        }

        double spacing = 1.0;
        double xSpacingTolerance = _xSpacing * XSpacingDeviation;

        bool spacingEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, xSpacingTolerance, out spacing);

        if (insertedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;

        if (!spacingEvenlySpaced)
            EvenlySpaced = false;

        // if spacing is different, then dataIsEvenlySpaced is false
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - spacing) > xSpacingTolerance)
            EvenlySpaced = false;

        if (indexWhereInserted > 0)
        {
            double xValue = GetXValue(xValues[indexWhereInserted - 1]);
            var diff = GetXValue(xValues[indexWhereInserted]) - xValue;

            if (xValues.Count <= 2)
            {
                if (diff == 0.0)
                    EvenlySpaced = false;
            }
            else if (Math.Abs(diff - _xSpacing) > xSpacingTolerance)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? diff : _xSpacing;
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        // When points are inserted before existing data, the gap to the following point is checked
        // as well, because an insertion creates two new joins.
        if (iMax < xValues.Count - 1)
        {
            double xValue = GetXValue(xValues[iMax]);
            var diff = GetXValue(xValues[iMax + 1]) - xValue;

            if (xValues.Count <= 2)
            {
                if (diff == 0.0)
                    EvenlySpaced = false;
            }
            else if (Math.Abs(diff - _xSpacing) > xSpacingTolerance)
            {
                EvenlySpaced = false;
            }

            _xSpacing = EvenlySpaced ? diff : _xSpacing;
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        // The inner block spacing becomes the reference only when the insertion covers the whole
        // series, so there are no neighbours on either side.
        if (indexWhereInserted == 0 && iMax >= xValues.Count - 1)
            _xSpacing = EvenlySpaced ? spacing : _xSpacing;

        CalculateDataFlags(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Calculates if the y data contains NaN or boundary values
    /// </summary>
    /// <param name="yValues"> - y data values </param>
    /// <param name="indexWhereUpdated"> - the index, where data is updated </param>
    /// <param name="updatedCount"> - the items count to be updated </param>
    private void CalculateDataFlags(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When the series is flagged as possibly holding NaN, the path that can rescan the whole
        // series is used instead of the append-only shortcut.
        if (_containsNaNinY)
        {
            UpdateDataFlags(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // While neither flag is set, one combined scan of the new range sets both flags. Once a
        // flag is true it stays true, because adding points cannot remove a NaN or boundary value
        // that already exists.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Allows to update the points distribution calculator when data is updated to data series
    /// </summary>
    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateDataFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateDataFlags(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        // Overwritten values may have been the only NaN or boundary values in the series, so flags
        // that are already set are re-derived from the full series, not from the updated range
        // alone.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked across all points, since the update could have cleared it; a
        // clear flag only needs the updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Allows to update the points distribution calculator when data is removed to data series
    /// </summary>
    public override void OnRemove(ISciList<float> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        HandleRemove(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(77444));
        }
    }

    private void HandleRemove(ISciList<float> xValues, ISciList<ulong> yValues)
    {
        double minSpacing;
        double xSpacingTolerance = _xSpacing * XSpacingDeviation;

        // Removal can delete any points, so spacing is recomputed from the whole series rather
        // than adjusted incrementally, and so is SortedAscending.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(
            0, xValues.Count,
            xSpacingTolerance, out minSpacing);
        _xSpacing = DataIsEvenlySpaced ? minSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);

        MinXSpacing = minSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }
        
        // Only the flag that is set needs a full rescan; a flag that is false stays false after
        // points are removed.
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
        // Resetting to MaxValue lets the first real spacing win the minimum comparison, and 1.0
        // restores the default reference step.
        MinXSpacing = double.MaxValue;
        _xSpacing = 1.0;
    }

    private static double GetXValue(float x) { return x; }
}
