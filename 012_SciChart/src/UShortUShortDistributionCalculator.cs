using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

/// <summary>
/// Internal class - calculates BaseDataDistribution on an ushort XValues list
/// </summary>
internal sealed class UShortUShortDistributionCalculator : BaseDataDistributionCalculator<ushort, ushort>
{
    private const double FloatingPointSafetyMarginXSpacing = 0.000125; // 0.0125% tolerance for floating point rounding errors

    private bool _containsUnsortedXValues;
    private double _xSpacing = 1.0;

    public UShortUShortDistributionCalculator(bool containsUnsortedXValues)
    {
        XValuesSortedAscending = true;
        XValuesEvenlySpaced = true;
        // double.MaxValue means that no gap has been seen yet; every smaller real gap replaces it.
        MinXSpacing = double.MaxValue;
        _containsUnsortedXValues = containsUnsortedXValues;
    }

    /// <summary>
    /// Internal only - if true, the data in XValues is sorted
    /// </summary>
    public bool XValuesSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Internal only - if true, the XSeries data is equally spaced
    /// </summary>
    public bool XValuesEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Internal only - the spacing between points in the XValues, assumes XValues are equally spaced
    /// </summary>
    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<ushort> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateWithRange(xValues, yValues, appendedCount);

        // The statistics are updated before the check, so the series remains flagged unsorted even
        // after the exception.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(175136));
        }
    }

    private void UpdateWithRange(ISciList<ushort> xValues, ISciList<ushort> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var start = count - appendedCount;

        // Detect only the appended range and its edge, because the data before it has been already detected.
        if (DataIsSortedAscending)
        {
            // The sorted flag only ever goes from true to false here; once it is false, appends
            // never restore it. Only Clear resets the statistics.
            DataIsSortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(start, appendedCount)) &&
                                    (count <= 1 || start <= 0 || xValues[start] >= xValues[start - 1]);
        }

        var xStep = 1.0;
        // The tolerance scales with the current spacing. With a spacing of 1.0 the tolerance is
        // 0.000125. With a spacing of 8 it is 0.001.
        var floatingPointError = _xSpacing * FloatingPointSafetyMarginXSpacing; // <1% error
        // A single point has no internal step, so xStep keeps its 1.0 default and MinXSpacing is
        // not updated from it.
        var equallySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(start, appendedCount, floatingPointError, out xStep);
        if (appendedCount > 1)
        {
            MinXSpacing = xStep < MinXSpacing ? xStep : MinXSpacing;
        }
        if (!equallySpaced)
        {
            DataIsEvenlySpaced = false;
        }
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (start == 1 && appendedCount >= 2 && equallySpaced)
        {
            _xSpacing = xStep;
        }

        // Detect if this point is uneven vs neighbour
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - xStep) > floatingPointError)
        {
            DataIsEvenlySpaced = false;
        }

        if (start > 0)
        {
            var previousX = ConvertToDouble(xValues[start - 1]);

            // Difference between this point and the one before it.
            var distance = ConvertToDouble(xValues[start]) - previousX;

            // With only two points, any non-zero gap counts as even. It is the first spacing, so
            // there is nothing yet to compare it with.
            if (xValues.Count > 2)
            {
                if (Math.Abs(distance - _xSpacing) > floatingPointError)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (distance == 0.0)
            {
                DataIsEvenlySpaced = false;
            }

            // The spacing follows the latest gap only while the data stays even. Once the data is
            // uneven, the last even spacing is kept.
            _xSpacing = DataIsEvenlySpaced ? distance : _xSpacing;

            // Zero gaps from duplicate X values are ignored, so MinXSpacing stays positive or
            // double.MaxValue.
            MinXSpacing = distance < MinXSpacing && distance != 0.0 ? distance : MinXSpacing;
        }

        // When the whole series was appended, take the spacing from the appended range
        if (start == 0)
        {
            _xSpacing = DataIsEvenlySpaced ? xStep : _xSpacing;
        }

        UpdateWithRange(yValues, start, appendedCount);
    }

    public override void OnInsert(ISciList<ushort> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateWithRange(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !XValuesSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(176650));
        }
    }

    /// <summary>
    /// Insert keeps the order inside the range and checks both edges, the previous neighbour and
    /// the next one, because the data on either side was already scanned.
    /// </summary>
    private void UpdateWithRange(ISciList<ushort> xValues, ISciList<ushort> yValues, int start, int count)
    {
        var lastIndex = start + count - 1;

        // Detect only the range edge that was inserted or appended, because the data outside the range
        // has been already detected.
        if (XValuesSortedAscending)
        {
            XValuesSortedAscending = (count == 1 || xValues.IsSortedAscending(start, count)) &&
                                     (start == 0 || xValues[start] >= xValues[start - 1]) &&
                                     (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        var xStep = 1.0;
        var floatingPointError = _xSpacing * FloatingPointSafetyMarginXSpacing; // <0.1% floating point error acceptable
        var equallySpaced = count == 1 || xValues.IsEvenlySpaced(start, count, floatingPointError, out xStep);
        if (count > 1)
        {
            MinXSpacing = xStep < MinXSpacing ? xStep : MinXSpacing;
        }
        if (!equallySpaced)
        {
            DataIsEvenlySpaced = false;
        }
        // Detect if this point is uneven vs neighbour
        if (xValues.Count > count && count >= 2 && Math.Abs(_xSpacing - xStep) > floatingPointError)
        {
            DataIsEvenlySpaced = false;
        }

        // Distance to the prior point
        if (start > 0)
        {
            var previousX = ConvertToDouble(xValues[start - 1]);

            // Difference between this point and the one before it.
            var distance = ConvertToDouble(xValues[start]) - previousX;
            if (xValues.Count > 2)
            {
                if (Math.Abs(distance - _xSpacing) > floatingPointError)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (distance == 0.0)
            {
                DataIsEvenlySpaced = false;
            }

            _xSpacing = DataIsEvenlySpaced ? distance : _xSpacing;

            // If less than X-Axis Sum, then use this as X Axis SUM. This
            // is the step between one pair of points that are closely spaced
            MinXSpacing = distance < MinXSpacing && distance != 0.0 ? distance : MinXSpacing;
        }

        // Checks the gap from the last inserted point to the first point after it, which is the
        // same edge test as the one before start.
        if (lastIndex < xValues.Count - 1)
        {
            var lastX = ConvertToDouble(xValues[lastIndex]);

            // Difference between this point and the one after it.
            var distance = ConvertToDouble(xValues[lastIndex + 1]) - lastX;
            if (xValues.Count > 2)
            {
                if (Math.Abs(distance - _xSpacing) > floatingPointError)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (distance == 0.0)
            {
                DataIsEvenlySpaced = false;
            }

            // If less than X-Axis Sum, then use this as X Axis SUM. This
            // is the step between one pair of points that are closely spaced
            _xSpacing = DataIsEvenlySpaced ? distance : _xSpacing;
            MinXSpacing = distance < MinXSpacing && distance != 0.0 ? distance : MinXSpacing;
        }

        // When the inserted range covers the whole series, take the spacing from the inserted range
        if (start == 0 && lastIndex >= xValues.Count - 1)
        {
            _xSpacing = DataIsEvenlySpaced ? xStep : _xSpacing;
        }

        UpdateWithRange(yValues, start, count);
    }

    private void UpdateWithRange(ISciList<ushort> yValues, int start, int count)
    {
        // With unsorted X values, appended and inserted Y values take the same path as an update,
        // which can lower flags as well as raise them.
        var updateOnly = _containsUnsortedXValues;
        if (updateOnly)
        {
            UpdateYValues(yValues, start, count);
            return;
        }

        var containsNan = DataContainsNaN;
        var containsBoundaryValues = DataContainsBoundaryValues;
        // When neither flag is set, one combined scan of the new range is enough, because older
        // data is known to hold neither.
        if (!containsNan && !containsBoundaryValues)
        {
            var range = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, start, count);
            DataContainsNaN = range.ContainsNaN;
            DataContainsBoundaryValues = range.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(start, count);
        }
        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(start, count);
        }
    }

    public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYValues(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYValues(ISciList<ushort> yValues, int start, int count)
    {
        // Both flags set: the updated values may have cleared them, so rescan everything
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var fullRange = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = fullRange.ContainsNaN;
            DataContainsBoundaryValues = fullRange.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var range = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, start, count);
            DataContainsNaN = range.ContainsNaN;
            DataContainsBoundaryValues = range.ContainsBoundaryValues;
            return;
        }

        // When one flag is set, that flag is rescanned over the whole list, since it may now be
        // false. The flag that is clear only needs the updated range, since it can only become
        // true there.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(start, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(start, count);
    }

    public override void OnRemove(ISciList<ushort> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
    {
        UpdateWithRange(xValues, yValues);

        if (!acceptsUnsortedData && !XValuesSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(176380));
        }
    }

    private void UpdateWithRange(ISciList<ushort> xValues, ISciList<ushort> yValues)
    {
        double xStep;
        // Removal can change spacing anywhere, so the whole X list is rescanned rather than just
        // an edge. MinXSpacing is overwritten with the new step instead of taking the minimum.
        var floatingPointError = _xSpacing * FloatingPointSafetyMarginXSpacing;
        // Sorted order is re-evaluated on remove, so a series that became unsorted is sorted again
        // once the offending points are removed.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, floatingPointError, out xStep);
        _xSpacing = DataIsEvenlySpaced ? xStep : _xSpacing;
        RecomputeSortedAscending(xValues);
        MinXSpacing = xStep;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var range = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = range.ContainsNaN;
            DataContainsBoundaryValues = range.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            // Find out if the data still contains NaN values
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }
        if (DataContainsBoundaryValues)
        {
            // Find out if the data still contains boundary values
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();

        // Restores the constructor defaults. The sorted and evenly spaced flags are expected to be
        // reset by base.Clear.
        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }
    private static double ConvertToDouble(ushort x)
    {
        return x;
    }

}
