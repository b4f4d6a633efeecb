/*
 * Tracks summary properties of a series with ushort X values and decimal Y values: whether X is
 * sorted ascending and evenly spaced, the smallest and the current X gap, and whether Y holds NaN
 * or boundary values. Each change arrives through OnAppend, OnInsert, OnUpdate or OnRemove, which
 * refresh those properties from just the changed range where possible. Except for Y-only updates,
 * these entry points then throw when the data has become unsorted and the caller does not accept
 * unsorted data. Append and insert can only clear the sorted and evenly spaced flags, while
 * removal recomputes both over every remaining point.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

internal sealed class UshortDecimalDistributionCalculator : BaseDataDistributionCalculator<ushort, decimal>
{
    /// <summary>
    /// Relative tolerance: gaps are compared within XSpacing times this value, so a spacing of 10
    /// allows a difference of 0.00125.
    /// </summary>
    private const double DefaultTolerance = 0.000125;

    /// <summary>
    /// Current reference gap between neighbouring X values; 1.0 until real data supplies one.
    /// </summary>
    private double _xSpacing = 1.0;
    /// <summary>
    /// When set, Y flags are refreshed through the Y-only update path instead of the append-style
    /// scan.
    /// </summary>
    private bool _forceContainsNaN;

    public UshortDecimalDistributionCalculator(bool forceContainsNaN)
    {
        // Both flags start true, and append and insert can only turn them false, so a single
        // out-of-order or irregular gap sticks until a removal or Clear.
        IsDataSortedAscending = true;
        IsDataEvenlySpaced = true;
        // MaxValue means no gap has been measured yet, so the first real gap always replaces it.
        MinXSpacing = double.MaxValue;

        _forceContainsNaN = forceContainsNaN;
    }
    
    public bool IsDataSortedAscending
    {
        get { return base.DataIsSortedAscending; }
        set { base.DataIsSortedAscending = value; }
    }

    public bool IsDataEvenlySpaced
    {
        get { return base.DataIsEvenlySpaced; }
        set { base.DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _xSpacing; }
    }

    /// <summary>
    /// Calculates / Reevaluates information about the newly APPENDED data, using iterative algorithms
    /// </summary>
    public override void OnAppend(ISciList<ushort> xValues, ISciList<decimal> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        UpdateDistributionProperties(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                // Thrown after the flags are updated, so the calculator already reflects the
                // unsorted state when the exception propagates.
                throw new InvalidOperationException(StringResources.GetString(180784));
            }
        }
    }

    private void UpdateDistributionProperties(ISciList<ushort> xValues, ISciList<decimal> yValues, int count)
    {
        int size = xValues.Count;
        // First appended index; for example, 3 existing points plus 2 appended gives size 5, count
        // 2 and index 3.
        int indexWhereUpdated = size - count;

        double deltaX = 0.0;
        
        if (IsDataSortedAscending)
        {
            // Check the appended X values are sorted ascending, also against the point before them
            bool appendedPointsAreSorted = count == 1 || xValues.IsSortedAscending(indexWhereUpdated, count);
            // The join is sorted unless the first new X is below the last old one, for example
            // [0,1,2] followed by [3,4] compares 3 with 2 and stays sorted.
            bool joinIsSorted = size <= 1 || indexWhereUpdated <= 0 || !(xValues[indexWhereUpdated] < xValues[indexWhereUpdated - 1]);
            IsDataSortedAscending = appendedPointsAreSorted & joinIsSorted;
        }

        // Computed once from the spacing before this append, so every check below uses the old
        // reference gap.
        var tolerance = XSpacing * DefaultTolerance;

        // Check evenly spaced of the appended points
        double deltaXOfAppendedPoints = 1.0;
        bool appendedPointsAreEvenlySpaced = (count == 1 || xValues.IsEvenlySpaced(indexWhereUpdated, count, tolerance, out deltaXOfAppendedPoints));

        if(count > 1)
            MinXSpacing = deltaXOfAppendedPoints < MinXSpacing ? deltaXOfAppendedPoints : MinXSpacing;

        if (!appendedPointsAreEvenlySpaced)
            IsDataEvenlySpaced = false;

        // A single earlier point holds no spacing yet, so a multi-point block supplies the reference.
        if (indexWhereUpdated == 1 && count >= 2 && appendedPointsAreEvenlySpaced)
            _xSpacing = deltaXOfAppendedPoints;

        // An evenly spaced block can still disagree with the existing spacing, for example gaps of
        // 2 appended to a series spaced by 1.
        if (size > count && count >= 2 && Math.Abs(XSpacing - deltaXOfAppendedPoints) > tolerance)
            IsDataEvenlySpaced = false;

        // Check point before the start of the appends
        if (indexWhereUpdated > 0)
        {
            double previousXValue = ToDouble(xValues[indexWhereUpdated - 1]);

            deltaX = ToDouble(xValues[indexWhereUpdated]) - previousXValue;

            // With at most two points there is no earlier gap to compare with, so only a zero gap
            // clears the flag.
            if (xValues.Count <= 2)
            {
                if (deltaX == 0.0)
                {
                    IsDataEvenlySpaced = false;
                }
            }
            else if (Math.Abs(deltaX - XSpacing) > tolerance)
            {
                IsDataEvenlySpaced = false;
            }

            // While the data stays even, the join gap becomes the new reference spacing; otherwise
            // the last good spacing is kept.
            _xSpacing = IsDataEvenlySpaced ? deltaX : _xSpacing;
            // Zero gaps from repeated X values are ignored so MinXSpacing stays positive.
            MinXSpacing = deltaX < MinXSpacing && deltaX != 0.0 ? deltaX : MinXSpacing;
        }

        // The whole series is new, so its spacing comes from the appended block alone; a single
        // point leaves 1.0.
        if (indexWhereUpdated == 0)
        {
            _xSpacing = IsDataEvenlySpaced ? deltaXOfAppendedPoints : _xSpacing;
        }

        // Only the appended Y range is scanned, since existing values cannot have changed.
        CalculateNaNAndBoundaryValues(yValues, indexWhereUpdated, count);
    }

    private void CalculateNaNAndBoundaryValues(ISciList<decimal> yValues, int startIndex, int count)
    {
        if (_forceContainsNaN)
        {
            UpdateDistributionPropertiesYValuesOnly(yValues, startIndex, count);
        }
        else
        {
            // When neither flag is set, one ScanFlags pass fills both; otherwise only the flag
            // still false is checked, since a true flag cannot be cleared by appended values.
            if (!DataContainsNaN && !DataContainsBoundaryValues)
            {
                var result = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, startIndex, count);

                DataContainsNaN = result.ContainsNaN;
                DataContainsBoundaryValues = result.ContainsBoundaryValues;
            }
            else
            {
                if (!DataContainsNaN)
                {
                    DataContainsNaN = yValues.ContainsNaN(startIndex, count);
                }

                if (!DataContainsBoundaryValues)
                {
                    DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
                }
            }
        }
    }

    /// <summary>
    /// Calculates / Reevaluates information about the newly INSERTED data, using iterative algorithm
    /// </summary>
    public override void OnInsert(ISciList<ushort> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        UpdateDistributionPropertiesFromInsert(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                // Same contract as append: flags are updated first, then the exception is raised.
                throw new InvalidOperationException(StringResources.GetString(180250));
            }
        }
    }

    private void UpdateDistributionPropertiesFromInsert(ISciList<ushort> xValues, ISciList<decimal> yValues, int indexWhereInserted, int insertedCount)
    {
        // Last inserted index; inserting 3 points at index 2 gives 4.
        int toIndex = indexWhereInserted + insertedCount - 1;

        if (this.IsDataSortedAscending)
        {
            bool sorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);
            // Sorted requires the inserted block itself plus both joins: the point before must not
            // exceed the first inserted one, and the last inserted one must not exceed the point
            // after.
            IsDataSortedAscending = sorted 
                && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                && (toIndex >= xValues.Count - 1 || xValues[toIndex] <= xValues[toIndex + 1]);
        }

        var tolerance = XSpacing * DefaultTolerance;

        // Check evenly spaced of the inserted points
        double deltaXOfInsertedPoints = 1.0;
        bool insertedPointsAreEvenlySpaced = (insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out deltaXOfInsertedPoints));

        if(insertedCount > 1)
            MinXSpacing = deltaXOfInsertedPoints < MinXSpacing ? deltaXOfInsertedPoints : MinXSpacing;

        if (!insertedPointsAreEvenlySpaced)
            IsDataEvenlySpaced = false;

        // Same as append: an evenly spaced block whose gap differs from the current spacing breaks
        // even spacing.
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(XSpacing - deltaXOfInsertedPoints) > tolerance)
            IsDataEvenlySpaced = false;

        // Check point before the start of the inserts
        if (indexWhereInserted > 0)
        {
            double previousXValue = ToDouble(xValues[indexWhereInserted - 1]);

            double deltaX = ToDouble(xValues[indexWhereInserted]) - previousXValue;

            if (xValues.Count <= 2)
            {
                if (deltaX == 0.0) IsDataEvenlySpaced = false;
            }
            else if (Math.Abs(deltaX - XSpacing) > tolerance) IsDataEvenlySpaced = false;

            _xSpacing = IsDataEvenlySpaced ? deltaX : _xSpacing;
            MinXSpacing = deltaX < MinXSpacing && deltaX != 0.0 ? deltaX : MinXSpacing;
        }

        // Check point after the end of the inserts
        if (toIndex < xValues.Count - 1)
        {
            double currentXValue = ToDouble(xValues[toIndex]);
            double deltaX = ToDouble(xValues[toIndex + 1]) - currentXValue;

            if (xValues.Count <= 2)
            {
                if (deltaX == 0.0) IsDataEvenlySpaced = false;
            }
            else if (Math.Abs(deltaX - XSpacing) > tolerance) IsDataEvenlySpaced = false;

            _xSpacing = IsDataEvenlySpaced ? deltaX : _xSpacing;
            MinXSpacing = deltaX < MinXSpacing && deltaX != 0.0 ? deltaX : MinXSpacing;
        }

        // The insert replaced the whole list, so the spacing is taken from the inserted block
        // itself.
        if (indexWhereInserted == 0 && toIndex >= xValues.Count - 1)
        {
            _xSpacing = IsDataEvenlySpaced ? deltaXOfInsertedPoints : _xSpacing;
        }

        // Only the inserted Y range is scanned; flags already true stay true.
        CalculateNaNAndBoundaryValues(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Calculates / Reevaluates information about the newly UPDATED data (Y Value update only), using iterative algorithm
    /// </summary>
    public override void OnUpdate(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        // X values are untouched here, so sorting and spacing are left unchanged and
        // acceptsUnsortedData has no effect.
        UpdateDistributionPropertiesYValuesOnly(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateDistributionPropertiesYValuesOnly(ISciList<decimal> yValues, int indexWhereUpdated, int updatedCount)
    {
        // An overwrite may have removed the only NaN or boundary value, so a flag that is true
        // must be rechecked over the whole list; with both true, one full ScanFlags pass covers
        // them.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // Neither flag set: only the updated range can introduce NaN or boundary values.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, indexWhereUpdated, updatedCount);

            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // Mixed case: a true flag is rechecked over the whole list, a false one over the updated
        // range only.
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
    /// Calculates / Reevaluates information about the newly REMOVED data, using iterative algorithm
    /// </summary>
    public override void OnRemove(ISciList<ushort> xValues, ISciList<decimal> yValues, bool acceptsUnsortedData)
    {
        UpdateDistributionPropertiesData(xValues, yValues);

        if (!acceptsUnsortedData)
        {
            if (!this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(181772));
            }
        }
    }

    /// <summary>
    /// Reevaluates information about the remaining data after a removal
    /// </summary>
    private void UpdateDistributionPropertiesData(ISciList<ushort> xValues, ISciList<decimal> yValues)
    {
        double minXSpacing;
        // Uses the spacing from before removal, since the new one is only known after the full
        // recheck.
        var tolerance = XSpacing * DefaultTolerance;

        // Removal can change any gap, so spacing and MinXSpacing are recomputed over all remaining
        // points, and so is IsDataSortedAscending.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out minXSpacing);
        RecomputeSortedAscending(xValues);
        // Taken from the out value of the full-list IsEvenlySpaced call rather than kept from
        // earlier gaps.
        MinXSpacing = minXSpacing;
        // Fewer than two points leave no gap, so the previous spacing is kept.
        if (DataIsEvenlySpaced && xValues.Count >= 2)
            _xSpacing = minXSpacing;

        // Removal cannot add NaN or boundary values, so a false flag stays false and only true
        // flags are rechecked over the remaining Y values.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<decimal>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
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

    /// <summary>
    /// Clears the data distribution, reverting the flags to DEFAULT,
    /// </summary>
    public override void Clear()
    {
        // This resets all flags like DataContainsNaN / DataIsEvenlySpaced back to default
        base.Clear();
        
        // Restores the constructor's spacing defaults, which the base reset does not cover.
        _xSpacing = 1.0;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(ushort value)
    {
        // Widening a ushort to double is exact, so gaps between X values are computed without
        // rounding.
        return value;
    }
}
