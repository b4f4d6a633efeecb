using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Helper class to calculate and update the distribution properties of a data-series with
/// <see cref="DateTime"/> x-values and <see cref="sbyte"/> y-values: whether the x-values are sorted ascending
/// and evenly spaced, and whether the y-values contain NaN or boundary values. The properties are updated
/// incrementally by OnAppend, OnInsert, OnUpdate and OnRemove as the underlying data changes.
/// </summary>
internal sealed class DateTimeSByteDistributionCalculator :
    BaseDataDistributionCalculator<System.DateTime, sbyte>
{
    /// <summary>
    /// This is the relative tolerance for spacing. Two gaps count as equal when they differ by no
    /// more than this fraction of the last accepted spacing.
    /// </summary>
    private const double UniformSpacingThreshold = 0.000125;
    private bool _useDateRanges;
    /// <summary>
    /// This holds the last accepted spacing in ticks. It starts at 1.0, so the first tolerance is
    /// tiny until a real spacing replaces it.
    /// </summary>
    private double _lastUnitValue = 1.0;

    /// <summary>
    /// The constructor of a <see cref="DateTimeSByteDistributionCalculator"/>
    /// </summary>
    public DateTimeSByteDistributionCalculator(bool useDateRanges)
    {
        XIsSortedAscending = true;
        XIsEvenlySpaced = true;
        // MaxValue is a seed, so the first nonzero spacing measured always becomes the minimum.
        MinXSpacing = double.MaxValue;
        _useDateRanges = useDateRanges;
    }

    /// <summary>
    /// Gets or sets a value indicating whether the x-values are sorted ascending
    /// </summary>
    public bool XIsSortedAscending { get => DataIsSortedAscending; set => DataIsSortedAscending = value; }

    /// <summary>
    /// Gets or sets a value indicating whether the x-values are evenly spaced
    /// </summary>
    public bool XIsEvenlySpaced { get => DataIsEvenlySpaced; set => DataIsEvenlySpaced = value; }

    /// <summary>
    /// Gets the last measured spacing between adjacent x-values, in ticks
    /// </summary>
    internal double CurrentSpacing => _lastUnitValue;

    /// <summary>
    /// Called when data is appended to the XyDataSeries, Handles the call to OnAppend
    /// </summary>
    /// <param name="xValues">The XValues of the series, including the appended values</param>
    /// <param name="yValues">The YValues of the series, including the appended values</param>
    /// <param name="appendedCount">The number of items that were appended</param>
    /// <param name="acceptsUnsortedData">False by default, In this mode you can accept unsorted data. </param>
    public override void OnAppend(ISciList<System.DateTime> xValues, ISciList<sbyte> yValues, int appendedCount,
        bool acceptsUnsortedData)
    {
        OnAppend_(xValues, yValues, appendedCount);

        // The flags are already updated when this throws. The check runs after the incremental
        // update.
        if (!acceptsUnsortedData)
        {
            if (DataIsSortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(259354));
            }
        }
    }

    private void OnAppend_(ISciList<System.DateTime> xValues, ISciList<sbyte> yValues, int appendedCount)
    {
        int upTo = xValues.Count;
        int i = upTo - appendedCount;

        if (XIsSortedAscending)
        {
            // A single appended point has no internal order to check. Its order is decided only
            // against its left neighbour.
            bool appended = (appendedCount == 1) || xValues.IsSortedAscending(i, appendedCount);
            // This compares the first appended value with the last previous one. It is skipped
            // when the series had no earlier points.
            bool adjacent = upTo <= 1 || i <= 0 || xValues[i] >= xValues[i - 1];
            XIsSortedAscending = appended & adjacent;
        }

        double minXSpacing = 1;

        // The tolerance scales with the last accepted spacing. For example, a spacing of
        // 10,000,000 ticks (one second) gives a tolerance of 1,250 ticks.
        double thresholdValue = _lastUnitValue * UniformSpacingThreshold;

        bool spacingAppended =
            (appendedCount == 1) || (xValues.IsEvenlySpaced(i, appendedCount, thresholdValue, out minXSpacing));

        if (appendedCount > 1) MinXSpacing = minXSpacing < MinXSpacing ? minXSpacing : MinXSpacing;

        if (spacingAppended == false)
        {
            XIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (i == 1 && appendedCount >= 2 && spacingAppended)
        {
            _lastUnitValue = minXSpacing;
        }

        // A multi-point block that followed existing data must match the spacing already
        // established, not just be even within itself.
        if ((upTo > appendedCount) && appendedCount >= 2)
        {
            if (Math.Abs(_lastUnitValue - minXSpacing) > thresholdValue)
            {
                XIsEvenlySpaced = false;
            }
        }

        // If the new appended count is adjacent to the previous last index, adjust this too
        if (i > 0)
        {
            // This is the gap across the join between the old data and the first appended point.
            double currentTS = (ToDouble(xValues[i - 1]));

            var ts = ToDouble(xValues[i]) - (currentTS);

            // With two points or fewer there is no earlier spacing to compare against. Only a zero
            // gap marks the data as uneven then.
            if (upTo > 2)
            {
                if (Math.Abs(ts - _lastUnitValue) > thresholdValue)
                {
                    XIsEvenlySpaced = false;
                }
            }
            else if (ts == 0.0)
            {
                XIsEvenlySpaced = false;
            }

            // The spacing is carried forward only while the series is still even. Once uneven, the
            // last good spacing stays.
            _lastUnitValue = XIsEvenlySpaced ? ts : _lastUnitValue;
            // Zero gaps, meaning duplicate timestamps, are never taken as the minimum spacing.
            MinXSpacing = ts < MinXSpacing && ts != 0.0 ? ts : MinXSpacing;
        }

        // When the append started at index 0, nothing preceded it, so the block's own scanned
        // spacing seeds the unit.
        if (i == 0)
            _lastUnitValue = XIsEvenlySpaced ? minXSpacing : _lastUnitValue;

        TestForNaNsBoundaries(yValues, i, appendedCount);
    }

    /// <summary>
    /// Called when data is inserted in the XyDataSeries, Handles the call to OnInsert
    /// </summary>
    /// <param name="xValues">The XValues of the series, including the inserted values</param>
    /// <param name="yValues">The YValues of the series, including the inserted values</param>
    /// <param name="indexWhereInserted">The start-index where the values were inserted</param>
    /// <param name="insertedCount">The number of items that were inserted</param>
    /// <param name="acceptsUnsortedData">False by default, In this mode you can accept unsorted data. </param>
    public override void OnInsert(ISciList<System.DateTime> xValues, ISciList<sbyte> yValues, int indexWhereInserted,
        int insertedCount, bool acceptsUnsortedData)
    {
        OnInsert_(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (XIsSortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(260876));
            }
        }
    }

    private void OnInsert_(ISciList<System.DateTime> xValues, ISciList<sbyte> yValues, int indexWhereInserted,
        int insertedCount)
    {
        // This is the inclusive index of the last inserted item, not a count.
        int upTo = indexWhereInserted + insertedCount - 1;

        if (XIsSortedAscending)
        {
            bool inserted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            // An insert stays sorted only if it is ordered internally and against both the left
            // and right neighbours.
            XIsSortedAscending = inserted
                                 && (indexWhereInserted == 0 ||
                                     (xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]))
                                 && (upTo >= xValues.Count - 1 || (xValues[upTo] <= xValues[upTo + 1]));
        }

        double minXSpacing = 1;

        double thresholdValue = _lastUnitValue * UniformSpacingThreshold;

        var evenlySpaced = insertedCount == 1 ||
                       xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, thresholdValue, out minXSpacing);

        if (insertedCount > 1) MinXSpacing = minXSpacing < MinXSpacing ? minXSpacing : MinXSpacing;

        if (evenlySpaced == false)
        {
            XIsEvenlySpaced = false;
        }

        // As with append, an inserted block must match the existing spacing when other data
        // surrounds it.
        if ((xValues.Count > insertedCount) && insertedCount >= 2)
        {
            if (Math.Abs(_lastUnitValue - minXSpacing) > thresholdValue)
            {
                XIsEvenlySpaced = false;
            }
        }

        // If the new appended count is adjacent to the previous last index, adjust this too
        if (indexWhereInserted > 0)
        {
            // This is the gap between the left neighbour and the first inserted item.
            double currentTS = (ToDouble(xValues[indexWhereInserted - 1]));
            var ts = ToDouble(xValues[indexWhereInserted]) - (currentTS);

            if (xValues.Count > 2)
            {
                if (Math.Abs(ts - _lastUnitValue) > thresholdValue)
                    XIsEvenlySpaced = false;
            }
            else if (ts == 0.0)
            {
                XIsEvenlySpaced = false;
            }

            _lastUnitValue = XIsEvenlySpaced ? ts : _lastUnitValue;
            MinXSpacing = ts < MinXSpacing && ts != 0.0 ? ts : MinXSpacing;
        }

        // This is the gap between the last inserted item and its right neighbour. It is skipped
        // when the insert reaches the end.
        if (upTo < xValues.Count - 1)
        {
            double currentTS = (ToDouble(xValues[upTo]));
            var ts = ToDouble(xValues[upTo + 1]) - (currentTS);

            if (xValues.Count > 2)
            {
                if (Math.Abs(ts - _lastUnitValue) > thresholdValue)
                    XIsEvenlySpaced = false;
            }
            else if (ts == 0.0)
            {
                XIsEvenlySpaced = false;
            }

            _lastUnitValue = XIsEvenlySpaced ? ts : _lastUnitValue;
            MinXSpacing = ts < MinXSpacing && ts != 0.0 ? ts : MinXSpacing;
        }

        // Only when the insert covers the whole series does the scanned spacing of the block seed
        // the unit.
        if (indexWhereInserted == 0 && upTo >= xValues.Count - 1)
            _lastUnitValue = XIsEvenlySpaced ? minXSpacing : _lastUnitValue;

        TestForNaNsBoundaries(yValues, indexWhereInserted, insertedCount);
    }

    private void TestForNaNsBoundaries(ISciList<sbyte> yValues, int indexWhereExtended, int extendedCount)
    {
        // In date-range mode the flags are rechecked, so they can be cleared as well as set,
        // instead of only growing.
        if (_useDateRanges)
        {
            RecheckNaNsBoundaries(yValues, indexWhereExtended, extendedCount);
            return;
        }

        // When both flags are clear, one combined scan of the new range sets both at once.
        if (DataContainsNaN == false)
        {
            if (DataContainsBoundaryValues == false)
            {
                var checkRange =
                    ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereExtended, extendedCount);
                DataContainsNaN = checkRange.ContainsNaN;
                DataContainsBoundaryValues = checkRange.ContainsBoundaryValues;
                return;
            }
        }

        // Extending data can only turn a flag on. A flag that is already true stays true without
        // scanning.
        if (DataContainsNaN == false)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereExtended, extendedCount);
        }

        if (DataContainsBoundaryValues == false)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereExtended, extendedCount);
        }
    }

    /// <summary>
    /// Called when data is updated in the XyDataSeries, Handles the call to OnUpdate
    /// </summary>
    /// <param name="yValues">An IList containing the YValues of the series, including the updated values</param>
    /// <param name="indexWhereUpdated">The start-index where the values were updated</param>
    /// <param name="updatedCount">The number of items that were updated</param>
    /// <param name="acceptsUnsortedData">Optional:Not used</param>
    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount,
        bool acceptsUnsortedData)
    {
        RecheckNaNsBoundaries(yValues, indexWhereUpdated, updatedCount);
    }

    private void RecheckNaNsBoundaries(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set, the updated values may have removed the last such entry, so the
        // whole series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var checkRange =
                ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = checkRange.ContainsNaN;
            DataContainsBoundaryValues = checkRange.ContainsBoundaryValues;
            return;
        }

        // When neither flag is set, only the changed range can introduce one, so only that range
        // is scanned.
        if (DataContainsNaN == false && DataContainsBoundaryValues == false)
        {
            var checkRange =
                ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = checkRange.ContainsNaN;
            DataContainsBoundaryValues = checkRange.ContainsBoundaryValues;
            return;
        }

        // A flag that is set can only be cleared by scanning everything. A clear flag needs only
        // the changed range.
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
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }
    }

    /// <summary>
    /// Called when data is removed from the XyDataSeries, Handles the call to OnRemove
    /// </summary>
    /// <param name="xValues">An IList containing the XValues remaining in the series</param>
    /// <param name="yValues">An IList containing the YValues remaining in the series</param>
    /// <param name="acceptsUnsortedData">False by default, In this mode you can remove unsorted data. </param>
    public override void OnRemove(
        ISciList<System.DateTime> xValues,
        ISciList<sbyte> yValues,
        bool acceptsUnsortedData)
    {
        OnRemove_(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (XIsSortedAscending == false)
            {
                throw new InvalidOperationException(StringResources.GetString(260598));
            }
        }
    }

    private void OnRemove_(ISciList<System.DateTime> xValues, ISciList<sbyte> yValues)
    {
        var spacingThreshold = _lastUnitValue * UniformSpacingThreshold;

        double minXSpacing = default;
        // After a removal, evenness and minimum spacing are recomputed over all remaining
        // x-values, and so is sortedness.
        this.DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count,  spacingThreshold, out minXSpacing);
        _lastUnitValue = this.DataIsEvenlySpaced ? minXSpacing : _lastUnitValue;
        RecomputeSortedAscending(xValues);
        MinXSpacing = minXSpacing;

        // When both flags are set, one combined full scan refreshes both.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var check = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = check.ContainsNaN;
            DataContainsBoundaryValues = check.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            this.DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            if (DataContainsBoundaryValues)
            {
                this.DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            }
        }
    }

    public override void Clear()
    {
        base.Clear();
        // This restores the seeds the constructor and fields start with, so the next data measures
        // spacing afresh.
        MinXSpacing = double.MaxValue;
        _lastUnitValue = 1.0;
    }

    /// <summary>
    /// Gets the number of ticks from a system.datetime 
    /// </summary>
    /// <param name="value">The DateTime</param>
    /// <returns>The ticks of the DateTime</returns>
    private static double ToDouble(DateTime value)
    {
        return value.Ticks;
    }
}
