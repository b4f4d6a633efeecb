using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core;
using SciChart.Data.Model;

/// <summary>
///   Calculates the distribution flags of a data series with ushort X-values and float Y-values: whether the X-values are sorted ascending
///   and evenly spaced, the minimal X spacing, and whether the Y-values contain NaN or boundary values
/// </summary>
internal sealed class UShortFloatDistributionCalculator : BaseDataDistributionCalculator<ushort, float>
{
    private bool _isXLinear;
    private const double SpacingTolerance = 0.000125;
    private double _xSpacing = 1.0;

    /// <summary>
    /// Initializes a new instance of the <see cref="UShortFloatDistributionCalculator"/> class.
    /// </summary>
    /// <param name="isXLinear">if set to <c>true</c> [is x linear].</param>
    public UShortFloatDistributionCalculator(bool isXLinear)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // MinXSpacing starts at double.MaxValue so the first measured non-zero gap always replaces
        // it.
        MinXSpacing = double.MaxValue;
        _isXLinear = isXLinear;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the data's X-values are in ascending order
    /// </summary>
    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the data's X-values are evenly spaced
    /// </summary>
    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing => _xSpacing;

    /// <inheritdoc />
    public override void OnAppend(ISciList<ushort> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        ReCalculateProperties(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(183988));
    }

    /// <summary>
    /// Recalculates the properties for the XValues and the YValues after an Append operation
    /// </summary>
    /// <param name="xValues">The full array of xValues</param>
    /// <param name="yValues">The full array of yValues</param>
    /// <param name="appendedCount">The count of the appended data</param>
    private void ReCalculateProperties(ISciList<ushort> xValues, ISciList<float> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var stIndex = count - appendedCount;

        // Optimization: Checking if the X is sorted in the Ascending order and xRange is evenly spaced:
        if (SortedAscending)
        {
            // Once SortedAscending is false it stays false across appends; only a remove or Clear
            // can reset the state.
            var appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(stIndex, appendedCount);
            // Only the first appended X is compared with the last existing X. With no earlier
            // points the join counts as sorted.
            var joinSorted = count <= 1 || stIndex <= 0 || !(xValues[stIndex] < xValues[stIndex - 1]);
            SortedAscending = appendedSorted & joinSorted;
        }
        var spacing = 1.0;
        // The tolerance scales with the current spacing, e.g. a spacing of 8 gives 8 * 0.000125 =
        // 0.001. For ushort X the gaps are whole numbers, so any difference between gaps exceeds
        // it.
        var spacingTolerace = _xSpacing * SpacingTolerance;
        var evenlySpaced = appendedCount == 1 ||
                           xValues.IsEvenlySpaced(stIndex, appendedCount, spacingTolerace, out spacing);
        if (appendedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        if (!evenlySpaced)
            DataIsEvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (stIndex == 1 && appendedCount >= 2 && evenlySpaced)
            _xSpacing = spacing;

        // A multi-item append whose internal spacing differs from the spacing already recorded
        // breaks even spacing, even when both parts are even on their own, e.g. old gap 2 and
        // appended gap 3.
        if (count > appendedCount && appendedCount >= 2 &&
            Math.Abs(_xSpacing - spacing) > spacingTolerace)
            DataIsEvenlySpaced = false;

        // Checks the gap between the last old point and the first appended point. With only two
        // points there is no earlier spacing to compare against, so only a zero gap (a duplicate
        // X) breaks even spacing.
        if (stIndex > 0)
        {
            var xSpacing = ConvertToDouble(xValues[stIndex - 1]);
            var val = ConvertToDouble(xValues[stIndex]) - xSpacing;
            if (xValues.Count <= 2)
            {
                if (val == 0d)
                    DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(val - _xSpacing) > spacingTolerace)
            {
                DataIsEvenlySpaced = false;
            }
            // The spacing is only replaced while the data stays evenly spaced, so an uneven join
            // never becomes the reference gap.
            _xSpacing = DataIsEvenlySpaced ? val : _xSpacing;
            // A zero gap from duplicate X values never lowers MinXSpacing.
            MinXSpacing = val < MinXSpacing && val != 0 ? val : MinXSpacing;
        }

        // If the data were evenly spaced, overwrite the XSpacing with the newer calculation
        if (stIndex == 0)
            _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;

        ReCalculateYFlagsFromAppend(yValues, stIndex, appendedCount);
    }

    /// <summary>
    /// Verifies whether the appended items from the <paramref name="yValues"/> list contain NaN or a positive/negative infinity value.
    /// </summary>
    /// <param name="yValues">The y values.</param>
    /// <param name="startIndex">Start index</param>
    /// <param name="count">Count</param>
    private void ReCalculateYFlagsFromAppend(ISciList<float> yValues, int startIndex, int count)
    {
        // For a linear X series the append is handled like an insert, so flags that are already
        // set are rechecked over the whole series instead of only the new range.
        if (_isXLinear)
        {
            ReCalculateYFlagsFromInsert(yValues, startIndex, count);
            return;
        }

        // When neither flag is set, one scan of the new range sets both. The flags are only ever
        // raised here, never cleared.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    /// <summary>
    /// Calculates Y flags - NaN, BoundaryValues. A flag that is already set is recalculated over the whole series,
    /// a flag that is not set is checked over the changed range only
    /// </summary>
    /// <param name="yValues"></param>
    /// <param name="startIndex"></param>
    /// <param name="count"></param>
    private void ReCalculateYFlagsFromInsert(ISciList<float> yValues, int startIndex, int count)
    {
        // A set flag may no longer hold after an insert or update replaces values, so it is
        // recomputed over the whole series. A flag that is not set only needs the changed range
        // checked.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
    }

    /// <inheritdoc />
    public override void OnInsert(ISciList<ushort> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        ReCalculateProperties(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !SortedAscending)
            throw new InvalidOperationException(StringResources.GetString(183454));
    }

    /// <summary>
    /// Recalculates the properties for the XValues and the YValues after an Insert operation
    /// </summary>
    /// <param name="xValues">The full array of xValues</param>
    /// <param name="yValues">The full array of yValues</param>
    /// <param name="indexWhereInserted">The starting index of the data</param>
    /// <param name="insertedCount">The count of the data to use for calculations</param>
    private void ReCalculateProperties(ISciList<ushort> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount)
    {
        // Index of the last inserted item; when it is at or past the last valid index, nothing
        // follows the inserted block and the right-hand join checks are skipped.
        var lastRelevantIndex = indexWhereInserted + insertedCount - 1;
        // Optimization: Checking if the X is sorted in the Ascending order and xRange is evenly spaced:
        if (DataIsSortedAscending)
            DataIsSortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) &&
                                    (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                                    (lastRelevantIndex >= xValues.Count-1 || xValues[lastRelevantIndex] <= xValues[lastRelevantIndex + 1]);
        var spacing = 1.0;
        var spacingTolerace = _xSpacing * SpacingTolerance;
        var evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, spacingTolerace, out spacing);
        if (insertedCount > 1)
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        if (!evenlySpaced)
            DataIsEvenlySpaced = false;

        // If the data was evenly spaced and the origin index wasn't 0, we might have broke it up by inserting the data, so need to re-evaluate the xSpacing at the origin indexes
        if (xValues.Count > insertedCount && insertedCount >= 2 &&
            Math.Abs(_xSpacing - spacing) > spacingTolerace)
            DataIsEvenlySpaced = false;
        
        if (indexWhereInserted > 0)
        {
            var xSpacing = ConvertToDouble(xValues[indexWhereInserted - 1]);
            var val = ConvertToDouble(xValues[indexWhereInserted]) - xSpacing;
            if (xValues.Count <= 2)
            {
                if (val == 0d)
                    DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(val - _xSpacing) > spacingTolerace)
            {
                DataIsEvenlySpaced = false;
            }
            _xSpacing = DataIsEvenlySpaced ? val : _xSpacing;
            MinXSpacing = val < MinXSpacing && val != 0 ? val : MinXSpacing;
        }

        // Checks the gap between the end of the inserted block and the first following item, which
        // the insert may have changed.
        if (lastRelevantIndex < xValues.Count - 1)
        {
            var xSpacing = ConvertToDouble(xValues[lastRelevantIndex]);
            var valueToCheckSpacing = ConvertToDouble(xValues[lastRelevantIndex + 1]) - xSpacing;
            if (xValues.Count <= 2)
            {
                if (valueToCheckSpacing == 0d)
                    DataIsEvenlySpaced = false;
            }
            else if (Math.Abs(valueToCheckSpacing - _xSpacing) > spacingTolerace)
            {
                DataIsEvenlySpaced = false;
            }
            _xSpacing = DataIsEvenlySpaced ? valueToCheckSpacing : _xSpacing;
            MinXSpacing = valueToCheckSpacing < MinXSpacing && valueToCheckSpacing != 0 ? valueToCheckSpacing : MinXSpacing;
        }

        // Only when the insert covers the whole series does the internal spacing of the block
        // become the reference.
        if (indexWhereInserted == 0 && lastRelevantIndex >= xValues.Count - 1)
            _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;

        ReCalculateYFlagsFromInsert(yValues, indexWhereInserted, insertedCount);
    }

    /// <inheritdoc />
    public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData) 
        => ReCalculateYFlagsFromInsert(yValues, indexWhereUpdated, updatedCount);

