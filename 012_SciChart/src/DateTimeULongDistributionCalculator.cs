using System;
using SciChart.Charting.Common.Helpers;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics;
using SciChart.Charting.Utility;
using SciChart.Core.Utility;
using SciChart.Data.Model;

/// <summary>
/// Defines an implementation of <see cref="BaseDataDistributionCalculator{DateTime,UInt64}"/> for a DateTime X series with unsigned long Y-values
/// </summary>
internal sealed class DateTimeULongDistributionCalculator : BaseDataDistributionCalculator<DateTime, ulong>
{
    /// <summary>
    /// Relative tolerance for spacing comparisons: with a 1-second spacing (10,000,000 ticks) gaps
    /// may differ by up to 1,250 ticks and still count as even.
    /// </summary>
    private const double SpacingTolerance = 0.000125;
    /// <summary>
    /// Last known common spacing in ticks; it is only replaced while the data still counts as
    /// evenly spaced, and it scales the tolerance on every change.
    /// </summary>
    private double _xSpacing = 1.0;
    private bool _isYValuesTypeUnsigned;

    /// <summary>
    /// Initializes a new instance of the <see cref="DateTimeULongDistributionCalculator"/> class.
    /// </summary>
    /// <param name="isYValuesTypeUnsigned">Specify if the Y-values are of an unsigned type.
    /// This regulates how the NaN and boundary value flags are evaluated when values are appended or inserted</param>
    public DateTimeULongDistributionCalculator(bool isYValuesTypeUnsigned)
    {
        DataIsSortedAscending = true;
        DataIsEvenlySpaced = true;
        MinXSpacing = double.MaxValue;

        _isYValuesTypeUnsigned = isYValuesTypeUnsigned;
    }

