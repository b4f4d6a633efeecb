using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using System;

/// <summary>
/// Sorted and even-spacing flags only move from true to false on append and insert; removal
/// recomputes spacing over the whole series.
/// </summary>
internal sealed class ULongUShortDistributionCalculator : BaseDataDistributionCalculator<ulong, ushort>
{
    private const double StepPrecision = 0.000125;

    private bool _demandsSortedData;

    private double _realStepSize = 1d;

    public ULongUShortDistributionCalculator(bool demandsSortedData)
    {
        IsTrackedSortedAscending = true;
        IsTrackedEvenlySpaced = true;
        // MaxValue means no spacing has been measured yet, so the first real step always replaces
        // it.
        MinXSpacing = double.MaxValue;
        _demandsSortedData = demandsSortedData;
    }

    public bool IsTrackedSortedAscending
    {
        get { return DataIsSortedAscending; }
        set { DataIsSortedAscending = value; }
    }

    public bool IsTrackedEvenlySpaced
    {
        get { return DataIsEvenlySpaced; }
        set { DataIsEvenlySpaced = value; }
    }

    internal double TypicalXSpacing
    {
        get { return _realStepSize; }
    }

    public override void OnAppend(ISciList<ulong> xValues, ISciList<ushort> yValues, int appendedCount, bool acceptsUnsortedData)
    {
        InternalOnAppend(xValues, yValues, appendedCount);
        // State is updated before the check, so the flags already reflect the rejected data when
        // the exception is raised.
        if (!acceptsUnsortedData && !DataIsSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(144084));
        }
    }

    private void InternalOnAppend(ISciList<ulong> xValues, ISciList<ushort> yValues, int appendedCount)
    {
        int fullDataSize = xValues.Count;

        // First get start index of the appended block
        int startIndex = fullDataSize - appendedCount;

        if (IsTrackedSortedAscending)
        {
            bool sortedInBlock = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
            // Equal X values at the join still count as sorted; only a strict drop clears the
            // flag.
            bool sortedAtJoin = fullDataSize <= 1 || startIndex <= 0 || !(xValues[startIndex] < xValues[startIndex - 1]);
            IsTrackedSortedAscending = sortedInBlock & sortedAtJoin;
        }

        double newStep = 1d;
        // Tolerance scales with the current typical step: for a step of 8, neighbouring X gaps may
        // differ by up to 8 * 0.000125 = 0.001 and still count as even.
        double stepError = _realStepSize * StepPrecision;
        bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, stepError, out newStep);
        if (appendedCount > 1)
            MinXSpacing = newStep < MinXSpacing ? newStep : MinXSpacing;
        if (!evenlySpaced)
            IsTrackedEvenlySpaced = false;
        // A single earlier point gives no spacing yet, so an even block sets it.
        if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
            _realStepSize = newStep;

        // A multi-point block appended to existing data must also match the step already recorded,
        // or the whole series stops being evenly spaced even if the block itself is even.
        if (fullDataSize > appendedCount && appendedCount >= 2 && Math.Abs(_realStepSize - newStep) > stepError)
            IsTrackedEvenlySpaced = false;

        if (startIndex > 0)
        {
            double previousXValue = ToDouble(xValues[startIndex - 1]);
            double joinStep = ToDouble(xValues[startIndex]) - previousXValue;

            // With only two points there is no earlier step to compare against, so only a zero gap
            // (duplicate X) breaks even spacing.
            if (xValues.Count <= 2)
            {
                if (joinStep == 0d)
                    IsTrackedEvenlySpaced = false;
            }
            else if (Math.Abs(joinStep - _realStepSize) > stepError)
            {
                IsTrackedEvenlySpaced = false;
            }

            // The step across the join becomes the typical step only while spacing is still even;
            // otherwise the last good step is kept.
            _realStepSize = IsTrackedEvenlySpaced ? joinStep : _realStepSize;
            // Zero gaps from duplicate X values are skipped so MinXSpacing stays a positive step.
            MinXSpacing = joinStep < MinXSpacing && joinStep != 0d ? joinStep : MinXSpacing;
        }

        // On the first append the block's own step seeds the typical step, since there is no join
        // to measure.
        if (startIndex == 0)
            _realStepSize = IsTrackedEvenlySpaced ? newStep : _realStepSize;

        InternalOnAppendYValues(yValues, startIndex, appendedCount);
    }

    public override void OnInsert(ISciList<ulong> xValues, ISciList<ushort> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
    {
        InternalOnInsert(xValues, yValues, indexWhereInserted, insertedCount);
        if (!acceptsUnsortedData && !IsTrackedSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(143550));
        }
    }

    private void InternalOnInsert(ISciList<ulong> xValues, ISciList<ushort> yValues, int index, int count)
    {
        int lastIndex = index + count - 1;

        if (IsTrackedSortedAscending)
        {
            bool sortedInBlock = count == 1 || xValues.IsSortedAscending(index, count);
            bool sorted = false;
            if (sortedInBlock && (index == 0 || xValues[index] >= xValues[index - 1]))
            {
                // The block must also not exceed the value right after it; inserting at the end
                // leaves no right neighbour to check.
                sorted = lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1];
            }
            IsTrackedSortedAscending = sorted;
        }

        double newStep = 1d;
        double stepError = _realStepSize * StepPrecision;
        bool evenlySpaced = count == 1 || xValues.IsEvenlySpaced(index, count, stepError, out newStep);
        if (count > 1)
            MinXSpacing = newStep < MinXSpacing ? newStep : MinXSpacing;
        if (!evenlySpaced)
            IsTrackedEvenlySpaced = false;
        if (xValues.Count > count && count >= 2 && Math.Abs(_realStepSize - newStep) > stepError)
            IsTrackedEvenlySpaced = false;

        if (index > 0)
        {
            double previousXValue = ToDouble(xValues[index - 1]);
            double leadingStep = ToDouble(xValues[index]) - previousXValue;

            if (xValues.Count <= 2)
            {
                if (leadingStep == 0d)
                    IsTrackedEvenlySpaced = false;
            }
            else if (Math.Abs(leadingStep - _realStepSize) > stepError)
            {
                IsTrackedEvenlySpaced = false;
            }

            _realStepSize = IsTrackedEvenlySpaced ? leadingStep : _realStepSize;
            MinXSpacing = leadingStep < MinXSpacing && leadingStep != 0d ? leadingStep : MinXSpacing;
        }

        // An insert inside the series creates a second join on its right side, checked the same
        // way as the left one.
        if (lastIndex < xValues.Count - 1)
        {
            double lastInsertedXValue = ToDouble(xValues[lastIndex]);
            double trailingStep = ToDouble(xValues[lastIndex + 1]) - lastInsertedXValue;

            if (xValues.Count <= 2)
            {
                if (trailingStep == 0d)
                    IsTrackedEvenlySpaced = false;
            }
            else if (Math.Abs(trailingStep - _realStepSize) > stepError)
            {
                IsTrackedEvenlySpaced = false;
            }

            _realStepSize = IsTrackedEvenlySpaced ? trailingStep : _realStepSize;
            MinXSpacing = trailingStep < MinXSpacing && trailingStep != 0d ? trailingStep : MinXSpacing;
        }

        // Only when the insert covers the whole series does its own step become the typical step.
        if (index == 0 && lastIndex >= xValues.Count - 1)
            _realStepSize = IsTrackedEvenlySpaced ? newStep : _realStepSize;

        InternalOnAppendYValues(yValues, index, count);
    }

    private void InternalOnAppendYValues(ISciList<ushort> yValues, int index, int count)
    {
        // When sorted data is demanded, Y is scanned through the update path, which can rescan the
        // full series.
        if (_demandsSortedData)
        {
            InternalOnUpdate(yValues, index, count);
            return;
        }

        // With neither flag set, one combined scan of just the new range sets both flags at once.
        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A flag that is already true stays true; only unset flags are checked against the new
        // range.
        if (!DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(index, count);

        if (!DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
    }

    public override void OnUpdate(ISciList<ushort> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
    {
        InternalOnUpdate(yValues, indexWhereUpdated, updatedCount);
    }

    private void InternalOnUpdate(ISciList<ushort> yValues, int index, int count)
    {
        // With both flags set, the updated values may have removed the only NaN or boundary value,
        // so the full series is rescanned.
        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        if (!DataContainsNaN && !DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, index, count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // A set flag needs a full rescan to be cleared; an unset flag only needs the updated range
        // checked.
        if (DataContainsNaN)
            DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
        else
            DataContainsNaN = yValues.ContainsNaN(index, count);

        if (DataContainsBoundaryValues)
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        else
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(index, count);
    }

    public override void OnRemove(ISciList<ulong> xValues, ISciList<ushort> yValues, bool acceptsUnsortedData)
    {
        InternalOnRemove(xValues, yValues);
        if (!acceptsUnsortedData && !IsTrackedSortedAscending)
        {
            throw new InvalidOperationException(StringResources.GetString(145056));
        }
    }

    private void InternalOnRemove(ISciList<ulong> xValues, ISciList<ushort> yValues)
    {
        double minStepSpacing;
        double stepError = _realStepSize * StepPrecision;

        // Removal may take out the points that broke even spacing, so spacing and MinXSpacing are
        // recomputed over all remaining X values.
        DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, stepError, out minStepSpacing);
        _realStepSize = DataIsEvenlySpaced ? minStepSpacing : _realStepSize;
        RecomputeSortedAscending(xValues);
        MinXSpacing = minStepSpacing;

        if (DataContainsNaN && DataContainsBoundaryValues)
        {
            RangeFlags flags = ValueScanner.ScanFlags<ushort>(yValues.ItemsArray, 0, yValues.Count);
            DataContainsNaN = flags.ContainsNaN;
            DataContainsBoundaryValues = flags.ContainsBoundaryValues;
            return;
        }

        // Only flags that are set can change after removal, since removing values cannot add NaN
        // or boundary values.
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
        // Restores the constructor defaults so the next append starts fresh.
        _realStepSize = 1d;
        MinXSpacing = double.MaxValue;
    }

    private static double ToDouble(ulong value)
    {
        return value;
    }
}
