using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// This calculates characteristics of a one-dimensional data container, such as whether it's evenly spaced, whether it's sorted and other
/// optimizations.
/// </summary>
internal sealed class DoubleIntDistributionCalculator : BaseDataDistributionCalculator<double, int>
{
    /// <summary>
    /// Tolerance for spacing checks, as a fraction of the running X spacing. For example, a spacing
    /// of 2.0 allows a deviation of 2.0 * 0.000125 = 0.00025.
    /// </summary>
    private const double MinXSpacingRelativeErrorThreshold = 0.000125;

    private double _xSpacing = 1.0;
    private readonly bool _contiguousDataRange;

    public DoubleIntDistributionCalculator(bool contiguousDataRange)
    {
        XIsSortedAscending = true;
        XIsEvenlySpaced = true;
        // Starts at Double.MaxValue so the first real spacing found always replaces it.
        MinXSpacing = Double.MaxValue;
        _contiguousDataRange = contiguousDataRange;
    }

    public bool XIsSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool XIsEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Gets the value for the spacing between data points in the collection. If data is unevenly spaced, then this value is the
    /// last known spacing. If evenly, this value is the distance between points.
    /// </summary>
    internal double XSpacing
    {
        get { return _xSpacing; }
    }

    public override void OnAppend(ISciList<double> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateOnAppend(xValues, yValues, appendedCount);

        // The flags are updated before this check, so they describe the data as it is even when
        // the exception is thrown.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(38220));
        }
    }

    private void UpdateOnAppend(ISciList<double> xValues, ISciList<int> yValues, int appendedCount)
    {
        // The appended points are already in xValues, so they occupy the last appendedCount slots.
        var startIdx = xValues.Count - appendedCount;

        // Check sort order and speed up sort operations using a fast method if data is already sorted!
        // Many users append in sorted order.
        if (XIsSortedAscending)
        {
            var increasingRange = appendedCount == 1 || xValues.IsSortedAscending(startIdx, appendedCount);
            // The first appended point must not be below the point before it, or the join breaks
            // the sort order.
            var beforeLess = xValues.Count <= 1 || startIdx <= 0 || xValues[startIdx] >= xValues[startIdx - 1];

            XIsSortedAscending = increasingRange & beforeLess;
        }

        // Check even spacing on the appended array
        double evenXSpacing = 1.0;

        // _xSpacing acts as a constant so we do an absolute error comparison
        var xSpacingError = _xSpacing*MinXSpacingRelativeErrorThreshold;

        // A single point has no internal spacing, so only the join check below can decide
        // evenness.
        var dataIsEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIdx, appendedCount, xSpacingError, out evenXSpacing);

        if (appendedCount > 1)
        {
            MinXSpacing = evenXSpacing < MinXSpacing ? evenXSpacing : MinXSpacing;
        }

        if (!dataIsEvenlySpaced)
        {
            XIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIdx == 1 && appendedCount >= 2 && dataIsEvenlySpaced)
        {
            _xSpacing = evenXSpacing;
        }

        // If data is evenly spaced already and has more than 1 value, but the new spacing is different, then we are no longer evenly spaced - if some of the ranges are different
        if (xValues.Count > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - evenXSpacing) > xSpacingError)
        {
            XIsEvenlySpaced = false;
        }

        // Check evenly spaced on the join
        if (startIdx > 0)
        {
            var previousXValueDouble = Cast(xValues[startIdx - 1]); // value immediately left of appended range

            var spacingJoin = Cast(xValues[startIdx]) - previousXValueDouble; // spacing between points 'join' together individual data ranges for dataseries

            // With two or fewer points there is no established spacing to compare the join with,
            // so only a zero step (duplicate X) breaks evenness.
            if (xValues.Count > 2)
            {
                if (Math.Abs(spacingJoin - _xSpacing) > xSpacingError)
                {
                    XIsEvenlySpaced = false;
                }
            }
            else if (spacingJoin == 0)
            {
                XIsEvenlySpaced = false;
            }

            // The running spacing follows the join only while the data is still even; otherwise
            // the last known spacing is kept.
            _xSpacing = XIsEvenlySpaced ? spacingJoin : _xSpacing;
            // A zero step from duplicate X values is never taken as the minimum spacing.
            MinXSpacing = spacingJoin < MinXSpacing && spacingJoin != 0 ? spacingJoin : MinXSpacing;
        }

        // If the appended range is the whole collection, its spacing is the data spacing
        if (startIdx == 0)
        {
            // When nothing came before, the spacing of the appended range is the spacing of the
            // whole series.
            _xSpacing = XIsEvenlySpaced ? evenXSpacing : _xSpacing;
        }

        CheckContainsNaNAndBoundaryValues(yValues, startIdx, appendedCount);
    }

    public override void OnInsert(ISciList<double> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateOnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !XIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(39734));
        }
    }

    private void UpdateOnInsert(ISciList<double> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount)
    {
        // Inclusive end index. For example, inserting 2 points at index 3 gives endIndex 4.
        var endIndex = indexWhereInserted + insertedCount - 1;  // -1 because we'll go from left insert index to right insert index inclusive

        // Check sorted on the range
        if (XIsSortedAscending)
        {
            var increasingRange = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // The first inserted point must not be below its left neighbour.
            var beforeLess = indexWhereInserted == 0 || Cast(xValues[indexWhereInserted]) >= Cast(xValues[indexWhereInserted - 1]);
            // The last inserted point must not be above its right neighbour. There is none when
            // the insert reaches the end.
            var afterLess = endIndex >= xValues.Count - 1 || Cast(xValues[endIndex]) <= Cast(xValues[endIndex + 1]);

            XIsSortedAscending = increasingRange && beforeLess && afterLess;
        }

        // Check even spacing on the inserted array
        double evenXSpacing = 1.0;

        // _xSpacing acts as a constant so we do an absolute error comparison
        var xSpacingError = _xSpacing*MinXSpacingRelativeErrorThreshold;

        // Note this method will not reliably determine IsEvenlySpaced because it only checks if the new range is evenly spaced. 
        // It does not check adjacent values, either side (see below).
        var insertIsEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, xSpacingError, out evenXSpacing);

        if (insertedCount > 1)
        {
            MinXSpacing = evenXSpacing < MinXSpacing ? evenXSpacing : MinXSpacing;
        }

        if (!insertIsEvenlySpaced)
        {
            XIsEvenlySpaced = false;
        }

        // If data is evenly spaced already and has more than 1 value, but the new spacing is different, then we are no longer evenly spaced - if some of the ranges are different
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - evenXSpacing) > xSpacingError)
        {
            XIsEvenlySpaced = false;
        }

        // Check evenly spaced on the previous side of the range
        if (indexWhereInserted > 0)
        {
            var firstXValueDouble = Cast(xValues[indexWhereInserted - 1]); // value immediately left of inserted range

            var spacingJoinLeft = Cast(xValues[indexWhereInserted]) - firstXValueDouble; // spacing between points 'join' together individual data ranges for dataseries

            if (xValues.Count > 2)
            {
                if (Math.Abs(spacingJoinLeft - _xSpacing) > xSpacingError)
                {
                    XIsEvenlySpaced = false;
                }
            }
            else if (spacingJoinLeft == 0)
            {
                XIsEvenlySpaced = false;
            }

            _xSpacing = XIsEvenlySpaced ? spacingJoinLeft : _xSpacing;
            MinXSpacing = spacingJoinLeft < MinXSpacing && spacingJoinLeft != 0 ? spacingJoinLeft : MinXSpacing;
        }

        // Check evenly spaced on the next side of the range
        if (endIndex < xValues.Count - 1)
        {
            // The right join is checked separately because an insert has neighbours on both sides,
            // unlike an append.
            var lastXValueDouble = Cast(xValues[endIndex]); // last value of inserted range

            var spacingJoinRight = Cast(xValues[endIndex + 1]) - lastXValueDouble; // spacing between points 'join' together individual data ranges for dataseries

            if (xValues.Count > 2)
            {
                if (Math.Abs(spacingJoinRight - _xSpacing) > xSpacingError)
                {
                    XIsEvenlySpaced = false;
                }
            }
            else if (spacingJoinRight == 0)
            {
                XIsEvenlySpaced = false;
            }

            _xSpacing = XIsEvenlySpaced ? spacingJoinRight : _xSpacing;
            MinXSpacing = spacingJoinRight < MinXSpacing && spacingJoinRight != 0 ? spacingJoinRight : MinXSpacing;
        }

        // Use even spacing on the insert - the insert spacing is the data spacing only if the insert covers the whole collection
        if (indexWhereInserted == 0 && endIndex >= xValues.Count - 1)
        {
            // Use the XSpacing
            _xSpacing = XIsEvenlySpaced ? evenXSpacing : _xSpacing;
        }

        CheckContainsNaNAndBoundaryValues(yValues, indexWhereInserted, insertedCount);
    }

    private void CheckContainsNaNAndBoundaryValues(ISciList<int> yValues, int index, int count)
    {
        // For a contiguous range the update path is used, which rescans the whole set for any flag
        // that is already true.
        if (_contiguousDataRange)
        {
            UpdateContainsNaNAndBoundaryValues(yValues, index, count);
            return;
        }

        // When neither flag is set, one scan of the new range sets both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true here. Only a flag that is still false needs the
        // new range scanned.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(index, count);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
        }
    }

    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateContainsNaNAndBoundaryValues(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateContainsNaNAndBoundaryValues(ISciList<int> yValues, int index, int count)
    {
        // Values which were found before may have been overwritten, so these are checked on the whole set
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is true is rechecked over all data, because the value that set it may have
        // been replaced. A false flag only needs the updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(index, count);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(index, count);
    }

    public override void OnRemove(ISciList<double> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        UpdateOnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !XIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(39192));
        }
    }

    private void UpdateOnRemove(ISciList<double> xValues, ISciList<int> yValues)
    {
        // UpdateEvenlySpacedFromData
        var evenXSpacing = 1.0;
        var xSpacingError = _xSpacing*MinXSpacingRelativeErrorThreshold;
        // Evenness and sort order are recomputed over all remaining X values, because a removal
        // can make uneven or unsorted data even or sorted again.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, xSpacingError, out evenXSpacing);
        _xSpacing = DataIsEvenlySpaced ? evenXSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);
        // The minimum spacing is taken from this full scan rather than kept from before, because
        // the point pairs that set it may have been removed.
        MinXSpacing = evenXSpacing;

        // UpdateHasNaNNAndBoundaryValues - removing values can only clear these flags
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    public override void Clear()
    {
        base.Clear();

        // Restores the same starting values as the constructor.
        _xSpacing = 1.0;
        MinXSpacing = Double.MaxValue;
    }

    private static double Cast(double x)
    {
        return x;
    }
}
