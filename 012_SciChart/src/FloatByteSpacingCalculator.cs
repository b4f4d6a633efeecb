/*
 * Tracks the shape of a series with float X values and byte Y values as points are appended,
 * inserted, updated or removed. It records whether X is sorted ascending, whether X is evenly
 * spaced, the current step and the smallest nonzero step, and whether Y holds NaN or boundary
 * values. Append and insert look only at the new block and its neighbouring points. Update rescans
 * Y only, and remove rebuilds every flag. Append, insert and remove each throw when the data turns
 * unsorted and the caller does not accept unsorted data.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Concrete implementation of <see cref="BaseDataDistributionCalculator{TX,TY}"/> for <see cref="System.Single"/> and <see cref="System.Byte"/>
/// </summary>
internal sealed class FloatByteSpacingCalculator : BaseDataDistributionCalculator<float, byte>
{
    /// <summary>
    /// This is a relative factor. It is multiplied by the current step, so a step of 2.0 gives an
    /// allowed difference of 0.00025.
    /// </summary>
    private const double TOLERANCE = 0.000125;

    /// <summary>
    /// Set once in the constructor. When true, SetDataProperties routes new Y data through
    /// UpdateYDataProperties instead of its own scan.
    /// </summary>
    private readonly bool _disableNanCheck;
    /// <summary>
    /// Starts at 1, so the first tolerance equals TOLERANCE itself. Later it follows the most
    /// recent measured step while the data stays evenly spaced.
    /// </summary>
    private double _xSpacing = 1d;

    /// <summary>
    /// Initializes a new instance of <see cref="FloatByteSpacingCalculator"/> 
    /// </summary>
    public FloatByteSpacingCalculator(bool disableNanCheck)
    {
        // The flags start true and are cleared as data arrives. MinXSpacing starts at the maximum
        // so that the first measured step replaces it.
        DataIsSortedAscending = true;
        DataIsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _disableNanCheck = disableNanCheck;
    }

    /// <summary>
    /// Gets or sets whether the X values are sorted ascending
    /// </summary>
    public bool AreXValuesSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets whether the X values are evenly spaced
    /// </summary>
    public bool AreXValuesEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Gets the current spacing between X values
    /// </summary>
    internal double CurrentXSpacing
    {
        get { return _xSpacing; }
    }

    /// <inheritdoc />
    public override void OnAppend(ISciList<float> xValues, ISciList<byte> yValues, int appendedCount,
        bool acceptsUnsortedData)
    {
        UpdateDataProperties(xValues, yValues, appendedCount);
        // The properties are updated before the check, so the flags already describe the unsorted
        // data when the exception propagates.
        if (!acceptsUnsortedData && DataIsSortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(80866));
        }
    }

    /// <inheritdoc />
    public override void OnInsert(ISciList<float> xValues, ISciList<byte> yValues, int indexWhereInserted,
        int insertedCount, bool acceptsUnsortedData)
    {
        UpdateDataProperties(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && DataIsSortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(80340));
        }
    }

    private void UpdateDataProperties(ISciList<float> xValues, ISciList<byte> yValues, int count)
    {
        // The appended block is the tail of the list. For example, [0,1,2] plus [3,4] gives
        // totalCount 5, count 2 and index 3.
        var totalCount = xValues.Count;
        var index = totalCount - count;

        // Calculate sorted ascending across the dataset
        if (DataIsSortedAscending)
        {
            var isSortedWithin = count == 1 || xValues.IsSortedAscending(index, count);
            // The join compares the first new X with the last old one. In the example above, 3 >=
            // 2 holds, so the data stays sorted.
            var isSortedAtJoin = totalCount <= 1 || index <= 0 || xValues[index] >= xValues[index - 1];
            DataIsSortedAscending = isSortedWithin & isSortedAtJoin;
        }

        // Calculate evenlySpaced and xSpacing
        double xSpacing = 1.0;
        // The tolerance scales with the step known before this call, not with the step of the new
        // block.
        double tolerance = _xSpacing * TOLERANCE;

        var isEvenlySpaced = count == 1 || xValues.IsEvenlySpaced(index, count, tolerance, out xSpacing);
        if (count > 1)
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;

        if (isEvenlySpaced == false)
            DataIsEvenlySpaced = false;
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (index == 1 && count >= 2 && isEvenlySpaced)
            _xSpacing = xSpacing;

        // If both the old data and the new block are internally even but their steps differ by
        // more than the tolerance, the series as a whole is not even.
        if (totalCount > count && count >= 2 && (Math.Abs(_xSpacing - xSpacing) > tolerance))
            DataIsEvenlySpaced = false; // means we don't know

        // compare to the previous point
        if (index > 0)
        {
            var previousX = GetValue(xValues[index - 1]);
            var delta = GetValue(xValues[index]) - previousX;
            // With only two points there is no earlier step to compare against, so only a zero
            // step clears the flag. Appending 7 to [5] gives a delta of 2, which becomes the step.
            if (xValues.Count > 2)
            {
                if (Math.Abs(delta - _xSpacing) > tolerance)
                    DataIsEvenlySpaced = false;
            }
            else
            {
                if (delta == 0.0)
                    DataIsEvenlySpaced = false;
            }

            _xSpacing = DataIsEvenlySpaced ? delta : _xSpacing;
            // Zero deltas from duplicate X values are skipped, so MinXSpacing never drops to 0
            // here.
            MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        // appended to an empty list, take the spacing of the appended values
        if (index == 0)
            _xSpacing = DataIsEvenlySpaced ? xSpacing : _xSpacing;

        SetDataProperties(yValues, index, count);
    }

    private void UpdateDataProperties(ISciList<float> xValues, ISciList<byte> yValues, int index, int count)
    {
        // Inserting 2 values at index 1 of a list that now holds 5 gives lastIndex 2. The next
        // point checked below is then at index 3.
        var lastIndex = index + count - 1;

        // Calculate sorted ascending across the dataset
        if (DataIsSortedAscending)
        {
            // An insert has two joins to check, the point before index and the point after
            // lastIndex. At either end of the list, that side is skipped.
            var isSortedWithin = count == 1 || xValues.IsSortedAscending(index, count);

            // Check the inserted values against the previous and the next point
            DataIsSortedAscending = isSortedWithin
                && (index == 0 || xValues[index] >= xValues[index - 1])
                && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        // Calculate evenlySpaced and xSpacing
        double xSpacing = 1.0;
        double tolerance = _xSpacing * TOLERANCE;

        var isEvenlySpaced = count == 1 || xValues.IsEvenlySpaced(index, count, tolerance, out xSpacing);
        if (count > 1)
            MinXSpacing = xSpacing < MinXSpacing ? xSpacing : MinXSpacing;

        if (isEvenlySpaced == false)
            DataIsEvenlySpaced = false;
        // Unlike append, the block's step is compared against the series step whenever other
        // points exist, whatever index the block sits at.
        if (xValues.Count > count && count >= 2 && (Math.Abs(_xSpacing - xSpacing) > tolerance))
            DataIsEvenlySpaced = false; // means we don't know

        // compare to the previous point
        if (index > 0)
        {
            var previousX = GetValue(xValues[index - 1]);
            var deltaBefore = GetValue(xValues[index]) - previousX;
            if (xValues.Count > 2)
            {
                if (Math.Abs(deltaBefore - _xSpacing) > tolerance)
                    DataIsEvenlySpaced = false;
            }
            else
            {
                if (deltaBefore == 0.0)
                    DataIsEvenlySpaced = false;
            }

            _xSpacing = DataIsEvenlySpaced ? deltaBefore : _xSpacing;
            MinXSpacing = deltaBefore < MinXSpacing && deltaBefore != 0 ? deltaBefore : MinXSpacing;
        }

        // This is the same as the above code for the next point
        if (lastIndex < xValues.Count - 1)
        {
            // This step runs after the check of the previous point. A step that passed there
            // replaces _xSpacing, and the gap after the block is then measured against it.
            var lastX = GetValue(xValues[lastIndex]);
            var deltaAfter = GetValue(xValues[lastIndex + 1]) - lastX;
            if (xValues.Count > 2)
            {
                if (Math.Abs(deltaAfter - _xSpacing) > tolerance)
                    DataIsEvenlySpaced = false;
            }
            else
            {
                if (deltaAfter == 0.0)
                    DataIsEvenlySpaced = false;
            }

            _xSpacing = DataIsEvenlySpaced ? deltaAfter : _xSpacing;
            MinXSpacing = deltaAfter < MinXSpacing && deltaAfter != 0 ? deltaAfter : MinXSpacing;
        }

        // the inserted values span the whole list, take their spacing
        if (index == 0 && lastIndex >= xValues.Count - 1)
            _xSpacing = DataIsEvenlySpaced ? xSpacing : _xSpacing;

        SetDataProperties(yValues, index, count);
    }

    /// <summary>
    /// Append and insert only add values, so a flag that is already set stays set. Only unset flags
    /// are checked, and only over the new range.
    /// </summary>
    private void SetDataProperties(ISciList<byte> yValues, int index, int count)
    {
        if (_disableNanCheck)
        {
            UpdateYDataProperties(yValues, index, count);
            return;
        }

        // When neither flag is set, one scan of the new range fills both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var data = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, index, count);
            DataContainsNaN = data.ContainsNaN;
            DataContainsBoundaryValues = data.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(index, count);
        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
    }

    /// <inheritdoc />
    public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // Only Y values change, so the X flags and acceptsUnsortedData play no part.
        UpdateYDataProperties(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYDataProperties(ISciList<byte> yValues, int index, int count)
    {
        // Overwritten values may have removed the only NaN or boundary value, so a set flag needs
        // a full rescan. Here both are set, so one full scan resets both.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var data = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = data.ContainsNaN;
            DataContainsBoundaryValues = data.ContainsBoundaryValues;
            return;
        }

        // Untouched values were already known to be free of both kinds, so scanning the updated
        // range is enough.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var data = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, index, count);
            DataContainsNaN = data.ContainsNaN;
            DataContainsBoundaryValues = data.ContainsBoundaryValues;
            return;
        }

        // In the mixed case, the set flag rescans the whole list and the unset flag scans only the
        // updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(index, count);
        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(index, count);
    }

    /// <inheritdoc />
    public override void OnRemove(ISciList<float> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        // Removal can break the order only through the rebuilt flags, so the check follows the
        // full recalculation.
        RecalculateDataProperties(xValues, yValues);
        if (!acceptsUnsortedData && DataIsSortedAscending == false)
        {
            throw new InvalidOperationException(StringResources.GetString(81854));
        }
    }

    private void RecalculateDataProperties(ISciList<float> xValues, ISciList<byte> yValues)
    {
        // Recompute the spacing over the whole series
        double xSpacing = 1.0;

        double tolerance = _xSpacing * TOLERANCE;
        // Removal can change the spacing anywhere in the series, so the properties are rebuilt
        // over the full x list, and the smallest spacing is replaced instead of merged.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out xSpacing);
        // An uneven result keeps the previous step rather than the value reported for the uneven
        // data.
        _xSpacing = DataIsEvenlySpaced ? xSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);

        // The smallest step is replaced, not merged, because the point that produced it may have
        // been removed.
        MinXSpacing = xSpacing;

        // Removal cannot add NaN or boundary values. Unset flags stay unset, and only set flags
        // are rechecked over the whole list.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var data = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = data.ContainsNaN;
            DataContainsBoundaryValues = data.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            // This is reached only when the NaN flag was clear, since the NaN branch above returns
            // early.
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    /// <inheritdoc />
    public override void Clear()
    {
        // MinXSpacing and the step are reset after the base state, so the next append measures
        // from scratch.
        base.Clear();

        MinXSpacing = double.MaxValue;

        // Reset to unit spacing
        _xSpacing = 1.0;
    }

    /// <summary>
    /// Widens the float to double, so deltas and tolerance comparisons are done in double
    /// precision.
    /// </summary>
    private static double GetValue(float value)
    {
        return value;
    }
}