    /// <inheritdoc />
    public override void OnRemove(ISciList<ushort> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
    {
        ReCalculateProperties(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
            throw new InvalidOperationException(StringResources.GetString(184960));
    }

    /// <summary>
    /// Recalculates the properties for the XValues and the YValues after a Remove operation
    /// </summary>
    /// <param name="xValues">The full array of xValues</param>
    /// <param name="yValues">The full array of yValues</param>
    private void ReCalculateProperties(ISciList<ushort> xValues, ISciList<float> yValues)
    {
        // After a removal the X flags are rebuilt by scanning the whole series, because a removal
        // can close an uneven gap or drop an out-of-order point.
        double XSpacingNew = default(double);
        var spacingTolerace = _xSpacing * SpacingTolerance;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, spacingTolerace, out XSpacingNew);
        _xSpacing = DataIsEvenlySpaced ? XSpacingNew : _xSpacing;
        RecomputeSortedAscending(xValues);
        // MinXSpacing takes the spacing reported by the full scan.
        MinXSpacing = XSpacingNew;

        // Only flags that are already set are rechecked, because removing items can clear a flag
        // but never raise one.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // The return skips the boundary recheck, which is needed only when the boundary flag is
        // set on its own.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues) 
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    /// <inheritdoc />
    public override void Clear()
    {
        // The spacing goes back to its start values: a reference gap of 1 and the largest possible
        // MinXSpacing, so the first real gap always replaces it.
        base.Clear();
        _xSpacing = 1;
        MinXSpacing = double.MaxValue;
    }

    private static double ConvertToDouble(ushort a)
    {
        return a;
    }

}
