/*
 * Tracks whether the sbyte x values of a series stay sorted ascending and evenly spaced, the
 * smallest nonzero x gap, and whether the long y values contain NaN or boundary values, as points
 * are appended, inserted, updated or removed. Each public On* method runs a private worker that
 * updates these flags from the changed range and its neighbouring points. If unsorted data is not
 * accepted, the method then throws once the sorted flag is false. All workers share the running
 * step estimate _previousXStep: it scales the spacing tolerance and is compared against each new
 * gap.
 */
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

internal sealed class SByteLongDistributionCalculator : BaseDataDistributionCalculator<sbyte, long>
{
    /// <summary>
    /// Relative tolerance: the allowed spacing deviation is this fraction of the current step
    /// estimate, so a step of 2.0 gives a threshold of 0.00025.
    /// </summary>
    private const double SpacingTolerance = 0.000125;

    /// <summary>
    /// Set at construction; when true, CheckYValues hands its work to RecheckYValues instead of
    /// doing its own scan.
    /// </summary>
    private bool _skipCheckThatDataIsEvenlySpaced;
    /// <summary>
    /// Running estimate of the x step between consecutive points; it starts at 1.0, Clear resets it
    /// to 1.0, and it sets the spacing threshold for the next call.
    /// </summary>
    private double _previousXStep = 1.0;

    /// <summary>
    /// Starts optimistic, as sorted and evenly spaced until data shows otherwise, with MinXSpacing
    /// at double.MaxValue so the first real gap replaces it.
    /// </summary>
    public SByteLongDistributionCalculator(bool skipCheckThatDataIsEvenlySpaced)
    {
        SortedAscendingFlag = true;
        EvenlySpacedFlag = true;
        MinXSpacing = double.MaxValue;
        _skipCheckThatDataIsEvenlySpaced = skipCheckThatDataIsEvenlySpaced;
    }

    public bool SortedAscendingFlag
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool EvenlySpacedFlag
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacingEstimate
    {
        get { return _previousXStep; }
    }

    /// <summary>
    /// Append runs first, so the sorted check below sees the state that includes the new points.
    /// </summary>
    public override void OnAppend(ISciList<sbyte> xValues, ISciList<long> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        while (true)
        {
            Append(xValues, yValues, appendedCount);

            if (!acceptsUnsortedData)
            {
                if (DataIsSortedAscending == false)
                {
                    throw new InvalidOperationException(StringResources.GetString(219450));
                }
            }

            break;
        }
    }

