using System;

using SciChart.Data.Model;
using SciChart.Charting.Model.DataSeries;

/// <summary>
/// Tracks layout of DateTime X values with int Y values; all X spacing is measured in DateTime
/// ticks.
/// </summary>
internal sealed class DateTimeIntDistributionCalculator : BaseDataDistributionCalculator<DateTime, int>
{
    private const double RelativeTolerance = 0.000125; // 0.0125%
    private bool _isYDataSeries;
    private double _delta = 1.0; // delta is represented in ticks

    public DateTimeIntDistributionCalculator(bool isYDataSeries)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        _isYDataSeries = isYDataSeries;
    }

    public bool SortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool EvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _delta; }
    }

    public override void OnAppend(ISciList<DateTime> xValues, ISciList<int> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateDataDistribution(xValues, yValues, appendedCount);

        // Flags are updated before the check, so a rejected append still leaves SortedAscending
        // false.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(200168));
        }
    }

    private void UpdateDataDistribution(ISciList<DateTime> xValues, ISciList<int> yValues, int appendedCount)
    {
        int index = xValues.Count - appendedCount;

        // Sortedness is only ever cleared here, never restored; a full remove recalculation resets
        // it.
        if (SortedAscending)
        {
            // A single appended point is sorted by itself; only its order against the previous
            // point, checked next, matters.
            SortedAscending = appendedCount == 1 || xValues.IsSortedAscending(index, appendedCount);
            SortedAscending &= 
                !(index > 0 && xValues.Count > 1 && xValues[index] < xValues[index - 1]);
        }

        double maxXSpacing = 1.0;
        // Tolerance is relative to the current spacing in ticks, e.g. a one-second spacing
        // (10,000,000 ticks) tolerates 1,250 ticks of jitter.
        double tolerance = _delta * RelativeTolerance;
        bool spacedEvenly = (appendedCount == 1 || xValues.IsEvenlySpaced(index, appendedCount, tolerance, out maxXSpacing));

        if (appendedCount > 1)
        {
            MinXSpacing = maxXSpacing < MinXSpacing ? maxXSpacing : MinXSpacing;
        }

        if (spacedEvenly == false)
        {
            EvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (index == 1 && appendedCount >= 2 && spacedEvenly)
        {
            _delta = maxXSpacing;
        }

        // A multi-point block that is even within itself still breaks even spacing if its spacing
        // differs from the spacing already held by the series.
        if (xValues.Count > appendedCount && appendedCount >= 2 && Math.Abs(_delta - maxXSpacing) > tolerance)
        {
            EvenlySpaced = false;
        }

        // Calculate Spacing between Insertion Point and Previous Point
        if (index > 0)
        {
            var previousXDouble = GetDouble(xValues[index - 1]);

            double prevSpacing = GetDouble(xValues[index]) - previousXDouble;

            // With two points or fewer there is no established spacing to compare against, so only
            // a zero gap marks the data as uneven.
            if (xValues.Count <= 2)
            {
                if (prevSpacing == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(prevSpacing - _delta) > tolerance)
            {
                EvenlySpaced = false;
            }

            // The stored spacing follows the newest gap only while the series is still even; once
            // uneven, the last even spacing is kept.
            _delta = EvenlySpaced ? prevSpacing : _delta;
            // Zero gaps (duplicate X values) never lower MinXSpacing, so it stays a usable
            // positive spacing.
            MinXSpacing = prevSpacing < MinXSpacing && prevSpacing != 0.0 ? prevSpacing : MinXSpacing;
        }

        // If appended data are the first
        if (index == 0)
        {
            // When the appended block is the whole series there is no earlier point, so the
            // spacing comes from the block itself.
            _delta = EvenlySpaced ? maxXSpacing : _delta;
        }

        UpdateYNaN(yValues, index, appendedCount);
    }

    /// <summary>
    /// Scans only the changed range while neither flag is set; once a flag is set, the cheaper
    /// per-flag checks skip flags already known true.
    /// </summary>
    private void UpdateYNaN(ISciList<int> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (_isYDataSeries)
        {
            UpdateYNaNOnUpdate(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        if (DataContainsNaN == false && !DataContainsBoundaryValues)
        {
            var minMax = ValueScanner.ScanFlags<int>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = minMax.ContainsNaN;
            DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    public override void OnInsert(ISciList<DateTime> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateDataDistribution(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(201682));
        }
    }

    private void UpdateDataDistribution(ISciList<DateTime> xValues, ISciList<int> yValues, int indexWhereInserted, int insertedCount)
    {
        int lastIndex = indexWhereInserted + insertedCount - 1;

        if (SortedAscending)
        {
            bool sortedAsc = insertedCount != 1 ? xValues.IsSortedAscending(indexWhereInserted, insertedCount) : true;

            // index == 0 because don't want to check previous one
            SortedAscending = sortedAsc && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        double maxXSpacing = 1.0;
        double tolerance = _delta * RelativeTolerance;
        bool spacedEvenly = (insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out maxXSpacing));

        if (insertedCount > 1)
        {
            MinXSpacing = maxXSpacing < MinXSpacing ? maxXSpacing : MinXSpacing;
        }

        if (spacedEvenly == false)
        {
            EvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_delta - maxXSpacing) > tolerance)
        {
            EvenlySpaced = false;
        }

        // Calculate Spacing between Insertion Point and Previous Point
        if (indexWhereInserted > 0)
        {
            var previousXDouble = GetDouble(xValues[indexWhereInserted - 1]);

            double prevSpacing = GetDouble(xValues[indexWhereInserted]) - previousXDouble;

            if (xValues.Count <= 2)
            {
                if (prevSpacing == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(prevSpacing - _delta) > tolerance)
            {
                EvenlySpaced = false;
            }

            _delta = EvenlySpaced ? prevSpacing : _delta;
            MinXSpacing = prevSpacing < MinXSpacing && prevSpacing != 0.0 ? prevSpacing : MinXSpacing;
        }

        // Calculate Spacing between Insertion Point and Next Point
        if (lastIndex < xValues.Count - 1)
        {
            // Measures the gap from the last inserted point to the following original point.
            var nextXDouble = GetDouble(xValues[lastIndex]);

            double nextSpacing = GetDouble(xValues[lastIndex + 1]) - nextXDouble;

            if (xValues.Count <= 2)
            {
                if (nextSpacing == 0.0)
                {
                    EvenlySpaced = false;
                }
            }
            else if (Math.Abs(nextSpacing - _delta) > tolerance)
            {
                EvenlySpaced = false;
            }

            _delta = EvenlySpaced ? nextSpacing : _delta;
            MinXSpacing = nextSpacing < MinXSpacing && nextSpacing != 0.0 ? nextSpacing : MinXSpacing;
        }

        // If inserted data make up the whole series
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _delta = EvenlySpaced ? maxXSpacing : _delta;
        }

        UpdateYNaN(yValues, indexWhereInserted, insertedCount);
    }

    public override void OnUpdate(ISciList<int> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYNaNOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYNaNOnUpdate(ISciList<int> yValues, int indexWhereInserted, int insertedCount)
    {
        // With both flags set, removed or overwritten values may have cleared either, so the whole
        // series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var minMax = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = minMax.ContainsNaN;
            DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var minMax = ValueScanner.ScanFlags<int>(yValues.ItemsArray, indexWhereInserted, insertedCount);
            DataContainsNaN = minMax.ContainsNaN;
            DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
            return;
        }

        // A set flag may no longer hold after an overwrite, so it is rechecked over the whole
        // series; a clear flag can only become set within the updated range.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted,
                insertedCount);
        }
    }

    public override void OnRemove(ISciList<DateTime> xValues, ISciList<int> yValues, bool acceptsUnsortedData)
    {
        UpdateDataDistribution(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(201156));
        }
    }

    /// <summary>
    /// After a removal there is no changed range, so even spacing and minimum spacing are
    /// recomputed over all points, and so is sortedness, since removal can leave unsorted data
    /// sorted.
    /// </summary>
    private void UpdateDataDistribution(ISciList<DateTime> xValues, ISciList<int> yValues)
    {
        double maxXSpacing;
        double tolerance = _delta * RelativeTolerance;

        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out maxXSpacing);
        _delta = DataIsEvenlySpaced ? maxXSpacing : _delta;
        RecomputeSortedAscending(xValues);
        // Uses the spacing reported by the full scan as the new minimum, replacing any earlier
        // value.
        MinXSpacing = maxXSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var minMax = ValueScanner.ScanFlags<int>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = minMax.ContainsNaN;
            DataContainsBoundaryValues = minMax.ContainsBoundaryValues;
            return;
        }

        // Returns early, so the boundary flag is not rechecked when only the NaN flag was set.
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
        // Resets spacing to its starting value of one tick and MinXSpacing to the sentinel that
        // any real spacing will replace.
        _delta = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double GetDouble(DateTime dateTime)
    {
        return dateTime.Ticks;
    }
}
