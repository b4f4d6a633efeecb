using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class ShortLongDistributionCalculator : BaseDataDistributionCalculator<short, long>
{
    // Relative tolerance applied to the current delta value when comparing spacings
    private const double AccuracyTolerance = 1.25E-4;

    private bool _isCandleXCalculator;
    /// <summary>
    /// Current spacing estimate between adjacent X values; it starts at 1.0 until data arrives.
    /// </summary>
    private double _pureDeltaValue = 1.0;

    public ShortLongDistributionCalculator(bool isCandleXCalculator)
    {
        // Assume the data is sorted ascending until we discover otherwise
        SortedAscending = true;

        // Assume the data is evenly spaced until we discover otherwise
        EvenlySpaced = true;

        // Store min x spacing that actually may be differ from delta value (absolute min difference between adjacent x values)
        MinXSpacing = double.MaxValue;

        _isCandleXCalculator = isCandleXCalculator;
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

    internal double SpacingEstimate => _pureDeltaValue;

    /// <summary>
    /// Called by DataSeries after Appending one or more points.
    /// </summary>
    /// <param name="xValues">The X data values</param>
    /// <param name="yValues">The Y data values</param>
    /// <param name="appendedCount">The number of values appended where appendedCount &lt;= xValues.Count</param>
    /// <param name="acceptsUnsortedData">Indicates whether unsorted data is allowed, in which case an exception is thrown if the data is unsorted</param>
    public override void OnAppend(ISciList<short> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        AppendData(xValues, yValues, appendedCount);

        // The data is added and the flags updated before the throw, so the tracker already
        // reflects the unsorted data when the exception is raised.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
            throw new InvalidOperationException(StringResources.GetString(138436));
    }

    private void AppendData(ISciList<short> xValues, ISciList<long> yValues, int appendedCount)
    {
        int count = xValues.Count;

        int appendStartIndex = count - appendedCount;

        if (SortedAscending)
        {
            bool appendedSorted = appendedCount == 1 || xValues.IsSortedAscending(appendStartIndex, appendedCount);
            // A gap between the last existing point and the first appended one breaks sorting even
            // when both runs are sorted; equal values are allowed.
            bool joinSorted = count <= 1 || appendStartIndex <= 0 || !(xValues[appendStartIndex] < xValues[appendStartIndex - 1]);
            SortedAscending = appendedSorted && joinSorted;
        }

        // Stays 1.0 when a single point is appended, because IsEvenlySpaced is not called and
        // nothing writes to it.
        double minSpacing = 1.0;
        // Tolerance is relative to the current spacing; with spacing 10 it is 10 * 1.25E-4 =
        // 0.00125, so short values pass only on exact equality.
        double tolerance = _pureDeltaValue * AccuracyTolerance;

        var deltaIsConstant = appendedCount == 1 || xValues.IsEvenlySpaced(appendStartIndex, appendedCount, tolerance, out minSpacing);

        if (appendedCount > 1)
        {
            // for unevenly spaced data and a case where appended Count >1 we need to remember min spacing for visible range calculation
            MinXSpacing = minSpacing < MinXSpacing ? minSpacing : MinXSpacing;
        }

        if (!deltaIsConstant)
            EvenlySpaced = false;

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (appendStartIndex == 1 && appendedCount >= 2 && deltaIsConstant)
            _pureDeltaValue = minSpacing;

        // Appending a run of at least two onto existing data also requires the run's spacing to
        // match the spacing already tracked, within tolerance.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_pureDeltaValue - minSpacing) > tolerance)
            EvenlySpaced = false; // datasets are not evenly spaced

        if (appendStartIndex > 0)
        {
            // Delta between the last existing point and the first appended point
            double previous = ItemToDouble(xValues[appendStartIndex - 1]);
            double delta = ItemToDouble(xValues[appendStartIndex]) - previous;

            // With only two points there is no earlier spacing to compare against, so only a zero
            // gap (duplicate X) counts as uneven.
            if (xValues.Count <= 2)
            {
                if (delta == 0.0)
                    EvenlySpaced = false;
            }
            else if (Math.Abs(delta - _pureDeltaValue) > tolerance)
                EvenlySpaced = false;

            // The spacing estimate follows the latest gap only while the data is still even; once
            // uneven it keeps the last even spacing.
            _pureDeltaValue = EvenlySpaced ? delta : _pureDeltaValue;
            // Zero gaps are skipped so duplicate X values never set the minimum spacing to zero.
            MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        if (appendStartIndex == 0)
        {
            // On the first append the spacing comes from inside the appended run; for a single
            // point this is the 1.0 default.
            _pureDeltaValue = EvenlySpaced ? minSpacing : _pureDeltaValue;
        }

        // process yValues - check if they contain NaN or boundary values
        UpdateMinMaxOnAddedData(yValues, appendStartIndex, appendedCount);
    }

    private void UpdateMinMaxOnAddedData(ISciList<long> yValues, int indexWhereAdded, int addedCount)
    {
        // The candle variant rescans like an update, so set flags can be cleared again instead of
        // only ever being set.
        if (_isCandleXCalculator)
        {
            UpdateMinMaxOnUpdateData(yValues, indexWhereAdded, addedCount);
            return;
        }

        // When neither flag is set, one combined scan over the added range sets both; otherwise
        // only the flag still unset needs a scan, because adding points cannot clear a set flag.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereAdded, addedCount);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(indexWhereAdded, addedCount);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereAdded, addedCount);
    }

    /// <summary>
    /// Called by DataSeries after Update to update the boundary used for Autoscaling
    /// </summary>
    /// <param name="yValues">The Y data values</param>
    /// <param name="indexWhereUpdated">The index of the update operation</param>
    /// <param name="updatedCount">The amount of items which has been updated</param>
    /// <param name="acceptsUnsortedData">Indicates whether unsorted data is allowed, in which case an exception is thrown if the data is unsorted</param>
    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateMinMaxOnUpdateData(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateMinMaxOnUpdateData(ISciList<long> yValues, int indexWhereUpdated, int updatedCount)
    {
        // With both flags set, the update may have removed the last NaN or boundary value anywhere
        // in the list, so the whole list is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // both flags may have been cleared by the update, perform full check
            var result = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            // only the updated range may have introduced NaN or boundary values
            var result = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to possibly clear it; an unset flag only needs the
        // updated range checked.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Called by DataSeries after Inserting one or more points.
    /// </summary>
    /// <param name="xValues">The X data values</param>
    /// <param name="yValues">The Y data values</param>
    /// <param name="indexWhereInserted">The index where the data was inserted. In the range 0..xValues.Count-1</param>
    /// <param name="insertedCount">The number of data values inserted</param>
    /// <param name="acceptsUnsortedData">Indicates whether unsorted data is allowed, in which case an exception is thrown if the data is unsorted</param>
    public override void OnInsert(ISciList<short> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        InsertData(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !SortedAscending)
            throw new InvalidOperationException(StringResources.GetString(189102));
    }

    private void InsertData(ISciList<short> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount)
    {
        // Index of the last inserted point; when it equals Count - 1 the insertion has no points
        // after it.
        var lastIndex = indexWhereInserted + insertedCount - 1;

        if (SortedAscending)
        {
            // Sorting holds only if the inserted run is sorted and joins in order with both
            // neighbours; equal values are allowed at either join.
            SortedAscending = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                              && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                              && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        }

        double minSpacing = 1.0;
        double tolerance = _pureDeltaValue * AccuracyTolerance;

        var deltaIsConstant = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out minSpacing);

        if (insertedCount > 1)
        {
            // for unevenly spaced data and a case where inserted Count >1 we need to remember min spacing for visible range calculation
            MinXSpacing = minSpacing < MinXSpacing ? minSpacing : MinXSpacing;
        }

        if (!deltaIsConstant)
            EvenlySpaced = false;

        // A run of two or more inserted into existing data must also match the tracked spacing.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_pureDeltaValue - minSpacing) > tolerance)
            EvenlySpaced = false; // datasets are not evenly spaced

        if (indexWhereInserted > 0)
        {
            // Delta between the point before the insertion and the first inserted point
            double previous = ItemToDouble(xValues[indexWhereInserted - 1]);
            double delta = ItemToDouble(xValues[indexWhereInserted]) - previous;

            if (xValues.Count <= 2)
            {
                if (delta == 0.0)
                    EvenlySpaced = false;
            }
            else if (Math.Abs(delta - _pureDeltaValue) > tolerance)
                EvenlySpaced = false;

            _pureDeltaValue = EvenlySpaced ? delta : _pureDeltaValue;
            MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        // Checks the gap on the far side of the insertion, which can break even spacing on its
        // own.
        if (lastIndex < xValues.Count - 1)
        {
            // Delta between the last inserted point and the point after the insertion
            double last = ItemToDouble(xValues[lastIndex]);
            double delta = ItemToDouble(xValues[lastIndex + 1]) - last;

            if (xValues.Count <= 2)
            {
                if (delta == 0.0)
                    EvenlySpaced = false;
            }
            else if (Math.Abs(delta - _pureDeltaValue) > tolerance)
                EvenlySpaced = false;

            // This runs after the leading-gap check, so when both sides are even the trailing gap
            // sets the final spacing estimate.
            _pureDeltaValue = EvenlySpaced ? delta : _pureDeltaValue;
            MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        // Only when the inserted run is the whole list does the run's own spacing become the
        // estimate.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _pureDeltaValue = EvenlySpaced ? minSpacing : _pureDeltaValue;
        }

        // process yValues - check if they contain NaN or boundary values
        UpdateMinMaxOnAddedData(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Called by DataSeries after Remove to recalculate evenly spaced and boundaries used for Autoscaling
    /// </summary>
    /// <param name="xValues">The X data values</param>
    /// <param name="yValues">The Y data values</param>
    /// <param name="acceptsUnsortedData">Indicates whether unsorted data is allowed, in which case an exception is thrown if the data is unsorted</param>
    public override void OnRemove(ISciList<short> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        RemoveData(xValues, yValues);

        if (!acceptsUnsortedData && !SortedAscending)
            throw new InvalidOperationException(StringResources.GetString(188560));
    }

    private void RemoveData(ISciList<short> xValues, ISciList<long> yValues)
    {
        // Removal cannot be checked locally, so even spacing and minimum spacing are recomputed
        // over the whole list, and so is the sort flag.
        double minXSpacing = default(double);
        double tolerance = _pureDeltaValue * AccuracyTolerance;

        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out minXSpacing);
        _pureDeltaValue = DataIsEvenlySpaced ? minXSpacing : _pureDeltaValue;
        RecomputeSortedAscending(xValues);
        // Replaces, rather than lowers, the stored minimum, because the removed points may have
        // held the smallest gap.
        MinXSpacing = minXSpacing;

        // process yValues - removal can only clear the NaN and boundary flags
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // Removal can only clear a flag, so a flag that is already unset stays unset and needs no
        // scan.
        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            return;
        }

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
    }

    /// <summary>
    /// Resets the calculator to default
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        // Back to the constructor defaults, so the next first append sets the spacing estimate
        // again.
        _pureDeltaValue = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ItemToDouble(short item)
    {
        return item;
    }
}