    /// <summary>
    /// Indicates whether the X data are sorted in ascending order
    /// </summary>
    public bool IsSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Indicates whether the X data are evenly spaced
    /// </summary>
    public bool IsEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double EstimatedSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// Called when values have been appended to the target series
    /// </summary>
    /// <param name="xValues">The collection of X values containing the new points</param>
    /// <param name="yValues">The collection of Y values containing the new points</param>
    /// <param name="appendedCount">The count of new points that were added at the end of the collection</param>
    /// <param name="acceptsUnsortedData">Indicates whether the data series accepts unsorted data; if not, unsorted data cause an exception</param>
    public override void OnAppend(ISciList<DateTime> xValues, ISciList<ulong> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        AppendSortedWithinRange(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(254498));
        }
    }

    private void AppendSortedWithinRange(ISciList<DateTime> xValues, ISciList<ulong> yValues, int appendedCount)
    {
        double delta;
        int xValuesLength = xValues.Count;
        int appendFromIndx = xValuesLength - appendedCount;

        if (DataIsSortedAscending)
        {
            // The appended block must be sorted within itself and its first value must not be
            // below the last existing value; once false, the flag is never set back to true by
            // appends or inserts.
            DataIsSortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(appendFromIndx, appendedCount))
                && (xValuesLength <= 1 || appendFromIndx <= 0 || xValues[appendFromIndx] >= xValues[appendFromIndx - 1]);
        }

        double spacing = 1.0;
        var tolerance = _xSpacing * SpacingTolerance;
        var evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(appendFromIndx, appendedCount, tolerance, out spacing);

        if (appendedCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            DataIsEvenlySpaced = false;
        }

        // A single existing point gives no spacing yet, so the block's own spacing becomes the estimate.
        if (DataIsEvenlySpaced && appendFromIndx == 1 && appendedCount >= 2)
        {
            _xSpacing = spacing;
            tolerance = _xSpacing * SpacingTolerance;
        }

        // Only applies when points already existed and the block has its own spacing: a block
        // spaced 2 s joined to data spaced 1 s breaks even spacing even though each part is even.
        if (DataIsEvenlySpaced && xValuesLength > appendedCount && appendedCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            DataIsEvenlySpaced = false;
        }

        // The gap across the join between old and new points must also match _xSpacing, otherwise
        // data spaced 1 s followed by a block that starts 5 s later would still count as even.
        if (appendFromIndx > 0) // Not first point
        {
            double currentXValue = AsDouble(xValues[appendFromIndx - 1]);

            // Process denominators
            delta = AsDouble(xValues[appendFromIndx]) - currentXValue;
            // With only two points there is no earlier spacing to compare against, so only a zero
            // gap (a duplicate X) breaks even spacing.
            if (xValues.Count > 2)
            {
                if (Math.Abs(delta - _xSpacing) > tolerance)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (delta == 0)
            {
                DataIsEvenlySpaced = false;
            }

            _xSpacing = DataIsEvenlySpaced ? delta : _xSpacing;
            // Zero gaps from duplicate X values are ignored so MinXSpacing stays positive.
            MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        // For the first batch there is no join gap, so the spacing inside the batch becomes the
        // estimate; for a single point spacing stays 1.0.
        if (appendFromIndx == 0)
        {
            _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        }

        ComputeDataContainsNaNOnAppend(yValues, appendFromIndx, appendedCount);
    }

    private void ComputeDataContainsNaNOnAppend(ISciList<ulong> yValues, int appendIndex, int count)
    {
        // Unsigned Y values go through the update path, which may rescan the whole series instead
        // of only the new range.
        if (_isYValuesTypeUnsigned)
        {
            UpdateDataContainsNaNOnUpdate(yValues, appendIndex, count);
            return;
        }

        // When neither flag is set yet, one scan of the new range sets both; flags already set are
        // never cleared by an append.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, appendIndex, count); // Optimize boundaries on the added items
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN) // Process for NaN
        {
            DataContainsNaN = yValues.ContainsNaN(appendIndex, count);
        }

        if (!DataContainsBoundaryValues) // Process for Boundary Values
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(appendIndex, count);
        }
    }

    /// <summary>
    /// Called when values have been inserted in the target series
    /// </summary>
    /// <param name="xValues">The collection of X values containing the inserted points</param>
    /// <param name="yValues">The collection of Y values containing the inserted points</param>
    /// <param name="indexWhereInserted">The index where the points were inserted</param>
    /// <param name="insertedCount">The count of points that were inserted</param>
    /// <param name="acceptsUnsortedData">Indicates whether the data series accepts unsorted data; if not, unsorted data cause an exception</param>
    public override void OnInsert(ISciList<DateTime> xValues, ISciList<ulong> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        InsertSortedWithinRange(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(253972));
        }
    }

    private void InsertSortedWithinRange(ISciList<DateTime> xValues, ISciList<ulong> yValues, int insertFromIndx, int insertCount)
    {
        double delta;
        int insertUpToIndx = insertFromIndx + insertCount - 1;

        if (DataIsSortedAscending)
        {
            // A single inserted point is trivially sorted; its order is checked against both
            // neighbours below.
            var dataIsSorted = insertCount != 1 ? xValues.IsSortedAscending(insertFromIndx, insertCount) : true;
            var changedDataSortedOrder = insertFromIndx != 0 && xValues[insertFromIndx] < xValues[insertFromIndx - 1];
            // The last inserted value must not exceed the value that follows it, since an insert
            // can break order on either side.
            var changedDataSortedOrderInTheEnd = insertUpToIndx < xValues.Count - 1 && xValues[insertUpToIndx] > xValues[insertUpToIndx + 1];
            DataIsSortedAscending = dataIsSorted && !changedDataSortedOrder && !changedDataSortedOrderInTheEnd;
        }

        double spacing = 1.0;
        var tolerance = _xSpacing * SpacingTolerance;
        var evenlySpaced = insertCount == 1 || xValues.IsEvenlySpaced(insertFromIndx, insertCount, tolerance, out spacing);

        if (insertCount > 1)
        {
            MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
        }

        if (!evenlySpaced)
        {
            DataIsEvenlySpaced = false;
        }

        // Unlike append, this runs even when the data is no longer evenly spaced; it can only
        // clear the flag.
        if (xValues.Count > insertCount && insertCount >= 2 && Math.Abs(_xSpacing - spacing) > tolerance)
        {
            DataIsEvenlySpaced = false;
        }

        if (insertFromIndx > 0) // Not first point
        {
            double priorToIndexWhereInsertedXValue = AsDouble(xValues[insertFromIndx - 1]);
            delta = AsDouble(xValues[insertFromIndx]) - priorToIndexWhereInsertedXValue;
            if (xValues.Count > 2)
            {
                if (Math.Abs(delta - _xSpacing) > tolerance)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (delta == 0)
            {
                DataIsEvenlySpaced = false;
            }

            _xSpacing = DataIsEvenlySpaced ? delta : _xSpacing;
            MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        // An insert inside the series has a second join, to the following point, which must also
        // match the spacing.
        if (insertUpToIndx < xValues.Count - 1) // Not Last point
        {
            var currentXValue = AsDouble(xValues[insertUpToIndx]);
            delta = AsDouble(xValues[insertUpToIndx + 1]) - currentXValue;
            if (xValues.Count > 2)
            {
                if (Math.Abs(delta - _xSpacing) > tolerance)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (delta == 0)
            {
                DataIsEvenlySpaced = false;
            }

            _xSpacing = DataIsEvenlySpaced ? delta : _xSpacing;
            MinXSpacing = delta < MinXSpacing && delta != 0 ? delta : MinXSpacing;
        }

        // Only when the insert replaced the whole series does the block's own spacing become the
        // estimate.
        if (insertFromIndx == 0 && insertUpToIndx >= xValues.Count - 1)
        {
            _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        }

        ComputeDataContainsNaNOnAppend(yValues, insertFromIndx, insertCount);
    }

    /// <summary>
    /// Called when values of the target series have been updated 
    /// </summary>
    /// <param name="yValues">The collection of Y values after being updated</param>
    /// <param name="indexWhereUpdated">The inside the collection where the points were updated</param>
    /// <param name="updatedCount">The count of points that were updated</param>
    /// <param name="acceptsUnsortedData">Indicates whether the data series accepts unsorted data</param>
    public override void OnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateDataContainsNaNOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateDataContainsNaNOnUpdate(ISciList<ulong> yValues, int indexWhereUpdated, int updatedCount)
    {
        // A flag can only be cleared by rescanning every value, since the updated points may have
        // been the only NaN or boundary entries.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // Compute BoundaryValues and NaNValues from scratch because it's not possible to update the containsBoundaries and containsNaN flags when the value is updated
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Neither flag is set, so only the updated range can have added NaN or boundary entries.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to be cleared; a cleared flag only needs the updated
        // range checked.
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
    /// Called when values have been removed from the target series
    /// </summary>
    /// <param name="xValues">The collection of X values after being removed from</param>
    /// <param name="yValues">The collection of Y values after being removed from</param>
    /// <param name="acceptsUnsortedData">Indicates whether the data series accepts unsorted data; if not, unsorted data cause an exception</param>
    public override void OnRemove(ISciList<DateTime> xValues, ISciList<ulong> yValues, bool acceptsUnsortedData)
    {
        RemoveSortedWithinRange(xValues, yValues);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(255742));
        }
    }

    private void RemoveSortedWithinRange(ISciList<DateTime> xValues, ISciList<ulong> yValues)
    {
        var tolerance = _xSpacing * SpacingTolerance;

        // After a removal, spacing is recomputed from the whole series, so earlier results no
        // longer count.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out double spacing);
        _xSpacing = DataIsEvenlySpaced ? spacing : _xSpacing;
        RecomputeSortedAscending(xValues);

        // MinXSpacing becomes the common ratio of the remaining points, even where that is larger
        // than a gap seen before.
        MinXSpacing = spacing;

        // Removing points can only clear flags, so only flags that are already set are rechecked,
        // scanning the remaining items.
        if (DataContainsNaN && DataContainsBoundaryValues) // Optimize boundaries on the remaining items
        {
            var flags = ValueScanner.ScanFlags<ulong>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN) // Process for NaN
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            // Returns early because DataContainsBoundaryValues is known to be false here.
            return;
        }

        if (DataContainsBoundaryValues) // Process for Boundary Values
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }

    /// <summary>
    /// Clears the values for this calculation
    /// </summary>
    public override void Clear()
    {
        // Resets _xSpacing to 1.0 and MinXSpacing to double.MaxValue, the same values the
        // constructor sets, so the next append starts fresh.
        base.Clear();
        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// X positions are measured in DateTime ticks, so every spacing, tolerance and _xSpacing value in
    /// this class is in ticks (one tick is 100 ns, so one second is 10,000,000).
    /// </summary>
    private static double AsDouble(DateTime value)
    {
        return value.Ticks;
    }
}
