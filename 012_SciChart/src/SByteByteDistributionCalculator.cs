using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Tracks sort order, spacing and NaN / boundary value content for a series with <see cref="sbyte"/> X-values and <see cref="byte"/> Y-values.
/// </summary>
internal sealed class SByteByteDistributionCalculator : BaseDataDistributionCalculator<sbyte, byte>
{
    /// <summary>
    /// Spacing tolerance is relative to the current step: with xSpacing 4 the allowed deviation is
    /// 4 * 0.000125 = 0.0005.
    /// </summary>
    private const double RelativeSpacingTolerance = 0.000125;

    private bool rescanYValuesOnAppend;

    private double xSpacing = 1d;

    /// <summary>
    /// Starts by assuming sorted, evenly spaced data. MinXSpacing starts at double.MaxValue so the
    /// first measured step always replaces it.
    /// </summary>
    public SByteByteDistributionCalculator(bool rescanYValuesOnAppend)
    {
        IsXSortedAscending = true;
        IsXEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        this.rescanYValuesOnAppend = rescanYValuesOnAppend;
    }

    /// <summary>
    /// Gets or sets whether the X-values are sorted ascending
    /// </summary>
    public bool IsXSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets whether the X-values are evenly spaced
    /// </summary>
    public bool IsXEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Gets the current spacing between consecutive X-values
    /// </summary>
    internal double XSpacing
    {
        get { return xSpacing; }
    }

