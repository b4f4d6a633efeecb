using System;
using System.Collections.Generic;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Utility;
using SciChart.Data.Model;

internal sealed class SByteDecimalDistributionCalculator : BaseDataDistributionCalculator<sbyte, decimal>
{
    // Relative tolerance used when comparing the spacing between X values
    private const double FloatCompareEpsilonMultiplier = 0.000125;

    private bool _throwIfBinarySeriesDataIsEmpty;
    /// <summary>
    /// Holds the last accepted spacing between X values, which XSpacing exposes. It starts at 1.0
    /// and Clear resets it to 1.0.
    /// </summary>
    private double _xSpacing = 1.0;

    public SByteDecimalDistributionCalculator(bool throwIfBinarySeriesDataIsEmpty)
    {
        // An empty series counts as sorted and evenly spaced until the data shows otherwise.
        HasSortedX = true;
        HasEvenlySpacedX = true;
        // Uses the largest value so the first measured gap always replaces it.
        MinXSpacing = double.MaxValue;
        _throwIfBinarySeriesDataIsEmpty = throwIfBinarySeriesDataIsEmpty;
    }

    public bool HasSortedX
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool HasEvenlySpacedX
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing { get { return _xSpacing; } }

    public override void OnAppend(ISciList<sbyte> xValues, ISciList<decimal> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnDataModified(xValues, yValues, appendedCount);
        // The state is updated before throwing, so the flags describe the data even when the
        // append is rejected.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(228748));
    }

    private void OnDataModified(ISciList<sbyte> xValues, ISciList<decimal> yValues, int appendedCount)
    {
        IList<sbyte> xList = xValues;
        int xValuesCount = xList.Count;

        // Index of the first appended point
        int indexWhereModified = xValuesCount - appendedCount;

        // If we're sorted ascending, check sorting for the new points only
        if (HasSortedX)
        {
            bool isInsertOrAppend = (appendedCount == 1) || xValues.IsSortedAscending(indexWhereModified, appendedCount);
            // The new block must also not start below the last old point. A single point or an
            // empty old list always passes.
            bool compareToPrevious = (xValuesCount <= 1) || indexWhereModified <= 0 || xList[indexWhereModified] >= xList[indexWhereModified - 1];
            HasSortedX = isInsertOrAppend && compareToPrevious;
        }

        // The tolerance scales with the current spacing. For example, a spacing of 2 gives 2 *
        // 0.000125 = 0.00025. Because X values are whole numbers, any gap that differs from the
        // spacing by 1 or more fails the check.
        double epsilon = _xSpacing * FloatCompareEpsilonMultiplier;

        // Determine if the appended X values are evenly spaced
        double minXSpacing = 1.0;
        bool isEvenlySpaced = (appendedCount == 1)
            || xValues.IsEvenlySpaced(indexWhereModified, appendedCount, epsilon, out minXSpacing);

        // A single point yields no spacing of its own. Its gap to the neighbour is handled below.
        if (appendedCount > 1)
        {
            // The minimal spacing of the appended block can only be inside that block,
            // other values were evaluated during previous calls
            MinXSpacing = minXSpacing < MinXSpacing ? minXSpacing : MinXSpacing;
        }

        if (!isEvenlySpaced)
            HasEvenlySpacedX = false;

        // Make sure that spacing between new points is the same as spacing between old points
        if (indexWhereModified >= 2 && appendedCount >= 2 && Math.Abs(_xSpacing - minXSpacing) > epsilon)
            HasEvenlySpacedX = false;

        // With a single old point there is no earlier spacing, so the spacing of the new block is used.
        if (indexWhereModified == 1 && appendedCount >= 2 && isEvenlySpaced)
            _xSpacing = minXSpacing;

        if (indexWhereModified > 0)
        {
            // Compare the difference between the last old point and the first new one
            double lastXValue = ToDouble(xList[indexWhereModified - 1]);
            double difference = ToDouble(xList[indexWhereModified]) - lastXValue;

            // With two or fewer points there is no earlier spacing to compare against. In that
            // case only a zero gap, meaning a duplicate X, rules out even spacing.
            if (xValuesCount <= 2)
            {
                if (difference == 0d)
                    HasEvenlySpacedX = false;
            }
            else if (Math.Abs(difference - _xSpacing) > epsilon)
            {
                HasEvenlySpacedX = false;
            }

            // The spacing is adopted only while the series is still even, so the stored value
            // always describes a spacing that held across the data.
            if (HasEvenlySpacedX)
                _xSpacing = difference;

            // Zero gaps from duplicate X values are skipped. Otherwise MinXSpacing would drop to
            // 0.
            MinXSpacing = (difference < MinXSpacing && difference != 0d) ? difference : MinXSpacing;
        }
        else if (indexWhereModified == 0)
        {
            // All points are new, so use the spacing found inside them
            if (HasEvenlySpacedX)
                _xSpacing = minXSpacing;
        }

        OnYDataDistributionUpdate(yValues, indexWhereModified, appendedCount);
    }

    public override void OnInsert(ISciList<sbyte> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnDataInserted(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !HasSortedX)
            throw new InvalidOperationException(StringResources.GetString(213622));
    }

