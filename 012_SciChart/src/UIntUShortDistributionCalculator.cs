#pragma warning disable 1591
using System;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;

/// <summary>
/// Calculates metrics about series data distribution (sortedness, evenly-spacedness, etc)
/// </summary>
internal sealed class UIntUShortDistributionCalculator : BaseDataDistributionCalculator<uint, ushort>
{
    private const double EpsilonBase = 0.000125;
    private bool _fifoCapacityReached;
    private double _evenStep = 1d;

    /// <summary>
    /// Defines whether values are sorted ascending in calculator.
    /// </summary>
    public bool KnownSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    /// <summary>
    /// Defines whether values are evenly spaced in calculator.
    /// </summary>
    public bool KnownEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double XSpacing
    {
        get { return _evenStep; }
    }

    public UIntUShortDistributionCalculator(bool fifoCapacityReached)
    {
        this.KnownSortedAscending = true;
        this.KnownEvenlySpaced = true;
        MinXSpacing = double.MaxValue;
        this._fifoCapacityReached = fifoCapacityReached;
    }

    public override void OnAppend(ISciList<uint> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        InternalRecalculateMetrics(xValues, yValues, appendedCount);

        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(111480));
        }
    }

    private void InternalRecalculateMetrics(ISciList<uint> xValues, ISciList<ushort> yValues, int appendedCount)
    {
        var count = xValues.Count;
        var indexStartUpdate = count - appendedCount;

        if (this.DataIsSortedAscending)
        {
            // Only the new block and its join with the previous last point are checked; once
            // false, the flag stays false until a remove or Clear, because earlier points are never
            // rechecked here.
            DataIsSortedAscending = (appendedCount == 1 || xValues.IsSortedAscending(indexStartUpdate, appendedCount)) &&
                (count <= 1 || indexStartUpdate <= 0 || xValues[indexStartUpdate] >= xValues[indexStartUpdate - 1]);
        }

        double dx = 1d;

        // The tolerance scales with the current step, so with step 10 two gaps count as equal when
        // they differ by at most 0.00125. A single appended point has no internal gap, and dx
        // stays 1.
        var evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(indexStartUpdate, appendedCount, EpsilonBase*_evenStep, out dx);
        if (appendedCount > 1)
        {
            MinXSpacing = dx < MinXSpacing ? dx : MinXSpacing;
        }
        if (!evenlySpaced)
        {
            this.KnownEvenlySpaced = false;
        }
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (indexStartUpdate == 1 && appendedCount >= 2 && evenlySpaced)
        {
            _evenStep = dx;
        }

        // A block of two or more points can be evenly spaced on its own yet use a different step
        // from the existing data, e.g. existing step 1 and new block step 2.
        if (count > appendedCount && appendedCount >= 2 && Math.Abs(_evenStep - dx) > EpsilonBase*_evenStep)
        {
            KnownEvenlySpaced = false;
        }

        if (indexStartUpdate > 0)
        {
            //calculate differences to prevent double -> uint overflow
            var current = (double)xValues[indexStartUpdate - 1];
            // The gap is taken in double: subtracting a larger uint from a smaller one would wrap
            // round instead of going negative, so the sortedness of the join stays visible here.
            var dxDifference = (double)xValues[indexStartUpdate] - current;
            // With two or fewer points there is no earlier step to compare against, so only a zero
            // gap (duplicate X) rules out even spacing.
            if (count > 2)
            {
                if (Math.Abs(dxDifference - _evenStep) > EpsilonBase * _evenStep)
                {
                    KnownEvenlySpaced = false;
                }
            }
            else if (dxDifference == 0)
            {
                KnownEvenlySpaced = false;
            }

            // The step follows the latest join gap only while spacing still holds, so a broken
            // series keeps its last good step as the tolerance base.
            _evenStep = KnownEvenlySpaced ? dxDifference : _evenStep;
            MinXSpacing = dxDifference < MinXSpacing && dxDifference != 0.0 ? dxDifference : MinXSpacing;
        }

        // When the whole list was appended at once, its internal step becomes the reference.
        if (indexStartUpdate == 0)
        {
            _evenStep = KnownEvenlySpaced ? dx : _evenStep;
        }

        EvaluateYValuesProperties(yValues, indexStartUpdate, appendedCount);
    }

    public override void OnInsert(ISciList<uint> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        InternalRecalculateMetrics(xValues, yValues, indexWhereInserted, insertedCount);

        if (!acceptsUnsortedData && !KnownSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(110946));
        }
    }

    private void InternalRecalculateMetrics(ISciList<uint> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount)
    {
        var lastIndex = indexWhereInserted + insertedCount - 1;

        // An insert can break order on both sides, so both the left join and the right join with
        // the following point are checked.
        this.DataIsSortedAscending = DataIsSortedAscending && (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount)) &&
                                (indexWhereInserted <= 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                                (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
        double dx = 1d;

        var evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount,
            EpsilonBase * _evenStep, out dx);
        if (insertedCount > 1)
        {
            MinXSpacing = dx < MinXSpacing ? dx : MinXSpacing;
        }
        if (!evenlySpaced)
        {
            this.KnownEvenlySpaced = false;
        }
        if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_evenStep - dx) > EpsilonBase * _evenStep)
        {
            KnownEvenlySpaced = false;
        }

        if (indexWhereInserted > 0)
        {
            //calculate differences to prevent double -> uint overflow
            var current = (double)xValues[indexWhereInserted - 1];
            var dxDifference = (double)xValues[indexWhereInserted] - current;
            if (xValues.Count > 2)
            {
                if (Math.Abs(dxDifference - _evenStep) > EpsilonBase * _evenStep)
                {
                    KnownEvenlySpaced = false;
                }
            }
            else if (dxDifference == 0)
            {
                KnownEvenlySpaced = false;
            }

            _evenStep = KnownEvenlySpaced ? dxDifference : _evenStep;
            MinXSpacing = dxDifference < MinXSpacing && dxDifference != 0.0 ? dxDifference : MinXSpacing;
        }

        // Inserting in the middle creates a second join with the point that now follows the block,
        // which must also match the step.
        if (lastIndex < xValues.Count - 1)
        {
            //calculate differences to prevent double -> uint overflow
            var current = (double)xValues[lastIndex];
            var nextXDifference = (double)xValues[lastIndex + 1] - current;
            if (xValues.Count > 2)
            {
                if (Math.Abs(nextXDifference - _evenStep) > EpsilonBase * _evenStep)
                {
                    KnownEvenlySpaced = false;
                }
            }
            else if (nextXDifference == 0)
            {
                KnownEvenlySpaced = false;
            }

            _evenStep = KnownEvenlySpaced ? nextXDifference : _evenStep;
            MinXSpacing = nextXDifference < MinXSpacing && nextXDifference != 0.0 ? nextXDifference : MinXSpacing;
        }

        // The block's own step only becomes the reference when it makes up the entire list.
        if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
        {
            _evenStep = KnownEvenlySpaced ? dx : _evenStep;
        }

        EvaluateYValuesProperties(yValues, indexWhereInserted, insertedCount);
    }

    /// <summary>
    /// Once the FIFO buffer is full, old values are overwritten, so flags set earlier may no longer
    /// hold and must be re-evaluated. Otherwise a flag that is already true can only stay true, and
    /// only the new range needs scanning for flags still false.
    /// </summary>
    private void EvaluateYValuesProperties(ISciList<ushort> yValues, int indexWhereInserted, int insertedCount)
    {
        if (_fifoCapacityReached)
        {
            UpdateYValuesProperties(yValues, indexWhereInserted, insertedCount);
        }
        else if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, indexWhereInserted, insertedCount);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
        }
        else
        {
            if (!DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(indexWhereInserted, insertedCount);
            }

            if (!DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereInserted, insertedCount);
            }
        }
    }

    public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        UpdateYValuesProperties(yValues, indexWhereUpdated, updatedCount);
    }

    private void UpdateYValuesProperties(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount)
    {
        // When both flags are set, either may have been cleared by the update, so one full scan
        // refreshes both.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
            return;
        }

        // A set flag may have become false only by rescanning everything; a clear flag can only be
        // set by the updated range.
        DataContainsNaN = DataContainsNaN
            ? yValues.ContainsNaN(0, yValues.Count)
            : yValues.ContainsNaN(indexWhereUpdated, updatedCount);

        DataContainsBoundaryValues = DataContainsBoundaryValues
            ? yValues.ContainsBoundaryValues(0, yValues.Count)
            : yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
    }

    public override void OnRemove(ISciList<uint> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
    {
        InternalRecalculateMetricsWithRemove(xValues, yValues);

        if (!acceptsUnsortedData && !KnownSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(112468));
        }
    }

    /// <summary>
    /// After a removal nothing can be derived incrementally, so spacing and the smallest gap are
    /// taken from a full pass over X, and so is sortedness.
    /// </summary>
    private void InternalRecalculateMetricsWithRemove(ISciList<uint> xValues, ISciList<ushort> yValues)
    {
        double evenlySpacedDiff;
        var evenStepDifference = _evenStep * EpsilonBase;

        this.KnownEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, evenStepDifference, out evenlySpacedDiff);
        _evenStep = this.KnownEvenlySpaced ? evenlySpacedDiff : _evenStep;
        RecomputeSortedAscending(xValues);
        MinXSpacing = evenlySpacedDiff;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            var info = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = info.ContainsNaN;
            DataContainsBoundaryValues = info.ContainsBoundaryValues;
        }
        else
        {
            // Only flags already set can change after a removal; clear flags stay clear.
            if (DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            }

            if (DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            }
        }
    }

    /// <summary>
    /// Resets the spacing metrics to their initial state: no gap seen yet, and a unit step as the
    /// tolerance base.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        MinXSpacing = double.MaxValue;
        _evenStep = 1.0;
    }
}