    /// <summary>
    /// Treats the appended points as the last appendedCount entries of xValues, so startIndex is
    /// where they begin.
    /// </summary>
    private void Append(ISciList<sbyte> xValues, ISciList<long> yValues, int appendedCount)
    {
        var totalCount = (xValues.Count);
        var startIndex = (totalCount - appendedCount);
        if (SortedAscendingFlag)
        {
            // Stays true only if the new block is ascending and its first value is not below the
            // old last value; appending [2,4] to [1,3] fails because 2 < 3. Once false, the flag
            // is not tested again.
            SortedAscendingFlag &= (appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount)) && (totalCount <= 1 || startIndex <= 0 || xValues[startIndex] >= xValues[startIndex - 1]);
        }
        // Stays at 1.0 when a single point is appended, because IsEvenlySpaced is then not called.
        var newStep = 1.0;
        var xSpacingThreshold = _previousXStep * SpacingTolerance;
        var isEvenlySpaced = (appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, xSpacingThreshold, out newStep));
        if (appendedCount > 1)
        {
            // Only a block of two or more points has an internal step to offer.
            MinXSpacing = newStep < MinXSpacing ? newStep : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            EvenlySpacedFlag = false; // we can not say for sure that data is evenly spaced if just appended data is not evenly spaced
        }

        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && isEvenlySpaced)
        {
            _previousXStep = newStep;
        }

        // The step of a block appended onto existing data must match the estimate; with an
        // estimate of 1.0 the threshold is 0.000125, so a block step of 2.0 clears the flag. The
        // startIndex == 1 case above runs first, so there the step has just been set and this
        // check passes.
        if (totalCount > appendedCount && appendedCount >= 2)
        {
            if (Math.Abs(_previousXStep - newStep) > xSpacingThreshold)
            {
                EvenlySpacedFlag = false;
            }
        }

        // The gap at the join between old and new data is checked too. With more than two points
        // it must match the estimate, but with exactly two there is no estimate yet, so only a
        // zero gap (a repeated x) breaks even spacing.
        if (startIndex > 0)
        {
            var prevX = ToDouble(xValues[startIndex - 1]);
            var diff = ToDouble(xValues[startIndex]) - prevX;
            if (xValues.Count > 2)
            {
                if (Math.Abs(diff - _previousXStep) > xSpacingThreshold)
                {
                    EvenlySpacedFlag = false;
                }
            }
            else
            {
                if (diff == 0)
                {
                    EvenlySpacedFlag = false;
                }
            }

            // The estimate follows the join gap only while the data is still evenly spaced, and
            // otherwise keeps the last good step. Zero gaps are never taken as MinXSpacing.
            _previousXStep = EvenlySpacedFlag ? diff : _previousXStep;
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        // Appending into an empty series takes the estimate from the block step, which is 1.0 for
        // a single point.
        if (startIndex == 0)
        {
            _previousXStep = EvenlySpacedFlag ? newStep : _previousXStep;
        }

        // Y flags are checked only over the appended range.
        CheckYValues(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<sbyte> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        while (true)
        {
            Insert(xValues, yValues, indexWhereInserted, insertedCount);

            if (!acceptsUnsortedData)
            {
                if (SortedAscendingFlag == false)
                {
                    throw new InvalidOperationException(StringResources.GetString(220972));
                }
            }

            break;
        }
    }

    /// <summary>
    /// Works like Append, but the inserted block can have neighbours on both sides, so both
    /// boundary gaps are checked.
    /// </summary>
    private void Insert(ISciList<sbyte> xValues, ISciList<long> yValues, int indexWhereInserted, int insertedCount)
    {
        // Index of the last inserted point; inserting 3 points at index 2 gives 4.
        var lastIndex = indexWhereInserted + insertedCount - 1;
        if (SortedAscendingFlag)
        {
            // Sorted needs the block to be ascending, its first value not below the left neighbour
            // and its last value not above the right neighbour. Each boundary test is skipped at
            // an end of the list.
            var sortedAsc = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
            SortedAscendingFlag = sortedAsc;
        }

        var newStep = 1.0;
        var xSpacingThreshold = _previousXStep * SpacingTolerance;
        var isEvenlySpaced = (insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, xSpacingThreshold, out newStep));
        if (insertedCount > 1)
        {
            MinXSpacing = newStep < MinXSpacing ? newStep : MinXSpacing;
        }

        if (!isEvenlySpaced)
        {
            EvenlySpacedFlag = false; // we can not say for sure that data is evenly spaced if just inserted data is not evenly spaced
        }

        // A count larger than insertedCount means data was already there before the insert.
        if (xValues.Count > insertedCount && insertedCount >= 2)
        {
            if (Math.Abs(_previousXStep - newStep) > xSpacingThreshold)
            {
                EvenlySpacedFlag = false;
            }
        }

        if (indexWhereInserted > 0)
        {
            var prevX = ToDouble(xValues[indexWhereInserted - 1]);
            var diff = ToDouble(xValues[indexWhereInserted]) - prevX;
            if (xValues.Count > 2)
            {
                if (Math.Abs(diff - _previousXStep) > xSpacingThreshold)
                {
                    EvenlySpacedFlag = false;
                }
            }
            else
            {
                if (diff == 0)
                {
                    EvenlySpacedFlag = false;
                }
            }

            _previousXStep = EvenlySpacedFlag ? diff : _previousXStep;
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        // The right join is checked the same way, so the gap on the right can overwrite the
        // estimate just taken from the left gap.
        if (lastIndex < xValues.Count - 1)
        {
            var last = ToDouble(xValues[lastIndex]);
            var diff = ToDouble(xValues[lastIndex + 1]) - last;
            if (xValues.Count > 2)
            {
                if (Math.Abs(diff - _previousXStep) > xSpacingThreshold)
                {
                    EvenlySpacedFlag = false;
                }
            }
            else
            {
                if (diff == 0)
                {
                    EvenlySpacedFlag = false;
                }
            }

            _previousXStep = EvenlySpacedFlag ? diff : _previousXStep;
            MinXSpacing = diff < MinXSpacing && diff != 0 ? diff : MinXSpacing;
        }

        // Only when the insert spans the whole list, meaning it went into an empty series, does
        // the block step become the estimate.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _previousXStep = EvenlySpacedFlag ? newStep : _previousXStep;
        }

        CheckYValues(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// An update changes only y values, so only the y flags are revisited.
    /// </summary>
    public override void OnUpdate(ISciList<long> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        RecheckYValues(yValues, indexWhereUpdated, updatedCount);
    }

    /// <summary>
    /// Runs after append or insert. A flag that is already true stays true, since new points cannot
    /// remove a NaN elsewhere, so only flags still false are scanned over the new range, in one
    /// combined pass when both are false.
    /// </summary>
    private void CheckYValues(ISciList<long> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (_skipCheckThatDataIsEvenlySpaced)
        {
            RecheckYValues(yValues, indexWhereUpdated, updatedCount);
            return;
        }

        while (true)
        {
            if (DataContainsNaN == false)
            {
                if (DataContainsBoundaryValues == false)
                {
                    var flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
                    DataContainsNaN = flags.ContainsNaN;
                    DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                    return;
                }
            }

            if (DataContainsNaN == false)
            {
                DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
            }

            if (DataContainsBoundaryValues == false)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
            }

            break;
        }
    }

    /// <summary>
    /// Overwritten y values can turn a true flag false, so a flag that is true is rechecked over
    /// the whole list, while a false one needs only the updated range. With NaN true and boundary
    /// false, NaN is rescanned over 0..Count and boundary values only over the updated range.
    /// </summary>
    private void RecheckYValues(ISciList<long> yValues, int indexWhereUpdated, int updatedCount)
    {
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var allFlags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = allFlags.ContainsNaN;
            DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var rangeFlags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = rangeFlags.ContainsNaN;
            DataContainsBoundaryValues = rangeFlags.ContainsBoundaryValues;
            return;
        }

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
    /// After a removal the sorted flag is recomputed before it is checked.
    /// </summary>
    public override void OnRemove(ISciList<sbyte> xValues, ISciList<long> yValues, bool acceptsUnsortedData)
    {
        while (true)
        {
            Remove(xValues, yValues);

            if (!acceptsUnsortedData)
            {
                if (SortedAscendingFlag == false)
                {
                    throw new InvalidOperationException(StringResources.GetString(220438));
                }
            }

            break;
        }
    }

    /// <summary>
    /// Removal gives no range, so spacing and sort order are recomputed over the whole list.
    /// </summary>
    private void Remove(ISciList<sbyte> xValues, ISciList<long> yValues)
    {
        double newStep;
        var _xSpacingThreshold = _previousXStep * SpacingTolerance;
        // The threshold uses the estimate from before the removal.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, _xSpacingThreshold, out newStep);
        _previousXStep = DataIsEvenlySpaced ? newStep : _previousXStep;
        RecomputeSortedAscending(xValues);
        // Replaced by the whole-list step rather than merged as a minimum.
        MinXSpacing = newStep;
        // Removing points cannot add NaN or boundary values, so only flags that were true are
        // rescanned, in one combined pass when both are true.
        if (DataContainsNaN)
        {
            if (DataContainsBoundaryValues)
            {
                var flags = ValueScanner.ScanFlags<long>(yValues.ItemsArray, 0, yValues.Count);
                DataContainsNaN = flags.ContainsNaN;
                DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                return;
            }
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
    /// Besides the base state, the step estimate and minimum spacing go back to their constructor
    /// values.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        _previousXStep = 1.0;
        MinXSpacing = double.MaxValue;
    }

    /// <summary>
    /// An sbyte converts to double exactly, with no rounding.
    /// </summary>
    private static double ToDouble(sbyte value)
    {
        return value;
    }
}