    private void OnDataInserted(ISciList<sbyte> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount)
    {
        IList<sbyte> xList = xValues;
        int lastInsertedIndex = indexWhereInserted + insertedCount - 1;

        // The inserted block must be sorted and fit between its neighbours
        if (HasSortedX)
        {
            // An inserted block must be sorted internally and fit between both neighbours.
            // Inserting at the end skips the right-hand check.
            HasSortedX = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                && (indexWhereInserted == 0 || xList[indexWhereInserted] >= xList[indexWhereInserted - 1])
                && (lastInsertedIndex >= xList.Count - 1 || xList[lastInsertedIndex] <= xList[lastInsertedIndex + 1]);
        }

        double epsilon = _xSpacing * FloatCompareEpsilonMultiplier;

        double minXSpacing = 1.0;
        bool isEvenlySpaced = (insertedCount == 1)
            || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, epsilon, out minXSpacing);

        if (insertedCount > 1)
            MinXSpacing = minXSpacing < MinXSpacing ? minXSpacing : MinXSpacing;

        if (!isEvenlySpaced)
            HasEvenlySpacedX = false;

        if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xSpacing - minXSpacing) > epsilon)
            HasEvenlySpacedX = false;

        if (indexWhereInserted > 0)
        {
            // Spacing between the previous point and the first inserted one
            double previousXValue = ToDouble(xList[indexWhereInserted - 1]);
            double difference = ToDouble(xList[indexWhereInserted]) - previousXValue;

            if (xList.Count <= 2)
            {
                if (difference == 0d)
                    HasEvenlySpacedX = false;
            }
            else if (Math.Abs(difference - _xSpacing) > epsilon)
            {
                HasEvenlySpacedX = false;
            }

            if (HasEvenlySpacedX)
                _xSpacing = difference;

            MinXSpacing = (difference < MinXSpacing && difference != 0d) ? difference : MinXSpacing;
        }

        // A gap also opens on the right of the inserted block, so it is checked the same way as
        // the left one.
        if (lastInsertedIndex < xList.Count - 1)
        {
            // Spacing between the last inserted point and the next one
            double lastXValue = ToDouble(xList[lastInsertedIndex]);
            double difference = ToDouble(xList[lastInsertedIndex + 1]) - lastXValue;

            if (xList.Count <= 2)
            {
                if (difference == 0d)
                    HasEvenlySpacedX = false;
            }
            else if (Math.Abs(difference - _xSpacing) > epsilon)
            {
                HasEvenlySpacedX = false;
            }

            if (HasEvenlySpacedX)
                _xSpacing = difference;

            MinXSpacing = (difference < MinXSpacing && difference != 0d) ? difference : MinXSpacing;
        }

        // The block covers the whole list, so no neighbour gap was measured and the inner spacing
        // is used.
        if (indexWhereInserted == 0 && lastInsertedIndex >= xList.Count - 1)
        {
            // All points are new, so use the spacing found inside them
            if (HasEvenlySpacedX)
                _xSpacing = minXSpacing;
        }

        OnYDataDistributionUpdate(yValues, indexWhereInserted, insertedCount);
    }

    private void OnYDataDistributionUpdate(ISciList<decimal> yValues, int indexWhereModified, int modifiedCount)
    {
        // In this mode Y is handled as an update, which can also rescan the whole array.
        if (_throwIfBinarySeriesDataIsEmpty)
        {
            OnYDataUpdated(yValues, indexWhereModified, modifiedCount);
            return;
        }

        // When neither flag is set, a single scan of the new points sets both.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, indexWhereModified, modifiedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Because these flags can only be set, not unset, we can skip the check if they are already true
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereModified, modifiedCount);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereModified, modifiedCount);
    }

    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        this.OnYDataUpdated(yValues,
             indexWhereUpdated,
             updatedCount);
    }

    private void OnYDataUpdated(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount)
    {
        IList<decimal> yList = yValues;
        int yValuesCount = yList.Count;

        // A flag that is already set may have been cleared by the update, so the whole array is rechecked
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags allFlags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValuesCount);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        // A flag that is not set can only become set by the updated points
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Each flag that is already set is rechecked over the whole array, since the update may
        // have removed the value that set it. A flag that is not set is checked only over the
        // updated points.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValuesCount)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValuesCount)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<sbyte> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData)
    {
        OnDataModified(xValues, yValues);
        if (!acceptsUnsortedData && !HasSortedX)
            throw new InvalidOperationException(StringResources.GetString(213080));
    }

    private void OnDataModified(ISciList<sbyte> xValues, ISciList<decimal> yValues)
    {
        IList<sbyte> xList = xValues;
        IList<decimal> yList = yValues;

        double epsilon = FloatCompareEpsilonMultiplier * _xSpacing;

        // Determine if the remaining X values are evenly spaced
        double minXSpacing = 0d;
        // Removing points can change the spacing of the remaining X values and can leave unsorted
        // values sorted. Spacing, the minimum gap and sortedness are therefore recomputed over all
        // remaining points.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xList.Count, epsilon, out minXSpacing);
        _xSpacing = DataIsEvenlySpaced ? minXSpacing : _xSpacing;
        RecomputeSortedAscending(xValues);

        this.MinXSpacing = minXSpacing;

        int yValuesCount = yList.Count;

        // Removal can only clear flags, never set them. A flag that is false stays false, and only
        // set flags are rechecked.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValuesCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Reaching this point means the boundary flag is false, so it cannot become true after a
        // removal.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValuesCount);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValuesCount);
    }

    public override void Clear()
    {
        base.Clear();

        this._xSpacing = 1.0;
        // Using the largest value means the first measured gap always becomes the minimum.
        this.MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(sbyte item)
    {
        return item;
    }
}
