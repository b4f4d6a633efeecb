using System;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal sealed class FloatDoubleDistributionCalculator : BaseDataDistributionCalculator<float, double>
{
    private bool _isFifo;
    private double _xDiff = 1.0;
    private const double _eps = 0.000125;
    /// <summary>
    /// Initializes a new instance of the <see cref="FloatDoubleDistributionCalculator" /> class.
    /// </summary>
    public FloatDoubleDistributionCalculator(bool isFifo)
    {
        this.IsAscending = true;
        this.IsSpacedEvenly = true;
        this.MinXSpacing = double.MaxValue;
        _isFifo = isFifo;
    }

    /// <summary>
    /// Gets or sets a value determining whether the X-Data has been observed sorted ascending
    /// </summary>
    public bool IsAscending
    {
        get { return base.DataIsSortedAscending; }
        set { base.DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Gets or sets a value determining whether the X-Data has been observed evenly spaced
    /// </summary>
    public bool IsSpacedEvenly
    {
        get { return base.DataIsEvenlySpaced; }
        set { base.DataIsEvenlySpaced = value; }
    }

    internal double CurrentXSpacing
    {
        get { return _xDiff; }
    }

    public override void OnAppend(ISciList<float> xValues, ISciList<double> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        OnAppend(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(84466));
        }
    }

    private void OnAppend(ISciList<float> xValues, ISciList<double> yValues, int appendedCount)
    {
        {
            var idx = xValues.Count - appendedCount;

            // Track sorted ascending
            if (IsAscending)
            {
                // The appended block must be ascending within itself and must not start below the
                // previous last point.
                IsAscending = (appendedCount == 1 || xValues.IsSortedAscending(idx, appendedCount))
                         && (xValues.Count <= 1 || idx <= 0 || xValues[idx] >= xValues[idx - 1]);
            }

            // Track evenly-spaced
            double xDiff = 1.0;
            // The tolerance scales with the current spacing, e.g. a spacing of 2.0 gives eps = 2.0
            // * 0.000125 = 0.00025.
            double eps = _xDiff * _eps;

            bool evenly = appendedCount == 1 || xValues.IsEvenlySpaced(idx, appendedCount, eps, out xDiff);

            if (appendedCount > 1)
                MinXSpacing = xDiff < MinXSpacing ? xDiff : MinXSpacing;

            if (!evenly)
                IsSpacedEvenly = false;

            // A single earlier point gives no spacing yet, so an even block sets it.
            if (idx == 1 && appendedCount >= 2 && evenly)
            {
                _xDiff = xDiff;
            }

            // Compares the spacing inside a block of two or more new points with the spacing
            // tracked before the append.
            if (xValues.Count > appendedCount && appendedCount >= 2)
            {
                if (Math.Abs(_xDiff - xDiff) > eps)
                {
                    IsSpacedEvenly = false;
                }
            }

            if (idx > 0)
            {
                // NOTE: Must always check the first appended point. This is to check that points 
                // added to the end of a series conform to the series spacing specified
                var x0 = (double) xValues[idx - 1];
                var newXDiff = (double) xValues[idx] - x0;

                // Once more than two points exist, the gap from the previous last point to the
                // first appended one must match the tracked spacing within eps, or the series
                // stops being evenly spaced.
                if (xValues.Count > 2 && Math.Abs(newXDiff - _xDiff) > eps)
                    IsSpacedEvenly = false;

                // With only two points there is no earlier spacing to compare against, so only a
                // zero gap (duplicate X) breaks even spacing here.
                if (xValues.Count <= 2 && newXDiff == 0.0d)
                    IsSpacedEvenly = false;

                // The tracked spacing follows the newest gap only while the data is still even;
                // once uneven, the last good spacing is kept.
                _xDiff = IsSpacedEvenly ? newXDiff : _xDiff;
                // Zero gaps are skipped so that duplicate X values never drive the minimum spacing
                // to zero.
                MinXSpacing = newXDiff < MinXSpacing && newXDiff != 0.0d ? newXDiff : MinXSpacing;
            }

            // When the whole series came from this append, there is no earlier gap, so the spacing
            // measured within the block becomes the tracked spacing.
            if (idx == 0)
            {
                _xDiff = IsSpacedEvenly ? xDiff : _xDiff;
            }

            UpdateDataContainsNanAndInfOnAdd(yValues, idx, appendedCount);
        }
    }
    
    public override void OnInsert(ISciList<float> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        OnInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !IsAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(85988));
        }
    }

    private void OnInsert(ISciList<float> xValues, ISciList<double> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastIdx = indexWhereInserted + insertedCount - 1;

        // Track sorted ascending
        if (IsAscending)
        {
            // An inserted block must be ascending within itself and fit between its neighbours on
            // both sides.
            IsAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (lastIdx >= xValues.Count - 1 || xValues[lastIdx] <= xValues[lastIdx + 1]);
        }

        double xDiff = 1.0;
        double eps = _xDiff * _eps;// base this on relative spacing, plus a rounding error factor

        // Track evenly-spaced
        bool evenly = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, eps, out xDiff);

        if (insertedCount > 1)
            MinXSpacing = xDiff < MinXSpacing ? xDiff : MinXSpacing;

        if (!evenly)
            IsSpacedEvenly = false;

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_xDiff - xDiff) > eps)
            IsSpacedEvenly = false;


        if (indexWhereInserted > 0)
        {
            // NOTE: Must always check the first inserted point. This is to check that points 
            // added to a series conform to the series spacing specified
            var x0 = (double)xValues[indexWhereInserted - 1];
            var newXDiff = (double)xValues[indexWhereInserted] - x0;

            if (xValues.Count > 2 && Math.Abs(newXDiff - _xDiff) > eps)
                IsSpacedEvenly = false;

            if (xValues.Count <= 2 && newXDiff == 0.0d)
                IsSpacedEvenly = false;

            _xDiff = IsSpacedEvenly ? newXDiff : _xDiff;
            MinXSpacing = newXDiff < MinXSpacing && newXDiff != 0.0d ? newXDiff : MinXSpacing;
        }

        // If data was inserted into the series, must also check the last inserted point against the xValue after the inserted block
        if (lastIdx < xValues.Count - 1)
        {
            double x1 = (double)xValues[lastIdx];
            var newXDiffLastPoint = (double) xValues[lastIdx + 1] - x1;

            if (xValues.Count > 2 && Math.Abs(newXDiffLastPoint - _xDiff) > eps)
                IsSpacedEvenly = false;

            if (xValues.Count <= 2 && newXDiffLastPoint == 0.0d)
                IsSpacedEvenly = false;

            _xDiff = IsSpacedEvenly ? newXDiffLastPoint : _xDiff;
            MinXSpacing = newXDiffLastPoint < MinXSpacing && newXDiffLastPoint != 0.0d ? newXDiffLastPoint : MinXSpacing;
        }

        // Only when the insert covers the whole series does the spacing measured within the block
        // replace the tracked one.
        if (indexWhereInserted == 0 && lastIdx >= xValues.Count - 1)
        {
            _xDiff = IsSpacedEvenly ? xDiff : _xDiff;
        }

        UpdateDataContainsNanAndInfOnAdd(yValues, indexWhereInserted, insertedCount);
    }

    private void UpdateDataContainsNanAndInfOnAdd(ISciList<double> yValues, int indexWhereAdded, int addedCount)
    {
        // In FIFO mode the update path is used, which may rescan the whole list once flags are
        // already set.
        if (_isFifo)
        {
            UpdateDataContainsNanAndInf(yValues, indexWhereAdded, addedCount);
            return;
        }

        // When neither flag is set yet, a single scan of the added range sets both at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<double>(yValues.ItemsArray, indexWhereAdded, addedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already set stays set on add, so only the unset flag needs a scan of the
        // added range.
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereAdded, addedCount);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereAdded, addedCount);
    }
    
    private void UpdateDataContainsNanAndInf(ISciList<double> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With both flags set, the update may have removed the only NaN or boundary value, so the
        // whole list is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var all = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = all.ContainsNaN;
            DataContainsBoundaryValues = all.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var min = ValueScanner.ScanFlags<double>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = min.ContainsNaN;
            DataContainsBoundaryValues = min.ContainsBoundaryValues;
            return;
        }

        // A set flag is rechecked over the whole list because it may have been cleared; an unset
        // flag only needs the updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }
    
    /// <summary>
    /// An update changes only Y values, so the ordering and spacing of X stay as they were.
    /// </summary>
    public override void OnUpdate(ISciList<double> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateDataContainsNanAndInf(yValues, indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<float> xValues, ISciList<double> yValues, bool acceptsUnsortedData)
    {
        OnRemove(xValues, yValues);

        if (!acceptsUnsortedData && !IsAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(85454));
        }
    }

    private void OnRemove(ISciList<float> xValues, ISciList<double> yValues)
    {
        var eps = _xDiff * _eps; // base this on relative spacing, plus a rounding error factor

        // Track evenly-spaced
        double xDiff;
        // After a removal, spacing is recomputed over all remaining X values rather than tracked
        // incrementally.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, eps, out xDiff);
        _xDiff = DataIsEvenlySpaced ? xDiff : _xDiff;
        RecomputeSortedAscending(xValues);
        MinXSpacing = xDiff;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var min = ValueScanner.ScanFlags<double>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = min.ContainsNaN;
            DataContainsBoundaryValues = min.ContainsBoundaryValues;
            return;
        }

        // Removing points can only clear a flag, so only flags that are set need a rescan.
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
        // Resets to the same start values as the constructor, so the next append starts the
        // tracking over from nothing.
        MinXSpacing = double.MaxValue; 
        _xDiff = 1.0;
    }
}
