/*
 * Tracks, for a series of TimeSpan x-values and sbyte y-values, whether x is sorted ascending and
 * evenly spaced, the smallest x gap, and whether y holds NaN or boundary values. Append and insert
 * examine only the changed range and its joins with its neighbours, using _delta as the running
 * expected gap and a tolerance scaled from it. Remove rescans the whole list. X gaps are measured
 * in ticks through ConvertToDouble. Each public On* method runs its update first and then throws
 * if the series became unsorted while the caller does not accept unsorted data.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;

internal sealed class TimeSpanSByteDistributionCalculator : BaseDataDistributionCalculator<TimeSpan, sbyte>
{

    #region Instance Fields

    /// <summary>
    /// When true, append and insert update the y flags through UpdateSpecialValues, which can clear
    /// flags as well as set them, instead of the set-only path in FindSpecialValues.
    /// </summary>
    private bool _isProcessingUnalignedData;
    /// <summary>
    /// Expected x gap in ticks. It starts at 1 before any gap is known, and each call scales its
    /// tolerance from it.
    /// </summary>
    private double _delta = 1.0;
    /// <summary>
    /// Relative tolerance: two gaps count as equal when they differ by at most _delta * 0.000125,
    /// so a spacing of 10,000 ticks allows 1.25 ticks.
    /// </summary>
    private const double _tolerance = 0.000125;

    #endregion

    public TimeSpanSByteDistributionCalculator(bool isUnalignedData)
    {
        SortedAscending = true;
        EvenlySpaced = true;
        // Starting at MaxValue lets the first measured gap become the minimum.
        MinXSpacing = double.MaxValue;
        _isProcessingUnalignedData = isUnalignedData;
    }

    #region Properties

    public bool SortedAscending { get { return DataIsSortedAscending; } set { DataIsSortedAscending = value; } }

    public bool EvenlySpaced { get { return DataIsEvenlySpaced; } set { DataIsEvenlySpaced = value; } }

    /// <summary>
    /// Gap in ticks, kept up to date only while the data stays evenly spaced; afterwards it holds
    /// the last even gap.
    /// </summary>
    internal double XSpacing { get { return _delta; } }

    #endregion
    
    public override void OnAppend(ISciList<TimeSpan> xValues, ISciList<sbyte> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        AppendInternal(xValues, yValues, appendedCount);
        // The check runs after the update, so the flags already describe the new data when the
        // exception is thrown.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(242764));
        }
    }
    private void AppendInternal(ISciList<TimeSpan> xValues, ISciList<sbyte> yValues, int appendedCount)
    {
        int totalNumberOfValues = xValues.Count;
        // For example, Count 10 and appendedCount 3 give startIndex 7, so the new points are
        // indices 7 to 9.
        int startIndex = totalNumberOfValues - appendedCount;
        
        // Once unsorted, the series stays unsorted until a remove, Clear or a caller resets the
        // flag; no later append can restore it.
        if (SortedAscending)
        {
            // A single point is sorted by itself; the join check compares the first new x with the
            // last old one.
            bool rangeIsSorted = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            bool joinIsSorted = totalNumberOfValues <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1];
            SortedAscending = rangeIsSorted & joinIsSorted;
        }

        double difference = 1d;
        // The tolerance comes from _delta as it stood before this call changed anything.
        double tolerance = _delta * _tolerance;
        // With one appended point there is no gap inside the range, so difference keeps its value
        // of 1.
        bool lastWasSpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out difference);
        if (appendedCount > 1)
        {
            // Only a block of two or more points gives an internal gap here; the gap at the join
            // is handled further down.
            MinXSpacing = (difference < MinXSpacing) ? difference : MinXSpacing;
        }

        if (!lastWasSpaced)
        {
            DataIsEvenlySpaced = false;
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && lastWasSpaced)
        {
            _delta = difference;
        }

        // When older data exists, a block whose internal gap differs from the known spacing breaks
        // even spacing. At startIndex 1 this passes, because _delta was just set to difference.
        if (totalNumberOfValues > appendedCount && appendedCount >= 2 && Math.Abs(_delta - difference) > tolerance)
        {
            DataIsEvenlySpaced = false;
        }

        // ---------------------------     Analyzing X values ----------------------------

        if (startIndex > 0)
        {
            // Calculate the difference between the prevX and the start of the new range
            double xPrevious = ConvertToDouble(xValues[startIndex - 1]);
            double dif = ConvertToDouble(xValues[startIndex]) - xPrevious;

            // With only two points in total, any non-zero first gap is accepted, since no spacing
            // existed to compare it with.
            if (xValues.Count <= 2)
            {
                if (dif == 0)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(dif - _delta) > tolerance)
            {
                DataIsEvenlySpaced = false;
            }

            // While the data is still even, the join gap becomes the spacing. For example, with x
            // at 0, 10 and 20 ticks and _delta 10, appending 30 gives dif 10 and the data stays
            // even; appending 35 instead gives dif 5 and clears the flag.
            _delta = DataIsEvenlySpaced ? dif : _delta;

            // The second condition is required to calculate MinXSpacing properly if _delta == 0 assigned before
            MinXSpacing = (dif < MinXSpacing) && (dif != 0) ? dif : MinXSpacing;
        }

        // calculate delta
        if (startIndex == 0)
        {
            // For the first block, the block's internal gap becomes the spacing, or 1 when only
            // one point was added.
            _delta = DataIsEvenlySpaced ? difference : _delta;
        }

        FindSpecialValues(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<TimeSpan> xValues, ISciList<sbyte> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        InsertInternal(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(244278));
        }
    }

    private void InsertInternal(
        ISciList<TimeSpan> xValues,
        ISciList<sbyte> yValues,
        int indexWhereInserted,
        int insertedCount)
    {
        // Index of the last inserted point; if it is not the final index, a point follows the
        // block.
        int lastIndex = indexWhereInserted + insertedCount - 1;

        if (SortedAscending)
        {
            var isSorted = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

            var isAscending = indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1];

            // The last inserted x must not exceed the x that now follows it; this holds trivially
            // when the block ends the list.
            var isFollowingAscending = lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1];

            SortedAscending = isSorted && isAscending && isFollowingAscending;
        }
        
        double difference = 1d;
        double tolerance = _delta * _tolerance;
        var isEvenlySpaced = insertedCount == 1
                             || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out difference);

        if (insertedCount > 1)
        {
            MinXSpacing = (difference < MinXSpacing) ? difference : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            DataIsEvenlySpaced = false;
        }

        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_delta - difference) > tolerance)
        {
            DataIsEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            // Calculate the difference between the prevX and the start of the new range
            var xPrev = ConvertToDouble(xValues[indexWhereInserted - 1]);

            var dif = ConvertToDouble(xValues[indexWhereInserted]) - xPrev;

            if (xValues.Count <= 2)
            {
                if (dif == 0)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(dif - _delta) > tolerance)
            {
                DataIsEvenlySpaced = false;
            }
            
            _delta = DataIsEvenlySpaced ? dif : _delta;

            // This check is required to correctly calculate MinXSpacing when _delta > 0 and becomes = 0 after inserting an element
            MinXSpacing = (dif < MinXSpacing) && (dif != 0) ? dif : MinXSpacing;
        }
        // Checks the join between the block and the point after it, in the same way as the join
        // before it.
        if (lastIndex < xValues.Count - 1)
        {
            // Get the next X if it exists to calculate the difference between the nextNext and the last new value in the range
            var prev = ConvertToDouble(xValues[lastIndex]);

            var nextDif = ConvertToDouble(xValues[lastIndex + 1]) - prev;

            if (xValues.Count <= 2)
            {
                if (nextDif == 0)
                {
                    DataIsEvenlySpaced = false;
                }
            }
            else if (Math.Abs(nextDif - _delta) > tolerance)
            {
                DataIsEvenlySpaced = false;
            }

            _delta = DataIsEvenlySpaced ? nextDif : _delta;

            // This check is required to correctly calculate MinXSpacing when _delta > 0 and becomes = 0 after inserting an element
            MinXSpacing = (nextDif < MinXSpacing) && (nextDif != 0) ? nextDif : MinXSpacing;
        }

        // When the insertion spans the whole list, it is treated like a first append.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _delta = DataIsEvenlySpaced ? difference : _delta;
        }

        FindSpecialValues(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Outside unaligned mode this path only raises flags: a flag that is already true is not
    /// rechecked, and new flags are taken from the changed range alone.
    /// </summary>
    private void FindSpecialValues(ISciList<sbyte> yValues, int indexWhereChanged, int changedRangeCount)
    {
        var isProcessingUnalignedData = _isProcessingUnalignedData; 
        
        if (isProcessingUnalignedData)
        {
            UpdateSpecialValues(yValues, indexWhereChanged, changedRangeCount);
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            // When neither flag is set, one combined scan of the changed range decides both.
            var result = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereChanged, changedRangeCount);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        // after sorted data appended, need to update only new value
        if (!DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereChanged, changedRangeCount);
        }

        if (!DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereChanged, changedRangeCount);
        }
    }

    public override void OnUpdate(ISciList<sbyte> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateSpecialValues(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// A flag that is already true is rechecked over the whole list, because the changed values may
    /// have been the only ones that set it; a false flag needs only the changed range.
    /// </summary>
    private void UpdateSpecialValues(ISciList<sbyte> yValues, int indexWhereChanged, int changedRangeCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            // Check Y-values after changing data in the series.
            var result = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, indexWhereChanged, changedRangeCount);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
            return;
        }

        if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else
        {
            DataContainsNaN = yValues.ContainsNaN(indexWhereChanged, changedRangeCount);
        }

        if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
        else
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereChanged, changedRangeCount);
        }
    }

    public override void OnRemove(ISciList<TimeSpan> xValues, ISciList<sbyte> yValues, bool acceptsUnsortedData)
    {
        RemoveInternal(xValues, yValues);
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(243736));
        }
    }
    
    /// <summary>
    /// Removal can break any gap, so spacing and the minimum gap are recomputed over the whole
    /// list, and so is sort order.
    /// </summary>
    private void RemoveInternal(ISciList<TimeSpan> xValues, ISciList<sbyte> yValues)
    {
        // Removal can change any gap, so the tolerance and the spacing check cover the full list.
        double tolerance = _delta*_tolerance;
        double diff;

        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out diff);
        _delta = DataIsEvenlySpaced ? diff : _delta;
        RecomputeSortedAscending(xValues);
        // MinXSpacing takes the gap that the full-list IsEvenlySpaced call reports.
        MinXSpacing = diff;

        // Removal adds no values, so only flags that are currently true can change; each of them
        // is rechecked across the remaining values.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var result = ValueScanner.ScanFlags<sbyte>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = result.ContainsNaN;
            DataContainsBoundaryValues = result.ContainsBoundaryValues;
        }
        else if (DataContainsNaN)
        {
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        }
        else if (DataContainsBoundaryValues)
        {
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }
    }
    
    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;
        // Restores the spacing state set by the constructor, so the next append measures gaps
        // afresh.
        _delta = 1.0;
    }

    private static double ConvertToDouble(TimeSpan value)
    {
        // Ticks are 100-nanosecond units, so every gap, tolerance and MinXSpacing in this class is
        // in those units.
        return value.Ticks;
    }
}