    public override void OnAppend(ISciList<sbyte> xValues, ISciList<byte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // State is updated before the check, so when the append is rejected the flags already
        // describe the unsorted data.
        UpdateOnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(208946));
        }
    }

    private void UpdateOnAppend(ISciList<sbyte> xValues, ISciList<byte> yValues, int appendedCount)
    {
        var xs = (IList<sbyte>)xValues;
        int count = xs.Count;
        int startIndex = count - appendedCount;

        // Once the series is known to be unsorted, no append or insert sets it back to sorted, so
        // the scan is skipped.
        if (IsXSortedAscending)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // The new block must also join in order: its first X may not be below the last X that
            // was already held.
            bool joinSorted = count <= 1 || startIndex <= 0 || !(xs[startIndex] < xs[startIndex - 1]);
            IsXSortedAscending = appendedSorted & joinSorted;
        }

        double spacing = 1d;
        double tolerance = xSpacing * RelativeSpacingTolerance;
        // A single point has no internal step, so spacing stays 1 and only the join check below
        // can judge it.
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out spacing);

        if (appendedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            IsXEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            xSpacing = spacing;
        }

        // This only applies when earlier points exist. The new block's own step must then match
        // the established xSpacing within the tolerance.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(xSpacing - spacing) > tolerance)
        {
            IsXEvenlySpaced = false;
        }

        if (startIndex > 0)
        {
            double previous = ToDouble(xs[startIndex - 1]);
            ApplyJoinSpacing(ToDouble(xs[startIndex]) - previous, count, tolerance);
        }

        // When the block is the whole series, its step becomes the reference spacing, but only
        // while the data is still evenly spaced.
        if (startIndex == 0)
        {
            xSpacing = IsXEvenlySpaced ? spacing : xSpacing;
        }

        UpdateYFlagsOnAppend(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<sbyte> xValues, ISciList<byte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !IsXSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(210468));
        }
    }

    private void UpdateOnInsert(ISciList<sbyte> xValues, ISciList<byte> yValues, int insertIndex, int insertedCount)
    {
        var xs = (IList<sbyte>)xValues;
        int lastIndex = insertIndex + insertedCount - 1;

        if (IsXSortedAscending)
        {
            bool insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
            // The inserted run must be sorted and fit between its neighbours at insertIndex - 1
            // and lastIndex + 1, where these exist.
            IsXSortedAscending = insertedSorted
                && (insertIndex == 0 || xs[insertIndex] >= xs[insertIndex - 1])
                && (lastIndex >= xs.Count - 1 || xs[lastIndex] <= xs[lastIndex + 1]);
        }

        double spacing = 1d;
        double tolerance = xSpacing * RelativeSpacingTolerance;
        bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out spacing);

        if (insertedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            IsXEvenlySpaced = false;
        }

        if (xs.Count > insertedCount && insertedCount >= 2 && Math.Abs(xSpacing - spacing) > tolerance)
        {
            IsXEvenlySpaced = false;
        }

        if (insertIndex > 0)
        {
            double previous = ToDouble(xs[insertIndex - 1]);
            ApplyJoinSpacing(ToDouble(xs[insertIndex]) - previous, xs.Count, tolerance);
        }

        // The gap after the inserted run is a second join and is checked the same way as the gap
        // before it.
        if (lastIndex < xs.Count - 1)
        {
            double last = ToDouble(xs[lastIndex]);
            ApplyJoinSpacing(ToDouble(xs[lastIndex + 1]) - last, xs.Count, tolerance);
        }

        if (insertIndex == 0 && lastIndex >= xs.Count - 1)
        {
            xSpacing = IsXEvenlySpaced ? spacing : xSpacing;
        }

        UpdateYFlagsOnAppend(yValues, insertIndex, insertedCount);
    }

    /// <summary>
    /// With at most two points there is no established step to compare against, so only a zero gap
    /// (a duplicate X) breaks even spacing. Zero gaps are never taken as MinXSpacing.
    /// </summary>
    private void ApplyJoinSpacing(double joinSpacing, int count, double tolerance)
    {
        if (count <= 2)
        {
            if (joinSpacing == 0d)
            {
                IsXEvenlySpaced = false;
            }
        }
        else if (Math.Abs(joinSpacing - xSpacing) > tolerance)
        {
            IsXEvenlySpaced = false;
        }

        xSpacing = IsXEvenlySpaced ? joinSpacing : xSpacing;
        MinXSpacing = joinSpacing < MinXSpacing && joinSpacing != 0d ? joinSpacing : MinXSpacing;
    }

    private void UpdateYFlagsOnAppend(ISciList<byte> yValues, int startIndex, int count)
    {
        // In rescan mode, appends use the update logic, which rescans the whole series once both
        // flags are set.
        if (rescanYValuesOnAppend)
        {
            UpdateYFlagsOnUpdate(yValues, startIndex, count);
            return;
        }

        // When neither flag is set, one combined scan of just the new range is enough, because
        // existing data held neither value.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true on append, because adding points cannot remove
        // existing values.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(startIndex, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnUpdate(ISciList<byte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYFlagsOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYFlagsOnUpdate(ISciList<byte> yValues, int startIndex, int count)
    {
        var ys = (IList<byte>)yValues;

        // An update may have overwritten the only NaN or boundary value, so set flags are
        // recomputed over the whole series, not only the updated range.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, ys.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A true flag needs a full rescan. A false flag can only turn true through the updated
        // range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, ys.Count)
            : yValues.ContainsNaN(startIndex, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, ys.Count)
            : yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<sbyte> xValues, ISciList<byte> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !IsXSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(209934));
        }
    }

    private void UpdateOnRemove(ISciList<sbyte> xValues, ISciList<byte> yValues)
    {
        var xs = (IList<sbyte>)xValues;
        var ys = (IList<byte>)yValues;

        double spacing = 0d;
        double tolerance = xSpacing * RelativeSpacingTolerance;

        // After removal the gaps are unknown, so spacing and MinXSpacing are rebuilt from a full
        // scan of the remaining X values.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xs.Count, tolerance, out spacing);
        RecomputeSortedAscending(xValues);
        MinXSpacing = spacing;
        xSpacing = DataIsEvenlySpaced ? spacing : xSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<byte>(yValues.ItemsArray, 0, ys.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Removal can only clear flags, so only the flags that are set need a full rescan.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, ys.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, ys.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();

        // Restores the constructor's initial spacing state so the next append measures spacing
        // from scratch.
        xSpacing = 1d;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// Widening sbyte to double is exact, so differences such as 127 - (-128) = 255 cannot
    /// overflow.
    /// </summary>
    private static double ToDouble(sbyte value)
    {
        return value;
    }
}
