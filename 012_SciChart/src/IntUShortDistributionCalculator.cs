using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Drawing.Extensions;

/// <summary>
/// Allows you to store information about characteristics of X and Y data series data. Used in renderable series to determine methods use to draw particular series and to plan
/// some optimizations for rendering a big amount of series.
/// </summary>
internal sealed class IntUShortDistributionCalculator : BaseDataDistributionCalculator<int, ushort>
{
    private const double XSpacingVariance = 0.000125;
    private bool _checkXValuesForBoundaries;
    private double _xSpacing = 1.0;

    /// <summary>
    /// Creates a IntUShortDistributionCalculator.
    /// </summary>
    /// <param name="checkXvaluesForBoundaryValues">
    /// Defines whether or not to rescan the Y values when checking for NaN and boundary values (positive or negative infinity).
    /// </param>
    public IntUShortDistributionCalculator(bool checkXvaluesForBoundaryValues)
    {
        IsAscendingOrder = true;
        HasEvenSpacing = true;

        MinXSpacing = double.MaxValue;

        _checkXValuesForBoundaries = checkXvaluesForBoundaryValues;
    }

    /// <summary>
    /// Gets a value indicating whether the data is sorted in ascending order along the XAxis.
    /// </summary>
    /// <value><c>true</c> if [x is sorted]; otherwise, <c>false</c>.</value>
    public bool IsAscendingOrder
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [XSpacing is even].
    /// </summary>
    /// <value><c>true</c> if [XSpacing is even]; otherwise, <c>false</c>.</value>
    public bool HasEvenSpacing
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    /// <summary>
    /// Gets the computed x spacing.
    /// </summary>
    internal double CurrentSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// Appends new set of datapoints to the existing collection of dataPoints.
    /// </summary>
    /// <param name="xValues">The list of new X values.</param>
    /// <param name="yValues">The list of new Y values.</param>
    /// <param name="appendedCount">The number of points that were appended to the data series.</param>
    /// <param name="acceptsUnsortedData">Specifies whether the underlying <see cref="XyDataSeries{TX,TY,TSeriesInfo}"/> accepts UnsortedData.</param>
    public override void OnAppend(ISciList<int> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnXAppend(xValues, yValues, appendedCount);
        if (!acceptsUnsortedData)
        {
            if (!DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(127062));
            }
        }
    }

    private void OnXAppend(ISciList<int> x, ISciList<ushort> y, int appendedCount)
    {
        double previousXDifference = default(double);

        var xCount = x.Count;

        int i = xCount - appendedCount;

        if (IsAscendingOrder)
        {
            var isDataSorted = appendedCount == 1 || x.IsSortedAscending(i, appendedCount);
            // An append that starts at index 0 has no earlier point to compare with, so only the
            // internal order of the new block counts.
            var followsPreviousPoint = xCount <= 1 || i <= 0 || !(x[i] < x[i - 1]);
            // Once order is lost, this flag is never set back to true by appends; only the full
            // rescan in other paths or Clear can reset state.
            IsAscendingOrder = isDataSorted & followsPreviousPoint;
        }

        double spacing = 1d;
        // The tolerance scales with the current spacing: with a spacing of 8, two gaps count as
        // equal if they differ by no more than 8 * 0.000125 = 0.001.
        double spacingTolerance = _xSpacing * XSpacingVariance;
        // A single appended point has no internal gap, so it is treated as evenly spaced and
        // spacing stays 1 until the boundary check below.
        var isEvenlySpaced = appendedCount == 1 || x.IsEvenlySpaced(i, appendedCount, spacingTolerance, out spacing);

        if (appendedCount > 1)
        {
            // Only a block of two or more points yields a real internal spacing to compare against
            // the minimum.
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            HasEvenSpacing = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (i == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            _xSpacing = spacing;
        }

        // A multi-point block appended to existing data must match the spacing already recorded,
        // otherwise the series as a whole is uneven.
        if (xCount > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > spacingTolerance)
        {
            HasEvenSpacing = false;
        }

        if (i > 0)
        {
            // get double representation of the values
            double previousX = ConvertAxisValueToDouble(x[i - 1]);
            previousXDifference = ConvertAxisValueToDouble(x[i]) - previousX;

            // With only two points there is no earlier spacing to compare with, so only a zero gap
            // (duplicate X) breaks even spacing.
            if (x.Count > 2)
            {
                if (Math.Abs(previousXDifference - _xSpacing) > spacingTolerance)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (previousXDifference == 0)
            {
                HasEvenSpacing = false;
            }
            // While spacing is still even, the gap to the previous point becomes the new reference
            // spacing; once uneven, the last even value is kept.
            _xSpacing = HasEvenSpacing ? previousXDifference : _xSpacing;
            // Zero gaps from duplicate X values are ignored so MinXSpacing never becomes 0.
            MinXSpacing = previousXDifference < MinXSpacing && previousXDifference != 0 ? previousXDifference : MinXSpacing;
        }

        // The first append into an empty series has no boundary gap, so the block's own spacing
        // becomes the reference.
        if (i == 0)
        {
            _xSpacing = HasEvenSpacing ? spacing : _xSpacing;
        }

        // Only the appended Y range is scanned, which relies on the NaN and boundary flags already
        // describing the earlier points.
        CheckIfDataContainsInfinityOrNaN(y, i, appendedCount);
    }

    private void CheckIfDataContainsInfinityOrNaN(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When the constructor flag is set, the stricter path is used, which can rescan the whole
        // Y list and clear flags that no longer hold.
        if (_checkXValuesForBoundaries)
        {
            UpdateNaNAndBoundaryFlags(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        // When neither flag is set, one combined scan of the new range sets both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags yInfo = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = yInfo.ContainsNaN;
            DataContainsBoundaryValues = yInfo.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true here; appended points cannot remove a NaN or
        // boundary value from earlier data.
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    /// <summary>
    /// This method is called when data in the underlying series is updated for existing indicies using an update method.
    /// </summary>
    /// <param name="yValues">The y values.</param>
    /// <param name="indexWhereUpdated">The index of the data array where update was started.</param>
    /// <param name="updatedCount">The number of data points were updated.</param>
    /// <param name="acceptsUnsortedData">Specifies whether the underlying <see cref="XyDataSeries{TX,TY,TSeriesInfo}"/> accepts UnsortedData.</param>
    public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateNaNAndBoundaryFlags(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateNaNAndBoundaryFlags(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set, the updated values may have removed the last such value, so the
        // whole list is rescanned to allow the flags to clear.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allInfo = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allInfo.ContainsNaN;
            DataContainsBoundaryValues = allInfo.ContainsBoundaryValues;
            return;
        }

        // With neither flag set, only the updated range can introduce a NaN or boundary value, so
        // scanning that range is enough.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags yInfo = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = yInfo.ContainsNaN;
            DataContainsBoundaryValues = yInfo.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to possibly clear it; an unset flag needs only the
        // updated range to possibly set it.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            return;
        }

        DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// This method is called after data in the underlying series has been inserted at a specific index. It is used to recompute distribution for new set of data.
    /// </summary>
    /// <param name="xValues">The X values.</param>
    /// <param name="yValues">The Y values.</param>
    /// <param name="indexWhereInserted">The index where the data was inserted.</param>
    /// <param name="insertedCount">The number of points inserted.</param>
    /// <param name="acceptsUnsortedData">Specifies whether the underlying <see cref="XyDataSeries{TX,TY,TSeriesInfo}"/> accepts UnsortedData.</param>
    public override void OnInsert(ISciList<int> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnXInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!IsAscendingOrder)
            {
                throw new InvalidOperationException(StringResources.GetString(128568));
            }
        }
    }

    private void OnXInsert(ISciList<int> x, ISciList<ushort> y, int indexWhereInserted, int insertedCount)
    {
        double previousXDifference = default(double);
        double nextXDifference = default(double);
        int endIndex = indexWhereInserted + insertedCount - 1;

        if (IsAscendingOrder)
        {
            var isDataSorted = insertedCount == 1 || x.IsSortedAscending(indexWhereInserted, insertedCount);

            // An insert stays sorted only if the block is sorted and fits between its left
            // neighbour and its right neighbour.
            IsAscendingOrder = isDataSorted
                               && (indexWhereInserted == 0 || x[indexWhereInserted] >= x[indexWhereInserted - 1])
                               && (endIndex >= x.Count - 1 || x[endIndex] <= x[endIndex + 1]);
        }

        double spacing = 1d;
        double spacingTolerance = _xSpacing * XSpacingVariance;
        var isEvenlySpaced = insertedCount == 1 || x.IsEvenlySpaced(indexWhereInserted, insertedCount, spacingTolerance, out spacing);

        if (insertedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            HasEvenSpacing = false;
        }

        // A multi-point inserted block must match the spacing already recorded for the existing
        // points.
        if (x.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - spacing) > spacingTolerance)
        {
            HasEvenSpacing = false;
        }

        if (indexWhereInserted > 0)
        {
            // get double representation of the values
            double previousX = ConvertAxisValueToDouble(x[indexWhereInserted - 1]);
            previousXDifference = ConvertAxisValueToDouble(x[indexWhereInserted]) - previousX;

            // now compute the differences
            if (x.Count > 2)
            {
                if (Math.Abs(previousXDifference - _xSpacing) > spacingTolerance)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (previousXDifference == 0)
            {
                HasEvenSpacing = false;
            }
            _xSpacing = HasEvenSpacing ? previousXDifference : _xSpacing;
            MinXSpacing = previousXDifference < MinXSpacing && previousXDifference != 0 ? previousXDifference : MinXSpacing;
        }

        // An insert not at the end also creates a new gap to the following point, which must match
        // the reference spacing too.
        if (endIndex < x.Count - 1)
        {
            // get double representation of the values
            double lastInsertedX = ConvertAxisValueToDouble(x[endIndex]);
            nextXDifference = ConvertAxisValueToDouble(x[endIndex + 1]) - lastInsertedX;

            if (x.Count > 2)
            {
                if (Math.Abs(nextXDifference - _xSpacing) > spacingTolerance)
                {
                    HasEvenSpacing = false;
                }
            }
            else if (nextXDifference == 0)
            {
                HasEvenSpacing = false;
            }
            _xSpacing = HasEvenSpacing ? nextXDifference : _xSpacing;
            MinXSpacing = nextXDifference < MinXSpacing && nextXDifference != 0 ? nextXDifference : MinXSpacing;
        }

        // Only when the insert covers the whole list, meaning the series was empty, does the
        // block's own spacing become the reference.
        if (indexWhereInserted == 0 && endIndex >= x.Count - 1)
        {
            _xSpacing = HasEvenSpacing ? spacing : _xSpacing;
        }

        // Only the inserted Y range is scanned; existing flags are assumed to cover the other
        // points.
        CheckIfDataContainsInfinityOrNaN(y, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// This method is called after data in the underlying series has been removed from index specified to index + count - 1. It is used to recompute
    /// distribution for new set of data.
    /// </summary>
    /// <param name="xValues">The X-axis values.</param>
    /// <param name="yValues">The Y-axis values.</param>
    /// <param name="acceptsUnsortedData">Specifies whether the underlying <see cref="XyDataSeries{TX,TY,TSeriesInfo}"/> accepts UnsortedData.</param>
    public override void OnRemove(ISciList<int> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
    {
        OnXRemove(xValues, yValues);
        if (!acceptsUnsortedData)
        {
            if (!IsAscendingOrder)
            {
                throw new InvalidOperationException(StringResources.GetString(128034));
            }
        }
    }

    private void OnXRemove(ISciList<int> x, ISciList<ushort> y)
    {
        double spacing = default(double);

        double spacingTolerance = _xSpacing * XSpacingVariance;
        // Removal can change any gap, so even spacing is recomputed over the whole X list rather
        // than incrementally, and so is order.
        DataIsEvenlySpaced = x.IsEvenlySpaced(0, x.Count, spacingTolerance, out spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(x);

        // MinXSpacing is replaced, not minimised, because a removed point may have been the one
        // that set the old minimum.
        MinXSpacing = spacing;

        // Removal can only clear flags, never set them, so only flags that are currently true need
        // a full rescan.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags yInfo = ValueScanner.ScanFlags<ushort>(y.ItemsArray, 0, y.Count);
            DataContainsNaN = yInfo.ContainsNaN;
            DataContainsBoundaryValues = yInfo.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = y.ContainsNaN(0, y.Count);
            return;
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = y.ContainsBoundaryValues(0, y.Count);
        }
    }

    /// <summary>
    /// Clears the XRange
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        // Reset to the same starting values as the constructor so the next append starts fresh.
        _xSpacing = 1.0;
        // double.MaxValue as the start means the first real spacing always becomes the minimum.
        MinXSpacing = double.MaxValue;
    }

    private static double ConvertAxisValueToDouble(int axisValue)
    {
        return axisValue;
    }
}
