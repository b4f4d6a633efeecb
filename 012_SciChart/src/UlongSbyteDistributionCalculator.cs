/*
 * Tracks, for a series of ulong X values and sbyte Y values, whether X stays sorted ascending and
 * evenly spaced, the current and smallest gap between neighbouring X values, and whether Y holds
 * NaN or boundary values. Each public On* handler first updates these flags, looking only at the
 * changed range and its neighbours where it can. For append, insert and remove, it then throws
 * InvalidOperationException when the series does not accept unsorted data and X is no longer
 * sorted. Spacing comparisons use a tolerance scaled from the stored spacing, so each accepted gap
 * shapes every later check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// On append and insert, the sorted and evenly-spaced flags are only ever cleared, never set again;
/// OnRemove recomputes both over the whole X list.
/// </summary>
internal sealed class UlongSbyteDistributionCalculator : BaseDataDistributionCalculator<ulong, sbyte>
{
    /// <summary>
    /// Gaps within _xSpacing times this factor count as equal; a spacing of 1000 gives a tolerance
    /// of 0.125.
    /// </summary>
    private const double DefaultSpacingScale = 0.000125;
    private readonly bool _containsNaNsInYValues;
    /// <summary>
    /// Last accepted gap between neighbouring X values; it starts at 1.0, so the first tolerance is
    /// 0.000125.
    /// </summary>
    private double _xSpacing = 1.0;

    public UlongSbyteDistributionCalculator(bool containsNaNsInYValues)
    {
        XSortedAscending = true;
        XEvenlySpaced = true;
        // Starting at double.MaxValue means the first real gap found is always smaller and
        // replaces it.
        MinXSpacing = double.MaxValue;
        _containsNaNsInYValues = containsNaNsInYValues;
    }

    public bool XSortedAscending
    {
        get => DataIsSortedAscending;
        set => DataIsSortedAscending = value;
    }

    public bool XEvenlySpaced
    {
        get => DataIsEvenlySpaced;
        set => DataIsEvenlySpaced = value;
    }

    internal double CurrentXSpacing => _xSpacing;

    public override void OnAppend(ISciList<ulong> xValues, ISciList<sbyte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        // The flags are updated before the check, so they are already current when the exception
        // is thrown.
        UpdateOnAppend(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(145736));
        }
    }

    private void UpdateOnAppend(ISciList<ulong> xValues, ISciList<sbyte> yValues, int appendedCount)
    {
        double spacing = default(double);
        var xList = (IList<ulong>)xValues;
        var count = xList.Count;
        // Index of the first appended point; 5 points with 3 of them appended gives 2.
        var startIndex = count - appendedCount;
        if (XSortedAscending)
        {
            // A single appended point is sorted by itself; joinsSorted compares the first new X
            // with the last old one and passes when no old point exists.
            var appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            var joinsSorted = count <= 1 || startIndex <= 0 || xList[startIndex] >= xList[startIndex - 1];
            XSortedAscending = appendedSorted && joinsSorted;
        }

        var appendedSpacing = 1.0;
        var tolerance = _xSpacing * DefaultSpacingScale;
        // For a single point the scan is skipped and appendedSpacing stays 1.0, which is why the
        // minimum update below needs appendedCount above 1.
        var evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out appendedSpacing);
        if (appendedCount > 1)
        {
            MinXSpacing = appendedSpacing < MinXSpacing ? appendedSpacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            XEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _xSpacing = appendedSpacing;
        }

        // When older points exist, the block's own gap must match the stored one; a stored 2
        // against a block gap of 3 differs by 1, well over a tolerance of 0.00025.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - appendedSpacing) > tolerance)
        {
            XEvenlySpaced = false;
        }

        // Checks the seam between the last old point and the first new one; doing the subtraction
        // in double keeps a backward step negative, so 3 after 5 gives -2 instead of wrapping.
        if (startIndex > 0)
        {
            var previous = ToDouble(xList[startIndex - 1]);
            spacing = ToDouble(xList[startIndex]) - previous;
            // With only two points there is no earlier gap to compare against, so only a zero gap,
            // a duplicate X, breaks even spacing.
            if (xList.Count <= 2)
            {
                if (spacing == 0.0)
                {
                    XEvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacing - _xSpacing) > tolerance)
            {
                XEvenlySpaced = false;
            }
            // While still even, the seam gap becomes the stored spacing; otherwise the last good
            // spacing is kept.
            _xSpacing = XEvenlySpaced ? spacing : _xSpacing;
            // Zero gaps from duplicate X values are never taken as the minimum.
            MinXSpacing = spacing < MinXSpacing && spacing != 0.0 ? spacing : MinXSpacing;
        }

        // When the series was empty before, the block's own gap becomes the spacing, which is 1.0
        // for a single point.
        if (startIndex == 0)
        {
            _xSpacing = XEvenlySpaced ? appendedSpacing : _xSpacing;
        }

        UpdateYFlags(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<ulong> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !XSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(147250));
        }
    }

    private void UpdateOnInsert(ISciList<ulong> xValues, ISciList<sbyte> yValues, int insertIndex, int insertedCount)
    {
        double spacingBefore = default(double);
        double spacingAfter = default(double);
        var xList = (IList<ulong>)xValues;
        // Index of the last inserted point; inserting 3 points at index 4 gives 6.
        var lastIndex = insertIndex + insertedCount - 1;
        if (XSortedAscending)
        {
            var insertedSorted = insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount);
            // Sorted only if the block is sorted and fits between its left and right neighbours; a
            // missing neighbour at either end passes.
            XSortedAscending = insertedSorted
                && (insertIndex == 0 || xList[insertIndex] >= xList[insertIndex - 1])
                && (lastIndex >= xList.Count - 1 || xList[lastIndex] <= xList[lastIndex + 1]);
        }

        var insertedSpacing = 1.0;
        var tolerance = _xSpacing * DefaultSpacingScale;
        var evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out insertedSpacing);
        if (insertedCount > 1)
        {
            MinXSpacing = insertedSpacing < MinXSpacing ? insertedSpacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            XEvenlySpaced = false;
        }

        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - insertedSpacing) > tolerance)
        {
            XEvenlySpaced = false;
        }

        if (insertIndex > 0)
        {
            var previous = ToDouble(xList[insertIndex - 1]);
            spacingBefore = ToDouble(xList[insertIndex]) - previous;
            if (xList.Count <= 2)
            {
                if (spacingBefore == 0.0)
                {
                    XEvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacingBefore - _xSpacing) > tolerance)
            {
                XEvenlySpaced = false;
            }
            _xSpacing = XEvenlySpaced ? spacingBefore : _xSpacing;
            MinXSpacing = spacingBefore < MinXSpacing && spacingBefore != 0.0 ? spacingBefore : MinXSpacing;
        }

        // Same seam check as on the left, for the gap from the last inserted point to the one
        // after it.
        if (lastIndex < xList.Count - 1)
        {
            var last = ToDouble(xList[lastIndex]);
            spacingAfter = ToDouble(xList[lastIndex + 1]) - last;
            if (xList.Count <= 2)
            {
                if (spacingAfter == 0.0)
                {
                    XEvenlySpaced = false;
                }
            }
            else if (Math.Abs(spacingAfter - _xSpacing) > tolerance)
            {
                XEvenlySpaced = false;
            }
            _xSpacing = XEvenlySpaced ? spacingAfter : _xSpacing;
            MinXSpacing = spacingAfter < MinXSpacing && spacingAfter != 0.0 ? spacingAfter : MinXSpacing;
        }

        // When the inserted block is the whole list, its own gap becomes the spacing.
        if (insertIndex == 0 && lastIndex >= xList.Count - 1)
        {
            _xSpacing = XEvenlySpaced ? insertedSpacing : _xSpacing;
        }

        UpdateYFlags(yValues, insertIndex, insertedCount);
    }

    /// <summary>
    /// NaN-bearing series defer to the update logic; otherwise nothing is done once both flags are
    /// set, since adding values cannot clear them.
    /// </summary>
    private void UpdateYFlags(ISciList<sbyte> yValues, int startIndex, int count)
    {
        if (_containsNaNsInYValues)
        {
            UpdateYFlagsOnUpdate(yValues, startIndex, count);
        }
        else if (!DataContainsNaN || !DataContainsBoundaryValues)
        {
            // With neither flag set, one ScanFlags pass over the new range yields both flags at
            // once.
            if (DataContainsNaN == false && DataContainsBoundaryValues == false)
            {
                var flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, startIndex, count);
                DataContainsNaN = flags.ContainsNaN;
                DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                return;
            }

            // With exactly one flag set, the || short-circuit keeps it and searches the new range
            // only for the other.
            DataContainsNaN = DataContainsNaN || yValues.ContainsNaN(startIndex, count);
            DataContainsBoundaryValues = DataContainsBoundaryValues || yValues.ContainsBoundaryValues(startIndex, count);
        }
    }

    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYFlagsOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Overwritten values may have removed the last NaN or boundary value, so a set flag needs a
    /// full rescan while a clear flag needs only the changed range.
    /// </summary>
    private void UpdateYFlagsOnUpdate(ISciList<sbyte> yValues, int startIndex, int count)
    {
        var totalCount = yValues.Count;
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, totalCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Neither flag set means the untouched values held neither kind, so scanning just the
        // changed range is enough.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var rangeFlags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, startIndex, count);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

        // Mixed case: the set flag is rechecked over the whole list, the clear one only over the
        // changed range.
        DataContainsNaN = DataContainsNaN ? yValues.ContainsNaN(0, totalCount) : yValues.ContainsNaN(startIndex, count);
        DataContainsBoundaryValues = DataContainsBoundaryValues ? yValues.ContainsBoundaryValues(0, totalCount) : yValues.ContainsBoundaryValues(startIndex, count);
    }

    public override void OnRemove(ISciList<ulong> xValues, ISciList<sbyte> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);
        if (!acceptsUnsortedData && !XSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(146724));
        }
    }

    /// <summary>
    /// After a removal any gap may have changed, so even spacing is recomputed over all of X, and
    /// sortedness is recomputed as well.
    /// </summary>
    private void UpdateOnRemove(ISciList<ulong> xValues, ISciList<sbyte> yValues)
    {
        var tolerance = _xSpacing * DefaultSpacingScale;
        var yCount = yValues.Count;
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out double xSpacing);
        _xSpacing = DataIsEvenlySpaced ? xSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        // The minimum takes the spacing reported by the whole-list scan.
        MinXSpacing = xSpacing;

        // Removal cannot add NaN or boundary values, so a clear flag stays clear and only set
        // flags are rechecked over the remaining values.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yCount);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yCount);
        }
    }

    /// <summary>
    /// Resets spacing so the next append starts with a tolerance of 0.000125 and treats any real
    /// gap as the new minimum.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;
        _xSpacing = 1.0;
    }

    /// <summary>
    /// Gap arithmetic is done in double, so a step backward yields a negative gap instead of a
    /// wrapped ulong.
    /// </summary>
    private static double ToDouble(ulong value)
    {
        return value;
    }
}
